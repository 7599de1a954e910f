using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Resources;

namespace NewsFire.Utils
{
    /// <summary>
    /// The shutdown schedule is held by the four properties below. Each property reads and writes
    /// under a lock on this instance.
    /// </summary>
    [Serializable]
    public class CShutdown
    {
        #region "DLLImport Windows (Shutdown,...)"
	    //constant and structures needed for AdjustTokenPrivileges, 
	    //which is needed in Windows NT type OS's to shutdown 
	    //(but not Win9x type OS's) 
	    internal const int SE_PRIVILEGE_ENABLED = 0x00000002;  
	    internal const int TOKEN_QUERY =   0x00000008;  
	    internal const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;  
	    internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";  

	    //constants needed for ExitWindowsEx API call 
	    internal const int EWX_LOGOFF = 0;  
	    internal const int EWX_SHUTDOWN = 0x00000001; 
	    internal const int EWX_REBOOT = 0x00000002; 
	    internal const int EWX_FORCE = 0x00000004; 
	    internal const int EWX_POWEROFF = 0x00000008;  
	    internal const int EWX_FORCEIFHUNG =  0x00000010;  

	    //import needed API calls from Windows
	    //get a token identifying the current process for 
	    //AdjustTokenPrivileges call (NT type OS's only) 
	    [System.Runtime.InteropServices.DllImport("kernel32.dll", 
		    ExactSpelling=true)]internal static extern IntPtr GetCurrentProcess(); 
	    
	    //needed by AdjustTokenPrivileges (NT type OS's only) to get a token for 
	    //shutting down the system 
	    [System.Runtime.InteropServices.DllImport("advapi32.dll", 
		    ExactSpelling=true, SetLastError=true)]
	    internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok); 

	    //needed by AdjustTokenPrivileges (NT type OS's only) to get LUID for
	    //shutting down the system 
	    [System.Runtime.InteropServices.DllImport("advapi32.dll", 
		    SetLastError=true)]
	    internal static extern bool LookupPrivilegeValue(string host, 
		    string name, ref long pluid); 

	    //needed to shutdown NT type OS's (returns boolean, but GetLastError should be 
	    //called to be sure it worked)
	    [System.Runtime.InteropServices.DllImport("advapi32.dll", 
		    ExactSpelling=true, SetLastError=true)]
	    internal static extern bool AdjustTokenPrivileges(IntPtr htok, 
		    bool disall, ref TokPriv1Luid newst, int len, 
		    IntPtr prev, IntPtr relen); 

	    //shutdown any type of OS (returns boolean, but GetLastError should be 
	    //called to be sure it worked)
        [System.Runtime.InteropServices.DllImport("user32.dll", ExactSpelling=true, SetLastError=true)]
        internal static extern bool ExitWindowsEx(int flg, int rea); 

        //suspend or hibernate: what Application.SetSuspendState calls on Windows (Mono's does nothing)
        [System.Runtime.InteropServices.DllImport("powrprof.dll", SetLastError=true)]
        internal static extern bool SetSuspendState(bool hibernate, bool forceCritical, bool disableWakeEvent);
        #endregion

        #region "Custom Serialization"
        public CShutdown()
        {
        }

        public CShutdown(SerializationInfo info, StreamingContext ctxt)
        {
        }

        public void GetObjectData(SerializationInfo info,StreamingContext ctxt)
        {
        }

        #endregion

        /// <summary>
        /// Selects what triggers the action. With NoShutdown, ToString shows no mode.
        /// </summary>
        public enum EShutdownType
        {
            NoShutdown = 0,
            ShutdownAtDownloadsEnd = 1,
            ShutdownAtDateTime = 2,
        }

        /// <summary>
        /// Selects what happens when the trigger fires.
        /// </summary>
        public enum EShutdownMode
        {
            Shutdown = 0,
            Suspend = 1,
            Hibernate = 2,
            CloseApp = 3,
        }

        private EShutdownType eShutdownType = EShutdownType.NoShutdown;
        private EShutdownMode eShutdownMode = EShutdownMode.Shutdown;

        public EShutdownType ShutdownType
        {
            get { lock(this) { return eShutdownType; } }
            set { lock(this) { eShutdownType = value; } }
        }

        public EShutdownMode ShutdownMode
        {
            get { lock(this) { return eShutdownMode; } }
            set { lock(this) { eShutdownMode = value; } }
        }

        /// <summary>
        /// Only the time of day of this value is used when the schedule is shown. Its date part is
        /// ignored.
        /// </summary>
        private DateTime dtShutdown = DateTime.Now;    
        public DateTime TimeShutdown
        {
            get { lock(this) { return dtShutdown; } }
            set { lock(this) { dtShutdown = value; } }
        }

