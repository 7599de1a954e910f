// Stand-in for the GotXtraCC XtraProgressBar control: a progress bar drawn with two gradients (back
// and bar) and its text (TextBegin followed by the percentage). GlacialList paints it into a cell
// through PaintInto.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GotXtraCC
{
	public class XtraProgressBar : Control
	{
		// Both spellings are used by the program.
		public enum TextShown
		{
			Percentage,
			Purcentage = Percentage
		}

		private int _iBarMin;
		private int _iBarMax = 100;
		private int _iBarValue;
		private string _strTextBegin = "";
		private Color _colBackColor1 = Color.White;
		private Color _colBackColor2 = Color.LightGray;
		private Color _colBarColor1 = Color.LightCyan;
		private Color _colBarColor2 = Color.DarkBlue;
		private BorderStyle _oBorderStyle = BorderStyle.FixedSingle;

		public XtraProgressBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Size = new Size(100, 16);
		}

		public int BarMin
		{
			get { return _iBarMin; }
			set { _iBarMin = value; Invalidate(); }
		}

		public int BarMax
		{
			get { return _iBarMax; }
			set { _iBarMax = value; Invalidate(); }
		}

		public int BarValue
		{
			get { return _iBarValue; }
			set { _iBarValue = value; Invalidate(); }
		}

		public string TextBegin
		{
			get { return _strTextBegin; }
			set { _strTextBegin = value ?? ""; Invalidate(); }
		}

		public TextShown TextContentShown { get; set; }

		public Color BackColor1
		{
			get { return _colBackColor1; }
			set { _colBackColor1 = value; Invalidate(); }
		}

		public Color BackColor2
		{
			get { return _colBackColor2; }
			set { _colBackColor2 = value; Invalidate(); }
		}

		public Color BarColor1
		{
			get { return _colBarColor1; }
			set { _colBarColor1 = value; Invalidate(); }
		}

		public Color BarColor2
		{
			get { return _colBarColor2; }
			set { _colBarColor2 = value; Invalidate(); }
		}

		public BorderStyle BorderStyle
		{
			get { return _oBorderStyle; }
			set { _oBorderStyle = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PaintInto(e.Graphics, ClientRectangle, Font);
		}

		// Draws the bar into any rectangle of any surface (its own client area, or a list cell).
		internal void PaintInto(Graphics g, Rectangle rect, Font font)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			using (LinearGradientBrush back = new LinearGradientBrush(rect, _colBackColor1, _colBackColor2, LinearGradientMode.Vertical))
				g.FillRectangle(back, rect);

			int iRange = _iBarMax - _iBarMin;
			int iValue = Math.Max(_iBarMin, Math.Min(_iBarMax, _iBarValue));
			int iPercent = iRange > 0 ? (int)((long)(iValue - _iBarMin) * 100 / iRange) : 0;
			int iBarWidth = iRange > 0 ? (int)((long)rect.Width * (iValue - _iBarMin) / iRange) : 0;
			if (iBarWidth > 0)
			{
				Rectangle bar = new Rectangle(rect.X, rect.Y, iBarWidth, rect.Height);
				using (LinearGradientBrush brush = new LinearGradientBrush(rect, _colBarColor1, _colBarColor2, LinearGradientMode.Vertical))
					g.FillRectangle(brush, bar);
			}

			string strText = _strTextBegin + iPercent + " %";
			// The text is drawn twice, clipped: dark over the empty part, light over the bar.
			GraphicsState state = g.Save();
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				g.SetClip(new Rectangle(rect.X + iBarWidth, rect.Y, rect.Width - iBarWidth, rect.Height), CombineMode.Intersect);
				g.DrawString(strText, font, Brushes.Black, rect, format);
				g.Restore(state);
				state = g.Save();
				if (iBarWidth > 0)
				{
					g.SetClip(new Rectangle(rect.X, rect.Y, iBarWidth, rect.Height), CombineMode.Intersect);
					g.DrawString(strText, font, Brushes.White, rect, format);
				}
			}
			g.Restore(state);

			if (_oBorderStyle == BorderStyle.FixedSingle)
				ControlPaint.DrawBorder(g, rect, Color.Gray, ButtonBorderStyle.Solid);
			else if (_oBorderStyle == BorderStyle.Fixed3D)
				ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Sunken);
		}
	}
}
