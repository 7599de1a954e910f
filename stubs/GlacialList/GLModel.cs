// Stand-in for the GlacialList control library (GlacialComponents.Controls): the columns, rows,
// cells, their collections, the click event data and the enums the program sets. The control
// itself is in GlacialList.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
	public enum GLActivatedEmbeddedTypes
	{
		None
	}

	public enum SortTypes
	{
		None,
		QuickSort
	}

	// gridNormal draws the grid down to the bottom of the list, gridOnExists only under the rows.
	public enum GLGridTypes
	{
		gridNormal,
		gridOnExists
	}

	public enum GLGridLines
	{
		gridBoth,
		gridHorizontal
	}

	public enum GLGridLineStyles
	{
		gridNone,
		gridSolid
	}

	public enum GLControlStyles
	{
		XP
	}

	public class ClickEventArgs : EventArgs
	{
		private readonly int _iColumnIndex;

		internal ClickEventArgs(int iColumnIndex)
		{
			_iColumnIndex = iColumnIndex;
		}

		public int ColumnIndex
		{
			get { return _iColumnIndex; }
		}
	}

	public class GLColumn
	{
		private string _strText = "";
		private int _iWidth = 100;
		internal GlacialList _oParent;

		public GLColumn()
		{
			ImageIndex = -1;
			TextAlignment = ContentAlignment.MiddleLeft;
		}

		public string Name { get; set; }

		public string Text
		{
			get { return _strText; }
			set { _strText = value ?? ""; Changed(); }
		}

		public int Width
		{
			get { return _iWidth; }
			set { _iWidth = Math.Max(0, value); if (_oParent != null) _oParent.LayoutChanged(); }
		}

		public int ImageIndex { get; set; }

		public bool NumericSort { get; set; }

		public ContentAlignment TextAlignment { get; set; }

		public bool CheckBoxes { get; set; }

		public GLActivatedEmbeddedTypes ActivatedEmbeddedType { get; set; }

		private void Changed()
		{
			if (_oParent != null)
				_oParent.ContentChanged();
		}
	}

	public class GLColumnCollection
	{
		private readonly GlacialList _oOwner;
		private readonly List<GLColumn> _lstColumns = new List<GLColumn>();

		internal GLColumnCollection(GlacialList oOwner)
		{
			_oOwner = oOwner;
		}

		public GLColumn this[int index]
		{
			get { return _lstColumns[index]; }
		}

		internal int Count
		{
			get { return _lstColumns.Count; }
		}

		public void AddRange(GLColumn[] columns)
		{
			foreach (GLColumn column in columns)
			{
				column._oParent = _oOwner;
				_lstColumns.Add(column);
			}
			_oOwner.LayoutChanged();
		}
	}

	public class GLSubItem
	{
		private string _strText = "";
		private Color _colBackColor = Color.Empty;
		private Color _colForeColor = Color.Black;
		private int _iImageIndex = -1;
		private HorizontalAlignment _oImageAlignment = HorizontalAlignment.Left;
		private bool _bChecked;
		private Control _oControl;
		internal GLItem _oItem;

		public string Text
		{
			get { return _strText; }
			set { _strText = value ?? ""; Changed(); }
		}

		public Color BackColor
		{
			get { return _colBackColor; }
			set { _colBackColor = value; Changed(); }
		}

		public Color ForeColor
		{
			get { return _colForeColor; }
			set { _colForeColor = value; Changed(); }
		}

		public int ImageIndex
		{
			get { return _iImageIndex; }
			set { _iImageIndex = value; Changed(); }
		}

		public HorizontalAlignment ImageAlignment
		{
			get { return _oImageAlignment; }
			set { _oImageAlignment = value; Changed(); }
		}

		public bool Checked
		{
			get { return _bChecked; }
			set { _bChecked = value; Changed(); }
		}

		public bool ForceText { get; set; }

		// A control shown in the cell; the list draws it into the cell's rectangle.
		public Control Control
		{
			get { return _oControl; }
			set { _oControl = value; Changed(); }
		}

		private void Changed()
		{
			if (_oItem != null)
				_oItem.Changed();
		}
	}

	public class GLSubItemCollection
	{
		private readonly GLItem _oItem;
		private readonly List<GLSubItem> _lstSubItems = new List<GLSubItem>();

		internal GLSubItemCollection(GLItem oItem)
		{
			_oItem = oItem;
		}

		// Every column index gives a cell: the missing ones are created empty.
		public GLSubItem this[int index]
		{
			get
			{
				lock (_lstSubItems)
				{
					while (_lstSubItems.Count <= index)
						_lstSubItems.Add(new GLSubItem { _oItem = _oItem });
					return _lstSubItems[index];
				}
			}
		}

		public void AddRange(GLSubItem[] subItems)
		{
			lock (_lstSubItems)
			{
				foreach (GLSubItem subItem in subItems)
				{
					subItem._oItem = _oItem;
					_lstSubItems.Add(subItem);
				}
			}
			_oItem.Changed();
		}
	}

	public class GLItem
	{
		private readonly GLSubItemCollection _oSubItems;
		private Color _colBackColor = Color.White;
		private Color _colForeColor = Color.Black;
		private bool _bSelected;
		internal GlacialList _oParent;

		public GLItem()
		{
			_oSubItems = new GLSubItemCollection(this);
			RowBorderColor = Color.Black;
		}

		public GLSubItemCollection SubItems
		{
			get { return _oSubItems; }
		}

		public string Text
		{
			get { return _oSubItems[0].Text; }
			set { _oSubItems[0].Text = value; }
		}

		public object Tag { get; set; }

		// White (the default) lets the list's own or alternating background show.
		public Color BackColor
		{
			get { return _colBackColor; }
			set { _colBackColor = value; Changed(); }
		}

		public Color ForeColor
		{
			get { return _colForeColor; }
			set { _colForeColor = value; Changed(); }
		}

		public Color RowBorderColor { get; set; }

		public int RowBorderSize { get; set; }

		public bool Selected
		{
			get { return _bSelected; }
			set
			{
				if (_bSelected == value)
					return;
				_bSelected = value;
				if (_oParent != null)
					_oParent.SelectionChanged();
			}
		}

		// Sets the flag without telling the list (the list tells itself once for a whole change).
		internal void SetSelected(bool bSelected)
		{
			_bSelected = bSelected;
		}

		internal void Changed()
		{
			if (_oParent != null)
				_oParent.ContentChanged();
		}
	}

	public class GLItemCollection : IEnumerable
	{
		private readonly GlacialList _oOwner;
		internal readonly List<GLItem> _lstItems = new List<GLItem>();

		internal GLItemCollection(GlacialList oOwner)
		{
			_oOwner = oOwner;
		}

		public GLItem this[int index]
		{
			get { lock (_lstItems) return _lstItems[index]; }
		}

		public int Count
		{
			get { lock (_lstItems) return _lstItems.Count; }
		}

		// A new row gets one cell per column; the first holds the text.
		public GLItem Add(string text)
		{
			lock (_lstItems)
				return Insert(_lstItems.Count, text);
		}

		public GLItem Insert(int index, string text)
		{
			GLItem item = new GLItem();
			int iColumns = Math.Max(1, _oOwner.Columns.Count);
			item.SubItems[iColumns - 1].Text = "";
			item.SubItems[0].Text = text;
			lock (_lstItems)
			{
				item._oParent = _oOwner;
				_lstItems.Insert(index, item);
			}
			_oOwner.LayoutChanged();
			return item;
		}

		public void AddRange(GLItem[] items)
		{
			lock (_lstItems)
			{
				foreach (GLItem item in items)
				{
					item._oParent = _oOwner;
					_lstItems.Add(item);
				}
			}
			_oOwner.LayoutChanged();
		}

		public void Remove(GLItem item)
		{
			bool bWasSelected;
			lock (_lstItems)
			{
				if (!_lstItems.Remove(item))
					return;
				item._oParent = null;
				bWasSelected = item.Selected;
			}
			_oOwner.LayoutChanged();
			if (bWasSelected)
				_oOwner.SelectionChanged();
		}

		public void Clear()
		{
			lock (_lstItems)
			{
				foreach (GLItem item in _lstItems)
					item._oParent = null;
				_lstItems.Clear();
			}
			_oOwner.LayoutChanged();
			_oOwner.SelectionChanged();
		}

		// Enumerates a copy, so that other threads may change the list meanwhile.
		public IEnumerator GetEnumerator()
		{
			return ToArray().GetEnumerator();
		}

		internal GLItem[] ToArray()
		{
			lock (_lstItems)
				return _lstItems.ToArray();
		}
	}
}
