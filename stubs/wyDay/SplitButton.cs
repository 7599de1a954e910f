// Stand-in for the wyDay.Controls SplitButton control: a Button with a drop-down arrow at its right.
// A click on the arrow shows SplitMenuStrip below the button; a click on the body raises Click.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
	public class SplitButton : Button
	{
		private const int C_iSplitWidth = 18;
		private ContextMenuStrip _oSplitMenuStrip;
		private bool _bSkipClick;

		public ContextMenuStrip SplitMenuStrip
		{
			get { return _oSplitMenuStrip; }
			set { _oSplitMenuStrip = value; Invalidate(); }
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			Size size = base.GetPreferredSize(proposedSize);
			if (_oSplitMenuStrip != null && !string.IsNullOrEmpty(Text) && TextRenderer.MeasureText(Text, Font).Width + C_iSplitWidth > size.Width)
				size.Width += C_iSplitWidth;
			return size;
		}

		private bool IsOnArrow(Point pt)
		{
			return _oSplitMenuStrip != null && pt.X >= Width - C_iSplitWidth;
		}

		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			if (mevent.Button == MouseButtons.Left && IsOnArrow(mevent.Location))
			{
				// The arrow opens the menu and does not count as a click of the button.
				_bSkipClick = true;
				_oSplitMenuStrip.Show(this, new Point(0, Height), ToolStripDropDownDirection.BelowRight);
				return;
			}
			_bSkipClick = false;
			base.OnMouseDown(mevent);
		}

		protected override void OnClick(EventArgs e)
		{
			if (_bSkipClick)
			{
				_bSkipClick = false;
				return;
			}
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (_oSplitMenuStrip == null)
				return;
			Graphics g = pevent.Graphics;
			int x = Width - C_iSplitWidth;
			using (Pen pen = new Pen(Enabled ? SystemColors.ControlDark : SystemColors.ControlLight))
				g.DrawLine(pen, x, 4, x, Height - 5);
			int cx = x + C_iSplitWidth / 2, cy = Height / 2;
			Point[] arrow = { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) };
			using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
				g.FillPolygon(brush, arrow);
		}
	}
}
