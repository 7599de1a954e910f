using System;

namespace ClassLibraryNNTP
{
    /// <summary>
    /// Failure of an NNTP command. Message is the server's reply line (e.g. "411 No such group"),
    /// ExceptionType one of the Resources.TYPE_ERR_* texts.
    /// </summary>
    public class CNntpException : Exception
    {
        private string _strExceptionType;

        public CNntpException(string strMessage, string strExceptionType)
            : base(strMessage)
        {
            _strExceptionType = strExceptionType;
        }

        public string ExceptionType
        {
            get { return _strExceptionType; }
        }
    }
}
