// Stand-in for the GlacialList control library (GlacialComponents.Controls.GlacialList): an
// owner-drawn list with a header of columns and rows of cells (text, image, colours, an embedded
// progress bar), grid lines, alternating row colours, mouse selection (ctrl/shift with
// AllowMultiselect), column click, sort and resize, and scroll bars.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using GotXtraCC;

namespace GlacialComponents.Controls
{
	public class GlacialList : Control
	{
		public delegate void ClickedEventHandler(object source, ClickEventArgs e);

		public event ClickedEventHandler SelectedIndexChanged;
		public event ClickedEventHandler ColumnClickedEvent;

		private const int C_iResizeMargin = 4;

		private readonly GLColumnCollection _oColumns;
		private readonly GLItemCollection _oItems;
		private readonly VScrollBar _oVScroll = new VScrollBar();
		private readonly HScrollBar _oHScroll = new HScrollBar();
		private ArrayList _arrSelectedItems;
		private ArrayList _arrSelectedIndicies;
		private int _iUpdateLevel;
		private int _iRepaintPending;
		private int _iAnchorIndex = -1;
		private int _iFocusIndex = -1;
		private int _iResizeColumn = -1;
		private int _iResizeStartX;
		private int _iResizeStartWidth;
		private int _iSortColumn = -1;
		private bool _bSortDescending;
		private int _iHeaderHeight = 22;
		private int _iItemHeight = 17;
		private bool _bHeaderVisible = true;
		private ImageList _oImageList;

