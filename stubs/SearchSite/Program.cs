// Stands in for the NZB search web site that the NNTP library's CBinSearch queries: a small HTTP
// server that searches the files of the NZBs in a folder (subject, poster, groups, date and size
// come from the NZB content) and answers result pages in the HTML shape CBinSearch parses, with
// next/previous page links, and the NZB of the checked ids from fcgi/nzb.fcgi.
// Start: mono SearchSite.exe [--port 20580] [--data <folder of .nzb files>] (default: nzb/ beside the exe).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml;

namespace SearchSite
{
	/// <summary>One &lt;file&gt; of an NZB of the data folder: one search result.</summary>
	public class CPost
	{
		public int Id;
		public string NzbName;
		public string Subject;
		public string Poster;
		public string[] Groups;
		public long Date;
		public long Bytes;
		public int Parts;
		public int TotalParts;
		public string Body;
		public bool HasNfo;
		public XmlElement Xml;
	}

	public class CSearchSite
	{
		private readonly string _strDataDir;
		private HttpListener _oListener;

		public CSearchSite(string strDataDir)
		{
			_strDataDir = strDataDir;
		}

		public void Start(int iPort)
		{
			_oListener = new HttpListener();
			_oListener.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
			_oListener.Start();
			Thread oThread = new Thread(Loop);
			oThread.IsBackground = true;
			oThread.Start();
		}

		public void Stop()
		{
			_oListener.Stop();
		}

		private void Loop()
		{
			while (_oListener.IsListening)
			{
				HttpListenerContext oContext;
				try { oContext = _oListener.GetContext(); }
				catch (Exception) { return; }
				try { Answer(oContext); }
				catch (Exception e) { Console.Error.WriteLine(e); }
				finally { oContext.Response.Close(); }
			}
		}

		/// <summary>Reads every file of every NZB of the folder (read again on each request).</summary>
		public List<CPost> LoadPosts()
		{
			List<CPost> lPosts = new List<CPost>();
			foreach (string strNzb in Directory.GetFiles(_strDataDir, "*.nzb").OrderBy(s => s, StringComparer.Ordinal))
			{
				XmlDocument oDoc = new XmlDocument();
				oDoc.Load(strNzb);
				StringBuilder sbMeta = new StringBuilder(Path.GetFileNameWithoutExtension(strNzb));
				foreach (XmlElement oMeta in oDoc.GetElementsByTagName("meta"))
					sbMeta.Append(" " + oMeta.InnerText);
				List<CPost> lNzbPosts = new List<CPost>();
				foreach (XmlElement oFile in oDoc.GetElementsByTagName("file"))
				{
					CPost oPost = new CPost();
					oPost.Id = 1001 + lPosts.Count + lNzbPosts.Count;
					oPost.NzbName = Path.GetFileName(strNzb);
					oPost.Subject = oFile.GetAttribute("subject");
					oPost.Poster = oFile.GetAttribute("poster");
					long.TryParse(oFile.GetAttribute("date"), out oPost.Date);
					oPost.Groups = oFile.GetElementsByTagName("group").Cast<XmlElement>().Select(g => g.InnerText.Trim()).ToArray();
					foreach (XmlElement oSeg in oFile.GetElementsByTagName("segment"))
					{
						long lBytes;
						long.TryParse(oSeg.GetAttribute("bytes"), out lBytes);
						oPost.Bytes += lBytes;
						oPost.Parts++;
					}
					// "... yEnc (1/50)": 50 parts were posted; fewer segments in the NZB means missing parts.
					Match oMatch = Regex.Match(oPost.Subject, @"\((\d+)/(\d+)\)\s*$");
					oPost.TotalParts = oMatch.Success ? Math.Max(int.Parse(oMatch.Groups[2].Value), oPost.Parts) : oPost.Parts;
					oPost.Body = sbMeta.ToString();
					oPost.Xml = oFile;
					lNzbPosts.Add(oPost);
				}
				bool bNfo = lNzbPosts.Any(p => p.Subject.ToLower().Contains(".nfo"));
				foreach (CPost oPost in lNzbPosts)
					oPost.HasNfo = bNfo;
				lPosts.AddRange(lNzbPosts);
			}
			return lPosts;
		}

		private static string Arg(HttpListenerRequest oRequest, string strName)
		{
			return (oRequest.QueryString[strName] ?? "").Trim();
		}

