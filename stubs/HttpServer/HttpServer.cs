// Stands in for the HttpServer library (an embeddable HTTP server with modules), which no package
// registry serves: only the members the program calls, over TcpListener, HTTPS through SslStream.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using HttpServer.FormProviders;
using HttpServer.HttpModules;
using HttpServer.Sessions;

namespace HttpServer
{
	/// <summary>One form, query or url value.</summary>
	public class HttpInputItem
	{
		public HttpInputItem(string name, string value) { Name = name; Value = value; }
		public string Name { get; private set; }
		public string Value { get; private set; }
	}

	/// <summary>Request values by name (a missing name gives an item whose Value is null).</summary>
	public class HttpInput : IEnumerable
	{
		private readonly ArrayList _alItems = new ArrayList();

		public void Add(string name, string value) { _alItems.Add(new HttpInputItem(name, value)); }

		public HttpInputItem this[string name]
		{
			get
			{
				foreach (HttpInputItem oItem in _alItems)
					if (oItem.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
						return oItem;
				return new HttpInputItem(name, null);
			}
		}

		// An ArrayList enumerator, since callers Reset() it to walk the values twice.
		public IEnumerator GetEnumerator() { return _alItems.GetEnumerator(); }
	}

	public interface IHttpRequest
	{
		string[] UriParts { get; }
		HttpInput Param { get; }
		IPEndPoint RemoteEndPoint { get; }
		Stream Body { get; }
	}

	public interface IHttpResponse
	{
		Stream Body { get; }
		Encoding Encoding { get; set; }
		string ContentType { get; set; }
		void AddHeader(string name, string value);
	}

	internal class HttpRequest : IHttpRequest
	{
		public string[] UriParts { get; set; }
		public HttpInput Param { get; set; }
		public IPEndPoint RemoteEndPoint { get; set; }
		public Stream Body { get; set; }
	}

	internal class HttpResponse : IHttpResponse
	{
		public readonly ArrayList Headers = new ArrayList();
		public Stream Body { get; private set; }
		public Encoding Encoding { get; set; }
		public string ContentType { get; set; }

		public HttpResponse() { Body = new MemoryStream(); Encoding = Encoding.UTF8; ContentType = "text/html"; }

		public void AddHeader(string name, string value) { Headers.Add(name + ": " + value); }
	}

	/// <summary>Listens on a port and hands each request to the modules in the order added.</summary>
	public class HttpServer
	{
		private const string C_SessionCookie = "sessionid";
		private readonly ArrayList _alModules = new ArrayList();
		private TcpListener _oListener;
		private X509Certificate _oCertificate;

		public void Add(HttpModule module) { _alModules.Add(module); }

		public void Start(IPAddress address, int port) { Start(address, port, null); }

		public void Start(IPAddress address, int port, X509Certificate certificate)
		{
			_oCertificate = certificate;
			_oListener = new TcpListener(address, port);
			_oListener.Start();
			Thread oThread = new Thread(AcceptLoop);
			oThread.IsBackground = true;
			oThread.Start(_oListener);
		}

		public void Stop()
		{
			if (_oListener != null)
				_oListener.Stop();
			_oListener = null;
		}

