/*
 * Asks the user how to resolve a name clash when a file is added or moved, or when two folders are
 * merged, and returns the choice as a ReplaceResult. The caller picks the ReplaceType in the
 * constructor, may set ConflictName, RenameName and NumberOfConflicts, then calls ShowDialog.
 * ShowDialog lays out the heading text and image, builds the choice buttons and blocks until a
 * button sets DialogResult or the window is closed. File conflicts show three large choice buttons
 * whose Tag holds their result, while folder merges use a Yes button beside Cancel or No. The
 * checkbox and Skip button appear only when more than one conflict is pending, so the caller can
 * apply one answer repeatedly.
 */
namespace wyDay.Controls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class ReplaceDialog : Form
	{
		/// <summary>
		/// Margin in pixels kept from the client edges around the image, the text and the choice
		/// buttons.
		/// </summary>
		private const int SidePadding = 16;

		/// <summary>
		/// Starts at 0, which ShowDialog turns into 1 so the bottom buttons get laid out at least
		/// once.
		/// </summary>
		private int numberOfConflicts;
		public bool DoForNextConflicts
		{
			get { return chkDoForNextConflicts.Checked; }
			set { chkDoForNextConflicts.Checked = value; }
		}
		/// <summary>
		/// Values above 1 are kept and include the current conflict, so 4 makes the checkbox read
		/// 'next 3 conflicts' and 2 makes it read 'next conflict'. 0 and 1 become 1, and any
		/// negative value becomes -1 for all conflicts. Every set also lays out the bottom buttons
		/// again.
		/// </summary>
		public int NumberOfConflicts
		{
			get { return numberOfConflicts; }

			//mUST BE AT LEAST
			//1 : the current file
			//2 : the current and next file
			//3 : the current and next next file
			//-1 : all files
			set
			{
				if (value > 1)
				{
					numberOfConflicts = value;

					//we want the singualar term "conflict"
					if (value > 2)
						chkDoForNextConflicts.Text = "&Do this for the next " + (value - 1).ToString() + " conflicts";
					else
						chkDoForNextConflicts.Text = "&Do this for the next conflict";
				}
				else if (value >= 0)
				{
					// The checkbox text is left unchanged here, because SetupBottomButtons hides
					// the checkbox when there is a single conflict.
					numberOfConflicts = 1;
				}
				else
				{
					numberOfConflicts = -1;
					chkDoForNextConflicts.Text = "&Do this for all conflicts";
				}

				SetupBottomButtons();
			}
		}

		private string m_ConflictName = "";
		/// <summary>
		/// For a merge the name goes into the subtitle, whose height may change, so the text
		/// rectangles are measured again. For files it goes into the first choice button, which
		/// exists only after ShowDialog has run SetupReplaceOptions; that method sets the property
		/// again, so a name given earlier still reaches the button.
		/// </summary>
		public string ConflictName
		{
			set
			{
				m_ConflictName = value;

				if (replaceType == ReplaceType.MergeFolder)
				{
					m_SubtitleText = "If any of the files have the same names, you will be asked if you want to replace those files.\n\nDo you want to merge the two folders named '" + m_ConflictName + "'?";
					UpdateTextImageRectangles();
				}
				else
				{
					if (buttons[0] != null)
						buttons[0].Text = "Replace the file \"" + m_ConflictName + "\" in the destination folder with the file you are " + actioning + ".";
				}
			}

			get { return m_ConflictName; }
		}
		
		private ReplaceType replaceType = ReplaceType.AddFile;

		private string m_RenameName;
		/// <summary>
		/// The text goes into the third choice button once it exists; SetupReplaceOptions assigns
		/// the stored name again, so a value set before ShowDialog is applied then.
		/// </summary>
		public string RenameName
		{
			get { return m_RenameName; }
			set
			{
				m_RenameName = value;

				if (buttons[2] != null)
					buttons[2].Text = "The file you are " + actioning + " will be renamed \"" + m_RenameName + "\"";
			}
		}

		private string m_TitleText;
		private Font titleFont;
		private Color m_TitleColor = Color.FromArgb(0, 51, 153);
		private Rectangle m_TitleRect;
		private string m_SubtitleText;
		private Rectangle m_SubtitleRect;

		private Image m_Image;
		private Rectangle m_ImageRect;

		/// <summary>
		/// The Replace, Don't and Keep both choice buttons, in that order. They stay null until the
		/// first file-conflict ShowDialog, which is why the property setters test index 0 or 2.
		/// </summary>
		private HistoryItem[] buttons = new HistoryItem[3];
		/// <summary>
		/// The verb and its -ing form, either 'Add' and 'adding' or 'Move' and 'moving'.
		/// SetupReplaceOptions sets them and they are spliced into the button texts.
		/// </summary>
		private string action;
		private string actioning;

		/// <summary>
		/// Holds the user's choice and is what ShowDialog returns. This field hides the Form
		/// property of the same name.
		/// </summary>
		public ReplaceResult DialogResult;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSkip;
		public System.Windows.Forms.CheckBox chkDoForNextConflicts;
		private System.Windows.Forms.Button btnYes;

		public ReplaceDialog(ReplaceType replType)
		{
			replaceType = replType;
			// The title font uses the message box font family at 12 points, and this form disposes
			// it.
			Font = SystemFonts.MessageBoxFont;
			titleFont = new Font(Font.FontFamily, 12, GraphicsUnit.Point);
			
			InitializeComponent();

			if (replaceType != ReplaceType.MergeFolder)
				btnYes.Visible = false;

			//if the client width isn't correct then fix it here
			if (ClientRectangle.Width != 450)
				Width = Width - ClientRectangle.Width + 450;
		}

		/// <summary>
		/// Places the image at the top left, then measures the title and subtitle in the width left
		/// to its right. A height of 1 with WordBreak makes the measured size the wrapped height.
		/// With a 48 pixel wide image the text starts at 16 + 48 + 5 = 69 and may use 450 - 16 - 69
		/// = 365 pixels, and the subtitle starts 3 pixels under the title.
		/// </summary>
		private void UpdateTextImageRectangles()
		{
			int leftX = SidePadding;

			if (m_Image != null)
			{
				m_ImageRect = new Rectangle(SidePadding, SidePadding, m_Image.Width, m_Image.Height);
				leftX += m_ImageRect.Width + 5;
			}

			m_TitleRect = new Rectangle(new Point(leftX, SidePadding),
								TextRenderer.MeasureText(m_TitleText, titleFont, 
								new Size(ClientRectangle.Width - SidePadding - leftX, 1), TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding));

			m_SubtitleRect = new Rectangle(new Point(leftX, m_TitleRect.Bottom + 3),
				TextRenderer.MeasureText(m_SubtitleText, Font,
				new Size(ClientRectangle.Width - SidePadding - leftX, 1), TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding));
		}

		public ReplaceResult ShowDialog()
		{
			return ShowDialog(Owner);
		}

		public new ReplaceResult ShowDialog(IWin32Window owner)
		{
			if (replaceType == ReplaceType.AddFile)
				Text = "Add File";
			else if (replaceType == ReplaceType.Move)
				Text = "Move File";
			else
				Text = "Merge Folders";

			// Setting the property runs SetupBottomButtons when the caller never set a count. That
			// hides the Skip button and the checkbox, which are visible by default, and places the
			// merge buttons.
			if (NumberOfConflicts == 0)
				NumberOfConflicts = 1;

			if (replaceType == ReplaceType.MergeFolder)
			{
				m_TitleText = "There is already a folder with the same name in this location.";

				if (m_Image == null)
					m_Image = new Bitmap(typeof(ReplaceDialog), "merge-folders.png");
			}
			else
			{
				m_TitleText = "There is already a file with the same name in this location.";
				m_SubtitleText = "Click the action you want to take";

				if (m_Image == null)
					m_Image = new Bitmap(typeof(ReplaceDialog), "replace-files.png");
			}

			// The rectangles must be measured before SetupReplaceOptions, because it places the
			// buttons and sets the form height from the subtitle's bottom edge.
			UpdateTextImageRectangles();

			SetupReplaceOptions();

			// The dialog is shown again for later conflicts, so an earlier answer is cleared.
			DialogResult = ReplaceResult.None;
			// Blocks until a click handler sets DialogResult and calls Close, or until the window
			// is closed.
			base.ShowDialog(owner);

			//someone clicked the little 'x' at the top
			if (DialogResult == ReplaceResult.None)
				DialogResult = ReplaceResult.Cancel;

			return DialogResult;
		}

		/// <summary>
		/// Shows the checkbox and Skip button for several or all conflicts. For merges, Yes sits to
		/// the left of Skip; with one conflict Cancel becomes a No button with Yes just to its
		/// left, 9 pixels apart in both cases.
		/// </summary>
		private void SetupBottomButtons()
		{
			//if we are doing several files, we want to have the Skip button
			if (numberOfConflicts > 1 || numberOfConflicts < 0)
			{
				chkDoForNextConflicts.Visible = true;
				btnSkip.Visible = true;

				//we want to move the 'Yes' button left
				if (replaceType == ReplaceType.MergeFolder)
				{
					btnCancel.Text = "Cancel";
					btnYes.Left = btnSkip.Left - btnYes.Width - 9;
				}
			}
			else
			{
				chkDoForNextConflicts.Visible = false;
				btnSkip.Visible = false;

				//move the 'Yes' button right
				if (replaceType == ReplaceType.MergeFolder)
				{
					btnCancel.Text = "&No";
					btnYes.Left = btnCancel.Left - btnYes.Width - 9;
				}
			}
		}

		/// <summary>
		/// For merges only the form height is fitted: the client height becomes the subtitle bottom
		/// plus 16 plus 49, and the bottom-anchored buttons follow. For files the three choice
		/// buttons are built once, 418 pixels wide at a client width of 450. Later calls only
		/// refresh action and actioning.
		/// </summary>
		private void SetupReplaceOptions()
		{
			//don't need these variables if we are doing a merge
			if (replaceType == ReplaceType.MergeFolder)
			{
				Height = Height - ClientRectangle.Height + m_SubtitleRect.Bottom + SidePadding + 49;
				return;
			}

			if (replaceType == ReplaceType.AddFile)
			{
				action = "Add";
				actioning = "adding";
			}
			else
			{
				action = "Move";
				actioning = "moving";
			}

			//only check if the first replace button doesn't exist
			if (buttons[0] == null)
			{
				buttons[0] = new HistoryItem();
				buttons[1] = new HistoryItem();
				buttons[2] = new HistoryItem();

				HistoryItem firstButton = buttons[0];
				HistoryItem secondButton = buttons[1];
				HistoryItem thirdButton = buttons[2];

				Image arrowImage = new Bitmap(typeof(ReplaceDialog), "right-arrow.png");
				thirdButton.Image = arrowImage;
				firstButton.Image = secondButton.Image = arrowImage;
				firstButton.BackColor = secondButton.BackColor = thirdButton.BackColor = Color.White;

				//first button
				firstButton.TitleText = action + " and Replace";
				// Runs the setter again now that buttons[0] and actioning exist, writing the
				// conflict name into the button text.
				ConflictName = m_ConflictName;
				// ReplaceSelection_Click reads the result back from each button's Tag.
				firstButton.Tag = ReplaceResult.Replace;
				firstButton.Location = new Point(SidePadding, m_SubtitleRect.Bottom + 5);
				firstButton.Width = ClientRectangle.Width - SidePadding * 2;
				firstButton.UpdateButtonSize();
				firstButton.TabIndex = 1;
				firstButton.Click += new EventHandler(ReplaceSelection_Click);
				// When the first button changes size, the two buttons below it are moved and the
				// form height is fitted again.
				firstButton.SizeChanged += new EventHandler(ReplaceButton_SizeChanged);

				Controls.Add(firstButton);

				//second button
				secondButton.TitleText = "Don't " + action.ToLower();
				secondButton.Text = "No files will be changed.";
				secondButton.Tag = ReplaceResult.DontReplace;
				secondButton.Width = ClientRectangle.Width - SidePadding * 2;
				secondButton.UpdateButtonSize();
				secondButton.Click += new EventHandler(ReplaceSelection_Click);
				secondButton.TabIndex = 2;

				Controls.Add(secondButton);

				//third button
				thirdButton.TitleText = action + ", but keep both files";
				RenameName = m_RenameName;
				thirdButton.Tag = ReplaceResult.KeepBoth;
				thirdButton.Width = ClientRectangle.Width - SidePadding * 2;
				thirdButton.UpdateButtonSize();
				thirdButton.TabIndex = 3;
				thirdButton.Click += new EventHandler(ReplaceSelection_Click);
				// Only the third button's size decides the form height, so its resize fits the
				// dialog again without moving the other buttons.
				thirdButton.SizeChanged += new EventHandler(KeepBothButton_SizeChanged);

				Controls.Add(thirdButton);
				
				// The second and third buttons have no location yet, so the stacking is run once
				// here by hand.
				ReplaceButton_SizeChanged(null, null);
			}
		}

		private void ReplaceButton_SizeChanged(object sender, EventArgs e)
		{
			// Stacks the buttons 8 pixels apart under the first one, then fits the form height to
			// the last one.
			buttons[1].Location = new Point(SidePadding, buttons[0].Bottom + 8);
			buttons[2].Location = new Point(SidePadding, buttons[1].Bottom + 8);
			KeepBothButton_SizeChanged(null, null);
		}
		/// <summary>
		/// Sets the client height to the third button's bottom plus 16 plus 49, which leaves room
		/// for the bottom-anchored buttons.
		/// </summary>
		private void KeepBothButton_SizeChanged(object sender, EventArgs e)
		{
			//grow or shrink the dialog
			Height = Height - ClientRectangle.Height + buttons[2].Bottom + SidePadding + 49;
		}

		private void ReplaceSelection_Click(object sender, EventArgs e)
		{
			// Only the three choice buttons use this handler, and each one's Tag holds a
			// ReplaceResult.
			DialogResult = (ReplaceResult)((HistoryItem)sender).Tag;
			Close();
		}

		private void btnYes_Click(object sender, EventArgs e)
		{
			DialogResult = ReplaceResult.Replace;
			Close();
		}
		private void btnSkip_Click(object sender, EventArgs e)
		{
			DialogResult = ReplaceResult.Skip;
			Close();
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = ReplaceResult.Cancel;
			Close();
		}

		/// <summary>
		/// Paints the heading area white down to 8 pixels above the bottom buttons, with a light
		/// line one pixel lower. It then draws the image, the title in dark blue and the subtitle,
		/// all at the rectangles measured earlier.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			//draw the white top bit 
			e.Graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, Width, btnCancel.Top - 8));
			e.Graphics.DrawLine(SystemPens.ControlLight, 0, btnCancel.Top - 9, Width, btnCancel.Top - 9);

			if (m_Image != null)
				e.Graphics.DrawImage(m_Image, m_ImageRect);

			//draw the text
			TextRenderer.DrawText(e.Graphics, m_TitleText, titleFont,
				m_TitleRect, m_TitleColor, TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);

			TextRenderer.DrawText(e.Graphics, m_SubtitleText, Font,
				m_SubtitleRect, ForeColor, TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);


			base.OnPaint(e);
		}

		// When doing a merge folder, on any of the bottom buttons
		// if they press 'Y' or 'y' then 'Yes' there
		// if they press 'N' or 'n' then 'No' there
		private void btnSkip_KeyDown(object sender, KeyEventArgs e)
		{
			if (replaceType == ReplaceType.MergeFolder)
			{
				if (e.KeyCode == Keys.Y)
				{
					btnYes_Click(sender, e);
					return;
				}
				// N answers No only for a single conflict, when Cancel is labelled No and Skip is
				// hidden. S works only while Skip is shown.
				if (e.KeyCode == Keys.N && !btnSkip.Visible)
				{
					btnCancel_Click(sender, e);
					return;
				}
				if (e.KeyCode == Keys.S && btnSkip.Visible)
				{
					btnSkip_Click(sender, e);
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// The constructor created the title font, so it is released along with the form.
			if (disposing)
				titleFont.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSkip = new System.Windows.Forms.Button();
			this.chkDoForNextConflicts = new System.Windows.Forms.CheckBox();
			this.btnYes = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(360, 226);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 26);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSkip_KeyDown);
			// 
			// btnSkip
			// 
			this.btnSkip.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnSkip.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSkip.Location = new System.Drawing.Point(276, 226);
			this.btnSkip.Name = "btnSkip";
			this.btnSkip.Size = new System.Drawing.Size(75, 26);
			this.btnSkip.TabIndex = 5;
			this.btnSkip.Text = "&Skip";
			this.btnSkip.UseVisualStyleBackColor = true;
			this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
			this.btnSkip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSkip_KeyDown);
			// 
			// chkDoForNextConflicts
			// 
			this.chkDoForNextConflicts.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.chkDoForNextConflicts.AutoSize = true;
			this.chkDoForNextConflicts.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkDoForNextConflicts.Location = new System.Drawing.Point(12, 231);
			this.chkDoForNextConflicts.Name = "chkDoForNextConflicts";
			this.chkDoForNextConflicts.Size = new System.Drawing.Size(35, 18);
			this.chkDoForNextConflicts.TabIndex = 4;
			this.chkDoForNextConflicts.Text = " ";
			this.chkDoForNextConflicts.UseVisualStyleBackColor = true;
			// 
			// btnYes
			// 
			this.btnYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnYes.Location = new System.Drawing.Point(192, 226);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(75, 26);
			this.btnYes.TabIndex = 6;
			this.btnYes.Text = "&Yes";
			this.btnYes.UseVisualStyleBackColor = true;
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			this.btnYes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSkip_KeyDown);
			// 
			// ReplaceDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(450, 264);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.chkDoForNextConflicts);
			this.Controls.Add(this.btnSkip);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReplaceDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
