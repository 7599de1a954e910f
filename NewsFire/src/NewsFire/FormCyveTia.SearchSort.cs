using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace NewsFire
{
	public partial class FormCyveTia : Form
	{
		#region Classes de tri de la liste de recherche
		// Colonnes de listViewSearch : 0 Sujet, 1 Taille ("1.20 GB" ou "?"), 2 Age ("12d"),
		// 3 Groupes, 4 Parts (" 10 / 10 ..."), 5 Posteur. Une valeur illisible ("?") vaut -1.

		/// <summary>Taille en octets de "1.20 GB", "834 MB", ...</summary>
		private static double SearchSizeKey(ListViewItem oItem)
		{
			string[] tabSize = oItem.SubItems[1].Text.Trim().Split(' ');
			double dSize;
			if (!double.TryParse(tabSize[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dSize))
				return -1;
			string strUnit = tabSize.Length > 1 ? tabSize[1].ToUpper() : "B";
			int iPower = "BKMGTP".IndexOf(strUnit[0]);
			return dSize * Math.Pow(1024, Math.Max(iPower, 0));
		}

		/// <summary>Age en minutes de "45m", "3h", "12d", "2w", "1y"</summary>
		private static double SearchAgeKey(ListViewItem oItem)
		{
			string strAge = oItem.SubItems[2].Text.Trim().ToLower();
			double dAge;
			if (strAge.Length < 2 || !double.TryParse(strAge.Substring(0, strAge.Length - 1), NumberStyles.Float, CultureInfo.InvariantCulture, out dAge))
				return -1;
			int iUnit = "mhdwy".IndexOf(strAge[strAge.Length - 1]);
			double[] tabMinutes = { 1, 60, 1440, 10080, 525600 };
			return iUnit < 0 ? -1 : dAge * tabMinutes[iUnit];
		}

		/// <summary>Nombre de parts disponibles de " 10 / 10 - 10 rar files"</summary>
		private static int SearchPartsKey(ListViewItem oItem)
		{
			int iParts;
			return int.TryParse(oItem.SubItems[4].Text.Trim().Split(' ')[0], out iParts) ? iParts : -1;
		}

		private class sortBySubjectAscComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return String.Compare(((ListViewItem)x).Text, ((ListViewItem)y).Text);
			}
		}

		private class sortBySubjectDescComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return String.Compare(((ListViewItem)y).Text, ((ListViewItem)x).Text);
			}
		}

		private class sortBySizeAscComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return SearchSizeKey((ListViewItem)x).CompareTo(SearchSizeKey((ListViewItem)y));
			}
		}

		private class sortBySizeDescComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return SearchSizeKey((ListViewItem)y).CompareTo(SearchSizeKey((ListViewItem)x));
			}
		}

		private class sortByAvailPartsAscComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return SearchPartsKey((ListViewItem)x).CompareTo(SearchPartsKey((ListViewItem)y));
			}
		}

		private class sortByAvailPartsDescComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return SearchPartsKey((ListViewItem)y).CompareTo(SearchPartsKey((ListViewItem)x));
			}
		}

		private class sortByPosterAscComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return String.Compare(((ListViewItem)x).SubItems[5].Text, ((ListViewItem)y).SubItems[5].Text);
			}
		}

		private class sortByPosterDescComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return String.Compare(((ListViewItem)y).SubItems[5].Text, ((ListViewItem)x).SubItems[5].Text);
			}
		}

		private class sortByGroupAscComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return String.Compare(((ListViewItem)x).SubItems[3].Text, ((ListViewItem)y).SubItems[3].Text);
			}
		}

		private class sortByGroupDescComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return String.Compare(((ListViewItem)y).SubItems[3].Text, ((ListViewItem)x).SubItems[3].Text);
			}
		}

		/// <summary>Par date croissante : le plus ancien (le plus grand âge) d'abord</summary>
		private class sortByDateAscComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return SearchAgeKey((ListViewItem)y).CompareTo(SearchAgeKey((ListViewItem)x));
			}
		}

		/// <summary>Par date décroissante : le plus récent d'abord</summary>
		private class sortByDateDescComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return SearchAgeKey((ListViewItem)x).CompareTo(SearchAgeKey((ListViewItem)y));
			}
		}
		#endregion
	}
}
