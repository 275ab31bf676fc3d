/*
 * Asks for the name of a filter that is either created empty or copied from an existing
 * configuration. The constructor fills in the configuration's display name, or a localized default
 * when none is given, and adds a copy suffix when not creating. It then selects the text so that
 * typing replaces it. OK runs the name through the controller's validity and existence checks,
 * then creates or duplicates the filter and selects it in the owning FilterConfigUI. Any failed
 * check keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using weldavik.bridge;

namespace FilterConfig
{
    public class FilterConfigNameFilterUI : System.Windows.Forms.Form
    {
        private ILocalization m_localization;
        private FilterConfigController m_controller;
        private Configuration m_configuration;
        private FilterConfigUI m_configUi;
        /// <summary>
        /// True creates an empty filter under the typed name; false duplicates m_configuration
        /// under it.
        /// </summary>
        private bool m_isNew;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox m_tbFilterName;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Label m_labelDescription;

        public FilterConfigNameFilterUI(ILocalization localization, FilterConfigController controller, FilterConfigUI configUi, string sFormTitle, Configuration configuration, bool isNew)
        {
            m_localization = localization;
            m_controller = controller;
            m_configUi = configUi;
            m_isNew = isNew;
            InitializeComponent();

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            this.Text = sFormTitle;
            this.m_btnOK.Text = m_localization.localize("FilterConfig", "OK");
            this.m_btnCancel.Text = m_localization.localize("FilterConfig", "CANCEL");
            this.m_labelDescription.Text = m_localization.localize("FilterConfig", "ENTER_FILENAME");

            m_configuration = configuration;
            if (configuration == null)
            {
                m_tbFilterName.Text = m_localization.localize("FilterConfig", "NEW_FILTER_NAME");
            }
            else
            {
                m_tbFilterName.Text = configuration.DisplayName;
            }

            if (!isNew)
            {
                // Example: copying a filter displayed as "Office" proposes "Office - Copy".
                m_tbFilterName.Text += " - Copy";
            }

            this.m_tbFilterName.SelectAll();
        }

        /// <summary>
        /// Returns true only after a filter was added or duplicated. Each rejected check shows an
        /// error naming the file with an .xml suffix and returns false before any add or duplicate
        /// call. Validity is checked first, so an invalid name is never checked for existence.
        /// </summary>
        private bool vConstructNewFilter()
        {
            // Check for valid file name
            if (!m_controller.boIsValidFileName(m_tbFilterName.Text))
            {
                MessageBox.Show(m_localization.localize("FilterConfig", "ERROR_INVALID_FILENAME") + ":\n\"" + m_tbFilterName.Text + ".xml\"",
                    m_localization.localize("FilterConfig", "ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Check for redundant file name
            if (m_controller.boFileAlreadyExist(m_tbFilterName.Text))
            {
                MessageBox.Show(m_localization.localize("FilterConfig", "ERROR_FILE_ALREADY_EXISTS") + ":\n\"" + m_tbFilterName.Text + ".xml\"",
                    m_localization.localize("FilterConfig", "ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Reselects the rejected name so the next keystrokes replace it.
                this.m_tbFilterName.SelectAll();
                return false;
            }

            if (m_isNew)
            {
                m_controller.vAddNewConfigFilter(m_tbFilterName.Text);
            }
            else
            {
                m_controller.vDuplicateConfigFilter(m_tbFilterName.Text, m_configuration);
            }

            m_configUi.setSelectedConfig(m_tbFilterName.Text);
            return true;
        }

        private void m_btnOK_Click(object sender, System.EventArgs e)
        {
            if (!vConstructNewFilter())
            {
                return;
            }
            // DialogResult is set to OK before Dispose so a caller can read it after ShowDialog.
            // Enter also runs this handler because this button is the form's AcceptButton.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Dispose();
        }

        private void m_btnCancel_Click(object sender, System.EventArgs e)
        {
            // Escape also lands here because this button is the CancelButton, and its DialogResult
            // of Cancel is what a modal caller receives.
            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_tbFilterName = new System.Windows.Forms.TextBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // m_tbFilterName
            //
            this.m_tbFilterName.Location = new Point(16, 40);
            this.m_tbFilterName.Name = "m_tbFilterName";
            this.m_tbFilterName.Size = new Size(242, 20);
            this.m_tbFilterName.TabIndex = 0;
            //
            // m_btnOK
            //
            this.m_btnOK.Location = new Point(102, 66);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new Size(75, 23);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
            //
            // m_btnCancel
            //
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new Point(183, 66);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new Size(75, 23);
            this.m_btnCancel.TabIndex = 2;
            this.m_btnCancel.Text = "CANCEL";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            //
            // m_labelDescription
            //
            this.m_labelDescription.AutoSize = true;
            this.m_labelDescription.Location = new Point(15, 19);
            this.m_labelDescription.Name = "m_labelDescription";
            this.m_labelDescription.Size = new Size(103, 13);
            this.m_labelDescription.TabIndex = 3;
            this.m_labelDescription.Text = "ENTER_FILENAME";
            //
            // FilterConfigNameFilterUI
            //
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new Size(276, 96);
            this.Controls.Add(this.m_labelDescription);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_tbFilterName);
            this.Name = "FilterConfigNameFilterUI";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