		private void AcceptLoop(object oListener)
		{
			TcpListener oTcp = (TcpListener)oListener;
			while (true)
			{
				TcpClient oClient;
				try { oClient = oTcp.AcceptTcpClient(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(Serve, oClient);
			}
		}

		private void Serve(object oState)
		{
			TcpClient oClient = (TcpClient)oState;
			try
			{
				oClient.ReceiveTimeout = oClient.SendTimeout = 30000;
				Stream oStream = oClient.GetStream();
				if (_oCertificate != null)
				{
					SslStream oSsl = new SslStream(oStream, false);
					oSsl.AuthenticateAsServer(_oCertificate, false, SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls, false);
					oStream = oSsl;
				}
				HandleRequest(oStream, (IPEndPoint)oClient.Client.RemoteEndPoint);
			}
			catch (Exception) { }
			finally { oClient.Close(); }
		}

		private static string ReadLine(Stream oStream)
		{
			StringBuilder sb = new StringBuilder();
			int iByte;
			while ((iByte = oStream.ReadByte()) != -1 && iByte != '\n')
				if (iByte != '\r')
					sb.Append((char)iByte);
			return (iByte == -1 && sb.Length == 0) ? null : sb.ToString();
		}

		private void HandleRequest(Stream oStream, IPEndPoint oRemote)
		{
			string strRequestLine = ReadLine(oStream);
			if (string.IsNullOrEmpty(strRequestLine))
				return;
			string[] tabRequest = strRequestLine.Split(' ');
			string strUrl = tabRequest.Length > 1 ? tabRequest[1] : "/";

			string strContentType = "";
			string strSessionId = "";
			long lLength = 0;
			string strLine;
			while (!string.IsNullOrEmpty(strLine = ReadLine(oStream)))
			{
				int iColon = strLine.IndexOf(':');
				if (iColon <= 0)
					continue;
				string strName = strLine.Substring(0, iColon).Trim().ToLower();
				string strValue = strLine.Substring(iColon + 1).Trim();
				if (strName == "content-length")
					lLength = long.Parse(strValue);
				else if (strName == "content-type")
					strContentType = strValue;
				else if (strName == "cookie")
					foreach (string strCookie in strValue.Split(';'))
						if (strCookie.Trim().StartsWith(C_SessionCookie + "="))
							strSessionId = strCookie.Trim().Substring(C_SessionCookie.Length + 1);
			}

			MemoryStream oBody = new MemoryStream();
			byte[] tabBuffer = new byte[65536];
			while (oBody.Length < lLength)
			{
				int iRead = oStream.Read(tabBuffer, 0, (int)Math.Min(tabBuffer.Length, lLength - oBody.Length));
				if (iRead <= 0)
					break;
				oBody.Write(tabBuffer, 0, iRead);
			}
			oBody.Seek(0, SeekOrigin.Begin);

			// The query joins the last path part after '&' (the module reads "commands/x&login=l&a=1"
			// from it); values come from the path's k=v pairs, the query and a urlencoded body.
			HttpInput oParam = new HttpInput();
			int iQuery = strUrl.IndexOf('?');
			string strQuery = iQuery < 0 ? "" : strUrl.Substring(iQuery + 1);
			string[] tabParts = (iQuery < 0 ? strUrl : strUrl.Substring(0, iQuery)).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < tabParts.Length; i++)
				tabParts[i] = Uri.UnescapeDataString(tabParts[i]);
			if (tabParts.Length > 0 && strQuery.Length > 0)
				tabParts[tabParts.Length - 1] += "&" + strQuery;
			if (tabParts.Length > 0 && tabParts[tabParts.Length - 1].IndexOf('&') >= 0)
				UrlDecoder.Decode(tabParts[tabParts.Length - 1].Substring(tabParts[tabParts.Length - 1].IndexOf('&') + 1), oParam);
			else
				UrlDecoder.Decode(strQuery, oParam);
			if (strContentType.ToLower().StartsWith("application/x-www-form-urlencoded"))
				UrlDecoder.Decode(Encoding.UTF8.GetString(oBody.ToArray()), oParam);

			HttpRequest oRequest = new HttpRequest();
			oRequest.UriParts = tabParts;
			oRequest.Param = oParam;
			oRequest.RemoteEndPoint = oRemote;
			oRequest.Body = oBody;

			HttpResponse oResponse = new HttpResponse();
			// A browser without the session cookie gets a new random id.
			if (strSessionId.Length == 0)
			{
				byte[] tabId = new byte[16];
				using (RandomNumberGenerator oRandom = RandomNumberGenerator.Create())
					oRandom.GetBytes(tabId);
				strSessionId = BitConverter.ToString(tabId).Replace("-", "");
				oResponse.AddHeader("Set-Cookie", C_SessionCookie + "=" + strSessionId + "; Path=/; HttpOnly");
			}
			bool bProcessed = false;
			foreach (HttpModule oModule in _alModules)
			{
				if (oModule.Process(oRequest, oResponse, new HttpSession(strSessionId)))
				{
					bProcessed = true;
					break;
				}
			}

			StringBuilder sbHead = new StringBuilder();
			sbHead.Append(bProcessed ? "HTTP/1.1 200 OK\r\n" : "HTTP/1.1 404 Not Found\r\n");
			sbHead.Append("Content-Type: " + oResponse.ContentType + "; charset=" + oResponse.Encoding.WebName + "\r\n");
			foreach (string strHeader in oResponse.Headers)
				sbHead.Append(strHeader + "\r\n");
			sbHead.Append("Content-Length: " + oResponse.Body.Length + "\r\nConnection: close\r\n\r\n");
			byte[] tabHead = Encoding.ASCII.GetBytes(sbHead.ToString());
			oStream.Write(tabHead, 0, tabHead.Length);
			((MemoryStream)oResponse.Body).WriteTo(oStream);
			oStream.Flush();
		}
	}
}

namespace HttpServer.HttpModules
{
	/// <summary>A request handler: returns true when it answered the request.</summary>
	public abstract class HttpModule
	{
		public abstract bool Process(IHttpRequest request, IHttpResponse response, IHttpSession session);
	}
}

namespace HttpServer.Sessions
{
	/// <summary>The session handed to the modules: the id kept by the browser in a cookie.</summary>
	public interface IHttpSession
	{
		string Id { get; }
	}

	internal class HttpSession : IHttpSession
	{
		public HttpSession(string strId) { Id = strId; }
		public string Id { get; private set; }
	}
}

namespace HttpServer.FormProviders
{
	/// <summary>Decodes "a=1&amp;b=2" (application/x-www-form-urlencoded) values.</summary>
	public static class UrlDecoder
	{
		public static void Decode(string strText, HttpInput oInput)
		{
			foreach (string strPair in strText.Split('&'))
			{
				if (strPair.Length == 0)
					continue;
				int iEq = strPair.IndexOf('=');
				string strName = iEq < 0 ? strPair : strPair.Substring(0, iEq);
				string strValue = iEq < 0 ? "" : strPair.Substring(iEq + 1);
				oInput.Add(Uri.UnescapeDataString(strName.Replace('+', ' ')), Uri.UnescapeDataString(strValue.Replace('+', ' ')));
			}
		}
	}
}
