/*
 * Paints a radio-button item as a square picture container with a gradient fill and rounded
 * borders, an optional one-line caption, and a highlight band that changes with hover and checked
 * state. Brushes and pens are derived from BackColor and rebuilt when it changes; the gradients
 * also depend on the box size and are rebuilt on resize. OnPaint calls DrawBackground and then
 * DrawForeground, which draws the picture box and caption, and each step picks its brush by
 * Checked and isHovered. The caption is laid out and drawn only once AllowTextSizeUpdates is true,
 * which GetMinFullWidth sets, so one of the two must happen before any text shows.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace wyDay.Controls
{

public class ToolBoxItem : RadioButton
{
	private IContainer components;

	/// <summary>
	/// Each delta here is applied to BackColor in RefreshColors to make exactly one brush or pen.
	/// The gradient stops in RegenGradients use their own inline deltas.
	/// </summary>
	private DeltaHLS spillNormalDelta = new DeltaHLS(0.4286,0.0353,0.0052);
	private DeltaHLS backHoverDelta = new DeltaHLS(-1,-0.0431,-0.1198);
	private DeltaHLS borderHoverDelta = new DeltaHLS(-2.25,-0.1686,-0.2337);
	private DeltaHLS backSelectDelta = new DeltaHLS(0.4286,-0.1137,-0.2241);
	private DeltaHLS borderSelectDelta = new DeltaHLS(-1.9091,-0.3078,-0.2937);
	private DeltaHLS spillSelectDelta = new DeltaHLS(-51,-0.4941,-0.3448);
	private DeltaHLS borderSelectHoverDelta = new DeltaHLS(3,-0.2745,-0.2943);
	private DeltaHLS backSelectedHoverDelta = new DeltaHLS(0.4286,-0.0706,-0.1959);
	private DeltaHLS borderNoHoverDelta = new DeltaHLS(-1,-0.102,-0.2357);
	private DeltaHLS insBorderNoHovDelta = new DeltaHLS(0.4286,0.0333,-0.1741);
	private DeltaHLS insBorderHovDelta = new DeltaHLS(0.4286,-0.0176,-0.2403);
	private DeltaHLS insBorderNoHovSelDelta = new DeltaHLS(-3,-0.0627,-0.2337);
	private DeltaHLS insBorderHovSelDelta = new DeltaHLS(2.3333,-0.049,-0.2364);

	/// <summary>
	/// The control owns these brushes and pens. RefreshColors creates them all together and
	/// DisposeColors releases them all together, so a null backNormalBrush means none of them exist
	/// yet.
	/// </summary>
	private System.Drawing.SolidBrush backNormalBrush;
	private System.Drawing.SolidBrush backHoverBrush;
	private System.Drawing.SolidBrush backSelectBrush;
	private System.Drawing.SolidBrush spillSelectBrush;
	private System.Drawing.SolidBrush backSelectHoverBrush;

	private System.Drawing.Pen borderHoverPen;
	private System.Drawing.Pen borderSelectPen;
	private System.Drawing.Pen borderSelectHoverPen;
	private System.Drawing.Pen spillNormalPen;
	private System.Drawing.Pen spillSelectPen;
	private System.Drawing.Pen borderNoHover;
	private System.Drawing.Pen insBorderNoHov;
	private System.Drawing.Pen insBorderHov;
	private System.Drawing.Pen insBorderNoHovSel;
	private System.Drawing.Pen insBorderHovSel;

	/// <summary>
	/// Rebuilt by RegenGradients whenever BackColor or boxWidth changes, because the gradient end
	/// point is boxWidth.
	/// </summary>
	private System.Drawing.Drawing2D.LinearGradientBrush imgBackNoHov;
	private System.Drawing.Drawing2D.LinearGradientBrush imgBackHov;
	private System.Drawing.Drawing2D.LinearGradientBrush imgBackNoHovSel;
	private System.Drawing.Drawing2D.LinearGradientBrush imgBackHovSel;

	/// <summary>
	/// Caption bounds from UpdateTextSize. They stay empty until text layout is allowed, and the
	/// focus rectangle is also built from them.
	/// </summary>
	private System.Drawing.Rectangle textRectangle;

	/// <summary>
	/// Side of the square picture container, always Height - 6; for example, a height of 30 gives
	/// 24.
	/// </summary>
	private int boxWidth;

	private bool isHovered = false;

	/// <summary>
	/// Gate for caption layout and drawing. GetMinFullWidth sets it as a side effect.
	/// </summary>
	public bool AllowTextSizeUpdates = false;

	private string tooltipDescription;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		// Both helpers return early if nothing was created yet, so disposing before any colours
		// exist is harmless.
		if (disposing)
		{
			DisposeColors();
			DisposeGradients();
		}

		base.Dispose(disposing);
	}

	public ToolBoxItem()
	{
		Font = SystemFonts.MessageBoxFont;

		// Takes the default height for now; OnSizeChanged recomputes this whenever the size
		// changes.
		boxWidth = Height - 6;

		// Must run before the first paint, because OnPaint uses the brushes and gradients without
		// null checks.
		RefreshColors();

		//reduces flickering
		SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw |
				 ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

		// The item cannot take focus until it is clicked while already checked (see OnClick).
		AllowFocus(false);
	}

	[DefaultValue(typeof(bool), "false")]
	public override bool AutoSize
	{
		get { return base.AutoSize; }
		// Whatever value is assigned, false is stored, so the control keeps the size it is given.
		set { base.AutoSize = false; }
	}

	public override Color BackColor
	{
		get { return base.BackColor; }
		set
		{
			if (base.BackColor != value)
			{
				base.BackColor = value;
			}
		}
	}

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
				// Runs before base.Text is set, so the new string is measured while Text still
				// holds the old one.
				UpdateTextSize(value);
				base.Text = value;
			}
		}
	}

	/// <summary>
	/// This does nothing until AllowTextSizeUpdates is true. Until then textRectangle stays empty
	/// and DrawForeground draws no caption.
	/// </summary>
	void UpdateTextSize(string text)
	{
		if (AllowTextSizeUpdates)
		{
			//margin left and right of text = 4
			//space between picture and text = 4
			const int spaceBetw = 4;
			const int margin = 4;
			int yPos = - 1; //center text

			//these will be used for calculating wordwrapping
			int textX = boxWidth + spaceBetw;
			// Caption width is whatever lies right of the box after the gap and right margin; the
			// height of 1 does not limit a SingleLine measurement.
			Size areaAvail = new Size(Width - textX - margin, 1);

			Size sizeTextOneLine = TextRenderer.MeasureText(text, Font, areaAvail,
				TextFormatFlags.WordEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);

			// Always true, since yPos starts at -1; the text is centred vertically, e.g. Height 30
			// and text height 15 give yPos 15 - 7 = 8.
			if (yPos < 0) yPos = Height/2 - sizeTextOneLine.Height/2;

			textRectangle = new Rectangle(new Point(textX, yPos), sizeTextOneLine);
		}
	}

	public int GetMinFullWidth()
	{
		// Measured without a width limit, so the result is the caption's full one-line width with
		// no ellipsis.
		Size sizeTextOneLine = TextRenderer.MeasureText(Text, Font, new Size(0,0),
				TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);

		AllowTextSizeUpdates = true;

		// Box, 4-pixel gap, text, 4-pixel margin, matching the constants in UpdateTextSize;
		// boxWidth 24 and text width 60 give 92.
		return boxWidth + 4 + sizeTextOneLine.Width + 4;
	}

	
	protected override void OnSizeChanged(EventArgs e)
	{
		// boxWidth is updated first because both RegenGradients and UpdateTextSize read it.
		boxWidth = Height - 6;
		RegenGradients();
		UpdateTextSize(Text);

		base.OnSizeChanged(e);
	}

	protected override void OnMouseMove(MouseEventArgs mevent)
	{
		base.OnMouseMove(mevent);

		// Only while a button is held; hover then follows whether the pointer is still inside the
		// client area, and a repaint happens only when that state flips.
		if (mevent.Button != MouseButtons.None)
		{
			if (!ClientRectangle.Contains(mevent.X, mevent.Y))
			{
				if (isHovered)
				{
					isHovered = false;

					Invalidate();
				}
			}
			else if (!isHovered)
			{
				isHovered = true;
				Invalidate();
			}
		}
	}

	protected override void OnMouseEnter(EventArgs e)
	{
		isHovered = true;
		Invalidate();

		base.OnMouseEnter(e);
	}
	
	protected override void OnMouseLeave(EventArgs e)
	{
		isHovered = false;
		Invalidate();

		base.OnMouseLeave(e);
	}

	private int m_ItemIndex;
	public int ItemIndex
	{
		get { return m_ItemIndex; }
		set { m_ItemIndex = value; }
	}

	private int m_GroupIndex;
	public int GroupIndex
	{
		get { return m_GroupIndex; }
		set { m_GroupIndex = value; }
	}

	public string Description
	{
		get { return tooltipDescription; }
		set { tooltipDescription = value; }
	}

	public void AllowFocus(bool allow)
	{
		SetStyle(ControlStyles.Selectable, allow);
	}

	protected override void OnClick(EventArgs e)
	{
		// Checked is read before base.OnClick runs, so this tests the state from before this click
		// is handled. Focus is then allowed and taken.
		if (Checked)
		{
			AllowFocus(true);
			Focus();
		}
		base.OnClick(e);
	}

	protected override void OnBackColorChanged(EventArgs e)
	{
		// An inherited colour changes without the BackColor setter, so the shading follows here.
		RefreshColors();
		base.OnBackColorChanged(e);
	}

	void DisposeColors()
	{
		if (backNormalBrush == null)
			return;

		// All fifteen objects are created together in RefreshColors, so after the null check on
		// the first, none of them is null.
		foreach (IDisposable old in new IDisposable[] { backNormalBrush, spillNormalPen, backHoverBrush, borderHoverPen, backSelectBrush,
			borderSelectPen, spillSelectBrush, spillSelectPen, borderSelectHoverPen, backSelectHoverBrush, borderNoHover, insBorderNoHov,
			insBorderHov, insBorderNoHovSel, insBorderHovSel })
			old.Dispose();
	}

	void DisposeGradients()
	{
		if (imgBackNoHov == null)
			return;

		imgBackNoHov.Dispose();
		imgBackHov.Dispose();
		imgBackNoHovSel.Dispose();
		imgBackHovSel.Dispose();
	}

	void RefreshColors()
	{
		// New brushes and pens replace the old ones, which are released, each time the background
		// colour changes. Every colour is an HLS offset of BackColor, so the whole item keeps its
		// shading on any background.
		DisposeColors();
		backNormalBrush = new System.Drawing.SolidBrush(BackColor);
		spillNormalPen = new System.Drawing.Pen(spillNormalDelta.ApplyDelta(BackColor));
		backHoverBrush = new System.Drawing.SolidBrush(backHoverDelta.ApplyDelta(BackColor));
		borderHoverPen = new System.Drawing.Pen(borderHoverDelta.ApplyDelta(BackColor));
		backSelectBrush = new System.Drawing.SolidBrush(backSelectDelta.ApplyDelta(BackColor));
		borderSelectPen = new System.Drawing.Pen(borderSelectDelta.ApplyDelta(BackColor));
		spillSelectBrush = new System.Drawing.SolidBrush(spillSelectDelta.ApplyDelta(BackColor));
		spillSelectPen = new System.Drawing.Pen(spillSelectDelta.ApplyDelta(BackColor));
		borderSelectHoverPen = new System.Drawing.Pen(borderSelectHoverDelta.ApplyDelta(BackColor));
		backSelectHoverBrush = new System.Drawing.SolidBrush(backSelectedHoverDelta.ApplyDelta(BackColor));
		borderNoHover = new System.Drawing.Pen(borderNoHoverDelta.ApplyDelta(BackColor));
		insBorderNoHov = new System.Drawing.Pen(insBorderNoHovDelta.ApplyDelta(BackColor));
		insBorderHov = new System.Drawing.Pen(insBorderHovDelta.ApplyDelta(BackColor));
		insBorderNoHovSel = new System.Drawing.Pen(insBorderNoHovSelDelta.ApplyDelta(BackColor));
		insBorderHovSel = new System.Drawing.Pen(insBorderHovSelDelta.ApplyDelta(BackColor));

		//un"selected" light color, dark color (unselected and hover using same dark color)
		RegenGradients();
	}

	void RegenGradients()
	{
		// All four gradients run vertically from y 4 to y boxWidth, which is the inner fill of the
		// picture box. They depend on both BackColor and boxWidth, so a change to either calls
		// this method. The old ones are released first.
		DisposeGradients();
		imgBackNoHov = new LinearGradientBrush(new Point(0, 4), new Point(0, boxWidth),
			new DeltaHLS(0.4286, -0.0667, -0.1927).ApplyDelta(BackColor),
			new DeltaHLS(0.4286, 0.0157, -0.0648).ApplyDelta(BackColor));

		imgBackHov = new LinearGradientBrush(new Point(0, 4), new Point(0, boxWidth),
			new DeltaHLS(0.4286, -0.0667, -0.1927).ApplyDelta(BackColor),
			new DeltaHLS(0.4286, 0.0078, -0.0856).ApplyDelta(BackColor));

		imgBackNoHovSel = new LinearGradientBrush(new Point(0, 4), new Point(0, boxWidth),
			new DeltaHLS(0.4286, -0.1098, -0.222).ApplyDelta(BackColor),
			new DeltaHLS(0.4286, -0.1882, -0.2539).ApplyDelta(BackColor));

		imgBackHovSel = new LinearGradientBrush(new Point(0, 4), new Point(0, boxWidth),
			new DeltaHLS(0.4286, -0.0902, -0.2102).ApplyDelta(BackColor),
			new DeltaHLS(0.4286, -0.1765, -0.2502).ApplyDelta(BackColor));
	}

	protected override void OnPaint(PaintEventArgs pe)
	{
		// Speed-oriented settings. Since the control is Opaque, DrawBackground must cover every
		// pixel itself.
		pe.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
		pe.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;

		DrawBackground(pe.Graphics);
		DrawForeground(pe.Graphics);

		if (Focused)
		{
			// A control wider than the box plus 4 has room for a caption, so focus is shown around
			// the text, grown by 2 pixels above and below; otherwise it is shown around the square
			// box at y 3.
			if (Width > boxWidth + 4)
				ControlPaint.DrawFocusRectangle(pe.Graphics, Rectangle.Inflate(textRectangle, 0, 2));
			else
				ControlPaint.DrawFocusRectangle(pe.Graphics, new Rectangle(0, 3, boxWidth, boxWidth));
		}
	}

	void DrawForeground(System.Drawing.Graphics graphics)
	{
		DrawImageContainer(graphics);
		
		if (AllowTextSizeUpdates)
			TextRenderer.DrawText(graphics, Text, Font, textRectangle, ForeColor,
				TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.WordEllipsis);
	}

	void DrawImageContainer(Graphics graphics)
	{
		// draw outline

		GraphicsPath outerPath = RoundRect(-1, 3, boxWidth+1, boxWidth, 3, 1);
		// The inner outline sits one pixel inside the outer one on each side; both start at y 3 or
		// 4, leaving a 3-pixel band above the box.
		GraphicsPath innerPath = RoundRect(0, 4, boxWidth-1, boxWidth-2, 3, 1);

		if (Checked)
		{
			// The fill, at (2, 5) with side boxWidth - 4, lies inside the inner outline; for
			// boxWidth 24 that is a 20-by-20 square.
			if (isHovered)
			    graphics.FillRectangle(imgBackHovSel, 2, 5, boxWidth-4, boxWidth-4);
			else
				graphics.FillRectangle(imgBackNoHovSel, 2, 5, boxWidth-4, boxWidth-4);
		}
		else if (isHovered)
			graphics.FillRectangle(imgBackHov, 2, 5, boxWidth-4, boxWidth-4);
		else
			graphics.FillRectangle(imgBackNoHov, 2, 5, boxWidth-4, boxWidth-4);
		
		// set the corners of the picture container as rounded
		graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

		// Outlines are drawn after the fill and with anti-aliasing so their rounded corners blend
		// over its edges.
		if (Checked)
		{
			if (isHovered)
			{
				graphics.DrawPath(insBorderHovSel, innerPath);
				graphics.DrawPath(borderSelectHoverPen, outerPath);
			}
			else
			{
				graphics.DrawPath(insBorderNoHovSel, innerPath);
				graphics.DrawPath(borderSelectPen, outerPath);
			}
		}
		else if (isHovered)
		{
			graphics.DrawPath(insBorderHov, innerPath);
			graphics.DrawPath(borderHoverPen, outerPath);
		}
		else
		{
			graphics.DrawPath(insBorderNoHov, innerPath);
			graphics.DrawPath(borderNoHover, outerPath);
		}

		outerPath.Dispose();
		innerPath.Dispose();

		// reset smoothing
		graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

		if (Image != null)
		{
			// Centres the image in the box with integer division; a 16-by-16 image in a 24-pixel
			// box lands at ((24-2-16)/2+1, (24-2-16)/2+4) = (4, 7).
			graphics.DrawImage(Image, (boxWidth - 2 - Image.Width) / 2 + 1, (boxWidth - 2 - Image.Height) / 2 + 4, Image.Width, Image.Height);
		}
	}

	void DrawBackground(Graphics graphics)
	{
		if (Checked)
		{
			// draw over the top area of the control
			graphics.ExcludeClip(new System.Drawing.Rectangle(4, 7, Width - 4, Height - 14));
			// With the inner rectangle clipped out, this fill paints only the frame around it. The
			// selection fill below and the picture box cover the inside.
			graphics.FillRectangle(backNormalBrush, 0, 0, Width, Height);
			graphics.ResetClip();

			// draw "spill" on right
			graphics.FillRectangle(spillSelectBrush, Width - 6, 3, 5, Height - 6);
			
			// draw selection

			graphics.ExcludeClip(new System.Drawing.Rectangle(0, 0, boxWidth - 3, Height));

			// The left strip up to boxWidth - 3 is clipped out, so the highlight starts to the
			// right of the picture box, which is drawn over that area afterwards.
			if (isHovered)
				DrawFilledRRect(ref borderSelectHoverPen, ref backSelectHoverBrush, ref graphics, 0, 3, Width - 3, Height - 6, 3);
			else
				DrawFilledRRect(ref borderSelectPen, ref backSelectBrush, ref graphics, 0, 3, Width - 3, Height - 6, 3);

			graphics.ResetClip();

			// draw "spill" curve on right
			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			// Quarter arcs at the top and bottom right corners join the spill strip to the edge
			// line drawn at Width - 1.
			graphics.DrawArc(spillSelectPen, Width - 7, -3, 6, 6, 0, 90);
			graphics.DrawArc(spillSelectPen, Width - 7, Height - 4, 6, 6, 270, 90);

			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			graphics.DrawLine(spillSelectPen, Width - 1, 2, Width - 1, Height - 3);
		}
		else
		{
			if (isHovered)
			{
				// draw over the top area of the control
				graphics.ExcludeClip(new System.Drawing.Rectangle(4, 7, Width - 8, Height - 14));
				// One pixel narrower than the control, because the spill line is drawn in the last
				// column after this branch.
				graphics.FillRectangle(backNormalBrush, 0, 0, Width - 1, Height);
				graphics.ResetClip();

				// draw hover

				graphics.ExcludeClip(new System.Drawing.Rectangle(0, 0, boxWidth - 3, Height));
				DrawFilledRRect(ref borderHoverPen, ref backHoverBrush, ref graphics, 0, 3, Width - 3, Height - 6, 3);
				graphics.ResetClip();
			}
			else
			{
				// draw over the top area of the control
				graphics.FillRectangle(backNormalBrush, 0, 0, Width - 1, Height);
			}

			// Both unchecked cases end with a one-pixel line in the rightmost column.
			graphics.DrawLine(spillNormalPen, Width - 1, 0, Width - 1, Height - 1);
		}
	}

	private void DrawFilledRRect(ref Pen border, ref SolidBrush back, ref Graphics gr,
		int x, int y, int width, int height, int radius)
	{
		// draw the filled in area
		SmoothingMode currentSmoothing = gr.SmoothingMode;

		gr.SmoothingMode = SmoothingMode.None;
		// The fill is inset by one pixel on each side so that the anti-aliased border drawn next
		// covers its edge.
		gr.FillRectangle(back, x + 1, y + 1, width - 2, height - 2);

		gr.SmoothingMode = SmoothingMode.AntiAlias;
		// The path is shifted one pixel left and widened by one, which with lw = 1 brings its left
		// edge back to x.
		using (GraphicsPath path = RoundRect(x - 1, y, width + 1, height, radius, 1))
			gr.DrawPath(border, path);

		gr.SmoothingMode = currentSmoothing;
	}

	public static GraphicsPath RoundRect(int x, int y, int width, int height, int radius, int lw)
	{
		GraphicsPath path = new GraphicsPath();
		// Each corner is a quarter arc of a circle with this diameter. lw moves the left arcs
		// right and pulls the right and bottom arcs in; for x 0, y 3, width 25, height 24, radius
		// 3 and lw 1, the arcs start at x 1 and 18 and at y 3 and 20.
		int diameter = radius * 2;

		// top left
		path.AddArc(x + lw, y, diameter, diameter, 180, 90);
		// top right
		path.AddArc(x + (width - diameter - lw), y, diameter, diameter, 270, 90);
		// bottom right
		path.AddArc(x + (width - diameter - lw), y + (height - diameter - lw), diameter, diameter, 360, 90);
		// bottom left
		path.AddArc(x + lw, y + (height - diameter - lw), diameter, diameter, 90, 90);
		// Closing the figure adds the straight edges between the arcs. The caller owns the
		// returned path and must dispose it.
		path.CloseFigure();

		return path;
	}
}
}
