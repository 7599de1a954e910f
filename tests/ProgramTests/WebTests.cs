using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using NewsFire.Http;
using Xunit;

namespace ProgramTests
{
    /// <summary>The web remote control: CCyveTiaServer with CModuleRequests, over HTTP.</summary>
    public class WebTests : IDisposable
    {
        private readonly CCyveTiaServer _oServer = new CCyveTiaServer();
        private readonly string _strBase;
        private readonly CookieContainer _oCookies = new CookieContainer();

        public WebTests()
        {
            TcpListener oFree = new TcpListener(IPAddress.Loopback, 0);
            oFree.Start();
            int iPort = ((IPEndPoint)oFree.LocalEndpoint).Port;
            oFree.Stop();
            _oServer.ServerPort = iPort;
            _oServer.TimeoutDeco = 1;
            _oServer.Login = "admin";
            _oServer.Password = "s3cret";
            Assert.True(_oServer.StartWebServer(), _oServer.LastError);
            _strBase = "http://127.0.0.1:" + iPort + "/commands/";
        }

        public void Dispose()
        {
            _oServer.StopServer();
        }

        /// <summary>Sends a command keeping cookies as a browser does (another client has its own).</summary>
        private string Get(string strCommand, CookieContainer oCookies = null)
        {
            HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create(_strBase + strCommand);
            oRequest.CookieContainer = oCookies ?? _oCookies;
            using (WebResponse oResponse = oRequest.GetResponse())
            using (StreamReader oReader = new StreamReader(oResponse.GetResponseStream()))
                return oReader.ReadToEnd();
        }

        [Fact]
        public void LoginThenServersListComesBack()
        {
            Assert.Equal("OK", Get("authenticate?login=admin&pwd=s3cret"));
            string strServers = Get("getcyvetiaservers?login=admin");
            Assert.StartsWith("<?xml", strServers);
            Assert.Contains("<Servers>", strServers);
            Assert.True(_oServer.ServerStarted);
        }

        [Fact]
        public void WrongPasswordOtherLoginAndTimeoutAnswerKO()
        {
            Assert.Equal("KO", Get("authenticate?login=admin&pwd=wrong"));
            Assert.Equal("KO", Get("authenticate?login=admin"));

            Assert.Equal("OK", Get("authenticate?login=admin&pwd=s3cret"));
            Assert.Equal("KO", Get("getcyvetiaservers"));
            Assert.Equal("KO", Get("getcyvetiaservers?login=intruder"));
            // Another client at the same address knowing only the login name.
            Assert.Equal("KO", Get("getcyvetiaservers?login=admin", new CookieContainer()));

            // Idle longer than TimeoutDeco (1 minute): the session is dropped.
            object oUser = Type.GetType("NewsFire.Http.CModuleRequests, CyveTia")
                .GetField("m_currentUser", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            oUser.GetType().GetField("LastDateConnected").SetValue(oUser, DateTime.Now.AddMinutes(-2));
            Assert.Equal("KO", Get("getcyvetiaservers?login=admin"));
        }

        [Fact]
        public void StartFailsWithLastErrorWhenCertificateIsMissing()
        {
            CCyveTiaServer oSsl = new CCyveTiaServer();
            oSsl.ServerPort = _oServer.ServerPort + 1;
            oSsl.IsWebServerSsl = true;
            oSsl.CertificatePath = "/nonexistent/cert.p12";
            oSsl.CertificatePassword = "x";
            Assert.False(oSsl.StartWebServer());
            Assert.NotEqual("", oSsl.LastError);
            Assert.False(oSsl.ServerStarted);
            oSsl.StopServer();
        }
    }
}
