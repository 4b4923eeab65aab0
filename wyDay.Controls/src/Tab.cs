/*
 * Draws a RadioButton as a tab. The face is stitched from left and right edge images around a
 * tiled texture, with a separate look for hovered or checked tabs, and the caption is bold when
 * checked. Setting Text sizes the tab to its bold caption, up to a maximum width, and places an
 * optional TabButton close button to the right of the text. Hover state is shared with the close
 * button through its ParentHoverChanged event, so moving onto the button keeps the tab
 * highlighted. Clicking the close button or middle-clicking a closable tab raises TabClosing.
 */
namespace wyDay.Controls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	
	public class Tab : RadioButton
	{
		private int m_ItemIndex;

		public int ItemIndex
		{
			get { return m_ItemIndex; }
			set { m_ItemIndex = value; }
		}
		public string Description
		{
			get { return tooltipDescription; }
			set { tooltipDescription = value; }
		}

		/// <summary>
		/// The setter always stores false, so the width set by UpdateTabSize is never replaced by
		/// automatic sizing.
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(bool), "false")]
		public override bool AutoSize
		{
			get { return base.AutoSize; }
			set { base.AutoSize = false; }
		}

		private const int TextPadding = 9;
		private const int MaxWidth = 250;
		private const int MinWidth = 16;

		/// <summary>
		/// The texture brushes and edge images must be assigned before the tab paints. DrawTabFace
		/// uses the normal set for an unhovered, unchecked tab and the hover set otherwise.
		/// </summary>
		public TextureBrush backTexture;
		public TextureBrush backHoverTexture;

		public Image leftTab;
		public Image leftTabHover;

		public Image rightTab;
		public Image rightTabHover;

		private bool isHovered;
		private bool isClosable;
		public TabButton TabCloseButton;
		private bool isTextClipped;
		private string tooltipDescription;

		private Rectangle textRectangle;

		private System.ComponentModel.IContainer components;

		public bool IsClosable
		{
			get { return isClosable; }
			set
			{
				isClosable = value;

				// Set this before Text. The close button only counts toward the width, and only
				// gets its position, when Text next changes. Turning it off removes the button.
				if (value && TabCloseButton == null)
				{
					TabCloseButton = new TabButton();
					TabCloseButton.Size = new Size(14, 14);
					Controls.Add(TabCloseButton);

					TabCloseButton.ParentHoverChanged += TabCloseButton_ParentHoverChanged;
					TabCloseButton.Click += new EventHandler(TabCloseButton_Click);

				}
				else if (!value && TabCloseButton != null)
				{
					Controls.Remove(TabCloseButton);
					TabCloseButton.Dispose();
					TabCloseButton = null;
				}
			}
		}

		public bool IsTextClipped
		{
			get { return isTextClipped; }
			set { isTextClipped = value; }
		}

		/// <summary>
		/// Setting the same text does nothing. A new value is measured by UpdateTabSize before the
		/// base stores it.
		/// </summary>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				if (base.Text != value)
				{
					UpdateTabSize(value);
					base.Text = value;
				}
			}
		}
		
		/// <summary>
		/// The caption is measured in bold so the width also fits the checked look. The width is
		/// the text width plus 18, plus 16 more for a closable tab, so a 100 pixel caption gives
		/// 134. The text box is centred vertically, and the close button sits 2 pixels to its right
		/// at y 6.
		/// </summary>
		private void UpdateTabSize(string text)
		{
			int yLocation = -1;

			//find the text width
			Size TextSize;
			using (Font boldFont = new Font(Font, FontStyle.Bold))
				TextSize = TextRenderer.MeasureText(text, boldFont, 
						new Size(Width, 1), TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);

			int TabWidth = TextSize.Width + 2 * TextPadding;

			if(isClosable)
				TabWidth += 2 + TabCloseButton.Width;

			if (TabWidth > MaxWidth)
				isTextClipped = true;
			else
				isTextClipped = false;

			// Past 250 the tab is held at 250 and the text box shrinks to 232, or 216 when
			// closable. EndEllipsis in DrawForeground then trims the caption.
			if (TabWidth > MaxWidth)
			{
				Width = MaxWidth;
				TextSize.Width = Width - 2 * TextPadding;

				if (isClosable)
					TextSize.Width -= 2 + TabCloseButton.Width;
			}
			else if (TabWidth < MinWidth)
				Width = MinWidth;
			else
				Width = TabWidth;

			// yLocation is always -1 at this point, so the text is always centred on the tab's
			// height.
			if (yLocation < 0)
				yLocation = Height / 2 - TextSize.Height / 2;

			textRectangle = new Rectangle(new Point(TextPadding, yLocation), TextSize);

			if (isClosable)
				TabCloseButton.Location = new Point(textRectangle.Right + 2, 6);
		}

		/// <summary>
		/// Under the designer's convention, Font is persisted only when it differs from the message
		/// box font that ResetFont restores.
		/// </summary>
		private bool ShouldSerializeFont()
		{
			return !Font.Equals(SystemFonts.MessageBoxFont);
		}

		public override void ResetFont()
		{
			Font = SystemFonts.MessageBoxFont;
		}

		public event TabChangeHandler TabClosing;
		
		public Tab()
		{
			Font = SystemFonts.MessageBoxFont;

			//these are the same flags that ToolStripItem uses
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			// Tabs start unfocusable, so clicking one does not take focus; OnClick turns focus on
			// for the checked tab.
			AllowFocus(false);
		}

		~Tab()
		{
			if (isClosable)
			{
				TabCloseButton.ParentHoverChanged -= TabCloseButton_ParentHoverChanged;
				TabCloseButton.Click -= TabCloseButton_Click;
			}
		}

		protected override void OnMouseMove(MouseEventArgs mevent)
		{
			base.OnMouseMove(mevent);

			// While a mouse button is held the tab keeps the mouse capture, so hover is worked out
			// here from the pointer position. A checked tab looks the same whether hovered or not,
			// so only unchecked tabs repaint.
			if (mevent.Button != MouseButtons.None)
			{
				if (!ClientRectangle.Contains(mevent.X, mevent.Y))
				{
					if (isHovered)
					{
						isHovered = false;

						if (!Checked)
							Invalidate();
					}
				}
				else if (!isHovered)
				{
					isHovered = true;

					if (!Checked)
						Invalidate();
				}
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			isHovered = true;

			if (!Checked)
				Invalidate();

			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			isHovered = false;

			if (!Checked)
				Invalidate();

			base.OnMouseLeave(e);
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			//we need to allow hovering when closable,
			//because that's where the close button is
			if (isHovered)
			{
				// A middle click on a hovered, closable tab closes it the same way the close
				// button does.
				if (MouseButtons.Middle == mevent.Button)
				{
					if (isClosable)
						TabCloseButton_Click(null, null);
				}
			}

			base.OnMouseUp(mevent);
		}

		private void TabCloseButton_Click(object sender, EventArgs e)
		{
			if (TabClosing != null)
				TabClosing(this, new TabEventArgs(ItemIndex, -1, true));
		}

		/// <summary>
		/// The close button covers part of the tab, so entering it makes the tab lose its own
		/// hover. The button reports whether the pointer is still inside the tab, and hover changes
		/// only when that differs from the current state.
		/// </summary>
		private void TabCloseButton_ParentHoverChanged(object sender, EventArgs e)
		{
			if(!isHovered && TabCloseButton.IsParentHovered)
			{
				isHovered = true;

				if (!Checked)
					Invalidate();
			}
			else if (isHovered && !TabCloseButton.IsParentHovered)
			{
				isHovered = false;

				if (!Checked)
					Invalidate();
			}
		}
		
		public void AllowFocus(bool allow)
		{
			SetStyle(ControlStyles.Selectable, allow);
		}

		protected override void OnClick(EventArgs e)
		{
			// Checked is read before the base handler runs, so focus is taken only if the tab was
			// already checked at that point.
			if (Checked)
			{
				AllowFocus(true);
				this.Focus();
			}

			base.OnClick(e);
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			// The close button uses its active-tab image only on the checked tab.
			if(isClosable)
				TabCloseButton.IsOnActiveTab = Checked;

			base.OnCheckedChanged(e);
		}
		
		/// <summary>
		/// Shifts the tab sideways by xMove pixels; a negative value moves it left.
		/// </summary>
		public void MoveTab(int xMove)
		{
			Left += xMove;
		}
		
		protected override void OnPaint(PaintEventArgs pe)
		{
			pe.Graphics.CompositingQuality = CompositingQuality.HighSpeed;
			pe.Graphics.InterpolationMode = InterpolationMode.Low;

			DrawBackground(pe.Graphics);
			DrawTabFace(pe.Graphics);

			DrawForeground(pe.Graphics);

			// The focus rectangle sits one pixel outside the text box.
			if (Focused)
				ControlPaint.DrawFocusRectangle(pe.Graphics, Rectangle.Inflate(textRectangle, 1, 1));
		}

		private void DrawForeground(Graphics graphics)
		{
			if (Checked)
			{
				using (Font boldFont = new Font(Font, FontStyle.Bold))
					TextRenderer.DrawText(graphics, Text, boldFont, textRectangle, ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
			}
			else
				TextRenderer.DrawText(graphics, Text, Font, textRectangle, ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
		}

		private void DrawTabFace(Graphics graphics)
		{
			// The checked face is 24 pixels tall and all others are 23. The edge images are drawn
			// at their own width, cropped to that height, and the texture fills the width between
			// them.
			int buttonHeight = 24;

			if (!Checked)
				buttonHeight--;

			if (Checked || isHovered)
			{
				graphics.FillRectangle(backHoverTexture, leftTabHover.Width, 0, Width - leftTabHover.Width - rightTabHover.Width, buttonHeight);
				graphics.DrawImage(leftTabHover, new Rectangle(0, 0, leftTabHover.Width, buttonHeight), new Rectangle(0, 0, leftTabHover.Width, buttonHeight), GraphicsUnit.Pixel);
				graphics.DrawImage(rightTabHover, new Rectangle(Width - rightTabHover.Width, 0, rightTabHover.Width, buttonHeight), new Rectangle(0, 0, rightTabHover.Width, buttonHeight), GraphicsUnit.Pixel);
			}
			else
			{
				graphics.FillRectangle(backTexture, leftTab.Width, 0, Width - leftTab.Width - rightTab.Width, buttonHeight);
				graphics.DrawImage(leftTab, new Rectangle(0, 0, leftTab.Width, buttonHeight), new Rectangle(0, 0, leftTab.Width, buttonHeight), GraphicsUnit.Pixel);
				graphics.DrawImage(rightTab, new Rectangle(Width - rightTab.Width, 0, rightTab.Width, buttonHeight), new Rectangle(0, 0, rightTab.Width, buttonHeight), GraphicsUnit.Pixel);
			}
		}

		private void DrawBackground(Graphics graphics)
		{
			graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);

			// Only unchecked tabs get the dark line along their bottom row.
			if (!Checked)
				graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
