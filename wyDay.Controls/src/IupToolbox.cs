using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    public delegate void ChangeHandler(object sender, ToolboxEventArgs e);

    public class ToolboxEventArgs : EventArgs
    {
        private int groupNumber;
        private int itemNumber;
        private bool beforeCollapse;

        public ToolboxEventArgs(int groupNumber, int itemNumber, bool beforeCollapse)
        {
            this.groupNumber = groupNumber;
            this.itemNumber = itemNumber;
            this.beforeCollapse = beforeCollapse;
        }

        public int GroupNumber
        {
            get { return groupNumber; }
        }

        public int ItemNumber
        {
            get { return itemNumber; }
        }

        /// <summary>
        /// True when CollapseChanged is raised before the width changes, false when it is raised
        /// after. SelectChanged always passes false.
        /// </summary>
        public bool BeforeCollapse
        {
            get { return beforeCollapse; }
        }
    }

    /// <summary>
    /// A column of ToolBoxItems in groups, stacked from the top. Item 0 of a group is the group's
    /// own entry, so the items added to it are numbered from 1. Only one item is checked at a
    /// time. Collapsed narrows the toolbox to the picture boxes; the strip at the bottom toggles
    /// it.
    /// </summary>
    public class IupToolbox : UserControl
    {
        private const int ItemHeight = 32;
        private const int GroupSpacing = 8;
        private const int ToggleHeight = 20;

        // the picture box of an item (ItemHeight - 6) plus 4, the widest an item draws no caption
        private const int CollapsedWidth = ItemHeight - 6 + 4;

        private IContainer components;
        private ToolTip toolTip;

        private List<List<ToolBoxItem>> groups = new List<List<ToolBoxItem>>();

        private int m_SelectedGroupIndex;
        private int m_SelectedItemIndex;
        private bool m_Collapsed;
        private int fullWidth;

        public event ChangeHandler SelectChanged;
        public event ChangeHandler CollapseChanged;

        public IupToolbox(IContainer container)
        {
            components = new Container();
            toolTip = new ToolTip(components);

            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                     | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);

            // required for Windows.Forms Class Composition Designer support
            container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        public int SelectedGroupIndex
        {
            get { return m_SelectedGroupIndex; }
        }

        public int SelectedItemIndex
        {
            get { return m_SelectedItemIndex; }
        }

        /// <summary>
        /// Raises CollapseChanged with BeforeCollapse true, changes the width, then raises it
        /// again with BeforeCollapse false. Setting the current value does nothing.
        /// </summary>
        public bool Collapsed
        {
            get { return m_Collapsed; }
            set
            {
                if (m_Collapsed == value)
                    return;

                if (CollapseChanged != null)
                    CollapseChanged(this, new ToolboxEventArgs(m_SelectedGroupIndex, m_SelectedItemIndex, true));

                m_Collapsed = value;
                Width = value ? CollapsedWidth : fullWidth;
                Invalidate();

                if (CollapseChanged != null)
                    CollapseChanged(this, new ToolboxEventArgs(m_SelectedGroupIndex, m_SelectedItemIndex, false));
            }
        }

        public void AddGroup(string title, string description, Image image)
        {
            groups.Add(new List<ToolBoxItem>());
            AddItem(groups.Count - 1, title, description, image);
        }

        public void AddItem(int group, string title, string description, Image image)
        {
            ToolBoxItem item = new ToolBoxItem();

            item.GroupIndex = group;
            item.ItemIndex = groups[group].Count;
            item.Size = new Size(Width, ItemHeight);
            item.Text = title;
            item.Description = description;
            item.Image = image;

            if (item.ItemIndex == 0)
                item.Font = new Font(item.Font, FontStyle.Bold);

            // The first group's own entry starts checked, matching the 0, 0 selection the indexes
            // start with. It is checked before the handler is attached, so nothing is raised.
            if (group == 0 && item.ItemIndex == 0)
                item.Checked = true;

            item.CheckedChanged += Item_CheckedChanged;
            toolTip.SetToolTip(item, description);

            groups[group].Add(item);
            Controls.Add(item);

            // An item works out its shades when its BackColor is set, and its constructor used
            // the default colour. Empty takes it back to the colour it gets from the toolbox.
            item.BackColor = Color.Empty;

            PositionItems();
        }

        /// <summary>
        /// Checks the item, which unchecks the others (they are radio buttons in one parent) and
        /// raises SelectChanged. Selecting the item that is already checked raises nothing.
        /// </summary>
        public void Select(int group, int item)
        {
            groups[group][item].Checked = true;
        }

        /// <summary>
        /// Turns on caption drawing in every item and makes the expanded toolbox just wide enough
        /// for the longest caption. A collapsed toolbox gets that width when it is expanded.
        /// </summary>
        public void FitText()
        {
            int widest = 0;

            foreach (List<ToolBoxItem> group in groups)
                foreach (ToolBoxItem item in group)
                    widest = Math.Max(widest, item.GetMinFullWidth());

            // 6 more for the "spill" a checked item draws at its right edge
            fullWidth = widest + 6;

            if (!m_Collapsed)
                Width = fullWidth;
        }

        void Item_CheckedChanged(object sender, EventArgs e)
        {
            ToolBoxItem item = (ToolBoxItem)sender;

            // the item being unchecked raises this too; only the newly checked one counts
            if (!item.Checked)
                return;

            m_SelectedGroupIndex = item.GroupIndex;
            m_SelectedItemIndex = item.ItemIndex;

            if (SelectChanged != null)
                SelectChanged(this, new ToolboxEventArgs(m_SelectedGroupIndex, m_SelectedItemIndex, false));
        }

        void PositionItems()
        {
            int top = 0;

            foreach (List<ToolBoxItem> group in groups)
            {
                foreach (ToolBoxItem item in group)
                {
                    item.SetBounds(0, top, Width, ItemHeight);
                    top += ItemHeight;
                }

                top += GroupSpacing;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            PositionItems();
            base.OnSizeChanged(e);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            // The items show the toolbox's colour, but only rebuild their shades from it when
            // their BackColor is set (see AddItem).
            foreach (List<ToolBoxItem> group in groups)
                foreach (ToolBoxItem item in group)
                    item.BackColor = Color.Empty;

            base.OnBackColorChanged(e);
        }

        Rectangle ToggleRectangle
        {
            get { return new Rectangle(0, Height - ToggleHeight, Width, ToggleHeight); }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && ToggleRectangle.Contains(e.Location))
                Collapsed = !Collapsed;

            base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            // the same colour as the line each item draws at its right edge, so the line runs on
            // through the gaps between the groups
            using (Pen edgePen = new Pen(new DeltaHLS(0.4286, 0.0353, 0.0052).ApplyDelta(BackColor)))
                e.Graphics.DrawLine(edgePen, Width - 1, 0, Width - 1, Height - 1);

            // The toggle arrow points left while expanded (click to collapse) and right while
            // collapsed.
            int x = (Width - 1) / 2;
            int y = Height - ToggleHeight / 2;
            Point[] arrow = m_Collapsed
                ? new Point[] { new Point(x - 2, y - 4), new Point(x + 2, y), new Point(x - 2, y + 4) }
                : new Point[] { new Point(x + 2, y - 4), new Point(x - 2, y), new Point(x + 2, y + 4) };

            e.Graphics.FillPolygon(SystemBrushes.ControlDarkDark, arrow);
        }
    }
}
