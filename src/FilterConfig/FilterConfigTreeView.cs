/*
 * A tree view that can be switched to a greyed state that ignores clicks. EnableTreeView stores
 * the flag and recolours every node recursively, and WndProc drops mouse clicks while the flag is
 * false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FilterConfig
{
	public class FilterConfigTreeView : TreeView
	{
		/// <summary>
		/// Defaults to false, so a new instance ignores clicks until EnableTreeView(true) is
		/// called.
		/// </summary>
		public bool IsEnabled { get; private set; }

		protected override void WndProc(ref Message m)
		{
			if (!IsEnabled)
			{
				if (m.Msg == 0x0203 /* WM_LBUTTONDBLCLK */)
				{
					m.Result = IntPtr.Zero;
				}
				else if (m.Msg == 0x0201 /* WM_LBUTTONDOWN */ || m.Msg == 0x0204 /* WM_RBUTTONDOWN */)
				{
					// Clicks are dropped so the mouse cannot select or expand nodes; all other
					// messages, such as painting, still reach the base.
					m.Result = IntPtr.Zero;
				}
				else
				{
					base.WndProc(ref m);
				}
			}
			else
            {
				base.WndProc(ref m);
			}
		}

		public void EnableTreeView(bool isEnabled)
        {
			IsEnabled = isEnabled;

			foreach (TreeNode treeNode in Nodes)
            {
				SetTreeNodeColor(treeNode, isEnabled);
				EnableTreeChildrenNodes(treeNode, isEnabled);
            }
        }

		private void EnableTreeChildrenNodes(TreeNode treeNode, bool isEnabled)
        {
            foreach (TreeNode childTreeNode in treeNode.Nodes)
            {
				SetTreeNodeColor(childTreeNode, isEnabled);
				EnableTreeChildrenNodes(childTreeNode, isEnabled);
			}
        }

		private void SetTreeNodeColor(TreeNode node, bool isEnabled)
        {
			if (isEnabled)
            {
				node.ForeColor = Color.Black;
				node.BackColor = Color.White;
			}
			else
            {
				node.ForeColor = Color.Gray;
				node.BackColor = Color.FromArgb(240, 240, 240);
			}
		}
	}
}
