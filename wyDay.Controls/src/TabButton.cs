/*
 * Draws a 14 by 14 close button from the ButtonImages strip and raises Click itself on mouse-up,
 * because standard click handling is turned off. It tracks whether the pointer is over the button,
 * whether the left button was pressed on it, and whether the pointer is over its parent. It
 * reports the last of these through ParentHoverChanged, so the owning Tab can keep its hover look
 * while the pointer is on the button.
 */
namespace wyDay.Controls
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	//why is this not there already?
	public class TabButton : Control
	{
		private System.ComponentModel.IContainer components;

		private bool isOnActiveTab;
		private bool isHovered;
		private bool isMouseDown;
		private bool isParentHovered;
		
		/// <summary>
		/// A strip of 14 pixel wide cells read at x offsets 0, 14, 28 and 42; it must be set before
		/// the button paints.
		/// </summary>
		public Image ButtonImages;
		
		/// <summary>
		/// True only while the left button is held and the pointer is still over the button, so
		/// dragging off the button drops the pressed look.
		/// </summary>
		private bool isPressed
		{
			get {return isMouseDown && isHovered;}
		}

		public bool IsParentHovered
		{
			get
			{
				return isParentHovered;
			}
			// Raises ParentHoverChanged, with null event data, on every set, even when the value
			// does not change.
			set
			{
				isParentHovered = value;
				if(ParentHoverChanged != null)
					ParentHoverChanged(this, null);
			}
		}

		public TabButton() : base()
		{
			//these are the same flags that ToolStripItem uses
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor
							| ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			//don't ever do these things to a button
			SetStyle(ControlStyles.StandardClick | ControlStyles.Selectable | ControlStyles.StandardDoubleClick, false);

			//always have the transparent back color
			BackColor = Color.Transparent;
		}

		public bool IsOnActiveTab
		{
			get { return isOnActiveTab; }
			set
			{
				isOnActiveTab = value;
				Invalidate();
			}
		}

		public event EventHandler ParentHoverChanged;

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
			this.components = new System.ComponentModel.Container();
		}
		
		/// <summary>
		/// Only the left button starts a press, and a second press while one is already down is
		/// ignored.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!isMouseDown)
			{
				if(MouseButtons.Left == e.Button)
				{
					isMouseDown = true;
					Invalidate();
				}
			}

			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			//single clicks can be done by the left or middle button
			if (e.Button == MouseButtons.Middle)
			{
				// A middle release clicks whenever the pointer is over the button or its parent
				// tab, and needs no earlier press.
				if (isHovered ||isParentHovered)
				{
					OnClick(e);
				}
				else if (isMouseDown)
				{
					isMouseDown = false;
					Invalidate();
				}
			}
			else if (isMouseDown)
			{
				// A left press clicks only if it is released over the button, and the press is
				// cleared either way.
				if (isHovered)
					OnClick(e);

				isMouseDown = false;
				Invalidate();
			}

			base.OnMouseUp(e);
		}
		
		protected override void OnMouseMove(MouseEventArgs mevent)
		{
			base.OnMouseMove(mevent);

			if (mevent.Button != MouseButtons.None)
			{
				//see if not hovered
				if (!ClientRectangle.Contains(mevent.Location))
				{
					//if it was hovered, then tun that off
					if (isHovered)
					{
						isHovered = false;
						Invalidate();
					}

					//see if it's still in the parent
					Rectangle parentArea = Parent.ClientRectangle;
					// The pointer is converted to parent coordinates by adding this control's
					// Location, and the parent hover flag follows the result. Parent must be set
					// here.
					if (parentArea.Contains(mevent.X + this.Location.X, mevent.Y + this.Location.Y))
						IsParentHovered = true;
					else
						IsParentHovered = false;
				}
				//nothing didn't hover before so lets hover it
				else if (!isHovered)
				{
					isHovered = true;
					IsParentHovered = true;
						
					Invalidate();
				}
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			isHovered = true;
			IsParentHovered = true;

			Invalidate();

			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			isHovered = false;
			IsParentHovered = false;

			Invalidate();

			base.OnMouseLeave(e);
		}
		
		protected override void OnPaint(PaintEventArgs pe)
		{
			
			pe.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
			pe.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;

			// Order of precedence: pressed uses the cell at 28, hovered the one at 14, the active
			// tab the one at 0, and all other states the one at 42.
			if (isPressed)
				pe.Graphics.DrawImage(ButtonImages, new Rectangle(0,0,14,14), new Rectangle(28, 0, 14, 14), GraphicsUnit.Pixel);
			else if (isHovered)
				pe.Graphics.DrawImage(ButtonImages, new Rectangle(0, 0, 14, 14), new Rectangle(14, 0, 14, 14), GraphicsUnit.Pixel);
			else if (isOnActiveTab)
				pe.Graphics.DrawImage(ButtonImages, new Rectangle(0, 0, 14, 14), new Rectangle(0, 0, 14, 14), GraphicsUnit.Pixel);
			else
				pe.Graphics.DrawImage(ButtonImages, new Rectangle(0, 0, 14, 14), new Rectangle(42, 0, 14, 14), GraphicsUnit.Pixel);
		}
	}
}