		private void Answer(HttpListenerContext oContext)
		{
			HttpListenerRequest oRequest = oContext.Request;
			HttpListenerResponse oResponse = oContext.Response;
			List<CPost> lPosts = LoadPosts();
			byte[] tabBytes;

			if (oRequest.Url.AbsolutePath.EndsWith("/fcgi/nzb.fcgi"))
			{
				string strForm = new StreamReader(oRequest.InputStream, Encoding.UTF8).ReadToEnd();
				HashSet<string> hsIds = new HashSet<string>(HttpUtility.ParseQueryString(strForm).AllKeys.Where(k => k != null && k != "action"));
				List<CPost> lChosen = lPosts.Where(p => hsIds.Contains(p.Id.ToString())).ToList();
				if (lChosen.Count == 0)
				{
					oResponse.StatusCode = 404;
					tabBytes = Encoding.UTF8.GetBytes("no post checked");
				}
				else
				{
					XmlDocument oNzb = new XmlDocument();
					oNzb.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><nzb xmlns=\"http://www.newzbin.com/DTD/2003/nzb\"></nzb>");
					foreach (CPost oPost in lChosen)
						oNzb.DocumentElement.AppendChild(oNzb.ImportNode(oPost.Xml, true));
					tabBytes = Encoding.UTF8.GetBytes(oNzb.OuterXml);
					oResponse.ContentType = "application/x-nzb";
					oResponse.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileNameWithoutExtension(lChosen[0].NzbName) + ".nzb\"");
				}
			}
			else
			{
				tabBytes = Encoding.UTF8.GetBytes(ResultsPage(oRequest, lPosts));
				oResponse.ContentType = "text/html; charset=utf-8";
			}
			oResponse.ContentLength64 = tabBytes.Length;
			oResponse.OutputStream.Write(tabBytes, 0, tabBytes.Length);
		}

		/// <summary>
		/// q (words, all required), m ("" subject, "n" subject and body), max, min (offset), adv_age
		/// (days), server ("" groups alt.binaries.*, "2" the others), adv_g (group),
		/// adv_sort (date, asc_date, poster, subject), adv_col (complete posts only), adv_nfo (posts
		/// with an nfo), minsize/maxsize (MB).
		/// </summary>
		public string ResultsPage(HttpListenerRequest oRequest, List<CPost> lPosts)
		{
			long lNow = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
			string[] tabWords = Arg(oRequest, "q").ToLower().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			bool bBody = Arg(oRequest, "m") == "n";
			int iMax, iMin, iAge;
			double dMinSize, dMaxSize;
			if (!int.TryParse(Arg(oRequest, "max"), out iMax) || iMax <= 0) iMax = 25;
			int.TryParse(Arg(oRequest, "min"), out iMin);
			// An empty age, or 999 (what the advanced search sends for "all"), sets no limit.
			bool bAge = int.TryParse(Arg(oRequest, "adv_age"), out iAge) && iAge != 999;
			bool bMinSize = double.TryParse(Arg(oRequest, "minsize"), NumberStyles.Float, CultureInfo.InvariantCulture, out dMinSize);
			bool bMaxSize = double.TryParse(Arg(oRequest, "maxsize"), NumberStyles.Float, CultureInfo.InvariantCulture, out dMaxSize);
			string strGroup = Arg(oRequest, "adv_g").ToLower();
			string strServer = Arg(oRequest, "server");
			bool bComplete = Arg(oRequest, "adv_col") == "on";
			bool bNfo = Arg(oRequest, "adv_nfo") == "on";

			IEnumerable<CPost> ePosts = lPosts.Where(p =>
				tabWords.Length > 0
				&& tabWords.All(w => p.Subject.ToLower().Contains(w) || (bBody && p.Body.ToLower().Contains(w)))
				&& (!bAge || lNow - p.Date <= iAge * 86400L)
				&& (strGroup.Length == 0 || p.Groups.Any(g => g.ToLower().Contains(strGroup)))
				&& (oRequest.QueryString["server"] == null || p.Groups.Any(g => g.StartsWith("alt.binaries.")) == (strServer != "2"))
				&& (!bComplete || p.Parts >= p.TotalParts)
				&& (!bNfo || p.HasNfo)
				&& (!bMinSize || p.Bytes >= dMinSize * 1048576)
				&& (!bMaxSize || p.Bytes <= dMaxSize * 1048576));
			switch (Arg(oRequest, "adv_sort"))
			{
				case "asc_date": ePosts = ePosts.OrderBy(p => p.Date); break;
				case "poster": ePosts = ePosts.OrderBy(p => p.Poster, StringComparer.OrdinalIgnoreCase); break;
				case "subject": ePosts = ePosts.OrderBy(p => p.Subject, StringComparer.OrdinalIgnoreCase); break;
				default: ePosts = ePosts.OrderByDescending(p => p.Date); break;
			}
			List<CPost> lFound = ePosts.ToList();

			// The page links repeat the query as received, with only min changed.
			string strQuery = oRequest.RawUrl.Contains("?") ? oRequest.RawUrl.Substring(oRequest.RawUrl.IndexOf('?')) : "?";
			strQuery = Regex.Replace(strQuery, @"&min=\d*", "");
			StringBuilder sb = new StringBuilder();
			sb.Append("<html><head><meta charset=\"utf-8\"><title>NZB search</title></head><body>");
			sb.Append("<form action=\"/\" method=\"get\"><input type=\"text\" name=\"q\" value=\"" + HttpUtility.HtmlEncode(Arg(oRequest, "q")) + "\"><input type=\"submit\" value=\"Search\"></form>");
			sb.Append("<p>" + lFound.Count + " results</p>");
			if (iMin > 0)
				sb.Append("<a href=\"" + HttpUtility.HtmlEncode(strQuery + "&min=" + Math.Max(0, iMin - iMax)) + "\">&lt;</a> ");
			if (iMin + iMax < lFound.Count)
				sb.Append("<a href=\"" + HttpUtility.HtmlEncode(strQuery + "&min=" + (iMin + iMax)) + "\">&gt;</a>");
			if (lFound.Count > iMin)
			{
				sb.Append("<form method=\"post\" action=\"" + HttpUtility.HtmlEncode("fcgi/nzb.fcgi" + strQuery) + "\"><table>");
				foreach (CPost oPost in lFound.Skip(iMin).Take(iMax))
				{
					string strParts = (oPost.Parts < oPost.TotalParts ? "<font color='red'>" + oPost.Parts + "</font>" : oPost.Parts.ToString())
						+ "&nbsp;/&nbsp;" + oPost.TotalParts;
					sb.Append("<tr><td><input type=\"checkbox\" name=\"" + oPost.Id + "\"></td>");
					sb.Append("<td><span class=\"s\">" + HttpUtility.HtmlEncode(oPost.Subject) + "</span><br><span class=\"d\">");
					sb.Append("<a href=\"" + HttpUtility.HtmlEncode("?q=" + HttpUtility.UrlEncode(Path.GetFileNameWithoutExtension(oPost.NzbName)) + "&m=n") + "\">collection</a>");
					sb.Append("size: " + FormatSize(oPost.Bytes) + ", parts available: " + strParts + "<br>- " + HttpUtility.HtmlEncode(oPost.NzbName) + "<br></span>");
					sb.Append("<td><a href=\"" + HttpUtility.HtmlEncode("?q=" + HttpUtility.UrlEncode(oPost.Poster)) + "\">" + HttpUtility.HtmlEncode(oPost.Poster) + "</a>");
					sb.Append("<td>" + string.Join("<br>", oPost.Groups.Select(g => "<a href=\"" + HttpUtility.HtmlEncode("?adv_g=" + HttpUtility.UrlEncode(g)) + "\">" + HttpUtility.HtmlEncode(g) + "</a>")));
					// The age runs up to the next row: no closing tags or new lines after it.
					sb.Append("<td>" + FormatAge(lNow - oPost.Date));
				}
				sb.Append("</table><input type=\"hidden\" name=\"action\" value=\"nzb\"><input type=\"submit\" value=\"Create NZB\"></form>");
			}
			sb.Append("</body></html>");
			return sb.ToString();
		}

		private static string FormatSize(long lBytes)
		{
			string[] tabUnits = { "B", "KB", "MB", "GB", "TB" };
			double dSize = lBytes;
			int iUnit = 0;
			while (dSize >= 1024 && iUnit < tabUnits.Length - 1)
			{
				dSize /= 1024;
				iUnit++;
			}
			return dSize.ToString("0.00", CultureInfo.InvariantCulture) + "&nbsp;" + tabUnits[iUnit];
		}

		private static string FormatAge(long lSeconds)
		{
			if (lSeconds >= 86400)
				return (lSeconds / 86400) + "d";
			if (lSeconds >= 3600)
				return (lSeconds / 3600) + "h";
			return Math.Max(0, lSeconds / 60) + "m";
		}
	}

	public static class Program
	{
		public static void Main(string[] args)
		{
			int iPort = 20580;
			string strData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nzb");
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port")
					iPort = int.Parse(args[i + 1]);
				else if (args[i] == "--data")
					strData = Path.GetFullPath(args[i + 1]);
			}
			new CSearchSite(strData).Start(iPort);
			Console.WriteLine("NZB search stand-in on http://127.0.0.1:" + iPort + "/ searching " + strData);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
