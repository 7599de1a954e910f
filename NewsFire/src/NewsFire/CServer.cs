using System;
using System.Windows.Forms;
using System.Drawing;

namespace NewsFire
{
	/// <summary>
	/// Represents a serveur.
	/// </summary>
	public class CServer
	{
		private int iId = 0;
		private string strAddress = null;
		/// <summary>
		/// Defaults to 119, the standard NNTP port.
		/// </summary>
		private int iPort = 119;
		private int iNbConnections = 0;
		private string strLogin = null;
		private string strPassword = null;
		private string strNickName = null;
		private bool bIsDefault = false;
		private bool bIsSsl = false;
		/// <summary>
		/// An empty Color, which the constructor replaces with opaque black.
		/// </summary>
		private System.Drawing.Color oColor = new Color();
		private int iNbGroups = 0;
		private ulong ulBytesDownloaded = 0;
		private ulong ulNewBytesDownloaded = 0;
		private System.DateTime dtStartDateBytesDownloaded;

		//**********************************************************************
		/// <summary>
		/// Serveur id.
		/// </summary>
		public int Id
		{
			get { return iId; }
			set { iId = value; }
		}

        //**********************************************************************
        /// <summary>
        /// Nb of bytes downloaded from this server.
        /// </summary>
        public ulong BytesDownloaded
        {
            get { return ulBytesDownloaded; }
            // Setting the total also resets the new-bytes counter to that same value, so both
            // start from the loaded figure.
            set
            {
                ulBytesDownloaded = value;
                ulNewBytesDownloaded = value;
            }
        }

		//**********************************************************************
		/// <summary>
		/// Start date of the count of bytes downloaded from this server.
		/// </summary>
		public DateTime StartDateBytesDownloaded
		{
			get { return dtStartDateBytesDownloaded; }
			set { dtStartDateBytesDownloaded = value; }
		}

		//**********************************************************************
		/// <summary>
		/// New nb of bytes downloaded from this server.
		/// </summary>
		public ulong NewBytesDownloaded
		{
			get { return ulNewBytesDownloaded; }
			set { ulNewBytesDownloaded = value; }
		}

		//**********************************************************************
		/// <summary>
		/// Color of this server.
		/// </summary>
		public System.Drawing.Color Color
		{
			get { return oColor; }
			set { oColor = value; }
		}

		//**********************************************************************
		/// <summary>
		/// Number of groups which are stocked for this server.
		/// </summary>
		public int NbGroups
		{
			get { return iNbGroups; }
			set { iNbGroups = value; }
		}

		//**********************************************************************
		/// <summary>
		/// Address of the server.
		/// </summary>
		public string ServerAddress
		{
			get { return strAddress; }
			set { strAddress = value; }
		}

		//**********************************************************************
		/// <summary>
		/// Port of the server.
		/// </summary>
		public int ServerPort
		{
			get { return iPort; }
			set { iPort = value; }
		}

		//**********************************************************************
		/// <summary>
		/// Number of allowed connections for the server.
		/// </summary>
		public int ServerNbConnections
		{
			get { return iNbConnections; }
			set { iNbConnections = value; }
		}

		//**********************************************************************
		/// <summary>
		/// Login of the user.
		/// </summary>
		public string Login
		{
			get { return strLogin; }
			set { strLogin = value; }
		}

		//**********************************************************************
		/// <summary>
		/// Password of the user.
		/// </summary>
		public string Password
		{
			get { return strPassword; }
			set { strPassword = value; }
		}

		//**********************************************************************
		/// <summary>
		/// Nickname of the server.
		/// </summary>
		public string Nickname
		{
			get { return strNickName; }
			set { strNickName = value; }
		}

		//**********************************************************************
		/// <summary>
		/// True if this server is the default server.
		/// </summary>
		public bool IsDefault
		{
			get { return bIsDefault; }
			set { bIsDefault = value; }
		}

		//**********************************************************************
		/// <summary>
		/// True if we need a SSL connection.
		/// </summary>
		public bool IsSsl
		{
			get { return bIsSsl; }
			set { bIsSsl = value; }
		}

		//**********************************************************************
		/// <summary>
		/// Constructor.
		/// </summary>
		public CServer()
		{
			// Opaque black, unlike the empty Color that the field starts with.
			this.oColor = System.Drawing.Color.FromArgb(0, 0, 0); // Black by default
		}

		//**********************************************************************
		/// <summary>
		/// Clone this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		public CServer Clone()
		{
            // The byte counters and their start date are not copied, so a clone starts them at
            // zero and at the default DateTime.
            return new CServer
            {
                Id = this.Id,
                IsDefault = this.IsDefault,
                IsSsl = this.IsSsl,
                Login = this.Login,
                NbGroups = this.NbGroups,
                Nickname = this.Nickname,
                Password = this.Password,
                ServerAddress = this.ServerAddress,
                ServerNbConnections = this.ServerNbConnections,
                ServerPort = this.ServerPort,
                Color = this.oColor
            };
		}

		//**********************************************************************
		/// <summary>
		/// ToString() implementation.
		/// Displays server nickname.
		/// </summary>
		/// <returns>server nickname.</returns>
		public override string ToString()
		{
			// Returns null when no nickname was set, which list controls show as an empty entry.
			return this.strNickName;
		}
	}
}
