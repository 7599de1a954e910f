using System;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace ClassLibraryNNTP
{
    /// <summary>
    /// NNTP over TLS (SslStream). Certificate problems do not stop the connection: they are kept
    /// in _strErrCertificate and shown by GetSslInfo.
    /// </summary>
    public class CSslNntpConnection : CNntpConnection
    {
        private SslStream _sslStream;

        public CSslNntpConnection(ref CNntpFacade.MessageHandler eMessageHandler, AddressFamily oAddressFamily, int iTimeout)
            : base(ref eMessageHandler, oAddressFamily, iTimeout)
        {
        }

        public override void NNTPConnect(string strServer, int iPort)
        {
            OpenSocket(strServer, iPort);
            _strErrCertificate = "";
            _sslStream = new SslStream(GetStream(), false, new RemoteCertificateValidationCallback(ValidateCertificate));
            _sslStream.AuthenticateAsClient(strServer);
            _bIsSsl = true;
            _stream = _sslStream;
            ReadGreeting();
        }

        private bool ValidateCertificate(object sender, X509Certificate oCertificate, X509Chain oChain, SslPolicyErrors eErrors)
        {
            if (eErrors != SslPolicyErrors.None)
                _strErrCertificate = eErrors.ToString();
            return true;
        }

        public override string GetSslInfo(bool bVerbose)
        {
            if (_sslStream == null || !_sslStream.IsAuthenticated)
                return "";

            string strInfo = _sslStream.SslProtocol.ToString() + " " + _sslStream.CipherAlgorithm.ToString() + " " + _sslStream.CipherStrength + " bits";
            if (bVerbose)
            {
                if (_sslStream.RemoteCertificate != null)
                    strInfo += "\r\n" + _sslStream.RemoteCertificate.Subject + "\r\n" + _sslStream.RemoteCertificate.Issuer;
                if (!string.IsNullOrEmpty(_strErrCertificate))
                    strInfo += "\r\n" + _strErrCertificate;
            }
            return strInfo;
        }
    }
}