		public GlacialList()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
				| ControlStyles.UserPaint | ControlStyles.Selectable, true);
			_oColumns = new GLColumnCollection(this);
			_oItems = new GLItemCollection(this);
			BackColor = SystemColors.Window;
			AlternateBackground = Color.WhiteSmoke;
			GridColor = Color.LightGray;
			SelectionColor = SystemColors.Highlight;
			SelectedTextColor = SystemColors.HighlightText;
			HotTrackingColor = Color.LightGray;
			SuperFlatHeaderColor = Color.White;
			GridLines = GLGridLines.gridBoth;
			GridLineStyle = GLGridLineStyles.gridSolid;
			GridTypes = GLGridTypes.gridOnExists;
			Selectable = true;
			FullRowSelect = true;
			ShowBorder = true;
			_oVScroll.Visible = false;
			_oHScroll.Visible = false;
			_oVScroll.Cursor = Cursors.Default;
			_oHScroll.Cursor = Cursors.Default;
			_oVScroll.ValueChanged += delegate { Invalidate(); };
			_oHScroll.ValueChanged += delegate { Invalidate(); };
			Controls.Add(_oVScroll);
			Controls.Add(_oHScroll);
		}

		#region Properties set by the program

		public bool AllowColumnResize { get; set; }
		public bool AllowMultiselect { get; set; }
		public bool AlternatingColors { get; set; }
		public Color AlternateBackground { get; set; }
		public bool AutoHeight { get; set; }
		public bool BackgroundStretchToFit { get; set; }
		public GLControlStyles ControlStyle { get; set; }
		public bool FullRowSelect { get; set; }
		public Color GridColor { get; set; }
		public GLGridLines GridLines { get; set; }
		public GLGridLineStyles GridLineStyle { get; set; }
		public GLGridTypes GridTypes { get; set; }
		public bool HeaderWordWrap { get; set; }
		public bool HotColumnTracking { get; set; }
		public bool HotItemTracking { get; set; }
		public Color HotTrackingColor { get; set; }
		public bool HoverEvents { get; set; }
		public int HoverTime { get; set; }
		public bool ItemWordWrap { get; set; }
		public bool Selectable { get; set; }
		public Color SelectedTextColor { get; set; }
		public Color SelectionColor { get; set; }
		public bool ShowBorder { get; set; }
		public bool ShowFocusRect { get; set; }
		public SortTypes SortType { get; set; }
		public Color SuperFlatHeaderColor { get; set; }

		public int HeaderHeight
		{
			get { return _iHeaderHeight; }
			set { _iHeaderHeight = Math.Max(0, value); LayoutChanged(); }
		}

		public bool HeaderVisible
		{
			get { return _bHeaderVisible; }
			set { _bHeaderVisible = value; LayoutChanged(); }
		}

		public int ItemHeight
		{
			get { return _iItemHeight; }
			set { _iItemHeight = Math.Max(1, value); LayoutChanged(); }
		}

		public ImageList ImageList
		{
			get { return _oImageList; }
			set { _oImageList = value; LayoutChanged(); }
		}

		#endregion

		public GLColumnCollection Columns
		{
			get { return _oColumns; }
		}

		public GLItemCollection Items
		{
			get { return _oItems; }
		}

		public int Count
		{
			get { return _oItems.Count; }
		}

		// The selected rows, in list order. A new list is built after each change, so a caller may
		// keep the one it got while rows are removed.
		public ArrayList SelectedItems
		{
			get
			{
				ArrayList arr = _arrSelectedItems;
				if (arr == null)
					BuildSelection(out arr, out _arrSelectedIndicies);
				return arr;
			}
		}

		public ArrayList SelectedIndicies
		{
			get
			{
				ArrayList arr = _arrSelectedIndicies;
				if (arr == null || _arrSelectedItems == null)
					BuildSelection(out _arrSelectedItems, out arr);
				return arr;
			}
		}

		private void BuildSelection(out ArrayList arrItems, out ArrayList arrIndicies)
		{
			ArrayList items = new ArrayList();
			ArrayList indicies = new ArrayList();
			GLItem[] all = _oItems.ToArray();
			for (int i = 0; i < all.Length; i++)
			{
				if (all[i].Selected)
				{
					items.Add(all[i]);
					indicies.Add(i);
				}
			}
			arrItems = items;
			arrIndicies = indicies;
			_arrSelectedItems = items;
			_arrSelectedIndicies = indicies;
		}

		public void BeginUpdate()
		{
			_iUpdateLevel++;
		}

		public void EndUpdate()
		{
			if (_iUpdateLevel > 0)
				_iUpdateLevel--;
			if (_iUpdateLevel == 0)
				LayoutChanged();
		}

		#region Change notifications (from the rows, cells and columns)

		internal void SelectionChanged()
		{
			_arrSelectedItems = null;
			_arrSelectedIndicies = null;
			ContentChanged();
		}

		internal void ContentChanged()
		{
			if (_iUpdateLevel == 0)
				InvalidateFromAnyThread();
		}

		// Rows change and Refresh is called from worker threads: the painting itself must stay on
		// the list's own thread (libgdiplus under Mono does not allow two threads to draw at once).
		public override void Refresh()
		{
			if (InvokeRequired)
				InvalidateFromAnyThread();
			else
				base.Refresh();
		}

		private void InvalidateFromAnyThread()
		{
			if (!IsHandleCreated)
				return;
			if (!InvokeRequired)
			{
				Invalidate();
				return;
			}
			if (Interlocked.Exchange(ref _iRepaintPending, 1) == 1)
				return;
			try
			{
				BeginInvoke((MethodInvoker)delegate
				{
					_iRepaintPending = 0;
					Invalidate();
				});
			}
			catch (InvalidOperationException)
			{
				_iRepaintPending = 0;
			}
		}

		internal void LayoutChanged()
		{
			_arrSelectedItems = null;
			_arrSelectedIndicies = null;
			if (_iUpdateLevel > 0 || !IsHandleCreated)
				return;
			if (InvokeRequired)
			{
				try
				{
					BeginInvoke((MethodInvoker)UpdateScrollBars);
				}
				catch (InvalidOperationException)
				{
				}
				return;
			}
			UpdateScrollBars();
		}

		#endregion

		#region Geometry

		private int RowHeight
		{
			get
			{
				int iHeight = _iItemHeight;
				if (AutoHeight)
				{
					iHeight = Math.Max(iHeight, Font.Height + 2);
					if (_oImageList != null)
						iHeight = Math.Max(iHeight, _oImageList.ImageSize.Height + 2);
				}
				return iHeight;
			}
		}

		private int HeaderBottom
		{
			get { return _bHeaderVisible ? _iHeaderHeight : 0; }
		}

		private int BorderWidth
		{
			get { return ShowBorder ? 1 : 0; }
		}

		private int TotalColumnsWidth
		{
			get
			{
				int iWidth = 0;
				for (int c = 0; c < _oColumns.Count; c++)
					iWidth += _oColumns[c].Width;
				return iWidth;
			}
		}

		// The area the rows use, without border, header and scroll bars.
		private Rectangle RowsArea
		{
			get
			{
				int b = BorderWidth;
				int iRight = Width - b - (_oVScroll.Visible ? _oVScroll.Width : 0);
				int iBottom = Height - b - (_oHScroll.Visible ? _oHScroll.Height : 0);
				int iTop = b + HeaderBottom;
				return new Rectangle(b, iTop, Math.Max(0, iRight - b), Math.Max(0, iBottom - iTop));
			}
		}

		private int ColumnLeft(int iColumn)
		{
			int x = BorderWidth - (_oHScroll.Visible ? _oHScroll.Value : 0);
			for (int i = 0; i < iColumn; i++)
				x += _oColumns[i].Width;
			return x;
		}

		private int ColumnAt(int x)
		{
			int iLeft = ColumnLeft(0);
			for (int i = 0; i < _oColumns.Count; i++)
			{
				int iRight = iLeft + _oColumns[i].Width;
				if (x >= iLeft && x < iRight)
					return i;
				iLeft = iRight;
			}
			return -1;
		}

		private int FirstVisibleRow
		{
			get { return _oVScroll.Visible ? _oVScroll.Value : 0; }
		}

		private int RowAt(int y)
		{
			Rectangle area = RowsArea;
			if (y < area.Top || y >= area.Bottom)
				return -1;
			int iRow = FirstVisibleRow + (y - area.Top) / RowHeight;
			return iRow < _oItems.Count ? iRow : -1;
		}

		private void UpdateScrollBars()
		{
			int b = BorderWidth;
			int iRowHeight = RowHeight;
			int iCount = _oItems.Count;
			int iWidth = TotalColumnsWidth;

			// A bar may need the other one: decide twice.
			bool bV = false, bH = false;
			for (int pass = 0; pass < 2; pass++)
			{
				int iAvailHeight = Height - 2 * b - HeaderBottom - (bH ? _oHScroll.Height : 0);
				int iAvailWidth = Width - 2 * b - (bV ? _oVScroll.Width : 0);
				bV = iCount * iRowHeight > iAvailHeight;
				bH = iWidth > iAvailWidth;
			}

			int iVisibleRows = Math.Max(1, (Height - 2 * b - HeaderBottom - (bH ? _oHScroll.Height : 0)) / iRowHeight);
			_oVScroll.SetBounds(Width - b - _oVScroll.Width, b, _oVScroll.Width, Height - 2 * b - (bH ? _oHScroll.Height : 0));
			_oHScroll.SetBounds(b, Height - b - _oHScroll.Height, Width - 2 * b - (bV ? _oVScroll.Width : 0), _oHScroll.Height);

			if (bV)
			{
				_oVScroll.Minimum = 0;
				_oVScroll.Maximum = Math.Max(0, iCount - 1);
				_oVScroll.LargeChange = iVisibleRows;
				_oVScroll.SmallChange = 1;
				_oVScroll.Value = Math.Min(_oVScroll.Value, Math.Max(0, iCount - iVisibleRows));
			}
			else if (_oVScroll.Value != 0)
				_oVScroll.Value = 0;
			_oVScroll.Visible = bV;

			if (bH)
			{
				int iAvailWidth = Math.Max(1, Width - 2 * b - (bV ? _oVScroll.Width : 0));
				_oHScroll.Minimum = 0;
				_oHScroll.Maximum = Math.Max(0, iWidth - 1);
				_oHScroll.LargeChange = iAvailWidth;
				_oHScroll.SmallChange = 20;
				_oHScroll.Value = Math.Min(_oHScroll.Value, Math.Max(0, iWidth - iAvailWidth));
			}
			else if (_oHScroll.Value != 0)
				_oHScroll.Value = 0;
			_oHScroll.Visible = bH;

			Invalidate();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			UpdateScrollBars();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (IsHandleCreated)
				UpdateScrollBars();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			LayoutChanged();
		}

		private void EnsureVisible(int iRow)
		{
			if (!_oVScroll.Visible || iRow < 0)
				return;
			int iVisibleRows = Math.Max(1, RowsArea.Height / RowHeight);
			if (iRow < _oVScroll.Value)
				_oVScroll.Value = iRow;
			else if (iRow >= _oVScroll.Value + iVisibleRows)
				_oVScroll.Value = Math.Min(_oVScroll.Maximum, iRow - iVisibleRows + 1);
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);

			GLItem[] items = _oItems.ToArray();
			Rectangle area = RowsArea;
			int iRowHeight = RowHeight;
			int iFirst = FirstVisibleRow;
			int iColumnsRight = ColumnLeft(_oColumns.Count);

			g.SetClip(area);
			int y = area.Top;
			for (int i = iFirst; i < items.Length && y < area.Bottom; i++, y += iRowHeight)
				PaintRow(g, items[i], i, new Rectangle(area.Left, y, Math.Max(area.Width, iColumnsRight - area.Left), iRowHeight));
			PaintGrid(g, area, Math.Min(y, area.Bottom), iColumnsRight);
			g.ResetClip();

			if (_bHeaderVisible && _iHeaderHeight > 0)
				PaintHeader(g);

			if (_oVScroll.Visible && _oHScroll.Visible)
				g.FillRectangle(SystemBrushes.Control, _oVScroll.Left, _oHScroll.Top, _oVScroll.Width, _oHScroll.Height);

			if (ShowBorder)
				ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}

		private void PaintHeader(Graphics g)
		{
			int b = BorderWidth;
			Rectangle header = new Rectangle(b, b, Width - 2 * b, _iHeaderHeight);
			g.SetClip(header);
			g.FillRectangle(SystemBrushes.Control, header);
			for (int c = 0; c < _oColumns.Count; c++)
			{
				GLColumn column = _oColumns[c];
				Rectangle cell = new Rectangle(ColumnLeft(c), b, column.Width, _iHeaderHeight);
				if (cell.Right < header.Left || cell.Left > header.Right || cell.Width <= 0)
					continue;
				ControlPaint.DrawBorder3D(g, cell, Border3DStyle.RaisedInner);
				Rectangle content = Rectangle.Inflate(cell, -3, -1);
				if (column.ImageIndex >= 0 && _oImageList != null && column.ImageIndex < _oImageList.Images.Count)
				{
					Size imageSize = _oImageList.ImageSize;
					_oImageList.Draw(g, content.Left, content.Top + (content.Height - imageSize.Height) / 2, column.ImageIndex);
					content = new Rectangle(content.Left + imageSize.Width + 2, content.Top, content.Width - imageSize.Width - 2, content.Height);
				}
				if (c == _iSortColumn && SortType != SortTypes.None)
				{
					int ax = cell.Right - 10, ay = cell.Top + cell.Height / 2;
					Point[] arrow = _bSortDescending
						? new[] { new Point(ax - 4, ay - 2), new Point(ax + 4, ay - 2), new Point(ax, ay + 2) }
						: new[] { new Point(ax - 4, ay + 2), new Point(ax + 4, ay + 2), new Point(ax, ay - 2) };
					g.FillPolygon(SystemBrushes.ControlDark, arrow);
					content.Width -= 12;
				}
				DrawCellText(g, column.Text, Font, content, ForeColor, column.TextAlignment);
			}
			g.ResetClip();
		}

		private void PaintRow(Graphics g, GLItem item, int iIndex, Rectangle row)
		{
			Color back = item.BackColor;
			if (back.IsEmpty || back.ToArgb() == Color.White.ToArgb())
				back = AlternatingColors && iIndex % 2 == 1 ? AlternateBackground : BackColor;
			using (SolidBrush brush = new SolidBrush(back))
				g.FillRectangle(brush, row);

			bool bSelected = item.Selected && Selectable;
			for (int c = 0; c < _oColumns.Count; c++)
			{
				GLColumn column = _oColumns[c];
				Rectangle cell = new Rectangle(ColumnLeft(c), row.Top, column.Width, row.Height);
				if (cell.Width <= 0 || cell.Right < row.Left)
					continue;
				GLSubItem subItem = item.SubItems[c];
				bool bCellSelected = bSelected && (FullRowSelect || c == 0);

				if (bCellSelected)
					using (SolidBrush brush = new SolidBrush(SelectionColor))
						g.FillRectangle(brush, cell);
				else if (!subItem.BackColor.IsEmpty)
					using (SolidBrush brush = new SolidBrush(subItem.BackColor))
						g.FillRectangle(brush, cell);

				XtraProgressBar bar = subItem.Control as XtraProgressBar;
				if (bar != null)
				{
					bar.PaintInto(g, Rectangle.Inflate(cell, -2, -2), Font);
					continue;
				}

				Rectangle content = Rectangle.Inflate(cell, -2, 0);
				if (column.CheckBoxes)
				{
					Rectangle box = new Rectangle(content.Left, content.Top + (content.Height - 13) / 2, 13, 13);
					ControlPaint.DrawCheckBox(g, box, ButtonState.Flat | (subItem.Checked ? ButtonState.Checked : ButtonState.Normal));
					content = new Rectangle(content.Left + 15, content.Top, content.Width - 15, content.Height);
				}
				if (subItem.ImageIndex >= 0 && _oImageList != null && subItem.ImageIndex < _oImageList.Images.Count)
				{
					Size imageSize = _oImageList.ImageSize;
					int x;
					if (subItem.ImageAlignment == HorizontalAlignment.Center && subItem.Text.Length == 0)
						x = content.Left + (content.Width - imageSize.Width) / 2;
					else if (subItem.ImageAlignment == HorizontalAlignment.Right)
						x = content.Right - imageSize.Width;
					else
						x = content.Left;
					_oImageList.Draw(g, x, content.Top + (content.Height - imageSize.Height) / 2, subItem.ImageIndex);
					if (subItem.ImageAlignment == HorizontalAlignment.Right)
						content.Width -= imageSize.Width + 2;
					else if (subItem.Text.Length > 0)
						content = new Rectangle(x + imageSize.Width + 2, content.Top, content.Right - x - imageSize.Width - 2, content.Height);
				}
				if (subItem.Text.Length > 0)
				{
					Color fore = bCellSelected ? SelectedTextColor
						: subItem.ForeColor.ToArgb() != Color.Black.ToArgb() && !subItem.ForeColor.IsEmpty ? subItem.ForeColor
						: item.ForeColor.IsEmpty ? ForeColor : item.ForeColor;
					DrawCellText(g, subItem.Text, Font, content, fore, column.TextAlignment);
				}
			}

			if (item.RowBorderSize > 0)
				using (Pen pen = new Pen(item.RowBorderColor, item.RowBorderSize))
					g.DrawRectangle(pen, row.Left, row.Top, row.Width - 1, row.Height - 1);
			if (ShowFocusRect && Focused && iIndex == _iFocusIndex)
				ControlPaint.DrawFocusRectangle(g, row);
		}

		private void PaintGrid(Graphics g, Rectangle area, int iRowsBottom, int iColumnsRight)
		{
			if (GridLineStyle == GLGridLineStyles.gridNone)
				return;
			int iBottom = GridTypes == GLGridTypes.gridNormal ? area.Bottom : iRowsBottom;
			int iRight = Math.Min(area.Right, iColumnsRight);
			using (Pen pen = new Pen(GridColor))
			{
				for (int y = area.Top + RowHeight - 1; y < iBottom; y += RowHeight)
					g.DrawLine(pen, area.Left, y, iRight - 1, y);
				if (GridLines == GLGridLines.gridBoth)
				{
					for (int c = 1; c <= _oColumns.Count; c++)
					{
						int x = ColumnLeft(c) - 1;
						if (x >= area.Left && x < area.Right)
							g.DrawLine(pen, x, area.Top, x, iBottom - 1);
					}
				}
			}
		}

		// One line, vertically centred, cut with an ellipsis when the cell is too narrow.
		private static void DrawCellText(Graphics g, string strText, Font font, Rectangle rect, Color color, ContentAlignment alignment)
		{
			// LineLimit (not NoWrap): libgdiplus draws the ellipsis only then.
			using (StringFormat format = new StringFormat(StringFormatFlags.LineLimit))
			using (SolidBrush brush = new SolidBrush(color))
			{
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.LineAlignment = StringAlignment.Center;
				switch (alignment)
				{
					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.BottomCenter:
						format.Alignment = StringAlignment.Center;
						break;
					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						format.Alignment = StringAlignment.Far;
						break;
					default:
						format.Alignment = StringAlignment.Near;
						break;
				}
				g.DrawString(strText, font, brush, rect, format);
			}
		}

		#endregion

		#region Mouse and keyboard

		private int ResizeEdgeAt(Point pt)
		{
			if (!AllowColumnResize || !_bHeaderVisible || pt.Y >= BorderWidth + _iHeaderHeight)
				return -1;
			for (int c = 0; c < _oColumns.Count; c++)
			{
				int iRight = ColumnLeft(c + 1);
				if (Math.Abs(pt.X - iRight) <= C_iResizeMargin)
					return c;
			}
			return -1;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (CanFocus)
				Focus();

			if (e.Button == MouseButtons.Left && ResizeEdgeAt(e.Location) >= 0)
			{
				_iResizeColumn = ResizeEdgeAt(e.Location);
				_iResizeStartX = e.X;
				_iResizeStartWidth = _oColumns[_iResizeColumn].Width;
				Capture = true;
			}
			else if (_bHeaderVisible && e.Y < BorderWidth + _iHeaderHeight)
			{
				int iColumn = ColumnAt(e.X);
				if (iColumn >= 0 && e.Button == MouseButtons.Left)
					OnColumnClicked(iColumn);
			}
			else if (Selectable && RowsArea.Contains(e.Location))
			{
				SelectAt(RowAt(e.Y), ColumnAt(e.X), e.Button);
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (_iResizeColumn >= 0)
			{
				_oColumns[_iResizeColumn].Width = Math.Max(C_iResizeMargin, _iResizeStartWidth + e.X - _iResizeStartX);
				Update();
			}
			else
				Cursor = ResizeEdgeAt(e.Location) >= 0 ? Cursors.VSplit : Cursors.Default;
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (_iResizeColumn >= 0)
			{
				_iResizeColumn = -1;
				Capture = false;
			}
			base.OnMouseUp(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (_oVScroll.Visible)
			{
				int iValue = _oVScroll.Value - Math.Sign(e.Delta) * 3;
				int iMax = Math.Max(0, _oVScroll.Maximum - _oVScroll.LargeChange + 1);
				_oVScroll.Value = Math.Max(0, Math.Min(iMax, iValue));
			}
			base.OnMouseWheel(e);
		}

		private void SelectAt(int iRow, int iColumn, MouseButtons button)
		{
			GLItem[] items = _oItems.ToArray();
			bool bCtrl = (ModifierKeys & Keys.Control) != 0 && AllowMultiselect;
			bool bShift = (ModifierKeys & Keys.Shift) != 0 && AllowMultiselect;
			if (iRow >= items.Length)
				iRow = -1;

			if (iRow < 0)
			{
				// A click below the rows clears the selection (not with ctrl/shift, nor the right button).
				if (bCtrl || bShift || button != MouseButtons.Left)
					return;
				foreach (GLItem item in items)
					item.SetSelected(false);
			}
			else if (button != MouseButtons.Left && items[iRow].Selected)
			{
				// A right click on a selected row keeps the selection for the context menu.
				_iFocusIndex = iRow;
			}
			else if (bCtrl)
			{
				items[iRow].SetSelected(!items[iRow].Selected);
				_iAnchorIndex = _iFocusIndex = iRow;
			}
			else if (bShift && _iAnchorIndex >= 0 && _iAnchorIndex < items.Length)
			{
				int iFrom = Math.Min(_iAnchorIndex, iRow), iTo = Math.Max(_iAnchorIndex, iRow);
				for (int i = 0; i < items.Length; i++)
					items[i].SetSelected(i >= iFrom && i <= iTo);
				_iFocusIndex = iRow;
			}
			else
			{
				for (int i = 0; i < items.Length; i++)
					items[i].SetSelected(i == iRow);
				_iAnchorIndex = _iFocusIndex = iRow;
			}
			SelectionChanged();
			OnSelectedIndexChanged(iColumn);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || !Selectable)
				return;
			int iCount = _oItems.Count;
			if (iCount == 0)
				return;
			int iPage = Math.Max(1, RowsArea.Height / RowHeight);
			int iRow;
			switch (e.KeyCode)
			{
				case Keys.Up: iRow = _iFocusIndex - 1; break;
				case Keys.Down: iRow = _iFocusIndex + 1; break;
				case Keys.PageUp: iRow = _iFocusIndex - iPage; break;
				case Keys.PageDown: iRow = _iFocusIndex + iPage; break;
				case Keys.Home: iRow = 0; break;
				case Keys.End: iRow = iCount - 1; break;
				default: return;
			}
			iRow = Math.Max(0, Math.Min(iCount - 1, iRow));
			SelectAt(iRow, 0, MouseButtons.Left);
			EnsureVisible(iRow);
			e.Handled = true;
		}

		#endregion

		#region Events and sort

		private void OnSelectedIndexChanged(int iColumn)
		{
			ClickedEventHandler handler = SelectedIndexChanged;
			if (handler != null)
				handler(this, new ClickEventArgs(iColumn));
		}

		private void OnColumnClicked(int iColumn)
		{
			if (SortType != SortTypes.None)
			{
				_bSortDescending = iColumn == _iSortColumn && !_bSortDescending;
				_iSortColumn = iColumn;
				SortItems(iColumn, _bSortDescending);
			}
			ClickedEventHandler handler = ColumnClickedEvent;
			if (handler != null)
				handler(this, new ClickEventArgs(iColumn));
		}

		private void SortItems(int iColumn, bool bDescending)
		{
			bool bNumeric = _oColumns[iColumn].NumericSort;
			lock (_oItems._lstItems)
			{
				GLItem[] items = _oItems._lstItems.ToArray();
				int[] order = new int[items.Length];
				for (int i = 0; i < order.Length; i++)
					order[i] = i;
				// Stable: equal rows keep their order.
				Array.Sort(order, (a, b) =>
				{
					int r = CompareCells(items[a].SubItems[iColumn].Text, items[b].SubItems[iColumn].Text, bNumeric);
					if (bDescending)
						r = -r;
					return r != 0 ? r : a.CompareTo(b);
				});
				_oItems._lstItems.Clear();
				foreach (int i in order)
					_oItems._lstItems.Add(items[i]);
			}
			SelectionChanged();
		}

		private static int CompareCells(string a, string b, bool bNumeric)
		{
			if (bNumeric)
			{
				double da, db;
				bool ba = double.TryParse(a, NumberStyles.Any, CultureInfo.CurrentCulture, out da);
				bool bb = double.TryParse(b, NumberStyles.Any, CultureInfo.CurrentCulture, out db);
				if (ba && bb)
					return da.CompareTo(db);
				if (ba != bb)
					return ba ? -1 : 1;
			}
			return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
		}

		#endregion
	}
}
