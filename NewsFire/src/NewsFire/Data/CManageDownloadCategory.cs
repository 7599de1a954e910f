/*
 * Keeps the program-wide list of download categories in a single lazily created instance reached
 * through getInstance. The list stays null until the first add, remove or sorted read.
 * LoadCategories replaces it with whatever the database returns. SaveCategories rewrites the
 * database from it by deleting every stored category and then inserting the current ones in list
 * order. GetSortedDownloadCategories sorts the shared list in place and returns that same list, so
 * later index lookups and saves follow label order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using NewsFire.Utils;

namespace NewsFire.Data
{
    public class CManageDownloadCategory
    {
        private static CManageDownloadCategory _oManageDlCategory = null;

        /// <summary>
        /// Null until first use; Length reports 0 in that state instead of failing.
        /// </summary>
        private ArrayList _arrCategories = null;

        private CManageDownloadCategory()
        {
        }

        public Int32 Length
        {
            get
            {
                if(null == _arrCategories)
                {
                    return 0;
                }
                return _arrCategories.Count;
            }
        }

        public static CManageDownloadCategory getInstance()
        {
            if (null == _oManageDlCategory)
            {
                _oManageDlCategory = new CManageDownloadCategory();
            }
            return _oManageDlCategory;
        }

        public void AddNewCategory(CDownloadCategory oCategory)
        {
            if (null == _arrCategories)
            {
                _arrCategories = new ArrayList();
            }
            _arrCategories.Add(oCategory);
        }

        /// <summary>
        /// When the list is still null this only creates an empty list and removes nothing. Removal
        /// matches with Equals, which is reference identity for CDownloadCategory as shown, and
        /// drops only the first match.
        /// </summary>
        public void RemoveCategory(CDownloadCategory oCategory)
        {
            if (null == _arrCategories)
            {
                _arrCategories = new ArrayList();
            }
            else
                _arrCategories.Remove(oCategory);
        }


        public void LoadCategories()
        {
            if (!(null == _arrCategories))
            {
                // Clearing first also empties any list a caller got earlier from
                // GetSortedDownloadCategories, because that caller holds the same object.
                _arrCategories.Clear();
            }
            _arrCategories = CManageDatabase.GetCyveTiaManageDb().GetAllCategories();
        }

        public void SaveCategories()
        {
            // With a null or empty list the stored categories are still deleted, so the database
            // ends up with none.
            CManageDatabase.GetCyveTiaManageDb().DeleteDownloadCategories();

            if (_arrCategories != null && _arrCategories.Count > 0)
            {
                foreach (CDownloadCategory oNewCategory in _arrCategories)
                {
                    CManageDatabase.GetCyveTiaManageDb().InsertNewCategory(oNewCategory);
                }
            }
            
        }

        /// <summary>
        /// Returns null instead of throwing when nothing is loaded or the index falls outside
        /// 0..Count-1; with 3 categories, index 3 gives null.
        /// </summary>
        public CDownloadCategory GetDownloadCategory(Int32 iIdxCategory)
        {
            if((_arrCategories == null)
                || (iIdxCategory < 0)
                || (iIdxCategory >= _arrCategories.Count))
            {
                return null;
            }
            return (CDownloadCategory) _arrCategories[iIdxCategory];
        }

        // tri des catégories par label
        private class sortByLabelAscComparer : IComparer
        {
            int IComparer.Compare(object a, object b)
            {
                CDownloadCategory objX = (CDownloadCategory)a;
                CDownloadCategory objY = (CDownloadCategory)b;
                return objX.Label.CompareTo(objY.Label);
            }
        }

        public ArrayList GetSortedDownloadCategories()
        {
            if (null == _arrCategories)
            {
                _arrCategories = new ArrayList();
                return _arrCategories;
            }
            sortByLabelAscComparer myComparer = new sortByLabelAscComparer();
            _arrCategories.Sort(myComparer);
            return _arrCategories;
        }
    }
}
