using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using HttpServer;
using HttpServer.HttpModules;
using HttpServer.Sessions;

namespace NewsFire.Http
{
	/// <summary>
	/// Serveur web de contrôle à distance : CModuleRequests répond aux commandes,
	/// la page Web/CyveTia.html est aussi servie pour "/CyveTia.html?..." (redirection après un envoi de nzb).
	/// </summary>
	public class CCyveTiaServer
	{
		private HttpServer.HttpServer _oServer = null;

		public int ServerPort { get; set; }
		public int TimeoutDeco { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
		public bool IsWebServerSsl { get; set; }
		public string CertificatePath { get; set; }
		public string CertificatePassword { get; set; }
		public string LastError { get; private set; }

		public bool ServerStarted
		{
			get { return _oServer != null; }
		}

		public bool StartWebServer()
		{
			StopServer();
			try
			{
				HttpServer.HttpServer oServer = new HttpServer.HttpServer();
				oServer.Add(new CModuleRequests(TimeoutDeco, Login ?? "", Password ?? ""));
				oServer.Add(new CModulePage());
				if (IsWebServerSsl)
					oServer.Start(IPAddress.Any, ServerPort, new X509Certificate2(CertificatePath, CertificatePassword));
				else
					oServer.Start(IPAddress.Any, ServerPort);
				_oServer = oServer;
				LastError = "";
				return true;
			}
			catch (Exception oExcep)
			{
				LastError = oExcep.Message;
				return false;
			}
		}

		public void StopServer()
		{
			if (_oServer != null)
				_oServer.Stop();
			_oServer = null;
		}

		/// <summary>Sert la page Web/CyveTia.html pour "/CyveTia.html" suivi ou non de paramètres.</summary>
		private class CModulePage : HttpModule
		{
			public override bool Process(IHttpRequest request, IHttpResponse response, IHttpSession session)
			{
				if (request.UriParts.Length != 1 || !request.UriParts[0].Split('&')[0].Equals("CyveTia.html", StringComparison.OrdinalIgnoreCase))
					return false;
				string strWebFile = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0])
					+ Path.AltDirectorySeparatorChar + "Web" + Path.AltDirectorySeparatorChar + "CyveTia.html";
				if (!File.Exists(strWebFile))
					return false;
				StreamWriter stWrite = new StreamWriter(response.Body);
				stWrite.Write(File.ReadAllText(strWebFile));
				stWrite.Flush();
				return true;
			}
		}
	}
}
