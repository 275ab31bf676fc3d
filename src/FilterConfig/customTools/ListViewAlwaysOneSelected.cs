/*
 * A list view that keeps one item selected while it has items. Whatever leaves the list with no
 * selection, such as a click on empty space, is undone once the pending messages are handled: the
 * last selected item is selected again if it is still in the list. Waiting for the messages lets a
 * new selection that follows a cleared one, or the reselection after a delete, take its place.
 */
using System;
using System.Windows.Forms;

namespace FilterConfig.customTools
{
    public class ListViewAlwaysOneSelected : ListView
    {
        private ListViewItem m_lastSelectedItem;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedItems.Count > 0)
            {
                m_lastSelectedItem = SelectedItems[0];
            }
            else if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(vReselectLastItem));
            }
            base.OnSelectedIndexChanged(e);
        }

        private void vReselectLastItem()
        {
            if (SelectedItems.Count == 0 && m_lastSelectedItem != null && m_lastSelectedItem.ListView == this)
            {
                m_lastSelectedItem.Selected = true;
            }
        }
    }
}
