/*
 * Builds a Windows Forms tab strip: a row of owner-drawn tabs, each paired with a page control
 * that is shown while its tab is checked, plus scroll arrows, an all-tabs drop-down menu and an
 * optional new-tab button, each of those buttons a TabStripButton. TabStrip keeps two parallel
 * lists, Tabs and Pages, with the same indexes, and Insert, Move and CloseTab shift tab indexes,
 * left edges and the selected and previous indexes together so the lists stay paired. Selection
 * runs through each tab's CheckedChanged event into Tab_CheckedChanged, which hides the previous
 * page, shows the new one and raises SelectedIndexChanged before and after the swap. Scrolling is
 * broadcast through the MoveTab multicast delegate, to which every tab subscribes.
 */
namespace wyDay.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;

    public static class Tools
    {
        /// <summary>
        /// Extension method that sends WM_SETREDRAW with 1 or 0, so false stops the control
        /// repainting until a later true call turns it back on; reading Handle creates the window
        /// handle if there is none yet.
        /// </summary>
        public static void SetRedraw(this Control control, bool setRedraw)
        {
            NativeMethods.SendMessage(control.Handle, NativeMethods.WM_SETREDRAW, setRedraw ? 1 : 0, 0);
        }
    }

    /// <summary>
    /// Owner-drawn button whose look and click rules depend on TabType: TabButton opens ListAllMenu
    /// on press, ScrollButton and NewTabButton raise Click on release. The image and texture fields
    /// must be set before the first paint, since OnPaint draws them directly.
    /// </summary>
    public class TabStripButton : Control
    {
        /// <summary>
        /// Window message received when a menu's modal loop ends; WndProc uses it to clear the menu
        /// and pressed state.
        /// </summary>
        private const int WM_EXITMENULOOP = 0x212;

        private IContainer components;
        private bool isHovered = false;
        private bool isMouseDown = false;
        private bool isMouseEntered = false;
        private bool isMenuVisible = false;
        /// <summary>
        /// Set when a left press arrives while isMouseEntered is false; that press is then consumed
        /// without raising BeforeContextShow or showing the menu.
        /// </summary>
        private bool skipNextMenuShow = false;
        private ContextMenu listAllMenu = null;
        
        /// <summary>
        /// The textures and the right-hand images are drawn only for NewTabButton; the other types
        /// use the left images and ButtonImage.
        /// </summary>
        public TextureBrush BackTexture = null;
        public TextureBrush BackHoverTexture = null;
        public Image BackImageLeft = null;
        public Image BackImageLeftHover = null;
        public Image BackImageLeftDisabled = null;
        public Image BackImageRight = null;
        public Image BackImageRightHover = null;
        public Image ButtonImage = null;
        public TabsStripButtonType TabType = TabsStripButtonType.TabButton;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Pressed look only while the left button is held and the pointer is still over the
        /// control.
        /// </summary>
        private bool isPressed
        {
            get { return isMouseDown && isHovered; }
        }

        public ContextMenu ListAllMenu
        {
            set { listAllMenu = value; }
            get { return listAllMenu; }
        }

        /// <summary>
        /// User-painted and double buffered; StandardClick is off so Click comes only from
        /// OnMouseUp, and Selectable is off so the button does not take focus.
        /// </summary>
        public TabStripButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick | ControlStyles.Selectable, false); 
        }

        /// <summary>
        /// Raised on a left press just before ListAllMenu is shown; listAllMenu is read after the
        /// event, so a menu the handler replaces is the one that appears.
        /// </summary>
        public event EventHandler BeforeContextShow;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press with no preceding OnMouseEnter marks the press to be skipped; OnMouseLeave
            // clears the mark again.
            if(!isMouseEntered && e.Button == MouseButtons.Left)
                skipNextMenuShow = true;

            // The isMouseDown guard ignores further presses until OnMouseUp or the end of the menu
            // loop clears it.
            if(!isMouseDown && e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                Invalidate();

                if(skipNextMenuShow)
                {
                    skipNextMenuShow = false;
                }
                else
                {
                    // trigger before context show
                    if(BeforeContextShow != null)
                        BeforeContextShow(this, e);
    
                    if(listAllMenu != null)
                    {
                        isMenuVisible = true;
                        // The point is the bottom-right corner of the button, and left alignment
                        // lines the menu's right edge up with it; for an 18x24 button the anchor
                        // is (18, 23).
                        listAllMenu.Show(this, new Point(Width, Height-1), LeftRightAlignment.Left);
                    }
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Click is raised only when released over the button with the left button, and never
            // for TabButton, which acts on press instead.
            if(isMouseDown)
            {
                isMouseDown = false;

                if(isHovered && e.Button == MouseButtons.Left && TabType != TabsStripButtonType.TabButton)
                    OnClick(e);
                
                Invalidate();
            }

            base.OnMouseUp(e);
        }
        
        /// <summary>
        /// While a button is held, moves keep arriving outside the control, so hover is tracked by
        /// hit-testing; leaving before release drops isHovered and OnMouseUp then raises no Click.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);

            if(mevent.Button != MouseButtons.None)
            {
                if(!ClientRectangle.Contains(mevent.Location))
                {
                    if(isHovered)
                    {
                        isHovered = false;
                        Invalidate();
                        return;
                    }
                }
                else if(!isHovered)
                {
                    isHovered = true;
                    Invalidate();
                    return;
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            isMouseEntered = true;
            isHovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }
        
        /// <summary>
        /// Leaving clears the skip mark, so a later press after re-entering shows the menu
        /// normally.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            isMouseEntered = false;
            skipNextMenuShow = false;
            isHovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// TabButton and ScrollButton draw an 18-pixel slice of the left image at y=1, Height-2
        /// tall, then a dark base line; for Height 24 the source rectangle is 18x22. A disabled
        /// TabButton gets no background at all, a disabled ScrollButton gets BackImageLeftDisabled.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            pe.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
            pe.Graphics.InterpolationMode = InterpolationMode.Low;

            if (TabType == TabsStripButtonType.TabButton || TabType == TabsStripButtonType.ScrollButton)
            {
                // draw the back image on the left
                if(isMenuVisible || ((isPressed || isHovered) && Enabled))
                    pe.Graphics.DrawImage(BackImageLeftHover, new Rectangle(0,1,18,Height-2), new Rectangle(0,0,18,Height-2), GraphicsUnit.Pixel);
                else
                {
                    if(Enabled)
                        pe.Graphics.DrawImage(BackImageLeft, new Rectangle(0,1,18,Height-2), new Rectangle(0,0,18,Height-2), GraphicsUnit.Pixel);
                    else if(TabType == TabsStripButtonType.ScrollButton)
                        pe.Graphics.DrawImage(BackImageLeftDisabled, new Rectangle(0,1,18,Height-2), new Rectangle(0,0,18,Height-2), GraphicsUnit.Pixel);
                }

                pe.Graphics.DrawLine(SystemPens.ControlDark, 0, Height-1, Width, Height-1);
            }
            else
            {
                // NewTabButton is drawn in three parts: the texture fills the centre between the
                // two end caps, then each cap is drawn at full height. With 30 pixels of width and
                // 6-pixel caps, the centre spans x=6 to x=24.
                if(isHovered)
                {
                    // the center part
                    pe.Graphics.FillRectangle(BackHoverTexture, BackImageLeftHover.Width, 0, Width-BackImageLeftHover.Width-BackImageRightHover.Width, Height);

                    // the left part
                    pe.Graphics.DrawImage(BackImageLeftHover, new Rectangle(0,0,BackImageLeftHover.Width,Height), new Rectangle(0, 0, BackImageLeftHover.Width, Height), GraphicsUnit.Pixel);

                    // the right part
                    pe.Graphics.DrawImage(BackImageRightHover, new Rectangle(Width - BackImageRightHover.Width,0,BackImageRightHover.Width,Height), new Rectangle(0, 0, BackImageRightHover.Width, Height), GraphicsUnit.Pixel);
                }
                else
                {
                    // the center part
                    pe.Graphics.FillRectangle(BackTexture, BackImageLeft.Width, 0, Width-BackImageLeft.Width-BackImageRight.Width, Height);

                    // the left part
                    pe.Graphics.DrawImage(BackImageLeft, new Rectangle(0,0,BackImageLeft.Width,Height), new Rectangle(0, 0, BackImageLeft.Width, Height), GraphicsUnit.Pixel);

                    // the right part
                    pe.Graphics.DrawImage(BackImageRight, new Rectangle(Width - BackImageRight.Width,0,BackImageRight.Width,Height), new Rectangle(0, 0, BackImageRight.Width, Height), GraphicsUnit.Pixel);
                }
            }

            // The scroll arrow image holds two 10x9 frames side by side: x=10 is the enabled
            // frame, x=0 the disabled one, and the chosen frame is drawn at (5, 8).
            if (TabType == TabsStripButtonType.ScrollButton)
            {
                if(Enabled)
                    pe.Graphics.DrawImage(ButtonImage, new Rectangle(5,8,10,9), new Rectangle(10,0,10,9), GraphicsUnit.Pixel);
                else
                    pe.Graphics.DrawImage(ButtonImage, new Rectangle(5,8,10,9), new Rectangle(0,0,10,9), GraphicsUnit.Pixel);
            }
            else
            {
                // draw the button image
                if(Enabled)
                    pe.Graphics.DrawImage(ButtonImage, new Rectangle(7, Height/2 - ButtonImage.Height/2 + 2, ButtonImage.Width, ButtonImage.Height), new Rectangle(0,0,ButtonImage.Width, ButtonImage.Height), GraphicsUnit.Pixel);
                else
                    ControlPaint.DrawImageDisabled(pe.Graphics, ButtonImage, 7, Height/2 - ButtonImage.Height/2 + 2, BackColor);
            }
        }
        
        /// <summary>
        /// Ending the menu loop clears the menu and pressed flags so the hover background drawn
        /// while the menu was open is replaced on the next paint.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if(m.Msg == WM_EXITMENULOOP)
            {
                isMenuVisible = false;
                isMouseDown = false;
                Invalidate();
            }

            base.WndProc(ref m);
        }
    }

    /// <summary>
    /// Container that lays out the tabs from x=3, keeps Tabs and Pages in step and shows the page
    /// of the checked tab, or DefaultPage when that page is null.
    /// </summary>
    public class TabStrip : ContainerControl
    {
        private IContainer components;
        private Image m_NewTabImage = null;
        private ContainerControl m_DefaultPage = null;
        private TabStripButton btnNewTab = null;
        
        public event EventHandler NewTabClick;

        [DefaultValue(null)]
        public Image NewTabImage
        {
            get { return m_NewTabImage; }
            // Outside design mode, null removes and unhooks the new-tab button, and a non-null
            // image creates the button once and then only swaps its image; in design mode only the
            // image is stored.
            set
            {
                m_NewTabImage = value;

                if(!DesignMode)
                {
                    if(value == null)
                    {
                        if(btnNewTab != null)
                        {
                            btnNewTab.Click -= new EventHandler(NewTab_Click);
                            Controls.Remove(btnNewTab);
                            btnNewTab = null;
                        }
                    }
                    else
                    {
                        // created needed button
                        if(btnNewTab == null)
                        {
                            btnNewTab = new TabStripButton();
                            btnNewTab.TabType = TabsStripButtonType.NewTabButton;
                            btnNewTab.BackImageLeft = leftTab;
                            btnNewTab.BackImageLeftHover = leftTabHover;
                            btnNewTab.BackImageRight = rightTab;
                            btnNewTab.BackImageRightHover = rightTabHover;
                            btnNewTab.BackTexture = tabBackTexture;
                            btnNewTab.BackHoverTexture = tabBackHoverTexture;
                            btnNewTab.Click += new EventHandler(NewTab_Click);
                            // Starts at the left edge; Insert, CloseTab and Tab_TextChanged move
                            // it to the right edge of the last tab.
                            btnNewTab.Location = new Point(0,3);
                            btnNewTab.Size = new Size(30, 23);
                            // enableNewTabButton is stored separately so a button created after
                            // EnableNewTabButton was set still picks up the value.
                            btnNewTab.Enabled = enableNewTabButton;
                            Controls.Add(btnNewTab);
                        }

                        btnNewTab.ButtonImage = value;
                    }
                }
            }
        }

        /// <summary>
        /// -1 means no selection. m_PrevSelIndex names the page Tab_CheckedChanged hides on the
        /// next switch, and after each switch it equals m_SelectedIndex.
        /// </summary>
        private int m_SelectedIndex = -1;
        private int m_PrevSelIndex = -1;
        private ToolTip toolTip = new ToolTip();
        
        /// <summary>
        /// Loaded from embedded resources beside the Tab type and shared by every tab and the
        /// new-tab button.
        /// </summary>
        private TextureBrush tabBackTexture = new TextureBrush(new Bitmap(typeof(Tab), "tab-middle-bkgnd.png"), System.Drawing.Drawing2D.WrapMode.Tile);
        private TextureBrush tabBackHoverTexture = new TextureBrush(new Bitmap(typeof(Tab), "tab-middle-hover.png"), System.Drawing.Drawing2D.WrapMode.Tile);
        private Image leftTab = new Bitmap(typeof(Tab), "tab-left-bkgnd.png");
        private Image leftTabHover = new Bitmap(typeof(Tab), "tab-left-hover.png");
        private Image rightTab = new Bitmap(typeof(Tab), "tab-right-bkgnd.png");
        private Image rightTabHover = new Bitmap(typeof(Tab), "tab-right-hover.png");
        private Image ButtonImages = new Bitmap(typeof(TabButton), "close-tab.png");
        
        /// <summary>
        /// Tabs[i] and Pages[i] belong together, and each tab's ItemIndex equals its position; a
        /// null page means DefaultPage is shown for that tab.
        /// </summary>
        public List<Tab> Tabs = new List<Tab>();
        private List<ContainerControl> Pages = new List<ContainerControl>();

        private TabStripButton btnAllTabs = new TabStripButton();
        private TabStripButton btnArrowEnd = new TabStripButton();
        private TabStripButton btnArrowStart = new TabStripButton();
        
        public string AllTabsTooltip
        {
            set { toolTip.SetToolTip(btnAllTabs, value); }
        }

        /// <summary>
        /// Sets the tooltip on the button made by NewTabImage, so that image has to be set first.
        /// </summary>
        public string NewTabTooltip
        {
            set { toolTip.SetToolTip(btnNewTab, value); }
        }

        private bool enableNewTabButton = true;
        [DefaultValue(true)]
        public bool EnableNewTabButton
        {
            get { return enableNewTabButton; }
            set
            {
                enableNewTabButton = value;
                if(btnNewTab!=null)
                    btnNewTab.Enabled = value;    
            }
        }

        public ContainerControl DefaultPage
        {
            get { return m_DefaultPage; }
            set { m_DefaultPage = value; }
        }

        /// <summary>
        /// Negative values are ignored; otherwise Select checks the tab, and m_SelectedIndex itself
        /// is updated by Tab_CheckedChanged.
        /// </summary>
        public int SelectedIndex
        {
            set
            {
                if(value > -1)
                    Select(value);
            }
            get { return m_SelectedIndex; }
        }

        /// <summary>
        /// Set whenever tab count, order or text changes; the all-tabs menu is rebuilt from Tabs
        /// the next time it opens.
        /// </summary>
        bool contextMenuIsDirty = true;

        public TabStrip()
        {
            InitializeComponent();

            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;

            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.FixedHeight, true);
            AutoScaleMode = AutoScaleMode.None;

            btnAllTabs.BackImageLeft = new Bitmap(typeof(Tab), "alltabs-box-overflow-end-bkgnd.png");
            btnAllTabs.BackImageLeftHover = new Bitmap(typeof(Tab), "alltabs-box-overflow-end-bkgnd-hover.png");
            btnAllTabs.ButtonImage = new Bitmap(typeof(Tab), "alltabs-arrow.png");
            // The all-tabs button keeps the default TabButton type, so it opens its menu on press
            // instead of raising Click.
            btnAllTabs.Size = new Size(18,24);
            btnAllTabs.BeforeContextShow += new EventHandler(btnAllTabs_BeforeContextShow);

            btnArrowEnd.BackImageLeft = new Bitmap(typeof(Tab), "tab-arrow-end-bkgnd-enabled.png");
            btnArrowEnd.BackImageLeftHover = new Bitmap(typeof(Tab), "tab-arrow-end-bkgnd-hover.png");
            btnArrowEnd.BackImageLeftDisabled = new Bitmap(typeof(Tab), "tab-arrow-end-bkgnd-disabled.png");
            btnArrowEnd.ButtonImage = new Bitmap(typeof(Tab), "tab-arrow-end.png");
            btnArrowEnd.TabType = TabsStripButtonType.ScrollButton;
            btnArrowEnd.Size = new Size(18,24);
            btnArrowEnd.Click += new EventHandler(ArrowEnd_Click);
            // Both arrows start hidden; OnResize shows them once the tabs reach the all-tabs
            // button, and OnLayout places the end arrow and the all-tabs button at the right.
            btnArrowEnd.Visible = false;

            btnArrowStart.BackImageLeft = new Bitmap(typeof(Tab), "tab-arrow-start-bkgnd-enabled.png");
            btnArrowStart.BackImageLeftHover = new Bitmap(typeof(Tab), "tab-arrow-start-bkgnd-hover.png");
            btnArrowStart.BackImageLeftDisabled = new Bitmap(typeof(Tab), "tab-arrow-start-bkgnd-disabled.png");
            btnArrowStart.ButtonImage = new Bitmap(typeof(Tab), "tab-arrow-start.png");
            btnArrowStart.TabType = TabsStripButtonType.ScrollButton;
            btnArrowStart.Size = new Size(18,24);
            btnArrowStart.Location = new Point(0, 3);
            btnArrowStart.Click += new EventHandler(ArrowStart_Click);
            btnArrowStart.Visible = false;

            Controls.Add(btnArrowStart);
            Controls.Add(btnArrowEnd);
            Controls.Add(btnAllTabs);
        }
        
        public TabStrip(IContainer container) : this()
        {
            // required for Windows.Forms Class Composition Designer support
            container.Add(this);
        }

        public void Add(string tabText, ContainerControl tabPage, bool Closable)
        {
            // Appending is an insert at the end, so the same index, layout and selection rules
            // apply.
            Insert(Tabs.Count, tabText, tabPage, Closable);
        }

        /// <summary>
        /// Inserts a tab and its page at the same index. With tabs A, B, C and B selected (index
        /// 1), inserting at 1 moves B and C to indexes 2 and 3 and the selection to 2.
        /// </summary>
        public void Insert(int index, string tabText, ContainerControl tabPage, bool Closable)
        {
            Tab newTab = new Tab();

            // adjust tabs before inserted tab
            for(int i=index; i<Tabs.Count; i++)
                Tabs[i].TabIndex = Tabs[i].ItemIndex = Tabs[i].ItemIndex + 1;

            newTab.ItemIndex = newTab.TabIndex = index;
            
            if(Closable)
            {
                newTab.IsClosable = true;
                newTab.TabCloseButton.ButtonImages = ButtonImages;
                newTab.TabClosing += new TabChangeHandler(Tab_TabClosing);
                toolTip.SetToolTip(newTab.TabCloseButton, "Close Project");
            }

            Tabs.Insert(index, newTab);
            Pages.Insert(index, tabPage); // add the page

            newTab.backTexture = tabBackTexture;
            newTab.backHoverTexture = tabBackHoverTexture;
            
            newTab.leftTab = leftTab;
            newTab.leftTabHover = leftTabHover;
            newTab.rightTab = rightTab;
            newTab.rightTabHover = rightTabHover;

            // The tab fills the strip height less 6 pixels; tabs sit at y=3.
            newTab.Height = Height - 6;
            newTab.Text = tabText;
            newTab.CheckedChanged += new EventHandler(Tab_CheckedChanged);
            newTab.TextChanged += new EventHandler(Tab_TextChanged); 

            // Each tab joins the MoveTab broadcast; CloseTab removes it again.
            MoveTab += new MoveTabDelegate(newTab.MoveTab);

            if(index == 0)
            {
                newTab.Location = new Point(3, 3);
                // The first tab added is checked at once, which runs Tab_CheckedChanged and shows
                // its page; Pages already holds that page at this point.
                if(Tabs.Count == 1)
                    newTab.Checked = true;
            }
            else
            {
                // A tab is placed at its left neighbour's right edge, and the loop below pushes
                // every later tab right by the new tab's width.
                newTab.Location = new Point(Tabs[index-1].Right, 3);
            }

            // reposition all tabs after 
            for(int i=index+1; i<Tabs.Count; i++)
                Tabs[i].Left = Tabs[i-1].Right;

            Controls.Add(newTab);

            // The new-tab button follows the last tab.
            if(btnNewTab != null)
                btnNewTab.Left = Tabs[Tabs.Count-1].Right;
            
            // A selection at or after the insert point moves one place right, and the previous
            // index with it, since it names the same tab. The Count guard skips the very first
            // tab, whose Checked assignment above has already set the index to 0.
            if(index <= m_SelectedIndex && Tabs.Count > 1)
                m_PrevSelIndex = ++m_SelectedIndex;

            contextMenuIsDirty = true;
        }

        /// <summary>
        /// Moves a tab and its page to a new index, shifting the tabs between them by the moved
        /// tab's width. With 50-pixel tabs at lefts 3, 53, 103, moving 0 to 2 moves tabs 1 and 2 to
        /// 3 and 53 and puts the moved tab at 103.
        /// </summary>
        public void Move(int currentIndex, int newIndex)
        {
            if(newIndex > currentIndex)
            {
                for(int i=currentIndex+1; i<=newIndex; i++)
                {
                    Tabs[i].TabIndex = Tabs[i].ItemIndex = Tabs[i].ItemIndex - 1;
                    Tabs[i].Left -= Tabs[currentIndex].Width;            
                }

                Tabs[currentIndex].Left = Tabs[newIndex].Right;
            }
            else
            {
                // Moving left, the tab takes the left edge of the tab at newIndex, and the tabs
                // from newIndex up to it shift right by its width.
                Tabs[currentIndex].Left = Tabs[newIndex].Left;

                for(int i=currentIndex-1; i>=newIndex; i--)
                {
                    Tabs[i].TabIndex = Tabs[i].ItemIndex = Tabs[i].ItemIndex + 1;
                    Tabs[i].Left += Tabs[currentIndex].Width;            
                }
            }

            Tabs[currentIndex].TabIndex = Tabs[currentIndex].ItemIndex = newIndex;

            Tab temp = Tabs[currentIndex];
            Tabs.Remove(temp);
            Tabs.Insert(newIndex, temp);

            // The page moves with its tab, so the two lists stay paired.
            ContainerControl page = Pages[currentIndex];
            Pages.RemoveAt(currentIndex);
            Pages.Insert(newIndex, page);

            // If the moved tab is selected, the selection follows it; otherwise a selection passed
            // over shifts one place. With selection 2, moving 0 to 3 makes the selection 1.
            if(temp.Checked)
                m_SelectedIndex = temp.ItemIndex;
            else if(currentIndex < m_SelectedIndex && newIndex>= m_SelectedIndex)
                m_SelectedIndex--;
            else if(currentIndex > m_SelectedIndex && newIndex <= m_SelectedIndex)
                m_SelectedIndex++;

            // The previous index names the selected tab too, so the next switch hides its page.
            m_PrevSelIndex = m_SelectedIndex;

            contextMenuIsDirty = true;
        }

        public event TabChangeHandler SelectedIndexChanged;
        public event TabChangeHandler TabClosing;

        /// <summary>
        /// The tab's close button raises this, and it runs the same path as a call to CloseTab.
        /// </summary>
        void Tab_TabClosing(object sender, TabEventArgs e)
        {
            CloseTab(e.ItemIndex);
        }

        private bool isClosingSelectedTab = false;

        /// <summary>
        /// TabClosing is raised first and can cancel the close; its PreviousItemIndex carries
        /// m_PrevSelIndex. Then the tab's handlers are removed, later tabs slide left one place,
        /// and a neighbour is selected if the closed tab was selected.
        /// </summary>
        public void CloseTab(int tabIndex)
        {
            if(TabClosing != null)
            {
                TabEventArgs newArgs = new TabEventArgs(tabIndex, m_PrevSelIndex, true);
            
                TabClosing(this, newArgs);

                if(newArgs.Cancel)
                    return;
            }

            // While this is true, Tab_CheckedChanged reports -2 as the previous index.
            isClosingSelectedTab = Tabs[tabIndex].Checked;

            Tab temp = Tabs[tabIndex];
            
            temp.CheckedChanged -= new EventHandler(Tab_CheckedChanged);
            temp.TextChanged -= new EventHandler(Tab_TextChanged);
            
            MoveTab -= new MoveTabDelegate(temp.MoveTab);

            if(temp.IsTextClipped)
                toolTip.SetToolTip(temp, null);

            if(temp.IsClosable)
            {
                temp.TabClosing -= new TabChangeHandler(Tab_TabClosing);
                toolTip.SetToolTip(temp.TabCloseButton, null);
            }

            SuspendLayout();

            temp.Visible = false;

            for(int i=tabIndex+1; i<Tabs.Count; i++)
            {
                Tabs[i].TabIndex = Tabs[i].ItemIndex = Tabs[i].ItemIndex - 1;

                // The first follower takes the closed tab's left edge, and each later tab is
                // chained to the right edge of the one before.
                if(i == tabIndex+1)
                    Tabs[i].Left = Tabs[i-1].Left;
                else
                    Tabs[i].Left = Tabs[i-1].Right;
            }

            ResumeLayout();

            // The right neighbour now holds the closed tab's index, so the closed tab's page
            // moves to the end of Pages, where the selection below hides it and the neighbour
            // finds its own page.
            Pages.Add(Pages[tabIndex]);
            Pages.RemoveAt(tabIndex);

            // The page to hide is the closed tab's page, now the last entry of Pages.
            if(isClosingSelectedTab)
                m_PrevSelIndex = Pages.Count - 1;

            // Closing a tab left of the selection moves the selection down one; with selection 3
            // and tab 1 closed, both indexes become 2.
            if(tabIndex < m_SelectedIndex)
                m_SelectedIndex = m_PrevSelIndex = m_PrevSelIndex-1;

            // The neighbour is selected while the closed tab is still in Tabs. The last tab falls
            // back to its left neighbour, any other to its right neighbour.
            if(tabIndex == m_SelectedIndex && Tabs.Count > 1)
            {
                // Tabs still holds the closed tab, so tabIndex+1 is the right neighbour, whose
                // ItemIndex is already tabIndex; the selection becomes tabIndex and finds that
                // neighbour's page there.
                if(tabIndex == Tabs.Count - 1)
                    Select(tabIndex-1);
                else
                    Select(tabIndex+1);
            }

            Controls.Remove(temp);
            Tabs.Remove(temp);

            // Drops the closed tab's page, moved to the end above; only the tab is disposed, the
            // page is not.
            Pages.RemoveAt(Pages.Count - 1);

            temp.Dispose();

            if(btnNewTab != null && Tabs.Count > 0)
                btnNewTab.Left = Tabs[Tabs.Count-1].Right;

            contextMenuIsDirty = true;
            isClosingSelectedTab = false;
        }

        /// <summary>
        /// Only checks the tab; the index update, page swap and events all come from
        /// Tab_CheckedChanged.
        /// </summary>
        public void Select(int itemIndex)
        {
            Tabs[itemIndex].Checked = true;
        }

        /// <summary>
        /// Rebuilds the menu only when dirty: the old items are unhooked and the old menu disposed,
        /// then one item per tab is added in Tabs order, with the checked tab as the default item.
        /// </summary>
        private void btnAllTabs_BeforeContextShow(object sender, EventArgs e)
        {
            if(contextMenuIsDirty)
            {
                if(btnAllTabs.ListAllMenu != null)
                {
                    foreach(MenuItem mi in btnAllTabs.ListAllMenu.MenuItems)
                        mi.Click -= new EventHandler(contextAllTabs_Click);
                        
                    btnAllTabs.ListAllMenu.Dispose();                                    
                }

                btnAllTabs.ListAllMenu = new ContextMenu();
                    
                foreach(Tab tab in Tabs)
                {
                    MenuItem menu = new MenuItem(tab.Text, new EventHandler(contextAllTabs_Click));

                    if(tab.Checked)
                        menu.DefaultItem = true;

                    btnAllTabs.ListAllMenu.MenuItems.Add(menu);
                }

                contextMenuIsDirty = false;
            }
        }

        private void contextAllTabs_Click(object sender, EventArgs e)
        {
            // The item's position in the menu equals the tab's index, because the menu is built in
            // Tabs order.
            Select(((MenuItem)sender).Index);
        }

        /// <summary>
        /// Only acts on a tab becoming checked. Raises SelectedIndexChanged with BeforeTabChange
        /// true, hides the previous page, shows the new one, raises it again with false, and then
        /// makes the new index the previous one.
        /// </summary>
        private void Tab_CheckedChanged(object sender, EventArgs e)
        {
            if(((Tab)sender).Checked)
            {
                m_SelectedIndex = ((Tab)sender).ItemIndex;

                if(SelectedIndexChanged != null)
                    SelectedIndexChanged(sender, new TabEventArgs(m_SelectedIndex, isClosingSelectedTab?-2:m_PrevSelIndex, true));

                if(m_PrevSelIndex > -1)
                {
                    // A null previous page means DefaultPage was showing; it is hidden only when
                    // the new tab has a page of its own.
                    if(Pages[m_PrevSelIndex] != null)
                    {
                        Pages[m_PrevSelIndex].Enabled = false;
                        Pages[m_PrevSelIndex].Visible = false;
                    }
                    else if(m_DefaultPage != null && Pages[m_SelectedIndex] != null)
                    {
                        m_DefaultPage.Enabled = false;
                        m_DefaultPage.Visible = false;
                    }
                }

                if(Pages[m_SelectedIndex] != null)
                {
                    Pages[m_SelectedIndex].Enabled = true;
                    Pages[m_SelectedIndex].Dock = DockStyle.Fill;
                    Pages[m_SelectedIndex].Visible = true;
                    Pages[m_SelectedIndex].Focus();
                }
                else if(Pages[m_SelectedIndex] == null && m_DefaultPage != null && (m_PrevSelIndex == -1 || Pages[m_PrevSelIndex] != null))
                {
                    m_DefaultPage.Enabled = true;
                    m_DefaultPage.Dock = DockStyle.Fill;
                    m_DefaultPage.Visible = true;
                    m_DefaultPage.Focus();
                }

                if(SelectedIndexChanged != null)
                    SelectedIndexChanged(sender, new TabEventArgs(m_SelectedIndex, isClosingSelectedTab?-2:m_PrevSelIndex, false));

                m_PrevSelIndex = m_SelectedIndex;

                // if the context menu has been created then check the current tab
                if(!contextMenuIsDirty && btnAllTabs.ListAllMenu != null)
                    btnAllTabs.ListAllMenu.MenuItems[m_SelectedIndex].DefaultItem = true;
            }
        }

        /// <summary>
        /// Shows the full text as a tooltip only while it is clipped. A new width is followed by
        /// re-chaining the later tabs, and the new-tab button when there is one.
        /// </summary>
        private void Tab_TextChanged(object sender, EventArgs e)
        {
            Tab tab = (Tab)sender;

            if(tab.IsTextClipped)
                toolTip.SetToolTip(tab, tab.Text);
            else
                toolTip.SetToolTip(tab, null);
            
            // The check runs for the last tab when a new-tab button exists, or when the next tab
            // no longer starts at this tab's right edge.
            if((btnNewTab != null && tab.ItemIndex == Tabs.Count-1) || (tab.ItemIndex != Tabs.Count - 1 && tab.Right != Tabs[tab.ItemIndex+1].Left))
            {
                SuspendLayout();

                for(int i=tab.ItemIndex+1; i<Tabs.Count; i++)
                    Tabs[i].Left = Tabs[i-1].Right;

                if(btnNewTab != null)
                    btnNewTab.Left = Tabs[Tabs.Count-1].Right;
                
                ResumeLayout();
            }
            
            contextMenuIsDirty = true;
        }

        private void NewTab_Click(object sender, EventArgs e)
        {
            if(NewTabClick != null)
                NewTabClick(sender, e);
        }

        /// <summary>
        /// Draws two dark lines across the strip, at Height-1 and Height-4, as its bottom border.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            pe.Graphics.DrawLine(SystemPens.ControlDark, 0, Height-1, Width, Height-1);
            pe.Graphics.DrawLine(SystemPens.ControlDark, 0, Height-4, Width, Height-4);
 
        }

        /// <summary>
        /// Every tab gets AllowFocus(true) when focus enters the strip and AllowFocus(false) when
        /// it leaves.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            foreach(Tab tab in Tabs)
                tab.AllowFocus(true);
            
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            foreach(Tab tab in Tabs)
                tab.AllowFocus(false);

            base.OnLeave(e);
        }

        /// <summary>
        /// Places the all-tabs button at the right edge and the end arrow just left of it, both 18
        /// wide; for a width of 400 they sit at x=382 and x=364.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            if(btnArrowEnd != null)
                btnArrowEnd.Location = new Point(ClientRectangle.Width - (btnAllTabs.Width*2), 3);

            btnAllTabs.Location = new Point(ClientRectangle.Width - btnAllTabs.Width, 3);

            base.OnLayout(e);
        }

        /// <summary>
        /// The arrows are shown once the last tab's right edge reaches the all-tabs button; before
        /// the button is laid out, with Left at 0, nothing is changed.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // The base lays out the buttons first, so the check below sees the new place of the
            // all-tabs button.
            base.OnResize(e);

            if(Tabs.Count > 0 && btnAllTabs.Left > 0)
            {
                if(Tabs[Tabs.Count-1].Right >= btnAllTabs.Left)
                    btnArrowEnd.Visible = btnArrowStart.Visible = true;
                else
                    btnArrowEnd.Visible = btnArrowStart.Visible = false;
            }
        }

        /// <summary>
        /// Each tab's MoveTab is added to this multicast delegate, so one call passes the same
        /// count to every tab.
        /// </summary>
        private delegate void MoveTabDelegate(int xMove);

        private MoveTabDelegate MoveTab;

        /// <summary>
        /// Forwards the count only while the arrows are visible; the start arrow passes 1 and the
        /// end arrow -1.
        /// </summary>
        public void MouseScroll(int numlines)
        {
            if(btnArrowEnd.Visible && MoveTab != null)
                MoveTab(numlines);
        }

        void ArrowStart_Click(object sender, EventArgs e)
        {
            MouseScroll(1);
        }

        void ArrowEnd_Click(object sender, EventArgs e)
        {
            MouseScroll(-1);    
        }

        /// <summary>
        /// Converts the screen cursor position to client coordinates and hit-tests it; a hidden
        /// strip always reports false.
        /// </summary>
        public bool IsMouseInside
        {
            get
            {
                if(!Visible)
                    return false;
                else
                    return ClientRectangle.Contains(PointToClient(Cursor.Position));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// Event data for TabClosing and SelectedIndexChanged. PreviousItemIndex is -2 when the change
    /// comes from closing the selected tab, and Cancel is read back only by CloseTab.
    /// </summary>
    public class TabEventArgs : EventArgs
    {
        private bool beforeTabChange;
        private int prevItemIndex;
        private int itemIndex;
        private bool cancel = false;

        public TabEventArgs(int itemIndex, int prevItemIndex, bool beforeTabChange)
        {
            this.beforeTabChange = beforeTabChange;
            this.prevItemIndex = prevItemIndex;            
            this.itemIndex = itemIndex;
        }

        public bool BeforeTabChange
        {
            get { return beforeTabChange; }
            set { beforeTabChange = value; }
        }

        public int PreviousItemIndex
        {
            get { return prevItemIndex; }
            set { prevItemIndex = value; }
        }

        public int ItemIndex
        {
            get { return itemIndex; }
        }

        public bool Cancel
        {
            set { cancel = value; }
            get { return cancel; }
        }
    }
}
