/*
 * Holds one server's identifier, name, speed value and display colour as plain read-write
 * properties over private fields, which start at zero, an empty string, zero and black; nothing
 * checks or converts the values.
 */
using System.Drawing;

namespace NewsFire.Data
{
    /// <summary>
    /// Structure used to store data about speed
    /// </summary>
    public class CServerSpeed
    {
        public int ServerID
        {
            get { return iServerId; }
            set { iServerId = value; }
        }
        private int iServerId = 0;

        public string ServerName
        {
            get { return strServerName; }
            set { strServerName = value; }
        }
        private string strServerName = "";

        public long Speed
        {
            get { return lSpeed; }
            set { lSpeed = value; }
        }
        private long lSpeed = 0;

        public Color Color
        {
            get { return oColor; }
            set { oColor = value; }
        }
        private Color oColor = Color.Black;
    }
}
