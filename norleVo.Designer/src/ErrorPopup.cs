/*
 * Shows error messages in a one-column list, one row per ErrorItem, with the item kept in the
 * row's Tag. A double-click hands that item to ItemDoubleClicked subscribers, and resizing keeps
 * the column as wide as the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace norleVo.Designer
{
    /// <summary>
    /// The list of errors shown in the error popup, one message a row. Double-clicking a row
    /// raises ItemDoubleClicked with its ErrorItem, so the designer can go to the error's page.
    /// </summary>
    public class ErrorPopup : UserControl
    {
        readonly ListView listErrors = new ListView();
        readonly ColumnHeader colMessage = new ColumnHeader();

        public event EventHandler<ErrorItem> ItemDoubleClicked;

        public ErrorPopup()
        {
            listErrors.Columns.Add(colMessage);
            listErrors.Dock = DockStyle.Fill;
            listErrors.FullRowSelect = true;
            listErrors.HeaderStyle = ColumnHeaderStyle.None;
            listErrors.MultiSelect = false;
            listErrors.View = View.Details;
            listErrors.DoubleClick += listErrors_DoubleClick;
            listErrors.Resize += listErrors_Resize;

            Controls.Add(listErrors);
            Size = new Size(400, 150);
        }

        public bool HasErrorItems
        {
            get { return listErrors.Items.Count > 0; }
        }

        public void ClearList()
        {
            listErrors.Items.Clear();
        }

        public void AddItem(ErrorItem item)
        {
            ListViewItem row = new ListViewItem(item.Message);
            // The Tag is what the double-click handler casts back to an ErrorItem, so rows must be
            // added through AddItem.
            row.Tag = item;
            listErrors.Items.Add(row);
        }

        public void AddItems(List<ErrorItem> items)
        {
            // This stops the list redrawing after every row while the batch is added.
            listErrors.BeginUpdate();

            foreach (ErrorItem item in items)
                AddItem(item);

            listErrors.EndUpdate();
        }

        void listErrors_DoubleClick(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected. A double-click with no row
            // selected, or with no subscriber, raises nothing.
            if (listErrors.SelectedItems.Count > 0 && ItemDoubleClicked != null)
                ItemDoubleClicked(this, (ErrorItem)listErrors.SelectedItems[0].Tag);
        }

        /// <summary>
        /// A new width here also needs a repaint, since the row text only spans the column.
        /// </summary>
        void listErrors_Resize(object sender, EventArgs e)
        {
            // the one column fills the list's width
            colMessage.Width = listErrors.ClientSize.Width;
        }
    }
}
