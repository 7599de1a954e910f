/*
 * Wraps one NNTP connection object in a stateful facade that turns its exceptions into status
 * codes plus a stored error message. Callers set the server, port, credentials and SSL through the
 * constructors or properties, call Connect, issue Cmd* calls, then call Disconnect. Connect picks
 * an address family, builds the SSL or plain connection, opens it, authenticates if a user is set,
 * and probes the server with a help request. Only when all of these succeed does the shared
 * _bIsConnected flag become true, and every Cmd* method checks that flag before forwarding its
 * call.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using ClassLibraryNNTP.Properties;
using ClassLibraryNNTP.NZBParser;
using ClassLibraryNNTP.YEncEncoder;

namespace ClassLibraryNNTP{

	public class CNntpFacade{	
		/// <summary>
		/// Ok is an alias of ConnectOk, so the two compare equal.
		/// </summary>
		public enum ConnectStatus{
			ConnectOk, Ok = ConnectOk,
			ErrNoServerName,
			ErrCmd,
			OtherError,
		};

		public enum DisconnectStatus{
			DisconnectionOk,
			ErrNotConnected,
			OtherError,
		};

		/// <summary>
		/// Ok, OK, Error and Exception share the values of CmdOk, ErrCmd and ErrException. The
		/// three ErrPost values come only from CmdPostSegment.
		/// </summary>
		public enum CmdStatus{
			CmdOk,
			ErrNotConnected,
			ErrCmd,
			ErrException,
			ErrPostFailed,ErrPostNotPermitted,ErrPostSegmentNotFound,
			Ok = CmdOk, OK = CmdOk, Error = ErrCmd, Exception = ErrException,
		};
		
		
		/// <summary>
		/// Connect creates this as the SSL or plain variant and sets it back to null when any later
		/// step fails. Disconnect keeps it, which is why some properties test it for null rather
		/// than using IsConnected.
		/// </summary>
		private ANntpConnection _oNntpConnection ;

		private string _strServer = null;
		private int _iPort = 119;
		private string _strUser = null;
		private string _strPwd = null;
		private bool _bIsSsl = false;
		/// <summary>
		/// Connect and Disconnect clear this first, and Connect sets it only after the connect,
		/// authentication and help steps have all passed.
		/// </summary>
		private bool _bIsConnected = false;
		
		/// <summary>
		/// Successful calls never clear this, so it is meaningful only right after a failing
		/// status.
		/// </summary>
		private string _strLastErrMsg = "";

		# region events properties
		public delegate void MessageHandler(ClassLibraryNNTP.EnumMessageType eMsgType, string strParam, long lAvgDlSpeed,bool bIsSsl);
		public event MessageHandler eMessageHandler;

		/// <summary>
		/// Returns an empty string until Connect has created a connection object. Because it tests
		/// the object rather than IsConnected, it still queries the object that Disconnect leaves
		/// in place.
		/// </summary>
		public string SslInfos{
            get
            {
                string strSslInfos = "";
                if (_oNntpConnection != null)
                {
                    strSslInfos = _oNntpConnection.GetSslInfo(true);
                }
                return strSslInfos;
            }
		}

		public bool IsConnected{
            get
            {
                return _bIsConnected;
            }
		}

		/// <summary>
		/// The getter reports false unless connected, but the setter forwards whenever a connection
		/// object exists. A value set after Disconnect therefore reaches the old object and is lost
		/// when the next Connect replaces it.
		/// </summary>
		public bool QuickStop{
			get{
				if ( !IsConnected )
					return false;
				else
					return _oNntpConnection.QuickStop;
			}

			set{
				if ( _oNntpConnection != null )
					_oNntpConnection.QuickStop = value;
			}
		}

		/// <summary>
		/// Reads 0 when not connected. Writes are dropped when not connected or when negative, so
		/// set it after Connect. For example, -1 is ignored, while 0 and 50000 are passed to
		/// DownloadLimit.
		/// </summary>
		public long LimitBandwidth{
			get{
				if ( ! IsConnected  )
					return 0;
				else
					return _oNntpConnection.DownloadLimit;
			}
			set{				
				if ( ! IsConnected )
					return;
				
				if ( value >= 0 )
					_oNntpConnection.DownloadLimit = value;
			}			
		}
		

		public long AverageDownloadSpeed{
			get{
				if ( ! IsConnected ){
					return 0;
				}
				else
					return _oNntpConnection.AverageDownloadSpeed;
			}
		}


		#region error accessor
		public string LastErrorMessage{
			get{
                return _strLastErrMsg;
			}
		}

		#endregion

		#region connect accessor	
		/// <summary>
		/// Empty or whitespace-only text is stored as null, which Connect rejects with
		/// ErrNoServerName. Other text is kept untrimmed, so " news " keeps its spaces.
		/// </summary>
		public string ServerName{
			get{
				return _strServer;
			}
			set{
				if ( (value != null ) && value.Trim().Equals("") ) {
					_strServer = null;
					return;
				}

			    _strServer = value;
			}
		}
		
		/// <summary>
		/// Zero or negative values fall back to 119. For example, 0 and -5 both become 119, and 563
		/// stays 563.
		/// </summary>
		public int ServerPort{
			get{
				return _iPort;
			}
			set{
				if ( value <= 0 )
					_iPort = 119;
				else
					_iPort = value;
			}
		}
		
		/// <summary>
		/// Blank text becomes null, and a null user makes Connect skip authentication entirely.
		/// </summary>
		public string UserName{
			get{
				return _strUser;
			}
			set{
				if ( (value != null ) && value.Trim().Equals("") ) {
					_strUser = null;
					return;
				}

                _strUser = value;
			}
		}
		
		/// <summary>
		/// Blank text becomes null. Whenever a user name is set, Connect passes this value to
		/// authentication, null or not.
		/// </summary>
		public string UserPassword{
			get{
				return _strPwd;
			}
			set{
				if ( (value != null ) && value.Trim().Equals("") ) {
					_strPwd = null;
					return;
				}

                _strPwd = value;
			}
		}

		/// <summary>
		/// Connect reads this only when it builds a connection, so changing it does not affect an
		/// existing one.
		/// </summary>
		public bool SslConnect{
			get{
				return _bIsSsl;
			}
			set{
				_bIsSsl = value;
			}
		}

		#endregion accessor connect		
		#endregion events and properties


		#region constructor
		public CNntpFacade(){}

		/// <summary>
		/// The constructors store their arguments directly and bypass the property setters. An
		/// empty server name or a port of 0 is therefore kept as given.
		/// </summary>
		public CNntpFacade(string strServer,int iPort){
			_strServer = strServer;
			_iPort = iPort;
		}

		public CNntpFacade(bool bIsSsl,string strServer,int iPort){
            _strServer = strServer;
            _iPort = iPort;
			_bIsSsl = bIsSsl;
		}

		public CNntpFacade(bool bIsSsl,string strServer,int iPort,string strUser,string strPwd){
            _strServer = strServer;
            _iPort = iPort;
			_bIsSsl = bIsSsl;
			_strUser = strUser;
            _strPwd = strPwd;
		}

		#endregion constructor


		#region useful methods
		/// <summary>
		/// Raises the cancel flag only when a connection object exists and its TCP link is up;
		/// otherwise the call does nothing.
		/// </summary>
		public void CancelPost(){
			if ( _oNntpConnection != null )
				if ( _oNntpConnection.IsTcpConnected )
					_oNntpConnection.CancelPost = true;
		}

        public string GetTempFilename()
        {
			return ClassLibraryNNTP.SegmentDecoder.CDecoder.GetTempFileName();
		}
		
        /// <summary> 
        /// Description : Check whether the specified host is localhost or not
        /// </summary>
        /// <param name="host">IP as a string</param>
        /// <returns>true if host is local</returns>
        public static bool IsLocalIpAddress(string host)
        {
            try
            {
                // get host IP addresses
                System.Net.IPAddress[] hostIPs =
                    System.Net.Dns.GetHostAddresses(host);
                // get local IP addresses
                System.Net.IPAddress[] localIPs =
                    System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());

                // test if any host IP equals to any local IP or to localhost
                foreach (System.Net.IPAddress hostIP in hostIPs)
                {
                    // is localhost
                    if (System.Net.IPAddress.IsLoopback(hostIP))
                        return true;
                    // is local address
                    foreach (System.Net.IPAddress localIP in localIPs)
                    {
                        if (hostIP.Equals(localIP))
                            return true;
                    }
                }
            }
            catch { }
            return false;
        }
		#endregion

		#region command overrides

		/// <summary>
		/// Runs a fixed sequence: drop any live connection, require a server name, choose the
		/// address family, build the connection, open it, authenticate, then probe with help. A
		/// failure after construction nulls the connection, saves the message and returns ErrCmd.
		/// </summary>
		public ConnectStatus Connect(int iTimeout){
			
			_bIsConnected = false;
			// A connection whose TCP link is still up is closed through Disconnect before being
			// replaced. One whose link is already down is left in place until it is overwritten
			// below.
			if (_oNntpConnection != null) 
            {
				if (_oNntpConnection.IsTcpConnected) 
                {
                    Disconnect();
					_bIsConnected = false;				
					_oNntpConnection=null;
				}
			}
			
			if ( _strServer == null )
				return ConnectStatus.ErrNoServerName ;


                // IPv4 is the default, and it stays so for local hosts or when the DNS lookup
                // throws.
                System.Net.Sockets.AddressFamily oAddressFamily =
                    AddressFamily.InterNetwork;

                if (IsLocalIpAddress(_strServer))
                {
                    oAddressFamily = AddressFamily.InterNetwork;
                }
                else
                {
                    try
                    {
                        // The first resolved address that is IPv4 or IPv6 decides the family. For
                        // example, a result of [IPv6, IPv4] gives InterNetworkV6 because the loop
                        // stops at the first match. Comparing the ToString() names matches
                        // comparing the enum values.
                        foreach (IPAddress oIpAddress in System.Net.Dns.GetHostAddresses(_strServer))
                        {
                            if (oIpAddress.AddressFamily.ToString() == "InterNetwork")
                            {
                                oAddressFamily = AddressFamily.InterNetwork;
                                break;
                            }
                            else if (oIpAddress.AddressFamily.ToString() == "InterNetworkV6")
                            {
                                oAddressFamily = AddressFamily.InterNetworkV6;
                                break;
                            }
                        } // end foreach
                    } // end try
                    catch (Exception e)
                    {
                    }

                }
			
			// Either connection class receives the message event by reference, the chosen family
			// and the caller's timeout.
			if( _bIsSsl ){
				_oNntpConnection =  new CSslNntpConnection(ref eMessageHandler,oAddressFamily,iTimeout);
			}else{
				_oNntpConnection =  new CNntpConnection(ref eMessageHandler,oAddressFamily,iTimeout);
			}
						
			
			try{
				_oNntpConnection.NNTPConnect(_strServer,_iPort);
            }
			catch (Exception e) 
            {
				// Open failures get a "Connection failed - " prefix, while the later steps store
				// the bare message.
				_strLastErrMsg = "Connection failed - "+e.Message;
				_oNntpConnection = null;
				return ConnectStatus.ErrCmd;
			}

            if (_strUser != null)
            {
				try{
				    _oNntpConnection.CmdAuthenticateUser(_strUser,_strPwd);
				}
                catch (Exception e) 
                {
					_strLastErrMsg = e.Message;
					_oNntpConnection = null;
					return ConnectStatus.ErrCmd;
				}
			}

            
			try{
				// The returned help text is discarded; the call only proves that the server
				// answers commands after connecting and any login.
				_oNntpConnection.CmdGetHelp();
			}
			catch (Exception e) 
            {
				_strLastErrMsg = e.Message;
                // The link is already open at this point, so a close is attempted. Any error from
                // the close is ignored, leaving the help failure's message as the one recorded.
                try{
                    _oNntpConnection.CmdDisconnect();
                }catch(Exception ee){
                }
				_oNntpConnection = null;				
				return ConnectStatus.ErrCmd;
			}
			
			
			_bIsConnected = true;
			return ConnectStatus.ConnectOk;
		}
		
		/// <summary>
		/// Clears IsConnected before anything else, so even an ErrNotConnected return leaves the
		/// facade disconnected. If the close itself fails, its message is stored but
		/// DisconnectionOk is still returned.
		/// </summary>
		public DisconnectStatus Disconnect(){
			
			_bIsConnected = false;
			
			if (_oNntpConnection == null) 
				return DisconnectStatus.ErrNotConnected;
			
			if( ! _oNntpConnection.IsTcpConnected ) 
				return DisconnectStatus.ErrNotConnected;
			

			try{				
				_oNntpConnection.CmdDisconnect();
			}
			catch(Exception e){
				_strLastErrMsg = e.Message;
			}			
			
			return DisconnectStatus.DisconnectionOk;
		}
		
		/// <summary>
		/// Shows the pattern most Cmd* methods share. The out value is first set to an empty
		/// default, so a failure still hands back "", an empty list or an empty array. A
		/// CNntpException maps to ErrCmd and any other exception to ErrException, and both save
		/// their message.
		/// </summary>
		public CmdStatus CmdHelp(out string strHelp){
			strHelp="";
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				strHelp = _oNntpConnection.CmdGetHelp();
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}

			return CmdStatus.CmdOk;
		}
		

		public CmdStatus CmdCapabilities(out string strCapabilities){
			strCapabilities="";
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				strCapabilities = _oNntpConnection.CmdGetCapabilities();
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}

			return CmdStatus.CmdOk;
		}


		public CmdStatus CmdDate(out DateTime dDate){
			// new DateTime() equals DateTime.MinValue, which is what callers receive on any
			// failure.
			dDate = new DateTime();

			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				dDate = _oNntpConnection.CmdGetServerDate();
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}

			return CmdStatus.CmdOk;
		}


		public CmdStatus CmdGroupList(out ArrayList arrGroupList){
			arrGroupList = new ArrayList();

			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				arrGroupList = _oNntpConnection.CmdGetGroupsList();
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}
			
			// Sorting happens only after a successful fetch and uses each element's own
			// comparison, so the returned elements must be mutually comparable.
			arrGroupList.Sort();

			return CmdStatus.CmdOk;
		}
		
		public CmdStatus CmdSelectGroup(string strGroup, out ArrayList arrGroupInfo){
			arrGroupInfo = new ArrayList();
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				arrGroupInfo = _oNntpConnection.CmdSelectGroup(strGroup);
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}

			return CmdStatus.CmdOk;
		}
		
		public CmdStatus CmdOver(string strRangeMin,string strRangeMax,out ArrayList arrOverStruct){
			arrOverStruct = new ArrayList();
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				arrOverStruct = _oNntpConnection.CmdOver(strRangeMin, strRangeMax);
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}
			
			return CmdStatus.CmdOk;
		}

		public CmdStatus CmdXOver(string strRangeMin,string strRangeMax,out ArrayList arrOverStruct){
			arrOverStruct = new ArrayList();
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				arrOverStruct = _oNntpConnection.CmdXOver(strRangeMin,strRangeMax);
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}
			
			return CmdStatus.CmdOk;
		}
		
		
		public CmdStatus CmdStat(out ArrayList arrStat){
			arrStat = new ArrayList();
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				arrStat = _oNntpConnection.CmdStat();
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}
			
			return CmdStatus.CmdOk;
		}
		
		public CmdStatus CmdStat(string strMsgId, out ArrayList arrStat){
			arrStat = new ArrayList();
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				arrStat = _oNntpConnection.CmdStat(strMsgId);
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}
			
			return CmdStatus.CmdOk;
		}
		
		
		public CmdStatus CmdLast(out ArrayList arrLast){
			arrLast = new ArrayList();
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				arrLast = _oNntpConnection.CmdLastArticle();
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}
			
			return CmdStatus.CmdOk;
		}
		
		public CmdStatus CmdNext(out ArrayList arrNext){
			arrNext = new ArrayList();
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				arrNext = _oNntpConnection.CmdNextArticle();
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}
			
			return CmdStatus.CmdOk;
		}
		
		
		public CmdStatus CmdHeader(out string strHeader){
			strHeader="";
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				strHeader = _oNntpConnection.CmdGetHeader();
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}
			
			return CmdStatus.CmdOk;
		}
		
		public CmdStatus CmdHeader(string strMsgId, out string strHeader){
			strHeader="";
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				strHeader = _oNntpConnection.CmdGetHeader(strMsgId);
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}
			
			return CmdStatus.CmdOk;
		}
		
		public CmdStatus CmdBody(out byte[]  tabBody){
			tabBody = new byte[0] ;

			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				tabBody = _oNntpConnection.CmdGetBody();
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}

			return CmdStatus.CmdOk;
		}
		
		public CmdStatus CmdBody(string strMsgId,out byte[] tabBody){
			tabBody = new byte[0] ;
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				tabBody = _oNntpConnection.CmdGetBody(strMsgId);
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}

			return CmdStatus.CmdOk;
		}

		/// <summary>
		/// Unlike the other overloads, the filename starts as null, so null means no file name was
		/// produced. CmdOk is returned whatever text the connection put in strError.
		/// </summary>
		public CmdStatus CmdBody(string strMsgId,string strPath, CNntpSegment oNntpSegment, out string strFilename, out string strError)
        {
            strFilename = null;
            strError = "";
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				strFilename = _oNntpConnection.CmdGetBody(strMsgId,strPath, oNntpSegment,out strError);
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
                return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}

            return CmdStatus.CmdOk;
		}

		public CmdStatus CmdPostSegment(string strSegmentPath, string strSubject){
			
			bool bPosted=true;
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				bPosted = _oNntpConnection.CmdPostFile(strSegmentPath,strSubject);
				// A false result becomes ErrPostFailed without writing LastErrorMessage, which may
				// still hold an earlier message.
				if ( ! bPosted )
					return CmdStatus.ErrPostFailed;
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				
				// The exception's ExceptionType is matched against the resource strings for
				// post-not-permitted and segment-not-found; any other type falls back to ErrCmd.
				if ( e.ExceptionType.Equals(Resources.TYPE_ERR_POST_NOT_PERMITTED) )
					return CmdStatus.ErrPostNotPermitted;
				
				if ( e.ExceptionType.Equals(Resources.TYPE_ERR_FILESEGMENT_NOT_FOUND) )
					return CmdStatus.ErrPostSegmentNotFound;
				
				return CmdStatus.ErrCmd;
				
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}
			
			return CmdStatus.CmdOk;
		}

		public CmdStatus CmdNewGroups(DateTime dtDate,bool bIsGmtDate, out ArrayList arrNewGroups){
			arrNewGroups = new ArrayList();
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				arrNewGroups = _oNntpConnection.CmdGetNewGroups(dtDate,bIsGmtDate);
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}

			// New groups are sorted like CmdGroupList, while CmdNewNews returns its list in the
			// order the connection gives it.
			arrNewGroups.Sort();
			
			return CmdStatus.CmdOk;
		}
		
		public CmdStatus CmdNewNews(string strWildmat, DateTime dtDate,bool bIsGmtDate ,out ArrayList arrNewNews){
			arrNewNews = new ArrayList();
			
			if( ! _bIsConnected )
				return CmdStatus.ErrNotConnected;
			
			try{
				arrNewNews = _oNntpConnection.CmdGetNewNews(strWildmat,dtDate,bIsGmtDate);
			}catch(CNntpException e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrCmd;
			}catch(Exception e){
				_strLastErrMsg = e.Message;
				return CmdStatus.ErrException;
			}
			
			return CmdStatus.CmdOk;
		}
		#endregion

	}

}
