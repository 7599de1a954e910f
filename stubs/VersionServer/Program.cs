// Stands in for the web site that publishes the program's latest version, which CCheckVersion reads
// from the address of the VersionCheckUrl setting (CyveTia.exe.config): a small HTTP server on
// 127.0.0.1 whose every GET answers the version of a published build, read at each request from
// a file: an assembly (.exe/.dll: its assembly version) or a text file (its first line).
// Start: mono VersionServer.exe --from <CyveTia.exe or version.txt> [--port 20581]
// then VersionCheckUrl = http://127.0.0.1:20581/
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;

namespace VersionServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int iPort = 20581;
            string strFrom = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") iPort = Int32.Parse(args[i + 1]);
                else if (args[i] == "--from") strFrom = Path.GetFullPath(args[i + 1]);
            }
            if (strFrom == null)
            {
                Console.Error.WriteLine("usage: VersionServer.exe --from <assembly or version text file> [--port 20581]");
                return 2;
            }
            HttpListener oListener = new HttpListener();
            oListener.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
            oListener.Start();
            Console.WriteLine("VersionServer: http://127.0.0.1:" + iPort + "/ serves the version of " + strFrom);
            while (true)
            {
                HttpListenerContext oContext = oListener.GetContext();
                string strBody;
                try
                {
                    strBody = ReadVersion(strFrom) + "\n";
                    oContext.Response.StatusCode = 200;
                }
                catch (Exception ex)
                {
                    strBody = ex.Message + "\n";
                    oContext.Response.StatusCode = 500;
                }
                byte[] tabBody = Encoding.ASCII.GetBytes(strBody);
                oContext.Response.ContentType = "text/plain";
                oContext.Response.ContentLength64 = tabBody.Length;
                oContext.Response.OutputStream.Write(tabBody, 0, tabBody.Length);
                oContext.Response.Close();
                Console.WriteLine(oContext.Request.HttpMethod + " " + oContext.Request.RawUrl + " -> " + oContext.Response.StatusCode + " " + strBody.Trim());
            }
        }

        /// <summary>The version of the build: assembly version of an .exe/.dll, else the file's first line.</summary>
        private static string ReadVersion(string strFrom)
        {
            string strExt = Path.GetExtension(strFrom).ToLowerInvariant();
            if (strExt == ".exe" || strExt == ".dll")
            {
                return AssemblyName.GetAssemblyName(strFrom).Version.ToString();
            }
            using (StreamReader oReader = new StreamReader(strFrom))
            {
                return new Version(oReader.ReadLine().Trim()).ToString();
            }
        }
    }
}
