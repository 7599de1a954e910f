/*
 * Holds the application's persisted settings: main window state and size, column widths and
 * splitter positions for the tabs, a search history list, poster header defaults and a shutdown
 * object. The class implements ISerializable, so a formatter calls GetObjectData to write every
 * field under a string key, and calls the (SerializationInfo, StreamingContext) constructor to
 * read them back by the same keys. Fields start from their initializer values. The reading
 * constructor then overwrites them. Three groups of keys are read inside try blocks, so in a
 * stream lacking a key from one of those groups, that field and the later fields of its group keep
 * their defaults. Every other value is a plain get/set property, except the search list, which
 * only changes through its add and clear methods.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;

using NewsFire.Utils;

namespace NewsFire.Data
{
	/// <summary>
	/// Both the attribute and the ISerializable interface are needed: the attribute lets a
	/// formatter accept the type, and the interface routes reading and writing through the custom
	/// constructor and GetObjectData instead of automatic field copying.
	/// </summary>
	[Serializable]
	class CCyveTiaSettings : ISerializable
	{
		#region Champs

		// Recherche
		private ArrayList arrSearchStrings = new ArrayList() ;
		/// <summary>
		/// Main window state flags. Their keys are read outside any try block, so a stream without
		/// them makes loading fail instead of falling back to false.
		/// </summary>
		private bool bIsWindowMaximized = false ;
		private bool bIsWindowMinimized = false ;

		// Niouzes sauvegardées au préalable dans RestrictedData
		private bool bSwitchFirsTabWhenNzbDl = true ;

		/// <summary>
		/// These initializers give a window of 1024 by 658 when settings come from the default
		/// constructor. Loaded streams must always carry both keys.
		/// </summary>
		private int iWindowWidth = 1024 ;
		private int iWindowHeight = 658 ;

		/// <summary>
		/// These start at 0 and 1 and are exposed unchanged through the Idx properties. Both keys
		/// are required when loading.
		/// </summary>
		private int iIdxSearchResultsPerPage = 0 ;
		private int iIdxSearchMaxAge = 1 ;

		//Onglet des serveurs
		private int iServerInfosCol0Width = 123 ;
		/// <summary>
		/// Only two columns are kept for the servers tab, numbered 0 and 1.
		/// </summary>
		private int iServerInfosCol1Width = 123 ;

		//Onglet des tâches
		private int iSplitterInfosDistance = 181 ;
		/// <summary>
		/// This is written and read with the perf tab values, not with the tasks tab values,
		/// although it is declared here.
		/// </summary>
		private int iSplitterThreadsDistance = 269 ;

		/// <summary>
		/// Tasks tab values whose keys are read outside any try block, so every stream must contain
		/// all six of them.
		/// </summary>
		private int iTasksInfosStatus = 50 ;
		private int iTasksInfosSubject = 200 ;
		private int iTasksInfosProgress = 80 ;
		private int iTasksInfosBytes = 100 ;
		private int iTasksInfosDate = 120 ;
		private int iTasksInfosAlerts = 100 ;

		// Manquait dans la branche principale
		private int iTasksInfosResumeStatus = 50 ;
		/// <summary>
		/// The Resume values are read inside a try block. When an older stream lacks them, these
		/// initializers decide what the user sees.
		/// </summary>
		private int iTasksInfosResumeSubject = 175 ;
		private int iTasksInfosResumeProgress = 80 ;
		private int iTasksInfosResumeBytes = 100 ;
		private int iTasksInfosResumeAlerts = 150 ;
		private int iTasksInfosResumeCategory = 100 ;

		/// <summary>
		/// The default is true. Its key is read outside any try block, so it is mandatory in every
		/// stream.
		/// </summary>
		private bool bDecodingPriorityHigh = true ;

		// Onglet Perf
		private int iThreadInfosNumber = 40 ;
		/// <summary>
		/// Perf tab values, all read as mandatory keys together with iSplitterThreadsDistance.
		/// </summary>
		private int iThreadInfosServer = 145 ;
		private int iThreadInfosDesc = 385 ;
		private int iThreadInfosSpeed = 80 ;
		
		/// <summary>
		/// Search results tab values. The properties drop "Parts" from some of these names, but the
		/// serialization keys keep the full field names.
		/// </summary>
		private int iSearchResultsSubject = 240 ;
		private int iSearchResultsSize = 100 ;
		private int iSearchResultsPartsAvailable = 158 ;
		private int iSearchResultsPartsPoster = 250 ;
		private int iSearchResultsPartsGroups = 60 ;
		private int iSearchResultsPartsAge = 143 ;

		/// <summary>
		/// History tab values, exposed through HistoDateAdd, HistoDownloadName and HistoDateEnd.
		/// </summary>
		private int iHistoDateAdd = 125 ;
		private int iHistoDlName = 200 ;
		private int iHistoDateEnd = 115 ;

		/// <summary>
		/// Logs tab values. They are the first ints read by the constructor after the search list.
		/// </summary>
		private int iLogsType = 40 ;
		private int iLogsDate = 115 ;
		private int iLogsFilename = 123 ;
		private int iLogsMessage = 220 ;

		/// <summary>
		/// These three flags are written next to the perf values, but they are read inside the
		/// Resume try block. If any Resume key is missing, they keep these defaults.
		/// </summary>
		private bool bSwitchTaskNzb = false ;
		private bool bChkServerActivateInfos = true ;
		private bool bChkThreadsActivateInfos = true ;

		// Onglet Poster
		private int iPosterMaxNbLines = 3000 ;
		/// <summary>
		/// Both indexes start at -1 rather than 0. They keep -1 after loading a stream whose poster
		/// block is missing or fails before reaching them.
		/// </summary>
		private int iPosterServerIndex = -1 ;
		private int iPosterNbConnIndex = -1 ;

		/// <summary>
		/// Poster header defaults. Their keys are read in the poster try block in declaration
		/// order, so a missing key leaves that string and every later poster value at these values.
		/// </summary>
		private string strPosterSubjectName = "(????)" ;
		private string strPosterNewsgroup = "" ;
		private string strPosterFrom = "anonymous@poster.example" ;
		private string strPosterNickname = "" ;
		private string strPosterReplyTo = "" ;
		private string strPosterOrganization = "" ;
		private string strPosterDomainId = "CyveTia_2010" ;

		/// <summary>
		/// Defaults to true. It is read in the poster try block after the seven strings.
		/// </summary>
		private bool bPosterXNoArchive = true ;

		/// <summary>
		/// Poster tab values, loaded from the same tolerant block as the poster strings.
		/// </summary>
		private int iPosterInfosStatus = 50 ;
		private int iPosterInfosFilename = 390 ;
		private int iPosterInfosProgress = 80 ;
		private int iPosterInfosBytes = 100 ;
		private int iPosterInfosAlerts = 300 ;

		/// <summary>
		/// The NZB name defaults to "NZB". These two are the last keys read in the poster block, so
		/// any earlier missing poster key also leaves them at their defaults.
		/// </summary>
		private string strPosterNzbName = "NZB" ;
		private string strPosterNzbPath = "" ;

		/// <summary>
		/// Added last. They are read in a try block of their own, so older streams keep false and
		/// null. Callers of ShutdownObject must therefore expect null, both after loading and after
		/// the default constructor.
		/// </summary>
		private bool bShutdownSaveCfg = false ;
		private CShutdown oShutdown = null ;

		#endregion

		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public CCyveTiaSettings()
		{
		}

		/// <summary>
		/// Constructeur pour la sérialisation en dur
		/// </summary>
		public CCyveTiaSettings(SerializationInfo info, StreamingContext ctxt)
		{
			// Field initializers run before this body, so every default above applies first.
			// SerializationInfo.GetValue throws when a key is absent. Any read outside a try block
			// is therefore required, and its absence aborts deserialization of the whole object.
			// Reads are looked up by name, so their order here need not match the order in
			// GetObjectData.
			this.arrSearchStrings = (ArrayList) info.GetValue("arrSearchStrings", typeof(ArrayList)) ;

			// Onglet Logs
			this.iLogsType = (int) info.GetValue("iLogsType", typeof(int)) ;
			this.iLogsDate = (int) info.GetValue("iLogsDate", typeof(int)) ;
			this.iLogsFilename = (int) info.GetValue("iLogsFilename", typeof(int)) ;
			this.iLogsMessage = (int) info.GetValue("iLogsMessage", typeof(int)) ;

			// Onglet historique
			this.iHistoDateAdd = (int) info.GetValue("iHistoDateAdd", typeof(int)) ;
			this.iHistoDlName = (int) info.GetValue("iHistoDlName", typeof(int)) ;
			this.iHistoDateEnd = (int) info.GetValue("iHistoDateEnd", typeof(int)) ;

			// Onglet Recherche
			this.iSearchResultsSubject = (int) info.GetValue("iSearchResultsSubject", typeof(int)) ;
			this.iSearchResultsSize = (int) info.GetValue("iSearchResultsSize", typeof(int)) ;
			this.iSearchResultsPartsAvailable = (int) info.GetValue("iSearchResultsPartsAvailable", typeof(int)) ;
			this.iSearchResultsPartsPoster = (int) info.GetValue("iSearchResultsPartsPoster", typeof(int)) ;
			this.iSearchResultsPartsGroups = (int) info.GetValue("iSearchResultsPartsGroups", typeof(int)) ;
			this.iSearchResultsPartsAge = (int) info.GetValue("iSearchResultsPartsAge", typeof(int)) ;

			// Mainform
			this.bIsWindowMaximized = (bool) info.GetValue("bIsWindowMaximized", typeof(bool)) ;
			this.bIsWindowMinimized = (bool) info.GetValue("bIsWindowMinimized", typeof(bool)) ;

			// Niouzes sauvegardées au préalable dans RestrictedData
			this.bSwitchFirsTabWhenNzbDl = (bool) info.GetValue("bSwitchFirsTabWhenNzbDl", typeof(bool)) ;

			this.iWindowWidth = (int) info.GetValue("iWindowWidth", typeof(int)) ;
			this.iWindowHeight = (int) info.GetValue("iWindowHeight", typeof(int)) ;

			this.iIdxSearchResultsPerPage = (int) info.GetValue("iIdxSearchResultsPerPage", typeof(int)) ;
			this.iIdxSearchMaxAge = (int) info.GetValue("iIdxSearchMaxAge", typeof(int)) ;

			//Onglet des serveurs
			this.iServerInfosCol0Width = (int) info.GetValue("iServerInfosCol0Width", typeof(int)) ;
			this.iServerInfosCol1Width = (int) info.GetValue("iServerInfosCol1Width", typeof(int)) ;

			//Onglet des tâches
			this.iSplitterInfosDistance = (int) info.GetValue("iSplitterInfosDistance", typeof(int)) ;
			
			this.iTasksInfosStatus = (int) info.GetValue("iTasksInfosStatus", typeof(int)) ;
			this.iTasksInfosSubject = (int) info.GetValue("iTasksInfosSubject", typeof(int)) ;
			this.iTasksInfosProgress = (int) info.GetValue("iTasksInfosProgress", typeof(int)) ;
			this.iTasksInfosBytes = (int) info.GetValue("iTasksInfosBytes", typeof(int)) ;
			this.iTasksInfosDate = (int) info.GetValue("iTasksInfosDate", typeof(int)) ;
			this.iTasksInfosAlerts = (int) info.GetValue("iTasksInfosAlerts", typeof(int)) ;

			// A missing or mistyped key anywhere in this block stops the block at that read.
			// Fields read earlier keep their loaded values; later ones keep initializer defaults.
			// The empty catch swallows every exception, so nothing reports which key was missing.
			try	// Manquait dans la branche principale
			{
				this.iTasksInfosResumeStatus = (int) info.GetValue("iTasksInfosResumeStatus", typeof(int)) ;
				this.iTasksInfosResumeSubject = (int) info.GetValue("iTasksInfosResumeSubject", typeof(int)) ;
				this.iTasksInfosResumeProgress = (int) info.GetValue("iTasksInfosResumeProgress", typeof(int)) ;
				this.iTasksInfosResumeBytes = (int) info.GetValue("iTasksInfosResumeBytes", typeof(int)) ;
				this.iTasksInfosResumeAlerts = (int) info.GetValue("iTasksInfosResumeAlerts", typeof(int)) ;
				this.iTasksInfosResumeCategory = (int) info.GetValue("iTasksInfosResumeCategory", typeof(int)) ;

				// These flags share the Resume block. A stream lacking, say,
				// iTasksInfosResumeCategory also leaves all three flags at their defaults.
				this.bSwitchTaskNzb = (bool) info.GetValue("bSwitchTaskNzb", typeof(bool)) ;
				this.bChkServerActivateInfos = (bool) info.GetValue("bChkServerActivateInfos", typeof(bool)) ;
				this.bChkThreadsActivateInfos = (bool) info.GetValue("bChkThreadsActivateInfos", typeof(bool)) ;
			}
			catch (Exception)
			{
			}

			// This read comes after the tolerant block but outside it. Its key must be present, or
			// the constructor throws.
			this.bDecodingPriorityHigh = (bool) info.GetValue("bDecodingPriorityHigh", typeof(bool)) ;

			// Onglet Perf
			this.iThreadInfosNumber = (int) info.GetValue("iThreadInfosNumber", typeof(int)) ;
			this.iThreadInfosServer = (int) info.GetValue("iThreadInfosServer", typeof(int)) ;
			this.iThreadInfosDesc = (int) info.GetValue("iThreadInfosDesc", typeof(int)) ;
			this.iThreadInfosSpeed = (int) info.GetValue("iThreadInfosSpeed", typeof(int)) ;
			this.iSplitterThreadsDistance = (int) info.GetValue("iSplitterThreadsDistance", typeof(int)) ;

			// Champs supplémentaires Poster après la version B4U
			try
			{
				// Example: if a stream holds iPosterMaxNbLines and iPosterServerIndex but not
				// strPosterSubjectName, the first two take stored values. The subject stays
				// "(????)" and every poster field after it keeps its initializer value.
				this.iPosterMaxNbLines = (int) info.GetValue("iPosterMaxNbLines", typeof(int)) ;
				this.iPosterServerIndex = (int) info.GetValue("iPosterServerIndex", typeof(int)) ;
				this.strPosterSubjectName = (string) info.GetValue("strPosterSubjectName", typeof(string)) ;
				this.strPosterNewsgroup = (string) info.GetValue("strPosterNewsgroup", typeof(string)) ;
				this.strPosterFrom = (string) info.GetValue("strPosterFrom", typeof(string)) ;
				this.strPosterNickname = (string) info.GetValue("strPosterNickname", typeof(string)) ;
				this.strPosterReplyTo = (string) info.GetValue("strPosterReplyTo", typeof(string)) ;
				this.strPosterOrganization = (string) info.GetValue("strPosterOrganization", typeof(string)) ;
				this.strPosterDomainId = (string) info.GetValue("strPosterDomainId", typeof(string)) ;

				this.bPosterXNoArchive = (bool) info.GetValue("bPosterXNoArchive", typeof(bool)) ;

				this.iPosterInfosStatus = (int) info.GetValue("iPosterInfosStatus", typeof(int)) ;
				this.iPosterInfosFilename = (int) info.GetValue("iPosterInfosFilename", typeof(int)) ;
				this.iPosterInfosProgress = (int) info.GetValue("iPosterInfosProgress", typeof(int)) ;
				this.iPosterInfosBytes = (int) info.GetValue("iPosterInfosBytes", typeof(int)) ;
				this.iPosterInfosAlerts = (int) info.GetValue("iPosterInfosAlerts", typeof(int)) ;

				// The connection index comes after the five width values, so a stream lacking any
				// of them also loses this index.
				this.iPosterNbConnIndex = (int) info.GetValue("iPosterNbConnIndex", typeof(int)) ;

				this.strPosterNzbName = (string) info.GetValue("strPosterNzbName", typeof(string)) ;
				this.strPosterNzbPath = (string) info.GetValue("strPosterNzbPath", typeof(string)) ;
			}
			catch (System.Exception)
			{
				// Nothing to do ...
			}

			// Ajouté au dernier moment en V0.77
			try
			{
				// The cast to CShutdown accepts a stored null, so a successful load can still
				// leave oShutdown null.
				this.bShutdownSaveCfg = (bool) info.GetValue("bShutdownSaveCfg", typeof(bool)) ;
				this.oShutdown = (CShutdown) info.GetValue("oShutdown", typeof(CShutdown)) ;
			}
			catch (System.Exception)
			{
				// Nothing to do ...
			}
		}

		#endregion

		#region Implémentation ISerializable

		/// <summary>
		/// Writes every field unconditionally, newer ones included, so a stream produced here
		/// satisfies every read in the constructor. Keys here and in the constructor must match
		/// exactly. Renaming one makes saved streams lack it, and that breaks loading if the read
		/// sits outside a try block. A new field should be written here and read inside a try block
		/// there.
		/// </summary>
		public void GetObjectData(SerializationInfo info, 
		StreamingContext ctxt)
		{
			// The ArrayList is stored as an object under its key, with its string elements
			// serialized along with it.
			info.AddValue("arrSearchStrings", this.arrSearchStrings) ;

			// Onglet Logs
			info.AddValue("iLogsType", this.iLogsType) ;
			info.AddValue("iLogsDate", this.iLogsDate) ;
			info.AddValue("iLogsFilename", this.iLogsFilename) ;
			info.AddValue("iLogsMessage", this.iLogsMessage) ;

			// Onglet historique
			info.AddValue("iHistoDateAdd", this.iHistoDateAdd) ;
			info.AddValue("iHistoDlName", this.iHistoDlName) ;
			info.AddValue("iHistoDateEnd", this.iHistoDateEnd) ;

			// Onglet Recherche
			info.AddValue("iSearchResultsSubject", this.iSearchResultsSubject) ;
			info.AddValue("iSearchResultsSize", this.iSearchResultsSize) ;
			info.AddValue("iSearchResultsPartsAvailable", this.iSearchResultsPartsAvailable) ;
			info.AddValue("iSearchResultsPartsPoster", this.iSearchResultsPartsPoster) ;
			info.AddValue("iSearchResultsPartsGroups", this.iSearchResultsPartsGroups) ;
			info.AddValue("iSearchResultsPartsAge", this.iSearchResultsPartsAge) ;

			// Mainform
			info.AddValue("bIsWindowMaximized", this.bIsWindowMaximized) ;
			info.AddValue("bIsWindowMinimized", this.bIsWindowMinimized) ;

			// Niouzes sauvegardées au préalable dans RestrictedData
			info.AddValue("bSwitchFirsTabWhenNzbDl", this.bSwitchFirsTabWhenNzbDl) ;

			info.AddValue("iWindowWidth", this.iWindowWidth) ;
			info.AddValue("iWindowHeight", this.iWindowHeight) ;

			info.AddValue("iIdxSearchResultsPerPage", this.iIdxSearchResultsPerPage) ;
			info.AddValue("iIdxSearchMaxAge", this.iIdxSearchMaxAge) ;

			//Onglet des serveurs
			info.AddValue("iServerInfosCol0Width", this.iServerInfosCol0Width) ;
			info.AddValue("iServerInfosCol1Width", this.iServerInfosCol1Width) ;

			//Onglet des tâches
			info.AddValue("iSplitterInfosDistance", this.iSplitterInfosDistance) ;
			
			info.AddValue("iTasksInfosStatus", this.iTasksInfosStatus) ;
			info.AddValue("iTasksInfosSubject", this.iTasksInfosSubject) ;
			info.AddValue("iTasksInfosProgress", this.iTasksInfosProgress) ;
			info.AddValue("iTasksInfosBytes", this.iTasksInfosBytes) ;
			info.AddValue("iTasksInfosDate", this.iTasksInfosDate) ;
			info.AddValue("iTasksInfosAlerts", this.iTasksInfosAlerts) ;

			// Manquait dans la branche principale
			info.AddValue("iTasksInfosResumeStatus", this.iTasksInfosResumeStatus) ;
			info.AddValue("iTasksInfosResumeSubject", this.iTasksInfosResumeSubject) ;
			info.AddValue("iTasksInfosResumeProgress", this.iTasksInfosResumeProgress) ;
			info.AddValue("iTasksInfosResumeBytes", this.iTasksInfosResumeBytes) ;
			info.AddValue("iTasksInfosResumeAlerts", this.iTasksInfosResumeAlerts) ;
			info.AddValue("iTasksInfosResumeCategory", this.iTasksInfosResumeCategory) ;

			info.AddValue("bDecodingPriorityHigh", this.bDecodingPriorityHigh) ;

			// Onglet Perf
			info.AddValue("iThreadInfosNumber", this.iThreadInfosNumber) ;
			info.AddValue("iThreadInfosServer", this.iThreadInfosServer) ;
			info.AddValue("iThreadInfosDesc", this.iThreadInfosDesc) ;
			info.AddValue("iThreadInfosSpeed", this.iThreadInfosSpeed) ;
			info.AddValue("iSplitterThreadsDistance", this.iSplitterThreadsDistance) ;

			// These are written here but read in the constructor's Resume try block. Lookup is by
			// name, so the different position does not matter.
			info.AddValue("bSwitchTaskNzb", this.bSwitchTaskNzb) ;
			info.AddValue("bChkServerActivateInfos", this.bChkServerActivateInfos) ;
			info.AddValue("bChkThreadsActivateInfos", this.bChkThreadsActivateInfos) ;

			// Onglet Poster
			info.AddValue("iPosterMaxNbLines", this.iPosterMaxNbLines) ;
			info.AddValue("iPosterServerIndex", this.iPosterServerIndex) ;
			info.AddValue("strPosterSubjectName", this.strPosterSubjectName) ;
			info.AddValue("strPosterNewsgroup", this.strPosterNewsgroup) ;
			info.AddValue("strPosterFrom", this.strPosterFrom) ;
			info.AddValue("strPosterNickname", this.strPosterNickname) ;
			info.AddValue("strPosterReplyTo", this.strPosterReplyTo) ;
			info.AddValue("strPosterOrganization", this.strPosterOrganization) ;
			info.AddValue("strPosterDomainId", this.strPosterDomainId) ;

			info.AddValue("bPosterXNoArchive", this.bPosterXNoArchive) ;

			info.AddValue("iPosterInfosStatus", this.iPosterInfosStatus) ;
			info.AddValue("iPosterInfosFilename", this.iPosterInfosFilename) ;
			info.AddValue("iPosterInfosProgress", this.iPosterInfosProgress) ;
			info.AddValue("iPosterInfosBytes", this.iPosterInfosBytes) ;
			info.AddValue("iPosterInfosAlerts", this.iPosterInfosAlerts) ;

			info.AddValue("iPosterNbConnIndex", this.iPosterNbConnIndex) ;

			info.AddValue("strPosterNzbName", this.strPosterNzbName) ;
			info.AddValue("strPosterNzbPath", this.strPosterNzbPath) ;

			// Ajouté au dernier moment en V0.77
			info.AddValue("bShutdownSaveCfg", this.bShutdownSaveCfg) ;
			// AddValue accepts a null object, so a settings object without a shutdown
			// configuration still serializes.
			info.AddValue("oShutdown", this.oShutdown) ;
		}

		#endregion

		#region Recherches

		/// <summary>
		/// Adds a trimmed search string once and keeps only the latest 200 entries. A null argument
		/// throws from Trim before the list changes.
		/// </summary>
		public void AddSearchString(string strSearch)
		{
			// The trimmed text is both compared and stored, so " abc " and "abc" count as one
			// entry. ArrayList.Contains uses string equality, so comparison is case-sensitive.
			if (! this.arrSearchStrings.Contains(strSearch.Trim()))
			{
				// New entries go to the end. An existing entry is not moved, so a repeated search
				// keeps its old position.
				this.arrSearchStrings.Add(strSearch.Trim()) ;
			}

			// The check runs even when nothing was added and removes at most one item per call.
			// Example: with 200 entries, adding a new one gives 201, then index 0, the oldest, is
			// dropped, leaving 200. A loaded list longer than 200 shrinks by only one entry per
			// call.
			if (arrSearchStrings.Count > 200)
			{
				arrSearchStrings.RemoveAt(0) ;
			}
		}

		/// <summary>
		/// Clear empties the same ArrayList instance, so a reference obtained earlier from
		/// SearchStrings sees the empty list too.
		/// </summary>
		public void ClearSearchStrings()
		{
			this.arrSearchStrings.Clear() ;
		}

		#endregion

		#region Accesseurs Arrêt auto => après la V0.77

		/// <summary>
		/// Saved under the bShutdownSaveCfg key. Older streams leave it false.
		/// </summary>
		public bool IsShutdownSave
		{
			get {return this.bShutdownSaveCfg ;}
			set {this.bShutdownSaveCfg = value ;}
		}

		/// <summary>
		/// May return null; the setter also accepts null, and GetObjectData then writes null.
		/// </summary>
		public CShutdown ShutdownObject
		{
			get {return this.oShutdown ;}
			set {this.oShutdown = value ;}
		}

		#endregion

		#region Accesseurs Poster => après la V0.77

		public string PosterNzbPath
		{
			get {return this.strPosterNzbPath ;}
			set {this.strPosterNzbPath = value ;}
		}

		public string PosterNzbName
		{
			get {return this.strPosterNzbName ;}
			set {this.strPosterNzbName = value ;}
		}

		/// <summary>
		/// Returns -1 until a value is set or loaded.
		/// </summary>
		public int PosterNbConnectionsIndex
		{
			get {return this.iPosterNbConnIndex ;}
			set {this.iPosterNbConnIndex = value ;}
		}

		public int PosterInfosStatusCol
		{
			get {return this.iPosterInfosStatus ;}
			set {this.iPosterInfosStatus = value ;}
		}

		public int PosterInfosFilenameCol
		{
			get {return this.iPosterInfosFilename ;}
			set {this.iPosterInfosFilename = value ;}
		}

		public int PosterInfosProgressCol
		{
			get {return this.iPosterInfosProgress ;}
			set {this.iPosterInfosProgress = value ;}
		}

		public int PosterInfosBytesCol
		{
			get {return this.iPosterInfosBytes ;}
			set {this.iPosterInfosBytes = value ;}
		}

		public int PosterInfosAlertsCol
		{
			get {return this.iPosterInfosAlerts ;}
			set {this.iPosterInfosAlerts = value ;}
		}

		public bool PosterXNoArchive
		{
			get {return this.bPosterXNoArchive ;}
			set {this.bPosterXNoArchive = value ;}
		}

		public string PosterOrganization
		{
			get {return this.strPosterOrganization ;}
			set {this.strPosterOrganization = value ;}
		}

		public string PosterDomainId
		{
			get {return this.strPosterDomainId ;}
			set {this.strPosterDomainId = value ;}
		}

		public string PosterFrom
		{
			get {return this.strPosterFrom ;}
			set {this.strPosterFrom = value ;}
		}

		public string PosterNickname
		{
			get {return this.strPosterNickname ;}
			set {this.strPosterNickname = value ;}
		}

		public string PosterReplyTo
		{
			get {return this.strPosterReplyTo ;}
			set {this.strPosterReplyTo = value ;}
		}

		public string PosterNewsgroup
		{
			get {return this.strPosterNewsgroup ;}
			set {this.strPosterNewsgroup = value ;}
		}

		public string PosterSubjectName
		{
			get {return this.strPosterSubjectName ;}
			set {this.strPosterSubjectName = value ;}
		}

		/// <summary>
		/// Like the connection index, this returns -1 until a value is set or loaded.
		/// </summary>
		public int PosterServerIndex
		{
			get {return this.iPosterServerIndex ;}
			set {this.iPosterServerIndex = value ;}
		}

		public int PosterMaxNbLines
		{
			get {return this.iPosterMaxNbLines ;}
			set {this.iPosterMaxNbLines = value ;}
		}

		#endregion

		#region Accesseurs Niouzes sauvegardées au préalable dans RestrictedData

		/// <summary>
		/// The backing field and its key are spelled "bSwitchFirsTabWhenNzbDl". Existing streams
		/// depend on that exact key.
		/// </summary>
		public bool SwitchToFirstTabWhenNzbDownloaded
		{
			get {return this.bSwitchFirsTabWhenNzbDl ;}
			set {this.bSwitchFirsTabWhenNzbDl = value ;}
		}

		#endregion

		#region Accesseurs Recherche

		/// <summary>
		/// Read-only property, but it returns the live list. Callers can add or remove items
		/// directly, bypassing the trimming, duplicate check and 200-entry cap of AddSearchString.
		/// </summary>
		public ArrayList SearchStrings
		{
			get {return this.arrSearchStrings ;}
		}

		#endregion

		#region Accesseurs Onglet Logs

		public int LogsType
		{
			get {return this.iLogsType ;}
			set {this.iLogsType = value ;}
		}

		public int LogsDate
		{
			get {return this.iLogsDate ;}
			set {this.iLogsDate = value ;}
		}

		public int LogsFilename
		{
			get {return this.iLogsFilename ;}
			set {this.iLogsFilename = value ;}
		}

		public int LogsMessage
		{
			get {return this.iLogsMessage ;}
			set {this.iLogsMessage = value ;}
		}

		#endregion

		#region Accesseurs Onglet Historique

		public int HistoDateAdd
		{
			get {return this.iHistoDateAdd ;}
			set {this.iHistoDateAdd = value ;}
		}

		/// <summary>
		/// Backed by iHistoDlName, whose name is used as the serialization key.
		/// </summary>
		public int HistoDownloadName
		{
			get {return this.iHistoDlName ;}
			set {this.iHistoDlName = value ;}
		}

		public int HistoDateEnd
		{
			get {return this.iHistoDateEnd ;}
			set {this.iHistoDateEnd = value ;}
		}

		#endregion

		#region Accesseurs Onglet Recherche

		public int SearchResultsSubject
		{
			get {return this.iSearchResultsSubject ;}
			set {this.iSearchResultsSubject = value ;}
		}

		public int SearchResultsSize
		{
			get {return this.iSearchResultsSize ;}
			set {this.iSearchResultsSize = value ;}
		}

		public int SearchResultsPartsAvailable
		{
			get {return this.iSearchResultsPartsAvailable ;}
			set {this.iSearchResultsPartsAvailable = value ;}
		}

		/// <summary>
		/// Backed by iSearchResultsPartsPoster. The same mapping applies to Groups and Age below.
		/// </summary>
		public int SearchResultsPoster
		{
			get {return this.iSearchResultsPartsPoster ;}
			set {this.iSearchResultsPartsPoster = value ;}
		}

		public int SearchResultsGroups
		{
			get {return this.iSearchResultsPartsGroups ;}
			set {this.iSearchResultsPartsGroups = value ;}
		}

		public int SearchResultsAge
		{
			get {return this.iSearchResultsPartsAge ;}
			set {this.iSearchResultsPartsAge = value ;}
		}

		#endregion

		#region Accesseurs Onglet perf

		/// <summary>
		/// Backed by a mandatory key read with the perf values.
		/// </summary>
		public int SplitterThreadsDistance
		{
			get {return this.iSplitterThreadsDistance ;}
			set {this.iSplitterThreadsDistance = value ;}
		}

		public int ThreadInfosNumber
		{
			get {return this.iThreadInfosNumber ;}
			set {this.iThreadInfosNumber = value ;}
		}

		public int ThreadInfosServer
		{
			get {return this.iThreadInfosServer ;}
			set {this.iThreadInfosServer = value ;}
		}

		public int ThreadInfosDesc
		{
			get {return this.iThreadInfosDesc ;}
			set {this.iThreadInfosDesc = value ;}
		}

		public int ThreadInfosSpeed
		{
			get {return this.iThreadInfosSpeed ;}
			set {this.iThreadInfosSpeed = value ;}
		}

		#endregion

		#region Accesseurs mainform

		// MainForm dims/infos

		public bool IsWindowMaximized
		{
			get {return this.bIsWindowMaximized ;}
			set {this.bIsWindowMaximized = value ;}
		}

		public bool IsWindowMinimized
		{
			get {return this.bIsWindowMinimized ;}
			set {this.bIsWindowMinimized = value ;}
		}

		/// <summary>
		/// Returns 1024 unless a value is set or loaded.
		/// </summary>
		public int WindowWidth
		{
			get {return this.iWindowWidth ;}
			set {this.iWindowWidth = value ;}
		}

		public int WindowHeight
		{
			get {return this.iWindowHeight ;}
			set {this.iWindowHeight = value ;}
		}

		// ----------------------------------------------

		// MainForm filtres/filtages

		public int IdxSearchResultsPerPage
		{
			// Plain int stored and returned unchanged; no range check is applied here.
			get {return this.iIdxSearchResultsPerPage ;}
			set {this.iIdxSearchResultsPerPage = value ;}
		}

		public int IdxSearchMaxAge
		{
			get {return this.iIdxSearchMaxAge ;}
			set {this.iIdxSearchMaxAge = value ;}
		}
		
		// ----------------------------------------------

		//Onglet des serveurs
		public int ServerInfosCol0Width
		{
			// Column 0 of the servers tab, persisted under iServerInfosCol0Width.
			get {return this.iServerInfosCol0Width ;}
			set {this.iServerInfosCol0Width = value ;}
		}

		public int ServerInfosCol1Width
		{
			get {return this.iServerInfosCol1Width ;}
			set {this.iServerInfosCol1Width = value ;}
		}

		// ----------------------------------------------

		// Onglet tâches

		public int SplitterInfosDistance
		{
			// The only splitter value for the tasks tab. Its key is mandatory when loading.
			get {return this.iSplitterInfosDistance ;}
			set {this.iSplitterInfosDistance = value ;}
		}

		public int TasksInfosStatus
		{
			get {return this.iTasksInfosStatus ;}
			set {this.iTasksInfosStatus= value ;}
		}

		public int TasksInfosSubject
		{
			get {return this.iTasksInfosSubject ;}
			set {this.iTasksInfosSubject= value ;}
		}

		public int TasksInfosProgress
		{
			get {return this.iTasksInfosProgress ;}
			set {this.iTasksInfosProgress= value ;}
		}

		public int TasksInfosBytes
		{
			get {return this.iTasksInfosBytes ;}
			set {this.iTasksInfosBytes= value ;}
		}

		public int TasksInfosDate
		{
			get {return this.iTasksInfosDate ;}
			set {this.iTasksInfosDate= value ;}
		}

		public int TasksInfosAlerts
		{
			get {return this.iTasksInfosAlerts ;}
			set {this.iTasksInfosAlerts= value ;}
		}

		// Manquait dans la branche principale

		public int TasksInfosResumeStatus
		{
			get {return this.iTasksInfosResumeStatus ;}
			set {this.iTasksInfosResumeStatus= value ;}
		}

		public int TasksInfosResumeSubject
		{
			get {return this.iTasksInfosResumeSubject ;}
			set {this.iTasksInfosResumeSubject= value ;}
		}

		public int TasksInfosResumeProgress
		{
			get {return this.iTasksInfosResumeProgress ;}
			set {this.iTasksInfosResumeProgress= value ;}
		}

		public int TasksInfosResumeBytes
		{
			get {return this.iTasksInfosResumeBytes ;}
			set {this.iTasksInfosResumeBytes= value ;}
		}

		public int TasksInfosResumeAlerts
		{
			get {return this.iTasksInfosResumeAlerts ;}
			set {this.iTasksInfosResumeAlerts= value ;}
		}

		public int TasksInfosResumeCategory
		{
			get {return this.iTasksInfosResumeCategory ;}
			set {this.iTasksInfosResumeCategory= value ;}
		}

		/// <summary>
		/// Its key is required by the constructor, unlike the neighbouring Resume values.
		/// </summary>
		public bool DecodingPriorityHigh
		{
			get {return this.bDecodingPriorityHigh ;}
			set {this.bDecodingPriorityHigh = value ;}
		}

		// Le restant :

		public bool SwitchTaskNzb
		{
			// Saved with the perf values, but restored only when the whole Resume block of the
			// constructor succeeds.
			get {return this.bSwitchTaskNzb ;}
			set {this.bSwitchTaskNzb = value ;}
		}

		public bool ChkServerActivateInfos
		{
			get {return this.bChkServerActivateInfos ;}
			set {this.bChkServerActivateInfos = value ;}
		}

		/// <summary>
		/// Shares the Resume block's fallback to the default true.
		/// </summary>
		public bool ChkThreadsActivateInfos
		{
			get {return this.bChkThreadsActivateInfos ;}
			set {this.bChkThreadsActivateInfos = value ;}
		}

		#endregion
	}
}
