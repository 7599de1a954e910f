/*
 * Serves a small web interface: an empty path returns the "CyveTia.html" page from the "Web"
 * folder, and "commands/<name>&..." paths run named commands whose text or XML result is written
 * to the response body. A single static user record holds the login, remote IP, session id and
 * last activity time of the client that last authenticated. Each request first expires that record
 * if it has been idle too long. Every command except "authenticate" then checks the caller against
 * the record before calling into FormCyveTia._oRefForm or CManageServers, and writes "KO" when the
 * check fails.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections;
using HttpServer;
using HttpServer.HttpModules;
using HttpServer.Sessions;
using ClassLibraryNNTP.NZBParser;
using NewsFire.Data;
using ClassLibraryNNTP.SegmentDecoder;

namespace NewsFire.Http
{
	/// <summary>
	/// HTTP module whose Process returns true for paths it answers and false for all others.
	/// </summary>
	class CModuleRequests : HttpModule
	{
		/// <summary>
		/// Default idle timeout in seconds, used when the constructor gets zero or a negative
		/// value.
		/// </summary>
		private const int C_Timeout = 180;
		/// <summary>
		/// Idle timeout in seconds after which the stored user record is cleared.
		/// </summary>
		private int m_iTimeout;
		private string m_Login = "";
		private string m_Password = "";
		/// <summary>
		/// Static, so every instance shares one record, and each successful authenticate overwrites
		/// whatever client was stored before.
		/// </summary>
		private static User m_currentUser = new User();

		public CModuleRequests(int iTimeout, string strLogin, string strPassword)
		{
			// The argument is taken as minutes: 5 gives 300 seconds, while 0 or -2 gives the 180
			// second default.
			m_iTimeout = (iTimeout <= 0)? C_Timeout : 60*iTimeout;
			m_Login = strLogin;
			m_Password = strPassword;
		}

		/// <summary>
		/// Fails when no user is stored, or when the login, remote IP or session id differs from
		/// the stored ones; a success refreshes the activity time, so the timeout slides with each
		/// authenticated command.
		/// </summary>
		private bool IsCyveTiaUserAuthenticated(string strLogin, string strIp, IHttpSession session)
		{
			if ((m_currentUser.Login.Equals("") && m_currentUser.Password.Equals("") && m_currentUser.Ip.Equals(""))
				|| !m_currentUser.Login.Equals(strLogin) || !m_currentUser.Ip.Equals(strIp) || !m_currentUser.SessionId.Equals(session.Id))
				return false;
			m_currentUser.LastDateConnected = DateTime.Now;
			return true;
		}

		/// <summary>
		/// Clears the stored user once the time since its last activity exceeds m_iTimeout; an
		/// empty login means no one is stored and nothing is checked.
		/// </summary>
		private void ResetDateConnection()
		{
			if (!m_currentUser.Login.Equals(""))
			{
				DateTime dtNow = DateTime.Now;
				// Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds; with a
				// 180 second timeout, 181 seconds idle clears the record but exactly 180 does not.
				if ((dtNow - m_currentUser.LastDateConnected).Ticks/10000000 > m_iTimeout)
				{
					m_currentUser.Login = "";
					m_currentUser.Password = "";
					m_currentUser.Ip = "";
					m_currentUser.SessionId = "";
					m_currentUser.LastDateConnected = new System.DateTime();
				}
			}
		}

		/// <summary>
		/// The expiry check runs before the dispatch, so a stale session fails authentication on
		/// this same request.
		/// </summary>
		public override bool Process(IHttpRequest request, IHttpResponse response, IHttpSession session)
		{
			string strLogin = "";
			string strPwd = "";
			string strVal = "";
			// The writer wraps the response body, and each branch flushes it before returning so
			// the text reaches the body.
			StreamWriter stWrite = new StreamWriter(response.Body);

			ResetDateConnection();

			if (request.UriParts.Length == 0)
			{
				// The page folder is resolved next to the executable taken from the command line,
				// not from the current directory; a missing or unreadable page yields an empty
				// body.
				string strWebFile = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0])
					+ Path.AltDirectorySeparatorChar + "Web" + Path.AltDirectorySeparatorChar;
				strVal = "";
				if (File.Exists(strWebFile + "CyveTia.html"))
				{
					try { strVal = File.ReadAllText(strWebFile + "CyveTia.html"); }
					catch (Exception) { }
				}
				stWrite.Write(strVal);
				stWrite.Flush();
				return true;
			}
			else if ((request.UriParts.Length == 2) && request.UriParts[0].ToLower().Equals("commands"))
			{
				strVal = "";

				// The command name is the lower-cased text before the first '&':
				// "getresumetasklist&login=bob" selects "getresumetasklist".
				if (request.UriParts[1].ToLower().Split('&')[0].ToLower().Equals("authenticate"))
				{
					strVal = "KO";
					try
					{
						strLogin = request.Param["login"].Value;
						strPwd = request.Param["pwd"].Value;
						// Succeeds only when both parameters equal the constructor's credentials,
						// and then stores this client's login, IP and session id; a missing
						// parameter throws, the catch swallows it and the answer stays "KO".
						strVal = ((strLogin.Equals(m_Login)) && (strPwd.Equals(m_Password))) ? "OK" : "KO";
						if (strVal.Equals("OK"))
						{
							m_currentUser.Login = strLogin;
							m_currentUser.Password = strPwd;
							m_currentUser.Ip = request.RemoteEndPoint.Address.ToString();
							m_currentUser.SessionId = session.Id;
							m_currentUser.LastDateConnected = DateTime.Now;
						}
					}
					catch(Exception) { }
				}

				// List Servers ------------------------------------------------

				else if (request.UriParts[1].ToLower().Split('&')[0].Equals("getcyvetiaservers"))
				{
					// A missing login parameter becomes an empty string, which then fails the
					// authentication check.
					try { strLogin = request.Param["login"].Value; if (strLogin == null) strLogin = "";	}
					catch (Exception) { strLogin = ""; }

					if (!IsCyveTiaUserAuthenticated(strLogin, request.RemoteEndPoint.Address.ToString(), session))
						strVal = "KO";
					else
					{
						System.Text.StringBuilder stb = new System.Text.StringBuilder();
						stb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Servers>");
						// Builds one Server element per non-null entry, with the nickname
						// HTML-encoded and checked set to 1 for the default server and 0
						// otherwise.
						for (int iServer = 0; iServer < CManageServers.getInstance().NbServers; iServer++)
						{
							CServer oServ = CManageServers.getInstance().GetServer(iServer);
							if (oServ != null)
							{
								stb.Append("<Server id=\"" + oServ.Id + "\" name=\"" + System.Web.HttpUtility.HtmlEncode(oServ.Nickname) + "\" checked=\"");
								if (oServ.IsDefault)
									stb.Append("1");
								else
									stb.Append("0");
								stb.Append("\" /> ");
							}
						}
						stb.Append("</Servers>");
						strVal = stb.ToString();
					}
				}

				// Update list of Checked Servers ------------------------------

				else if (request.UriParts[1].ToLower().Split('&')[0].Equals("updatecheckcyvetiaservers"))
				{
					// On success strVal stays empty, so the command returns an empty XML body;
					// every request parameter is handed to the form as an enumerator.
					try { strLogin = request.Param["login"].Value; if (strLogin == null) strLogin = ""; }
					catch (Exception) { strLogin = ""; }

					if (!IsCyveTiaUserAuthenticated(strLogin, request.RemoteEndPoint.Address.ToString(), session))
						strVal = "KO";
					else
						FormCyveTia._oRefForm.WebChangeCheckedServers(request.Param.GetEnumerator());
				}

				// List downloads Resume ---------------------------------------

				else if (request.UriParts[1].ToLower().Split('&')[0].Equals("getresumetasklist"))
				{
					try { strLogin = request.Param["login"].Value; if (strLogin == null) strLogin = ""; }
					catch (Exception) { strLogin = ""; }

					if (!IsCyveTiaUserAuthenticated(strLogin, request.RemoteEndPoint.Address.ToString(), session))
						strVal = "KO";
					else
						strVal = FormCyveTia._oRefForm.WebGetResumeTaskList();
				}

				// Get status (Stop, Start) ------------------------------------

				else if (request.UriParts[1].ToLower().Split('&')[0].Equals("getcyvetiastatusstartstop"))
				{
					try { strLogin = request.Param["login"].Value; if (strLogin == null) strLogin = ""; }
					catch (Exception) { strLogin = ""; }

					if (!IsCyveTiaUserAuthenticated(strLogin, request.RemoteEndPoint.Address.ToString(), session))
						strVal = "KO";
					else
						strVal = FormCyveTia._oRefForm.WebGetCyveTiaStatusStartStop();
				}

				// Get label connection, etc -----------------------------------

				else if (request.UriParts[1].ToLower().Split('&')[0].Equals("getcyvetialabels"))
				{
					try { strLogin = request.Param["login"].Value; if (strLogin == null) strLogin = ""; }
					catch (Exception) { strLogin = ""; }

					if (!IsCyveTiaUserAuthenticated(strLogin, request.RemoteEndPoint.Address.ToString(), session))
						strVal = "KO";
					else
						strVal = FormCyveTia._oRefForm.WebGetCyveTiaLabels();
				}

				// Start or stop CyveTia ------------------------------------

				else if (request.UriParts[1].ToLower().Split('&')[0].Equals("cyvetiastartstop"))
				{
					try { strLogin = request.Param["login"].Value; if (strLogin == null) strLogin = ""; }
					catch (Exception) { strLogin = ""; }

					if (!IsCyveTiaUserAuthenticated(strLogin, request.RemoteEndPoint.Address.ToString(), session))
						strVal = "KO";
					else
						FormCyveTia._oRefForm.WebCyveTiaStartStop();
				}

				// Cancel Downloads --------------------------------------------

				else if (request.UriParts[1].ToLower().Split('&')[0].Equals("cyvetiacanceldownloads"))
				{
					try { strLogin = request.Param["login"].Value; if (strLogin == null) strLogin = ""; }
					catch (Exception) { strLogin = ""; }

					if (!IsCyveTiaUserAuthenticated(strLogin, request.RemoteEndPoint.Address.ToString(), session))
						strVal = "KO";
					else
						FormCyveTia._oRefForm.WebCyveTiaCancelDownloads();
				}

				// List informations on graphs --------------------------------

				else if (request.UriParts[1].ToLower().Split('&')[0].Equals("getgraphpoints"))
				{
					try { strLogin = request.Param["login"].Value; if (strLogin == null) strLogin = ""; }
					catch (Exception) { strLogin = ""; }

					if (!IsCyveTiaUserAuthenticated(strLogin, request.RemoteEndPoint.Address.ToString(), session))
						strVal = "KO";
					else
						strVal = FormCyveTia._oRefForm.WebCyveTiaGetGraphPoints();
				}

				// List informations on downloads (Sending, queue, ...) --------

				else if (request.UriParts[1].ToLower().Split('&')[0].Equals("getdownloadinfos"))
				{
					try { strLogin = request.Param["login"].Value; if (strLogin == null) strLogin = ""; }
					catch (Exception) { strLogin = ""; }

					if (!IsCyveTiaUserAuthenticated(strLogin, request.RemoteEndPoint.Address.ToString(), session))
						strVal = "KO";
					else
						strVal = FormCyveTia._oRefForm.WebCyveTiaGetDownloadInfos();
				}

				// Post (upload a nzb) -----------------------------------------

				else if (request.UriParts[1].ToLower().Split('&')[0].Equals("postnzb"))
				{
					// Passes the stored login instead of a request parameter, so for an upload
					// only the stored record being non-empty, the IP and the session id decide the
					// outcome.
					if (!IsCyveTiaUserAuthenticated(m_currentUser.Login, request.RemoteEndPoint.Address.ToString(), session))
						strVal = "KO";
					else
					try
					{
						// Seeking to the end makes the body length known before the buffer is
						// sized; the stream is then rewound so the whole body can be read into it.
						request.Body.Seek(0, SeekOrigin.End);
						byte[] btBuffer = new byte[request.Body.Length];
						FileStream fsWrite = null;
						request.Body.Seek(0, SeekOrigin.Begin);
						request.Body.Read(btBuffer, 0, btBuffer.Length);
						string strFilename = System.IO.Path.GetTempFileName();
						string strBuffer = "";

						fsWrite = new FileStream(strFilename, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None, 1048576);
						fsWrite.Write(btBuffer, 0, btBuffer.Length);
						fsWrite.Flush();
						fsWrite.Close();
						fsWrite = null;

						// A read failure leaves the buffer empty, which skips the trimming below
						// and parses the raw temp file.
						try { strBuffer = System.IO.File.ReadAllText(strFilename); }
						catch (Exception) { }

						if (strBuffer.Length > 0)
						{
							try
							{
								// Retire le message d'erreur de mozilla (si nécessaire)
								strBuffer = strBuffer.Substring(strBuffer.IndexOf("<?",0));
								// Keeps the text from the first "<?" through the closing "</nzb>";
								// if "<?" is absent the Substring throws, the catch keeps the
								// untrimmed file, and the parser gets it unchanged.
								strBuffer = strBuffer.Substring(0, strBuffer.IndexOf("</nzb>", 0) + "</nzb>".Length);
								// The trimmed text goes to a new temp file, and strFilename now
								// points there for the parser.
								try { System.IO.File.Delete(strFilename); }
								catch (Exception) { }
								strFilename = System.IO.Path.GetTempFileName();
								TextWriter tw = new StreamWriter(strFilename);
								tw.Write(strBuffer);
								tw.Flush();
								tw.Close();
								tw = null;
							}
							catch (Exception) { }
						}

						CNzbFiles oNzb = null;
						string strNzbbuffer;
						string strUserPass;
						CNzbParser.ParseNzb(strFilename, out strNzbbuffer, out oNzb, out strUserPass, 
							CCyveTiaConfigurationDB.getInstance().SmartDownload);

						// With at least one parsed file, the temp file is renamed after the first
						// file's normalized subject, cut to 30 characters and keeping the temp
						// extension; if the move fails, the temp name is kept.
						if ((oNzb != null) && (oNzb.ArrayFiles.Count > 0))
						{
							string strFilenameNZB = ((CNntpFile)oNzb.ArrayFiles[0]).Subject;
							strFilenameNZB = CSegmentDecoder.NormalizeFilename(strFilenameNZB);
							if (strFilenameNZB.Length > 30)
								strFilenameNZB = strFilenameNZB.Substring(0, 30);
							try
							{
								FileInfo oFile = new FileInfo(strFilename);
								string strTmpDirectory = oFile.DirectoryName + Path.AltDirectorySeparatorChar;
								oFile.MoveTo(strTmpDirectory + strFilenameNZB + oFile.Extension);
								strFilename = strTmpDirectory + strFilenameNZB + oFile.Extension;
							}
							catch (Exception) { }
						}
						
						// The form receives whichever path survived: the renamed file, the trimmed
						// temp file or the original temp file.
						FormCyveTia._oRefForm.WebCyveTiaNzbUploaded(strFilename);

						// ReDirect Index --------------------------------------

						strLogin = m_Login.Replace("&", "%26");
						strLogin = strLogin.Replace("+", "%2B");
						strLogin = strLogin.Replace("#", "%23");
						// The login was escaped above so the query string keeps its meaning:
						// "a&b+c" becomes "a%26b%2Bc".
						strVal = "<META http-equiv=\"refresh\" content=\"1; URL=../CyveTia.html?login=" 
							+ strLogin + "\">";
						// On success the upload returns here with a page that refreshes to
						// CyveTia.html, bypassing the XML headers set at the end; only failures
						// fall through as "KO " plus the exception message.
						stWrite.Write(strVal);
						stWrite.Flush();
						return true;
					}
					catch (Exception oExcep)
					{
						strVal = "KO " + oExcep.Message;
					}
				}

				// Remove downloads selected in the grid -----------------------

				else if (request.UriParts[1].ToLower().Split('&')[0].Equals("cyvetiaremoveselecteddownloads"))
				{
					try { strLogin = request.Param["login"].Value; if (strLogin == null) strLogin = ""; }
					catch (Exception) { strLogin = ""; }

					if (!IsCyveTiaUserAuthenticated(strLogin, request.RemoteEndPoint.Address.ToString(), session))
						strVal = "KO";
					else
					{
						ArrayList alSelectedDownload = new ArrayList();
						string[] arrayDownloadTimeList = request.UriParts[1].ToLower().Split('&');
						try
						{
							// Segment 0 is the command and segment 1 is skipped, so values are
							// read from segment 2 on and turned from 1-based to 0-based:
							// "...&login=x&a=3&b=5" gives [2, 4]; any malformed segment aborts the
							// removal without an answer.
							for (int iT = 2; iT < arrayDownloadTimeList.Length; iT++)
								alSelectedDownload.Add(int.Parse(arrayDownloadTimeList[iT].Split('=')[1]) - 1);

							FormCyveTia._oRefForm.WebCyveTiaRemoveSelectedDownloads(alSelectedDownload);
						}
						catch (Exception) { }
					}
				}

				// --------------------------------------------------------------

				response.Encoding = System.Text.Encoding.UTF8;
				// All command responses, including empty and "KO" answers, go out as UTF-8
				// text/xml with caching disabled, so repeated polls always fetch fresh data.
				response.ContentType = "text/xml";
				response.AddHeader("Cache-Control", "no-store, no-cache, must-revalidate");
				response.AddHeader("Cache-Control", "post-check=0, pre-check=0");
				response.AddHeader("Pragma", "no-cache");
				stWrite.Write(strVal);
				stWrite.Flush();
				return true;
			}

			// Any other path is left unanswered by this module.
			return false;
		}
	}
}
