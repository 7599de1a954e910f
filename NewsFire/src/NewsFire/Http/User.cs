using System;

namespace NewsFire.Http
{
	/// <summary>Utilisateur connecté au serveur web (login, mot de passe, ip, dernière connexion).</summary>
	class User
	{
		public string Login = "";
		public string Password = "";
		public string Ip = "";
		public string SessionId = "";
		public DateTime LastDateConnected = new DateTime();
	}
}