        /// <summary>
        /// Only the date part of this value is used when the schedule is shown. Its time of day
        /// comes from TimeShutdown.
        /// </summary>
        private DateTime dtDateShutdown = DateTime.Now;    
        public DateTime DateShutdown
        {
            get { lock(this) { return dtDateShutdown; } }
            set { lock(this) { dtDateShutdown = value; } }
        }

        private DateTime dtDateHorodate = DateTime.Now;    
        public DateTime DateHorodate
        {
            get { lock(this) { return dtDateHorodate; } }
            set { lock(this) { dtDateHorodate = value; } }
        }

        public override string ToString()
        {
            string strText = FormCyveTia._resourceManager.GetString("Programmed");

            switch(eShutdownType)
            {
                case EShutdownType.NoShutdown :
                    strText += FormCyveTia._resourceManager.GetString("ShutdownNoShutdown");
                    break;

                case EShutdownType.ShutdownAtDateTime :
                    // The shown moment joins the year, month and day of DateShutdown with the
                    // hour, minute and second of TimeShutdown. Milliseconds are dropped.
                    DateTime a = new DateTime(this.DateShutdown.Year,this.DateShutdown.Month,this.DateShutdown.Day,
                                              this.TimeShutdown.Hour,this.TimeShutdown.Minute,this.TimeShutdown.Second);
                    strText += FormCyveTia._resourceManager.GetString("ShutdownDateTime") + " (" + a.ToString() + ")";
                    break;

                case EShutdownType.ShutdownAtDownloadsEnd :
                    strText += FormCyveTia._resourceManager.GetString("ShutdownEndDownloads");
                    break;
            }

            // The mode is appended only when some trigger is set, so "no shutdown" never shows a
            // mode.
            if(eShutdownType!=EShutdownType.NoShutdown)
                switch(eShutdownMode)
                {
                    case EShutdownMode.Hibernate :
                        strText += " - " + FormCyveTia._resourceManager.GetString("ShutdownHibernateComputer");
                        break;

                    case EShutdownMode.Shutdown :
                        strText += " - " + FormCyveTia._resourceManager.GetString("ShutdownComputer");
                        break;

                    case EShutdownMode.Suspend :
                        strText += " - " + FormCyveTia._resourceManager.GetString("ShutdownSuspendComputer");
                        break;

                    case EShutdownMode.CloseApp :
                        strText += " - " + FormCyveTia._resourceManager.GetString("ShutdownCloseApp");
                        break;
                }

            return strText;
        }

        #region "Fonctions d'extinction"
        //code to perform shutdown.
        //flags - EWX_FORCE, EWX_LOGOFF, EWX_POWEROFF, EWX_REBOOT, EWX_SHUTDOWN 
	    private void DoExitWin(int flg) 
	    { 
		    // The results of the native calls below are stored in ok but never read.
		    bool ok; 
		    TokPriv1Luid tp; 

		    //Start by getting the token for this process.
		    //This is to get the necessary privileges to call ExitWindows.
		    IntPtr hproc = GetCurrentProcess(); 
		    IntPtr htok = IntPtr.Zero; 
		    // The token needs adjust rights to enable a privilege and query rights to read it.
		    // Without them, AdjustTokenPrivileges fails.
		    ok = OpenProcessToken(hproc, 
			    TOKEN_ADJUST_PRIVILEGES|TOKEN_QUERY, ref htok); 
		    // The structure carries exactly one privilege. Its LUID is filled in by
		    // LookupPrivilegeValue below.
		    tp.Count = 1; 
		    tp.Luid = 0; 
		    tp.Attr = SE_PRIVILEGE_ENABLED; 

		    // Get the LUID for the shutdown privilege. 
		    ok = LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, 
			    ref tp.Luid); 

		    // Get the shutdown privilege for this process. 
		    ok = AdjustTokenPrivileges(htok, false,
			    ref tp, 0, IntPtr.Zero,IntPtr.Zero); 

		    //now we have the privileges, call ExitWindowsEx
		    ok = ExitWindowsEx(flg,0); 
	    } 

	    //shutdown the computer.
	    public void ShutdownComputer()
	    {
		    //flags: shutdown and force,reserved 
		    DoExitWin(EWX_SHUTDOWN | EWX_FORCE );
	    }

        public void SuspendComputer()
	    {
		    // Both true arguments force the suspend without asking applications and disable wake
		    // events while suspended.
		    SetSuspendState(false,true,true);
	    }

        public void HibernateComputer()
	    {
            // These are the same arguments as for suspend, but the machine hibernates instead.
            SetSuspendState(true,true,true);
	    }
        #endregion
    }
}
