using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    public delegate void SelectHandler(object sender, ProjectHistory p);

    /// <summary>
    /// One recently used project: its title, the full path of the project file and when the file
    /// was last written.
    /// </summary>
    public class ProjectHistory
    {
        public string Title;
        public string FullPath;
        public DateTime DateModified;

        public ProjectHistory(string title)
        {
            Title = title;
        }
    }

    /// <summary>
    /// The Start Page column: Text as a header, then the New and Open project buttons, then one
    /// HistoryItem per recent project, newest first. The history list handed to
    /// IntitalizeHistory is kept and changed in place, so its owner always holds the current
    /// history.
    /// </summary>
    public class HistoryList : UserControl
    {
        private const int SidePadding = 12;
        private const int Spacing = 6;

        private List<ProjectHistory> m_History = new List<ProjectHistory>();
        private List<HistoryItem> historyItems = new List<HistoryItem>();

        private Button m_NewProjectButton;
        private Button m_OpenProjectButton;
        private Image m_ProjectImage;

        private Rectangle headerRect;
        private int dividerTop = -1;
        private bool isPositioning;

        public event SelectHandler HistoryClicked;

        public HistoryList(IContainer container)
        {
            AutoScroll = true;

            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                     | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);

            // required for Windows.Forms Class Composition Designer support
            container.Add(this);
        }

        /// <summary>
        /// The button that starts a new project. The caller adds it to Controls; the list only
        /// positions it.
        /// </summary>
        public Button NewProjectButton
        {
            get { return m_NewProjectButton; }
            set
            {
                m_NewProjectButton = value;
                value.SizeChanged += Item_SizeChanged;
                PositionItems();
            }
        }

        public Button OpenProjectButton
        {
            get { return m_OpenProjectButton; }
            set
            {
                m_OpenProjectButton = value;
                value.SizeChanged += Item_SizeChanged;
                PositionItems();
            }
        }

        /// <summary>
        /// The image shown on every history entry.
        /// </summary>
        public Image ProjectImage
        {
            get { return m_ProjectImage; }
            set
            {
                m_ProjectImage = value;

                foreach (HistoryItem item in historyItems)
                    item.Image = value;

                PositionItems();
            }
        }

        public void IntitalizeHistory(List<ProjectHistory> history)
        {
            m_History = history;

            foreach (ProjectHistory ph in history)
                historyItems.Add(CreateItem(ph));

            PositionItems();
        }

        /// <summary>
        /// Puts the project at the top, removing an older entry for the same file first.
        /// </summary>
        public void AddHistory(string title, string filename, DateTime dateModified)
        {
            RemoveEntry(filename);

            ProjectHistory ph = new ProjectHistory(title);
            ph.FullPath = filename;
            ph.DateModified = dateModified;

            m_History.Insert(0, ph);
            historyItems.Insert(0, CreateItem(ph));

            PositionItems();
        }

        /// <summary>
        /// Used right after the project was saved, so the file was written just now.
        /// </summary>
        public void AddHistory(string title, string filename)
        {
            AddHistory(title, filename, DateTime.Now);
        }

        public void RemoveHistory(string filename)
        {
            RemoveEntry(filename);
            PositionItems();
        }

        void RemoveEntry(string filename)
        {
            // paths are compared as Windows compares them, ignoring case
            for (int i = 0; i < m_History.Count; i++)
            {
                if (string.Equals(m_History[i].FullPath, filename, StringComparison.OrdinalIgnoreCase))
                {
                    m_History.RemoveAt(i);
                    historyItems[i].Dispose();
                    historyItems.RemoveAt(i);
                    return;
                }
            }
        }

        HistoryItem CreateItem(ProjectHistory ph)
        {
            HistoryItem item = new HistoryItem();

            item.ItemizedDescription = true;
            item.TitleText = ph.Title;
            item.DateModified = ph.DateModified.ToString("g");
            item.FileName = ph.FullPath;
            item.Image = m_ProjectImage;
            item.Width = ClientSize.Width - 2 * SidePadding;

            item.Click += Item_Click;
            item.SizeChanged += Item_SizeChanged;

            Controls.Add(item);

            return item;
        }

        void Item_Click(object sender, EventArgs e)
        {
            if (HistoryClicked != null)
                HistoryClicked(this, m_History[historyItems.IndexOf((HistoryItem)sender)]);
        }

        void Item_SizeChanged(object sender, EventArgs e)
        {
            // a HistoryItem sets its own height from its text, so those below it move
            PositionItems();
        }

        /// <summary>
        /// Stacks the header, the two buttons and the history entries from the top, each as wide
        /// as the list less SidePadding on both sides. A divider line separates the buttons from
        /// the history.
        /// </summary>
        void PositionItems()
        {
            if (isPositioning)
                return;

            isPositioning = true;

            int width = ClientSize.Width - 2 * SidePadding;
            int top = AutoScrollPosition.Y + SidePadding;

            headerRect = new Rectangle(new Point(SidePadding, top), TextRenderer.MeasureText(Text, Font));
            top = headerRect.Bottom + SidePadding;

            List<Button> buttons = new List<Button>();

            if (m_NewProjectButton != null)
                buttons.Add(m_NewProjectButton);

            if (m_OpenProjectButton != null)
                buttons.Add(m_OpenProjectButton);

            foreach (Button button in buttons)
            {
                button.SetBounds(SidePadding, top, width, button.Height);
                top = button.Bottom + Spacing;
            }

            dividerTop = -1;

            if (buttons.Count > 0 && historyItems.Count > 0)
            {
                dividerTop = top;
                top += Spacing + 1;
            }

            foreach (HistoryItem item in historyItems)
            {
                // UpdateButtonSize sets the height from the text at the new width straight away.
                item.SetBounds(SidePadding, top, width, item.Height);
                item.UpdateButtonSize();
                top = item.Bottom + Spacing;
            }

            isPositioning = false;

            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PositionItems();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            PositionItems();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PositionItems();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            TextRenderer.DrawText(e.Graphics, Text, Font, headerRect, ForeColor, TextFormatFlags.NoPrefix);

            if (dividerTop != -1)
                e.Graphics.DrawLine(SystemPens.ControlLight, SidePadding, dividerTop, ClientSize.Width - SidePadding, dividerTop);
        }
    }
}
