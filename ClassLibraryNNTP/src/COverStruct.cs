using System.Collections;

namespace ClassLibraryNNTP
{
    /// <summary>
    /// One line of an OVER reply: CXOverStruct with the field order fixed by RFC 3977.
    /// </summary>
    public class COverStruct : CXOverStruct
    {
        private static readonly ArrayList _arrOverFieldOrder = new ArrayList(new string[] { "Subject:", "From:", "Date:", "Message-ID:", "References:", "Bytes:", "Lines:" });

        public COverStruct(string strArticleDetail)
            : base(strArticleDetail, _arrOverFieldOrder)
        {
        }
    }
}
