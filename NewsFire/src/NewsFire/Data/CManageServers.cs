/*
 * Keeps one process-wide list of news servers read from the database. It also keeps a hash of
 * those servers by Id and a count of the ones flagged IsDefault, which serve as the active
 * servers. loadServers fills all three and must run first: before it, lookups return null, counts
 * are zero and the update methods do nothing. Most mutating and scanning methods lock
 * _oSyncObject. Download byte counts build up in memory through UpdateServerAddBytesDownloaded and
 * are written to the database in batches by UpdateInDbServerBytesDownloaded. GenerateXml and
 * GetServersFromXmlFile write and read the server list as an XML document, with the password
 * encrypted.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Xml;

namespace NewsFire.Data
{

    #region "CClassManageServers"
    public class CManageServers
    {

        #region "membres prives"
        //instance unique du singleton
        private static CManageServers _oManageServers = null;
        //liste des serveurs a loader des le depart
        private ArrayList _arrServers = null;
        //hash des serveurs par Id
        private Hashtable _hashServersId = new Hashtable();
        /// <summary>
        /// Lock shared by the methods that rebuild, scan or change the list, the hash and the
        /// active counter.
        /// </summary>
        private object _oSyncObject = new object();

        //nbre de serveurs a activer
        private int _iActiveServers = 0;
        #endregion


        #region "accesseurs publics"

        /// <summary>
        /// The setter writes the counter directly, so a value set here can differ from the real
        /// number of IsDefault servers until the next loadServers or DeleteServer.
        /// </summary>
        public int ActiveServersCount
        {
            get { return _iActiveServers; }
            set { _iActiveServers = value; }
        }

        /// <summary>
        /// Scans the list itself instead of reading the active counter. The result is false when
        /// nothing is loaded, the list is empty or no server is flagged IsDefault.
        /// </summary>
        public bool AtLeastOneServerChecked
        {
            get
            {
                bool bRet = false;
                if (null != _arrServers)
                {
                    for (int i = 0; i < _arrServers.Count; ++i)
                    {
                        CServer oServer = (CServer)_arrServers[i];
                        if (oServer.IsDefault)
                        {
                            bRet = true;
                            break;
                        }
                    }
                }
                return bRet;
            }
        }

        /// <summary>
        /// Gives 0 before the first successful loadServers or when the database returned no list.
        /// </summary>
        public int NbServers
        {
            get
            {
                if (null != _arrServers)
                {
                    return _arrServers.Count;
                }
                return 0;
            }
        }

        #endregion


        #region "fonctions privees"

        /// <summary>
        /// Private so that the single instance can only come from getInstance.
        /// </summary>
        private CManageServers()
        {

        }
        #endregion


        #region "fonctions publics"

        /**
         * get the singleton ManageServers instance
         * */
        public static CManageServers getInstance()
        {
            // The instance is created on the first call, and every later call returns that same
            // object.
            if (null == _oManageServers)
            {
                _oManageServers = new CManageServers();
            }

            return _oManageServers;
        }

        /**
         * search for server stored in the data base.
         * */
        public void loadServers()
        {

            // to be thread safe.
            lock (_oSyncObject)
            {
                // reload the server
                if (null != _arrServers)
                {
                    // The hash is reused across reloads. Without clearing it, Ids of servers no
                    // longer in the database would still be found by the hash-based methods.
                    _hashServersId.Clear();
                    _arrServers.Clear();
                }
                _iActiveServers = 0;
                // The database may return null. In that case the list stays null, NbServers is 0
                // and the active counter stays 0.
                _arrServers = NewsFire.Utils.CManageDatabase.GetCyveTiaManageDb().GetAllServers();
                if (null != _arrServers)
                {
                    for (int i = 0; i < _arrServers.Count; ++i )
                    {
                        CServer oServer = (CServer)_arrServers[i];
                        // A duplicate Id replaces the earlier hash entry, while the counter still
                        // counts both servers if they are default.
                        _hashServersId[oServer.Id] = oServer;
                        if (oServer.IsDefault)
                        {
                            ++_iActiveServers;
                        }
                    }
                }
            }
        }


        /**
         * return the information about a server capability.
         * */
        public CServer GetServer(int iIdxServer)
        {
            // The index is a position in the loaded list, not a server Id. An index out of range
            // returns null instead of throwing.
            if (_arrServers == null || iIdxServer < 0 || iIdxServer >= _arrServers.Count)
            {
                return null;
            }
            return (CServer)_arrServers[iIdxServer];
        }

        /**
         * returns the server with the highest id
         * */
        public CServer GetServerMaxId()
        {
            if (null == _arrServers)
            {
                return null;
            }
            CServer oRetServer = null;
            lock (_oSyncObject)
            {
                for (int i = 0; i < _arrServers.Count; ++i)
                {
                    // For Ids 3, 7, 5 the first server is taken, then replaced by 7, which 5 does
                    // not beat, so 7 is returned. An empty list returns null.
                    if (oRetServer == null || oRetServer.Id < ((CServer)_arrServers[i]).Id)
                    {
                        oRetServer = (CServer)_arrServers[i];
                    }
                }
            }

            return oRetServer;
        }
        /**
         * 
         * gets the serve with the given nickname
         * */
        public CServer GetServerFromNickname(string strNickname)
        {
            if (null == _arrServers)
            {
                return null;
            }
            CServer oRetServer = null;
            lock (_oSyncObject)
            {
                for (int i = 0; i < _arrServers.Count; ++i)
                {
                    // Equals here is an ordinal, case-sensitive comparison, and the first matching
                    // server wins.
                    if (((CServer)_arrServers[i]).Nickname.Equals(strNickname))
                    {
                        oRetServer = (CServer)_arrServers[i];
                        break;
                    }
                }
            }
            return oRetServer;
        }
        /**
         * 
         * gets the serve with the given id
         * */
        public CServer GetServerFromId(int iId)
        {
            if (null == _arrServers)
            {
                return null;
            }
            CServer oRetServer = null;
            lock (_oSyncObject)
            {
                for (int i = 0; i < _arrServers.Count; ++i)
                {
                    // A linear scan of the list, not the hash, so the first server in list order
                    // with this Id is returned.
                    if (((CServer)_arrServers[i]).Id == iId)
                    {
                        oRetServer = (CServer)_arrServers[i];
                        break;
                    }
                }
            }
            return oRetServer;
        }

        /**
         * Delete all information about a server
         * */
        public void DeleteServer(CServer oServer)
        {
            if (oServer == null || null == _arrServers)
            {
                return;
            }

            lock (_oSyncObject)
            {
                // The database row is deleted before memory is updated. The in-memory match is by
                // Id, so the caller may pass a copy of the server rather than the stored instance.
                NewsFire.Utils.CManageDatabase.GetCyveTiaManageDb().DeleteServer(oServer);
                _hashServersId.Remove(oServer.Id);
                for (int i = 0; i < _arrServers.Count; ++i)
                {
                    if (((CServer)_arrServers[i]).Id == oServer.Id)
                    {
                        if (((CServer)_arrServers[i]).IsDefault)
                        {
                            // The counter drops only when the stored entry was default, which
                            // keeps it in step with the IsDefault flags in the list.
                            --_iActiveServers;
                        }
                        _arrServers.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /**
         * reset server counter
         * */
        public void ResetServerCounter(CServer oServer)
        {
            if (oServer == null || null == _arrServers)
            {
                return;
            }

            lock (_oSyncObject)
            {
                // After the database reset, the stored instance is found through the hash. This
                // means a copy with the same Id still resets the shared object, and the start date
                // becomes the current local time.
                NewsFire.Utils.CManageDatabase.GetCyveTiaManageDb().ResetServerCounter(oServer);
                CServer oRealServer = (CServer)_hashServersId[oServer.Id];
                if (null != oRealServer)
                {
                    oRealServer.BytesDownloaded = 0;
                    oRealServer.StartDateBytesDownloaded = DateTime.Now;
                }               
            }
        }

        /// <summary>
        /// Returns a fresh list each call, so callers can iterate it without holding the lock. The
        /// CServer objects inside are the same shared instances.
        /// </summary>
        public ArrayList GetActiveServers()
        {
            ArrayList activeServers = new ArrayList();

            lock (_oSyncObject)
            {
                if (null != _arrServers)
                {
                    for (int i = 0; i < _arrServers.Count; ++i)
                    {
                        CServer oServer = (CServer)_arrServers[i];
                        if (oServer.IsDefault)
                        {
                            activeServers.Add(oServer);
                        }
                    }
                }
            }

            return activeServers;
        }

        /// <summary>
        /// Adds only to the in-memory NewBytesDownloaded of the stored server. Nothing reaches the
        /// database until UpdateInDbServerBytesDownloaded runs. An Id missing from the hash is
        /// ignored, and any exception is swallowed.
        /// </summary>
        public void UpdateServerAddBytesDownloaded(CServer oServer, ulong ulNewBytes)
        {
            if (oServer == null || null == _arrServers)
            {
                return;
            }
            lock (_oSyncObject)
            {
                try
                {
                    CServer oRealServer = (CServer)_hashServersId[oServer.Id];
                    if (null != oRealServer)
                    {
                        oRealServer.NewBytesDownloaded += ulNewBytes;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// BytesDownloaded holds the last value saved and NewBytesDownloaded the running total.
        /// Only servers where the two differ are sent. For example, saved 1000 and running 1500 is
        /// sent, and BytesDownloaded becomes 1500 after the write succeeds.
        /// </summary>
        public void UpdateInDbServerBytesDownloaded()
        {
            if (null == _arrServers)
            {
                return;
            }

            ArrayList arrServersToSave = new ArrayList();
            lock (_oSyncObject)
            {
                try
                {
                    for (int i = 0; i < _arrServers.Count; ++i)
                    {
                        if (((CServer)_arrServers[i]).NewBytesDownloaded != ((CServer)_arrServers[i]).BytesDownloaded)
                        {
                            arrServersToSave.Add(_arrServers[i]);
                        }
                    }
                    // If the database write reports failure, BytesDownloaded is left unchanged, so
                    // the same servers are sent again on the next call.
                    if (NewsFire.Utils.CManageDatabase.GetCyveTiaManageDb().UpdateServerBytesDownloaded(arrServersToSave))
                    {
                        for (int i = 0; i < arrServersToSave.Count; ++i)
                        {
                            ((CServer)arrServersToSave[i]).BytesDownloaded = ((CServer)arrServersToSave[i]).NewBytesDownloaded;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Text fields are escaped with SecurityElement.Escape. Numbers and booleans are appended
        /// as text, and booleans appear as True or False, which Boolean.Parse reads back. The
        /// password goes through the database helper's Encrypt, which matches the Decrypt used by
        /// GetServersFromXmlFile.
        /// </summary>
        public string GenerateXml()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<?xml version=\"1.0\" encoding=\"iso-8859-1\" ?>\r\n");
            sb.Append("<!-- NZB Generated by CyveTia -->\r\n");
            sb.Append("<Servers>\r\n");
            lock (_oSyncObject)
            {
                foreach (CServer oServer in _arrServers)
                {
                    sb.Append("<Server>\r\n");
                    sb.Append("<Id>");
                    sb.Append(oServer.Id);
                    sb.Append("</Id>\r\n");
                    sb.Append("<Color>");
                    sb.Append("<Red>");
                    // Only the red, green and blue parts are written, so the alpha is lost. The
                    // import rebuilds the colour with FromArgb(r, g, b), which makes it opaque.
                    sb.Append(oServer.Color.R);
                    sb.Append("</Red>");
                    sb.Append("<Green>");
                    sb.Append(oServer.Color.G);
                    sb.Append("</Green>");
                    sb.Append("<Blue>");
                    sb.Append(oServer.Color.B);
                    sb.Append("</Blue>");
                    sb.Append("</Color>\r\n");
                    sb.Append("<NbGroups>");
                    sb.Append(oServer.NbGroups);
                    sb.Append("</NbGroups>\r\n");
                    sb.Append("<ServerAddress>");
                    sb.Append(System.Security.SecurityElement.Escape(oServer.ServerAddress));
                    sb.Append("</ServerAddress>\r\n");
                    sb.Append("<ServerPort>");
                    sb.Append(oServer.ServerPort);
                    sb.Append("</ServerPort>\r\n");
                    sb.Append("<ServerNbConnections>");
                    sb.Append(oServer.ServerNbConnections);
                    sb.Append("</ServerNbConnections>\r\n");
                    sb.Append("<Login>");
                    sb.Append(System.Security.SecurityElement.Escape(oServer.Login));
                    sb.Append("</Login>\r\n");
                    sb.Append("<Password>");
                    sb.Append(NewsFire.Utils.CManageDatabase.GetCyveTiaManageDb().Encrypt(oServer.Password));
                    sb.Append("</Password>\r\n");
                    sb.Append("<Nickname>");
                    sb.Append(System.Security.SecurityElement.Escape(oServer.Nickname));
                    sb.Append("</Nickname>\r\n");
                    sb.Append("<IsDefault>");
                    sb.Append(oServer.IsDefault);
                    sb.Append("</IsDefault>\r\n");
                    sb.Append("<IsSsl>");
                    sb.Append(oServer.IsSsl);
                    sb.Append("</IsSsl>\r\n");
                    sb.Append("</Server>\r\n");
                }
            }
            sb.Append("</Servers>\r\n");
            return sb.ToString();
        }

        public ArrayList GetServersFromXmlFile(string strPath, out string strErrMsg)
        {
            ArrayList oRetServers = new ArrayList();
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as DTDs or external
            // entities referenced by the file.
            doc.XmlResolver = null;
            string strXmlOutput = "";
            strErrMsg = "";

            try
            {
                doc.Load(strPath);
                strXmlOutput = doc.InnerXml;
            }
            catch (Exception e)
            {
                // A file that cannot be read or parsed gives an empty list plus the exception
                // message. An empty strErrMsg means the load succeeded.
                strErrMsg = e.Message;
                return oRetServers;
            }

            // Matches Server elements at any depth in the document, not just under a Servers root.
            XmlNodeList xmlListServers = doc.GetElementsByTagName("Server");
            foreach (XmlNode node in xmlListServers)
            {
                CServer oServer = new CServer();
                XmlNodeList xmlListChilds = node.ChildNodes;
                foreach (XmlNode subnode in xmlListChilds)
                {
                    // Each field is parsed in its own try, so a bad value leaves that property at
                    // its default and the remaining fields are still read.
                    try
                    {
                        if (subnode.Name.Equals("Id"))
                        {
                            oServer.Id = Int32.Parse(subnode.InnerText);
                        }
                        else if (subnode.Name.Equals("Color"))
                        {
                            XmlNodeList xmlListColor = subnode.ChildNodes;
                            // A missing component defaults to 0. A component outside 0–255 makes
                            // FromArgb throw, which the outer catch absorbs, leaving Color
                            // unchanged.
                            int iRed = 0, iGreen = 0, iBlue = 0;
                            foreach (XmlNode subsubnode in xmlListColor)
                            {
                                try
                                {
                                    if (subsubnode.Name.Equals("Red"))
                                    {
                                        iRed = Int32.Parse(subsubnode.InnerText);
                                    }
                                    else if (subsubnode.Name.Equals("Green"))
                                    {
                                        iGreen = Int32.Parse(subsubnode.InnerText);
                                    }
                                    else if (subsubnode.Name.Equals("Blue"))
                                    {
                                        iBlue = Int32.Parse(subsubnode.InnerText);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            oServer.Color = System.Drawing.Color.FromArgb(iRed, iGreen, iBlue);
                        }
                        else if (subnode.Name.Equals("NbGroups"))
                        {
                            oServer.NbGroups = Int32.Parse(subnode.InnerText);
                        }
                        else if (subnode.Name.Equals("ServerAddress"))
                        {
                            oServer.ServerAddress = subnode.InnerText;
                        }
                        else if (subnode.Name.Equals("ServerPort"))
                        {
                            oServer.ServerPort = Int32.Parse(subnode.InnerText);
                        }
                        else if (subnode.Name.Equals("ServerNbConnections"))
                        {
                            oServer.ServerNbConnections = Int32.Parse(subnode.InnerText);
                        }
                        else if (subnode.Name.Equals("Login"))
                        {
                            oServer.Login = subnode.InnerText;
                        }
                        else if (subnode.Name.Equals("Password"))
                        {
                            // When decryption gives null, the password is set to an empty string
                            // instead.
                            oServer.Password = NewsFire.Utils.CManageDatabase.GetCyveTiaManageDb().Decrypt(subnode.InnerText);
                            if (null == oServer.Password)
                            {
                                oServer.Password = "";
                            }
                        }
                        else if (subnode.Name.Equals("Nickname"))
                        {
                            oServer.Nickname = subnode.InnerText;
                        }
                        else if (subnode.Name.Equals("IsDefault"))
                        {
                            oServer.IsDefault = Boolean.Parse(subnode.InnerText);
                        }
                        else if (subnode.Name.Equals("IsSsl"))
                        {
                            oServer.IsSsl = Boolean.Parse(subnode.InnerText);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Each Server element gives one CServer, even if every field failed. The Id from
                // the file is kept as is, and the servers are only returned, not added to this
                // manager's list or the database.
                oRetServers.Add(oServer);
            }
            return oRetServers;
        }
        #endregion

    }
    #endregion
}
