using System;
using System.Reflection;
using System.IO;

namespace NewsFire.Utils
{
    /// <summary>
    /// Class that represents the current assembly (name, version, etc...)
    /// </summary>
    public class CAssemblyInfos
    {
        /// <summary>
        /// Holds the single shared instance. It stays null until the first call to
        /// GetAssemblyInfos.
        /// </summary>
        private static CAssemblyInfos oAssemblyInfos = null;

        /// <summary>
        /// Classe constructor
        /// </summary>
        private CAssemblyInfos()
        {
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same instance on every later
        /// call. The constructor is private, so this is the only way to get one.
        /// </summary>
        public static CAssemblyInfos GetAssemblyInfos()
        {
            if (null == oAssemblyInfos)
            {
                oAssemblyInfos = new CAssemblyInfos();
            }
            return oAssemblyInfos;
        }

        #region Accesseurs de l'assembly

        /// <summary>
        /// Assembly names
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute - you normally just have one ...
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// Assembly version
        /// </summary>
        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Assembly description
        /// </summary>
        public string AssemblyDescription
        {
            // An empty string is returned when the attribute is absent. A description that is
            // present but empty is returned as it is, unlike the title, which falls back to the
            // file name.
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof (AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0)
                {
                    return "";
                }
                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute) attributes[0]).Description;
            }
        }

        /// <summary>
        /// Assembly product
        /// </summary>
        public string AssemblyProduct
        {
            // Like the description, this yields "" when no Product attribute exists.
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                {
                    return "";
                }
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        /// <summary>
        /// Assembly copyright
        /// </summary>
        public string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                {
                    return "";
                }
                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        /// <summary>
        /// Assembly company
        /// </summary>
        public string AssemblyCompany
        {
            // Returns "" when the assembly declares no company.
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0)
                {
                    return "";
                }
                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }

        #endregion
    }
}
