/*
 * Lets the user edit three filter tolerances in millimetres while the configuration stores them in
 * metres. The constructor reads the distance and the minimum pipe and cable diameters from the
 * configuration's settings, divides each by the 0.001 scale and fills the text boxes. OK parses
 * the boxes back, multiplies by the same scale, replaces the settings object, passes the
 * configuration to the controller and closes. Input that cannot be parsed shows a localized error
 * and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using weldavik.bridge;

namespace FilterConfig
{
    public class FilterConfigToleranceUi : System.Windows.Forms.Form
    {
        private Configuration m_config;
        private FilterConfigController m_filterConfigController;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.TextBox m_textBoxDistance;
        private System.Windows.Forms.TextBox m_textBoxPipes;
        private System.Windows.Forms.TextBox m_textBoxCable;
        private System.Windows.Forms.Label m_labelDistance;
        private System.Windows.Forms.Label m_labelPipes;
        private System.Windows.Forms.Label m_labelCable;
        private System.Windows.Forms.Label m_labelUnitDistance;
        private System.Windows.Forms.Label m_labelUnitPipe;
        private System.Windows.Forms.Label m_labelUnitCable;

        /// <summary>
        /// Metres per millimetre. Dividing by it turns a stored metre value into the millimetres
        /// shown, and multiplying turns typed millimetres back, e.g. 0.05 m shows as 50 and a typed
        /// 50 is stored as 0.05.
        /// </summary>
        double dScaleToMeter = 0.001;

        public FilterConfigToleranceUi(Configuration config, FilterConfigController filterConfigController)
        {
            m_config = config;
            m_filterConfigController = filterConfigController;
            this.InitializeComponent();

            this.MinimizeBox = false;
            this.MaximizeBox = false;

            ILocalization localization = filterConfigController.Localization();
            this.m_buttonOk.Text = localization.localize("FilterConfig", "OK");
            this.m_buttonCancel.Text = localization.localize("FilterConfig", "CANCEL");
            this.m_labelDistance.Text = localization.localize("FilterConfig", "IGNORE_DISTANCE");
            this.m_labelPipes.Text = localization.localize("FilterConfig", "IGNORE_PIPES");
            this.m_labelCable.Text = localization.localize("FilterConfig", "IGNORE_CABLES");
            this.Text = localization.localize("FilterConfig", "FILTER_CONFIGURATION_TOLERANCE_TITLE");
            double tol_d = config.Settings.Distance / dScaleToMeter;
            double tol_p = config.Settings.MinPipeDiameter / dScaleToMeter;
            double tol_c = config.Settings.MinCableDiameter / dScaleToMeter;

            // ToString uses the current culture, so a decimal comma may appear here; parseNumber
            // accepts it by turning commas into points.
            m_textBoxDistance.Text = tol_d.ToString();
            m_textBoxPipes.Text = tol_p.ToString();
            m_textBoxCable.Text = tol_c.ToString();
        }

        private void m_buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_buttonOk_Click(object sender, EventArgs e)
        {
			// Set configuration values
			try
			{
				// Math.Abs stores a typed -20 as 0.02. All three fields are parsed before anything
				// is assigned, so a bad third field leaves the configuration unchanged.
				double distance = Math.Abs(parseNumber(m_textBoxDistance.Text));
				double pipe_diameter = Math.Abs(parseNumber(m_textBoxPipes.Text));
				double cable_diameter = Math.Abs(parseNumber(m_textBoxCable.Text));

				m_config.Settings = new ConfigurationSettings(distance, pipe_diameter, cable_diameter);
                m_filterConfigController.vUpdateConfigFilter(m_config,m_config);

				this.Close();
			}
			catch (FormatException)
			{
				MessageBox.Show(m_filterConfigController.Localization().localize("FilterConfig", "ERROR_INVALID_INPUT"),
					m_filterConfigController.Localization().localize("FilterConfig", "ERROR"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

        /// <summary>
        /// Converts typed millimetres to metres. Commas become points, everything after the last
        /// digit is cut off so a unit suffix is ignored, and the rest is parsed with the invariant
        /// culture, e.g. "12,5 mm" becomes "12.5" and returns 0.0125. Text with no digit yields an
        /// empty string, whose parse throws the FormatException the OK handler reports.
        /// </summary>
        private double parseNumber(string text)
        {
            text = text.Replace(',', '.');
            int lastPos = text.LastIndexOfAny("0123456789".ToCharArray());
            return dScaleToMeter * double.Parse(text.Substring(0, lastPos + 1), CultureInfo.InvariantCulture);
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
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_textBoxDistance = new System.Windows.Forms.TextBox();
            this.m_textBoxPipes = new System.Windows.Forms.TextBox();
            this.m_textBoxCable = new System.Windows.Forms.TextBox();
            this.m_labelDistance = new System.Windows.Forms.Label();
            this.m_labelPipes = new System.Windows.Forms.Label();
            this.m_labelCable = new System.Windows.Forms.Label();
            this.m_labelUnitDistance = new System.Windows.Forms.Label();
            this.m_labelUnitPipe = new System.Windows.Forms.Label();
            this.m_labelUnitCable = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // m_buttonOk
            //
            this.m_buttonOk.Location = new Point(182, 90);
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.Size = new Size(75, 23);
            this.m_buttonOk.TabIndex = 0;
            this.m_buttonOk.Text = "OK";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new EventHandler(this.m_buttonOk_Click);
            //
            // m_buttonCancel
            //
            this.m_buttonCancel.Location = new Point(263, 90);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new Size(75, 23);
            this.m_buttonCancel.TabIndex = 1;
            this.m_buttonCancel.Text = "CANCEL";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new EventHandler(this.m_buttonCancel_Click);
            //
            // m_textBoxDistance
            //
            this.m_textBoxDistance.Location = new Point(179, 12);
            this.m_textBoxDistance.Name = "m_textBoxDistance";
            this.m_textBoxDistance.Size = new Size(159, 20);
            this.m_textBoxDistance.TabIndex = 2;
            //
            // m_textBoxPipes
            //
            this.m_textBoxPipes.Location = new Point(179, 38);
            this.m_textBoxPipes.Name = "m_textBoxPipes";
            this.m_textBoxPipes.Size = new Size(159, 20);
            this.m_textBoxPipes.TabIndex = 3;
            //
            // m_textBoxCable
            //
            this.m_textBoxCable.Location = new Point(179, 64);
            this.m_textBoxCable.Name = "m_textBoxCable";
            this.m_textBoxCable.Size = new Size(159, 20);
            this.m_textBoxCable.TabIndex = 4;
            //
            // m_labelDistance
            //
            this.m_labelDistance.AutoSize = true;
            this.m_labelDistance.Location = new Point(18, 15);
            this.m_labelDistance.Name = "m_labelDistance";
            this.m_labelDistance.Size = new Size(109, 13);
            this.m_labelDistance.TabIndex = 5;
            this.m_labelDistance.Text = "IGNORE_DISTANCE";
            //
            // m_labelPipes
            //
            this.m_labelPipes.AutoSize = true;
            this.m_labelPipes.Location = new Point(18, 41);
            this.m_labelPipes.Name = "m_labelPipes";
            this.m_labelPipes.Size = new Size(86, 13);
            this.m_labelPipes.TabIndex = 6;
            this.m_labelPipes.Text = "IGNORE_PIPES";
            //
            // m_labelCable
            //
            this.m_labelCable.AutoSize = true;
            this.m_labelCable.Location = new Point(18, 67);
            this.m_labelCable.Name = "m_labelCable";
            this.m_labelCable.Size = new Size(96, 13);
            this.m_labelCable.TabIndex = 7;
            this.m_labelCable.Text = "IGNORE_CABLES";
            //
            // m_labelUnitDistance
            //
            this.m_labelUnitDistance.AutoSize = true;
            this.m_labelUnitDistance.Location = new Point(344, 15);
            this.m_labelUnitDistance.Name = "m_labelUnitDistance";
            this.m_labelUnitDistance.Size = new Size(23, 13);
            this.m_labelUnitDistance.TabIndex = 8;
            this.m_labelUnitDistance.Text = "mm";
            //
            // m_labelUnitPipe
            //
            this.m_labelUnitPipe.AutoSize = true;
            this.m_labelUnitPipe.Location = new Point(344, 41);
            this.m_labelUnitPipe.Name = "m_labelUnitPipe";
            this.m_labelUnitPipe.Size = new Size(23, 13);
            this.m_labelUnitPipe.TabIndex = 9;
            this.m_labelUnitPipe.Text = "mm";
            //
            // m_labelUnitCable
            //
            this.m_labelUnitCable.AutoSize = true;
            this.m_labelUnitCable.Location = new Point(344, 67);
            this.m_labelUnitCable.Name = "m_labelUnitCable";
            this.m_labelUnitCable.Size = new Size(23, 13);
            this.m_labelUnitCable.TabIndex = 10;
            this.m_labelUnitCable.Text = "mm";
            //
            // FilterConfigToleranceUi
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(382, 128);
            this.Controls.Add(this.m_labelUnitCable);
            this.Controls.Add(this.m_labelUnitPipe);
            this.Controls.Add(this.m_labelUnitDistance);
            this.Controls.Add(this.m_labelCable);
            this.Controls.Add(this.m_labelPipes);
            this.Controls.Add(this.m_labelDistance);
            this.Controls.Add(this.m_textBoxCable);
            this.Controls.Add(this.m_textBoxPipes);
            this.Controls.Add(this.m_textBoxDistance);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FilterConfigToleranceUi";
            this.Text = "FILTER_CONFIGURATION_TOLERANCE_TITLE";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
