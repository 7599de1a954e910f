using System;

namespace NewsFire
{
    /// <summary>
    /// Un favori du navigateur (table Favoris) : libellé et adresse.
    /// </summary>
    public class CFavoris
    {
        private string _strLabel;
        private string _strValue;

        public CFavoris(string strLabel, string strValue)
        {
            _strLabel = strLabel;
            _strValue = strValue;
        }

        /// <summary>
        /// Libellé affiché dans le menu des favoris
        /// </summary>
        public string Label
        {
            get { return _strLabel; }
            set { _strLabel = value; }
        }

        /// <summary>
        /// Adresse (url) du favori
        /// </summary>
        public string Value
        {
            get { return _strValue; }
            set { _strValue = value; }
        }
    }
}
