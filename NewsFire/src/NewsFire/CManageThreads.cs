/*
 * Coordinates the worker threads of a Usenet downloader and the list of loaded Nzb files they work
 * on. The constructor starts the task manager, Par2/Unrar, decoder and performance monitor
 * threads, but not the NNTP download threads, which StartNntpThreads and StartOneThread add later
 * into parallel slot arrays compacted at the front and counted by _iIdxLastThread. Every Post*
 * method wraps a request in a CTask and enqueues it on _queueNewTasks for CThreadManageTasks, and
 * NNTP threads push their work to the decoder queue. Three locks guard separate state: the NNTP
 * slot arrays, the Nzb list with its timestamp table, and the poster arrays. A 3-second timer
 * checks whether the configured shutdown condition has been reached.
 */
#region references

using System;
using System.Threading;
using ZedGraph;
using System.Collections;
using ClassLibraryNNTP.NZBParser;
using System.Timers;
using GlacialComponents.Controls;
using System.Runtime.InteropServices;
using System.Diagnostics;

using NewsFire.Utils;
using NewsFire.Data;
using System.Data.SQLite;

#endregion

namespace NewsFire
{
    /// <summary>
    /// Classe qui contient la gestion des threads NNTP
    /// </summary>
    public class CManageThreads
    {
        #region [DllImport]
        
        /// <summary>
        /// Used by the shutdown timer to bring the application's main window to the front before
        /// the shutdown step runs.
        /// </summary>
        [DllImport("user32.Dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        #endregion

        #region members

        #region moyens d'accés aux threads

        /// <summary> Variables d'accées aux threads</summary>
        public const int C_iNbMaxThreads = 150;

        /// <summary> Nb de valeurs pour moyenner le débit de DL </summary>
        public const int C_iNbAvgDlSpeed = 3;

        /// <summary> Nb de threads de décodage </summary>
        public const int C_iNbDecoder = 2;

        /// <summary>
        /// Guards _tabObjThreadNntp, _tabThreadNntp and writes to _iIdxLastThread; every method
        /// that reads or shifts NNTP slots takes it.
        /// </summary>
        private object oSyncNntpThreadAccess = new object();	// MonitorLock
        /// <summary>
        /// Guards _arrNzb and _hashNzbHorodate together, so both always hold the same Nzb objects.
        /// </summary>
        private object oSyncArrNzbAccess = new object();
        /// <summary>
        /// Guards the poster arrays and _iNbThreadsPoster, so starting and stopping posters cannot
        /// interleave.
        /// </summary>
        private object oSyncPoster = new object();

        // Threads de News
        private int _iNbThreadsPoster = 0;
        /// <summary>
        /// StartThreadsPoster needs its thread count to be at most this, since it writes into
        /// arrays of this size without checking.
        /// </summary>
        public const int C_iNbMaxThreadsPoster = 10;
        /// <summary>
        /// Filled from index 0 up to _iNbThreadsPoster - 1; the slots past that stay null.
        /// </summary>
        private CThreadPoster[] _tabObjThreadPoster = new CThreadPoster[C_iNbMaxThreadsPoster];
        private Thread[] _tabThreadPoster = new Thread[C_iNbMaxThreadsPoster];

        /// <summary> Tableau des Threads </summary>
        private CThreadNntp[] _tabObjThreadNntp = new CThreadNntp[C_iNbMaxThreads];
        /// <summary>
        /// Parallel to _tabObjThreadNntp: slot i holds the Thread running the ThreadRun of the
        /// object in the same slot, and both are set and cleared together.
        /// </summary>
        private Thread[] _tabThreadNntp = new Thread[C_iNbMaxThreads];

        /// <summary> Threads de décodage }</summary>
        private CThreadDecoder[] _tabObjThreadDecoder = new CThreadDecoder[C_iNbDecoder];
        /// <summary>
        /// Each decoder thread runs one CThreadDecoder, and all of them read the shared
        /// _queueDecodeTasks.
        /// </summary>
        private Thread[] _threadDecoder = new Thread[C_iNbDecoder];

        // gestion ressources
        /// <summary> Nb de threads en cours </summary>
        private volatile int _iIdxLastThread = 0;

        // objet pour la gestion des tâches 
        private ArrayQueue _queueNewTasks = new ArrayQueue();
        /// <summary>
        /// Shared by all decoder threads and every NNTP thread; the NNTP threads receive it when
        /// they are created in StartOneThread.
        /// </summary>
        private ArrayQueue _queueDecodeTasks = new ArrayQueue();

        #endregion

        #region variables de monitoring

        // pointeur sur structure Nzb active
        private ArrayList _arrNzb = new ArrayList();

        // timer d'actualisation
        /// <summary> Timer de réactualisation </summary>
        private System.Timers.Timer _timerShutdown;
        /// <summary> Constante du Timer en ms </summary>
        public const int C_TimerInterval = 3000;

        /// <summary> Tableau des vitesses de DL </summary>
        long[] _arrAvgDlSpeed = new Int64[C_iNbAvgDlSpeed];

        /// <summary> Indice actuel dans le tableau des vitesses de DL </summary>
        private int _iIdxAvgDlSpeed = 0;
        #endregion

        /// <summary>
        /// Maps each loaded CNzbFiles to the DateTime of its last recorded activity, or null until
        /// updateHorodateNzb sets one; the shutdown check reads it to find the newest activity.
        /// </summary>
        private Hashtable _hashNzbHorodate = new Hashtable();
        #region threads de gestion

        /// <summary>
        /// Consumes _queueNewTasks, which it receives with this manager in the constructor.
        /// </summary>
        private CThreadManageTasks _oManageTasks;
        private Thread _threadManageTasks;

        /// <summary>
        /// Created with the graph control and reachable through PerformanceMonitor.
        /// </summary>
        private CThreadPerformanceMonitor _oManagePerformanceMonitor;
        private Thread _threadPerformanceMonitor;

        #endregion

        /// <summary>
        /// Takes its work from GetNextNzbToRepairExtract and shows its status on the first row
        /// added to the status list.
        /// </summary>
        private CThreadPar2Unrar _oPar2Unrar;
        private Thread _threadPar2Unrar;

        // données de l'interface graphique à modifier quand il faut
        private GlacialComponents.Controls.GlacialList _oGlacialThreadStatus = null;

        public bool _bIsShutdownSaved = false;
        #endregion

        #region properties

        /// <summary>
        /// Propriété retournant la liste des fichiers Nzb chargés
        /// </summary>
        public ArrayList ArrayNzb
        {
            // The lock is held only while the reference is fetched; callers get the live list
            // itself, not a copy.
            get
            {
                Monitor.Enter(oSyncArrNzbAccess);
                try
                {
                    return _arrNzb;
                }
                finally
                {
                    Monitor.Exit(oSyncArrNzbAccess);
                }
            }
        }

        /// <summary>
        /// Renvoi le nombre de thread NNTP actif
        /// </summary>
        public int NntpThreadsCount
        {
            // Read without a lock; the field is volatile so this read sees the latest count
            // written under oSyncNntpThreadAccess.
            get { return _iIdxLastThread; }
        }

        /// <summary>
        /// Renvoi la queue de tâches de décodage
        /// </summary>
        public ArrayQueue DecoderQueue
        {
            get { return _queueDecodeTasks; }
        }

        /// <summary>
        /// Renvoi le thread de monitoring des performances
        /// </summary>
        public CThreadPerformanceMonitor PerformanceMonitor
        {
            get { return _oManagePerformanceMonitor; }
        }
        #endregion

        #region construction/destruction

        /// <summary>
        /// Constructeur de la classe CManageThreads
        /// </summary>
        /// <param name="oGlacialThreadStatus"> objet Glacial de l'interface graphique pour l'affichage de détail </param>
        /// <param name="oGraph"> objet graphique de l'interface graphique pour l'affichage de détail </param>
        public CManageThreads(GlacialComponents.Controls.GlacialList oGlacialThreadStatus, ZedGraph.ZedGraphControl oGraph)
        {
            // Kept so that NNTP thread starts and aborts can add and remove their own status rows.
            _oGlacialThreadStatus = oGlacialThreadStatus;

            // thread de gestion des tâches
            _oManageTasks = new CThreadManageTasks(_queueNewTasks, this);
            // The task manager starts first, so tasks enqueued by the Post* methods right after
            // construction have a consumer.
            _threadManageTasks = new Thread(new ThreadStart(_oManageTasks.ThreadRun));
            _threadManageTasks.Start();

            // initialisation du thread de décodage
            GLItem oGLItem;
            // The Par2/Unrar row is added before any NNTP thread exists, so it is the first row in
            // the status list.
            oGLItem = oGlacialThreadStatus.Items.Add("");
            _oPar2Unrar = new CThreadPar2Unrar(this, oGLItem);
            _threadPar2Unrar = new Thread(new ThreadStart(_oPar2Unrar.ThreadRun));
            _threadPar2Unrar.Start();

            // C_iNbDecoder (2) decoder threads are started, each with its own CThreadDecoder on
            // the same decode queue.
            for (int i = 0; i < C_iNbDecoder; i++)
            {
                _tabObjThreadDecoder[i] = new CThreadDecoder(_queueDecodeTasks, this);
                _threadDecoder[i] = new Thread(new ThreadStart(_tabObjThreadDecoder[i].ThreadRun));
                _threadDecoder[i].Start();
            }

            // thread de monitoring des performances
            _oManagePerformanceMonitor = new CThreadPerformanceMonitor(this, oGraph);
            _threadPerformanceMonitor = new Thread(new ThreadStart(_oManagePerformanceMonitor.ThreadRun));
            _threadPerformanceMonitor.Start();

            // initialisation du timer de shutdown
            _timerShutdown = new System.Timers.Timer(C_TimerInterval);
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so OnTimedShutdownEvent
            // runs alongside the worker threads and the UI.
            _timerShutdown.Elapsed += new ElapsedEventHandler(OnTimedShutdownEvent);
            _timerShutdown.Enabled = true;
        }

        // evenement sur le timer de shutdown
        private void OnTimedShutdownEvent(Object source, ElapsedEventArgs e)
        {
            // Stops the timer for the whole run, so a modal dialog or a slow abort below cannot
            // cause overlapping ticks; the last line turns it back on. oldestDate uses year 1970
            // as "no timestamp found yet".
            DateTime dtNow = DateTime.Now;
            DateTime oldestDate = new DateTime(1970, 1, 1);
            bool bTimeOk = false;
            bool bIsComplete = false;
            _timerShutdown.Enabled = false;

            // Each case sets bIsComplete only when its own shutdown condition holds; NoShutdown
            // leaves it false.
            switch (_oShutdown.ShutdownType)
            {
                case CShutdown.EShutdownType.NoShutdown:
                    break;

                case CShutdown.EShutdownType.ShutdownAtDateTime:
                    {
                        // Fires only on the configured calendar day, once the time of day is past
                        // the configured time. Example: date set to the 5th at 22:00 makes a tick
                        // at 22:00:02 on the 5th complete, while a tick at 23:00 on the 4th does
                        // not.
                        if (dtNow.TimeOfDay.Ticks > _oShutdown.TimeShutdown.TimeOfDay.Ticks &&
                            dtNow.Day == _oShutdown.DateShutdown.Day &&
                            dtNow.Month == _oShutdown.DateShutdown.Month &&
                            dtNow.Year == _oShutdown.DateShutdown.Year)
                        {
                            bIsComplete = true;
                        }
                    }
                    break;

                case CShutdown.EShutdownType.ShutdownAtDownloadsEnd:
                    {
                        // True while any Nzb still needs downloading or repair/extract; computed
                        // before the lock is taken, and the lock is re-entrant in any case.
                        bTimeOk = IsNzbToFinish();

                        Monitor.Enter(oSyncArrNzbAccess);
                        try
                        {
                            // With no Nzb loaded, break leaves the switch and bIsComplete stays
                            // false; the finally block still releases the lock.
                            if (_arrNzb.Count == 0)
                                break;

                            bIsComplete = true;

                            // Despite its name, oldestDate ends up holding the most recent
                            // non-null timestamp: a value replaces it whenever it is later.
                            // Example: timestamps 10:00 and 10:05 leave 10:05.
                            foreach (CNzbFiles oNzb in _arrNzb)
                            {
                                if (_hashNzbHorodate[oNzb] != null
                                    && (oldestDate.Year == 1970 || DateTime.Compare(oldestDate, (DateTime)_hashNzbHorodate[oNzb]) < 0))
                                {
                                    oldestDate = (DateTime)_hashNzbHorodate[oNzb];
                                }
                            }
                            // && binds tighter than ||, so completion is cancelled when work
                            // remains, or when a timestamp was found and the newest one is earlier
                            // than _oShutdown.DateHorodate.
                            if (oldestDate.Year != 1970
                                && DateTime.Compare(oldestDate, _oShutdown.DateHorodate) < 0
                                || bTimeOk)
                            {
                                bIsComplete = false;
                            }
                        }
                        finally
                        {
                            Monitor.Exit(oSyncArrNzbAccess);
                        }
                    }
                    break;
            }

            if (bIsComplete)
            {
                // définit la fenêtre de cyvetia au premier plan
                Process[] process = Process.GetProcessesByName(FormCyveTia._strAppTitle);
                if (process.Length > 0)
                {
                    SetForegroundWindow(process[0].MainWindowHandle);
                }
                CShutdown.EShutdownMode previousShutdownMode;

                // définition d'une variable servant pour le dernier test.
                previousShutdownMode = _oShutdown.ShutdownMode;


                // Without the confirmation popup, the download threads are aborted before
                // configureShutdown and restarted afterwards with the current pause state, unless
                // the mode is CloseApp.
                if (CCyveTiaConfigurationDB.getInstance().PopupBeforeShutdown == false)
                {
                    AbortNntpThreads(); // arrêt de tous les threads

                    FormShutdownConfirm.configureShutdown(_oShutdown, this);

                    if (!(_oShutdown.ShutdownMode == CShutdown.EShutdownMode.CloseApp))
                    {
                        StartNntpThreads(FormCyveTia._bIsAppliPaused);
                    }
                }
                else
                {
                    // With the popup enabled, the dialog receives _oShutdown by ref, so it can
                    // replace the object this field points to.
                    FormShutdownConfirm oForm = new FormShutdownConfirm(this, ref _oShutdown);
                    oForm.ShowDialog();
                }
                // Both values are reset after any shutdown step, so the condition fires once and
                // must be configured again to fire again.
                _oShutdown.ShutdownMode = CShutdown.EShutdownMode.Shutdown;

                _oShutdown.ShutdownType = CShutdown.EShutdownType.NoShutdown;

                // Ce test permet d'activer le changement d'icône uniquement s'il n'y avait pas d'arret d'urgence (RàZ der)
                if (!(previousShutdownMode == CShutdown.EShutdownMode.CloseApp))
                {
                    FormCyveTia._oRefForm.SetShutdownIconsAndMessage();
                }
            }

            // Re-enabled on every path, including NoShutdown, so checks go on every
            // C_TimerInterval ms.
            _timerShutdown.Enabled = true;
        }

        /// <summary>
        /// on arrete les thread et on les remet à jour avec les nouveaux parametres
        /// </summary>
        public void UpdateParams(bool bIsPaused)
        {
            // Aborting first empties every NNTP slot; StartNntpThreads then rebuilds one thread
            // per connection of each active server with the current settings.
            AbortNntpThreads();
            StartNntpThreads(bIsPaused);
        }

        #endregion

        #region méthodes sur les threads NNTP

        #region Gestion du monitoring à partir des VUs / Threads / Performance Monitoring

        /// <summary>
        /// Obtention des informations utiles pour le calcul de la moyenne de débit des threads NNTP
        /// </summary>
        /// <returns></returns>
        public long GetAverageDownloadSpeed(ref ArrayList arrServersSpeed)
        {
            // Each thread's AverageDownloadSpeed is added to the overall total and also to the
            // entry in arrServersSpeed for its server's Id.
            long iSpeed = 0;

            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                for (int i = 0; i < _iIdxLastThread; i++)
                {
                    if (_tabObjThreadNntp[i] != null)
                    {
                        iSpeed += _tabObjThreadNntp[i].AverageDownloadSpeed;

                        CServer server = _tabObjThreadNntp[i].Server; ;
                        if (server != null)
                        {
                            bool hasBeenFoundInArray = false;
                            // Entries already in the caller's list are added to, not replaced, so
                            // the caller must pass an empty list to get per-server figures for
                            // this call only.
                            foreach (object o in arrServersSpeed)
                            {
                                CServerSpeed serverSpeed = (CServerSpeed)o;
                                if (serverSpeed.ServerID == server.Id)
                                {
                                    serverSpeed.Speed += _tabObjThreadNntp[i].AverageDownloadSpeed;
                                    hasBeenFoundInArray = true;

                                }
                            }
                            if (!hasBeenFoundInArray)
                            {
                                // The first thread seen for a server creates its entry, with the
                                // server's nickname and address as the display name and the
                                // server's colour.
                                CServerSpeed serverSpeed = new CServerSpeed();
                                serverSpeed.ServerID = server.Id;
                                serverSpeed.ServerName = server.Nickname + " (" + server.ServerAddress + ")";
                                serverSpeed.Speed = _tabObjThreadNntp[i].AverageDownloadSpeed;
                                serverSpeed.Color = server.Color;
                                arrServersSpeed.Add(serverSpeed);
                            }
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }

            // stockage dans tableau
            _arrAvgDlSpeed[_iIdxAvgDlSpeed] = iSpeed;
            _iIdxAvgDlSpeed = (_iIdxAvgDlSpeed + 1) % C_iNbAvgDlSpeed;

            iSpeed = 0;
            for (int i = 0; i < C_iNbAvgDlSpeed; i++)
                iSpeed += _arrAvgDlSpeed[i];

            // Integer division; the fraction is dropped, so totals 1, 1 and 0 give 0.
            return iSpeed / C_iNbAvgDlSpeed;
        }

        /// <summary>
        /// valeur à changer suivant le nb de threads actifs
        /// </summary>
        /// <param name="lValue"></param>
        public void LimitBandwidth(long lValue)
        {
            long lThreadValue;
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                // The limit is divided by the thread count plus one, which also keeps the division
                // valid with no threads. Example: 900 with 2 threads gives each thread 300; with 0
                // threads nothing is set.
                lThreadValue = lValue / (_iIdxLastThread + 1);
                for (int i = 0; i < _iIdxLastThread; i++)
                {
                    _tabObjThreadNntp[i].LimitBandwidth = lThreadValue;
                }
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
        }
        #endregion

        /// <summary>
        /// Calcul de la presence de fichiers Nzb chargé dans la queue
        /// </summary>
        /// <returns></returns>
        public bool IsDownloadsQueuedToThreads()
        {
            int count = 0;
            // Reads the CTaskQueue singleton, not _queueNewTasks, so only tasks that have reached
            // that queue count.
            count = CTaskQueue.getInstance().Count;
            return (count > 0);
        }


        /// <summary>
        /// vide tout ce qui reste à downloader avec les threads..
        /// </summary>
        public void ClearDownloadsQueuedToThreads(bool bIsPaused)
        {
            // Waits one second before clearing the shared task queue.
            Thread.Sleep(1000);
            CTaskQueue.getInstance().ClearList();

            Monitor.Enter(oSyncArrNzbAccess);
            try
            {
                // The list and the timestamp table are cleared together under the Nzb lock so they
                // stay in step.
                _arrNzb.Clear();
                _hashNzbHorodate.Clear();
            }
            finally
            {
                Monitor.Exit(oSyncArrNzbAccess);
            }
            // Removes the saved batch from the database, so the cleared downloads are not restored
            // from it.
            CManageDatabase.GetCyveTiaManageDb().DeleteBatch();

            // Adds threads for every connection of each active server on top of those counted in
            // _iIdxLastThread, up to the C_iNbMaxThreads cap.
            StartNntpThreads(bIsPaused);
        }

        /// <summary>
        /// Efface les dossiers des Nzb non terminés.
        /// </summary>
        public void DeleteAllDownloadedFiles()
        {
            string strDownloadDir = CCyveTiaConfigurationDB.getInstance().DownloadDir;

            Monitor.Enter(oSyncArrNzbAccess);
            try
            {
                foreach (CNzbFiles oNzbFile in _arrNzb)
                {
                    // Only incomplete Nzbs lose their folder; completed downloads are kept.
                    if (!oNzbFile.IsComplete)
                    {
                        string strNzbDir = strDownloadDir + System.IO.Path.DirectorySeparatorChar + oNzbFile.SeparatedFolderName;
                        try
                        {
                            // Deletes the folder recursively; any exception, such as a missing
                            // folder, is ignored, so the loop moves on to the next Nzb.
                            System.IO.Directory.Delete(strNzbDir, true);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(oSyncArrNzbAccess);
            }
        }
        /// <summary>
        /// Pause les threads NNTP actifs
        /// </summary>
        public void PauseThreads()
        {
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                // Sets the flag on each of the first _iIdxLastThread slots; the thread itself is
                // not suspended here.
                for (int i = 0; i < _iIdxLastThread; i++)
                {
                    _tabObjThreadNntp[i].PauseThread = true;
                }
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
        }

        /// <summary>
        /// Relance les threads NNTP actifs
        /// </summary>
        public void ResumeThreads()
        {
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                for (int i = 0; i < _iIdxLastThread; i++)
                {
                    _tabObjThreadNntp[i].PauseThread = false;
                }
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
        }

        /// <summary>
        /// Pause le thread NNTP iIdxThread
        /// </summary>
        /// <param name="iIdxThread"> index du thread, @see StartOneThread </param>
        public void PauseThread(int iIdxThread)
        {
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                // This index is 1-based: 1 selects slot 0 and _iIdxLastThread selects the last
                // slot; 0 or anything larger returns without change.
                if (iIdxThread <= 0 || iIdxThread > _iIdxLastThread)
                    return;
                _tabObjThreadNntp[iIdxThread - 1].PauseThread = true;
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
        }

        /// <summary>
        /// Relance le thread NNTP iIdxThread
        /// </summary>
        /// <param name="iIdxThread"> index du thread, @see StartOneThread </param>
        public void ResumeThread(int iIdxThread)
        {
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                // Same 1-based check as PauseThread: 1 maps to slot 0.
                if (iIdxThread <= 0 || iIdxThread > _iIdxLastThread)
                    return;
                _tabObjThreadNntp[iIdxThread - 1].PauseThread = false;
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
        }

        /// <summary>
        /// Stops every worker in turn: posters, NNTP threads, decoders, Par2/Unrar, task manager
        /// and performance monitor. Each Join blocks until that thread ends, so this returns only
        /// after all of them have exited.
        /// </summary>
        public void Shutdown()
        {
            StopThreadsPoster();
            AbortNntpThreads();
            for (int i = 0; i < C_iNbDecoder; i++)
            {
                // Decoders stop on their own flag, and each is joined before the next one is
                // signalled.
                _tabObjThreadDecoder[i].StopThread = true;
                _threadDecoder[i].Join();
            }
            _oPar2Unrar.StopThread = true;
            _threadPar2Unrar.Join();

            _oManageTasks.StopThread = true;
            _threadManageTasks.Join();

            _oManagePerformanceMonitor.StopThread = true;
            _threadPerformanceMonitor.Join();
        }

        /// <summary>
        /// Démarre un thread NNTP pour chaque serveur "actif" de la liste des serveurs
        /// </summary>
        public void StartNntpThreads(bool bIsPaused)
        {
            // Each server gets one thread per configured connection. Example: two active servers
            // with 4 and 2 connections start 6 threads, each with its own Clone of the server.
            ArrayList arrServ = CManageServers.getInstance().GetActiveServers();
            foreach (CServer oServ in arrServ)
            {
                for (int j = 0; j < oServ.ServerNbConnections; j++)
                {
                    // StartOneThread ignores requests past C_iNbMaxThreads (150), so any extra
                    // connections are dropped without notice.
                    StartOneThread(oServ.Clone(), bIsPaused);
                }
            }
        }

        /// <summary>
        /// Stoppe tous les threads NNTP actifs
        /// </summary>
        public void StopNntpThreads()
        {
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                // _iIdxLastThread is reset only after the loop, so StopThread's range check
                // accepts every index from 0 to the old count - 1.
                for (int i = 0; i < _iIdxLastThread; i++)
                {
                    // Cooperative stop: StopThread sets the thread's flag and joins it, unlike
                    // AbortNntpThreads, which aborts.
                    StopThread(i);
                }
                _iIdxLastThread = 0;
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
        }

        /// <summary>
        /// Stoppe tous les threads NNTP actifs
        /// </summary>
        public void AbortNntpThreads()
        {
            GLItem oGLItem;
            CNntpSegment oNntpSegment;
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                // Each slot's status row and current segment are read before the abort, because
                // the slot is cleared afterwards.
                for (int i = 0; i < _iIdxLastThread; i++)
                {
                    oGLItem = null;
                    oNntpSegment = null;
                    if (_tabObjThreadNntp[i] != null)
                    {
                        oGLItem = _tabObjThreadNntp[i].GLItem;
                        oNntpSegment = _tabObjThreadNntp[i].CurrentSegment;
                    }
                    // Abort is followed by Join, so the thread has ended before its segment is
                    // reset and its slot cleared.
                    _tabThreadNntp[i].Abort();
                    _tabThreadNntp[i].Join();

                    if (oGLItem != null)
                    {
                        _oGlacialThreadStatus.Items.Remove(oGLItem);
                    }

                    if (oNntpSegment != null)
                    {
                        // Clears every state flag of the interrupted segment and marks its file as
                        // not assembled, so the segment counts as not downloaded again.
                        oNntpSegment.Assemblied = false;
                        oNntpSegment.IsMissing = false;
                        oNntpSegment.IsCrcFailed = false;
                        oNntpSegment.IsDownloadedOk = false;
                        oNntpSegment.File.PartsAssemblied = false;
                    }

                    _tabThreadNntp[i] = null;
                    _tabObjThreadNntp[i] = null;
                }

                // Every slot has been emptied, so the count returns to 0 and new threads fill from
                // slot 0.
                _iIdxLastThread = 0;
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
        }

        /// <summary>
        /// Stoppe les threads NNTP d'un serveur
        /// </summary>
        public void AbortNntpServerThreads(string strNickname)
        {
            GLItem oGLItem;
            CNntpSegment oNntpSegment;
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                // Removing a slot moves every later slot down by one; i is decremented afterwards
                // so the slot that moved into position i is checked too.
                for (int i = 0; i < _iIdxLastThread; i++)
                {
                    if (_tabObjThreadNntp[i] == null)
                        continue;
                    // Matched by nickname with ordinal, case-sensitive string equality;
                    // AbortNntpThread matches by server Id instead.
                    if (_tabObjThreadNntp[i].Server.Nickname.Equals(strNickname))
                    {
                        oGLItem = _tabObjThreadNntp[i].GLItem;
                        oNntpSegment = _tabObjThreadNntp[i].CurrentSegment;

                        _tabThreadNntp[i].Abort();
                        _tabThreadNntp[i].Join();

                        if (oGLItem != null)
                        {
                            _oGlacialThreadStatus.Items.Remove(oGLItem);
                        }

                        if (oNntpSegment != null)
                        {
                            oNntpSegment.Assemblied = false;
                            oNntpSegment.IsMissing = false;
                            oNntpSegment.IsCrcFailed = false;
                            oNntpSegment.IsDownloadedOk = false;
                            oNntpSegment.File.PartsAssemblied = false;
                        }

                        _tabThreadNntp[i] = null;
                        _tabObjThreadNntp[i] = null;

                        // Compacts the arrays and renumbers the moved threads. Example: slots [A,
                        // B, A] with A removed at 0 become [B, A], with B as Number 0.
                        for (int j = i; j < _iIdxLastThread - 1; j++)
                        {
                            _tabThreadNntp[j] = _tabThreadNntp[j + 1];
                            _tabObjThreadNntp[j] = _tabObjThreadNntp[j + 1];
                            _tabObjThreadNntp[j].Number = j;
                        }
                        _iIdxLastThread--;
                        i--;
                    }
                }
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
        }

        /// <summary>
        /// Stoppe un thread NNTP
        /// </summary>
        /// <param name="iIdxThread"> index du thread, @see StartOneThread </param>
        public CServer AbortNntpThread(int iIdxThread)
        {
            // Unlike PauseThread, iIdxThread here is the 0-based slot index.
            CServer oServer = null;
            GLItem oGLItem;
            CNntpSegment oNntpSegment;
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                oGLItem = null;
                oNntpSegment = null;
                if (_tabObjThreadNntp[iIdxThread] != null)
                {
                    oGLItem = _tabObjThreadNntp[iIdxThread].GLItem;
                    oServer = _tabObjThreadNntp[iIdxThread].Server;
                    oNntpSegment = _tabObjThreadNntp[iIdxThread].CurrentSegment;
                }
                _tabThreadNntp[iIdxThread].Abort();
                _tabThreadNntp[iIdxThread].Join();

                if (oGLItem != null)
                {
                    _oGlacialThreadStatus.Items.Remove(oGLItem);
                }

                if (oNntpSegment != null)
                {
                    oNntpSegment.Assemblied = false;
                    oNntpSegment.IsMissing = false;
                    oNntpSegment.IsCrcFailed = false;
                    oNntpSegment.IsDownloadedOk = false;
                    oNntpSegment.File.PartsAssemblied = false;
                }

                _tabThreadNntp[iIdxThread] = null;
                _tabObjThreadNntp[iIdxThread] = null;

                // Shifts later slots down to keep them contiguous and renumbers each moved thread
                // to its new slot.
                for (int i = iIdxThread; i < _iIdxLastThread - 1; i++)
                {
                    _tabThreadNntp[i] = _tabThreadNntp[i + 1];
                    _tabObjThreadNntp[i] = _tabObjThreadNntp[i + 1];
                    _tabObjThreadNntp[i].Number = i;
                }
                _iIdxLastThread--;

                // on regarde s'il reste des threads sur le même serveur
                for (int i = 0; i < _iIdxLastThread; i++)
                {
                    if (_tabObjThreadNntp[i].Server.Id == oServer.Id)
                    {
                        oServer = null;
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
            return oServer;
        }

        /// <summary>
        /// Démarre un thread NNTP
        /// </summary>
        /// <param name="iIdxThread"> index du thread en cours de démarrage </param>
        public void StartOneThreadFromSelectionIdx(int iIdxThread, bool bIsPaused)
        {
            CServer oServer = null;
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                // The lock is released before StartOneThread takes it again; with an empty slot,
                // null is passed on as the server.
                if (_tabObjThreadNntp[iIdxThread] != null)
                {
                    oServer = _tabObjThreadNntp[iIdxThread].Server;
                }
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
            // The new thread shares the same CServer instance as the selected one, whereas
            // StartNntpThreads gives each thread its own Clone.
            StartOneThread(oServer, bIsPaused);
        }

        /// <summary>
        /// Démarre un thread NNTP
        /// </summary>
        /// <param name="oServer"> Serveur pour lequel il faut démarrer le thread </param>
        public void StartOneThread(CServer oServer, bool bIsPaused)
        {
            GLItem oGLItem;
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                // At the cap of C_iNbMaxThreads the call returns without starting anything and
                // without an error.
                if (_iIdxLastThread < C_iNbMaxThreads)
                {
                    oGLItem = _oGlacialThreadStatus.Items.Add("");

                    // The new thread takes the next free slot, and its Number is that slot index;
                    // it gets its own status row and the shared decoder queue.
                    _tabObjThreadNntp[_iIdxLastThread] = new CThreadNntp(oServer, _queueDecodeTasks,
                                                                            _iIdxLastThread, oGLItem, bIsPaused);
                    _tabThreadNntp[_iIdxLastThread] = new Thread(new ThreadStart(_tabObjThreadNntp[_iIdxLastThread].ThreadRun));
                    _tabThreadNntp[_iIdxLastThread].Start();

                    // The count rises only after the thread has started, so other users of the
                    // lock never see a counted slot without a thread.
                    _iIdxLastThread++;
                }
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
        }

        /// <summary>
        /// Stoppe un thread NNTP
        /// </summary>
        public void StopOneThread()
        {
            GLItem oGLItem;
            Monitor.Enter(oSyncNntpThreadAccess);
            try
            {
                // Decrements the count first, so the index used is the last occupied slot; that
                // thread is then stopped by its flag and joined.
                oGLItem = _tabObjThreadNntp[_iIdxLastThread = _iIdxLastThread - 1].GLItem;
                _tabObjThreadNntp[_iIdxLastThread].StopThread = true;
                _tabThreadNntp[_iIdxLastThread].Join();
                if (oGLItem != null)
                {
                    _oGlacialThreadStatus.Items.Remove(oGLItem);
                }
            }
            finally
            {
                Monitor.Exit(oSyncNntpThreadAccess);
            }
            // The slots are cleared after the lock is released; _iIdxLastThread already excludes
            // them.
            _tabThreadNntp[_iIdxLastThread] = null;
            _tabObjThreadNntp[_iIdxLastThread] = null;
        }

        /// <summary>
        /// Stoppe un thread NNTP
        /// </summary>
        /// <param name="iIdxThread"> index du thread, @see StartOneThread </param>
        private void StopThread(int iIdxThread)
        {
            // Called from StopNntpThreads with the NNTP lock held; it takes no lock itself and
            // accepts only a 0-based index below the current count.
            if (iIdxThread < 0 || iIdxThread >= _iIdxLastThread)
                return;
            GLItem oGLItem;
            oGLItem = _tabObjThreadNntp[iIdxThread].GLItem;
            _tabObjThreadNntp[iIdxThread].StopThread = true;
            _tabThreadNntp[iIdxThread].Join();
            if (oGLItem != null)
            {
                _oGlacialThreadStatus.Items.Remove(oGLItem);
            }
            _tabThreadNntp[iIdxThread] = null;
            _tabObjThreadNntp[iIdxThread] = null;
        }
        #endregion

        #region méthodes de la queue de tâches
        /// <summary>
        /// Met un fichier Nzb dans la queue d'attente
        /// </summary>
        /// <param name="tabNzbFiles"> tableau de fichiers Nzb à tester </param>
        public void PostNzbFilesFromBatch(CNzbFiles[] tabNzbFiles)
        {
            if (null == tabNzbFiles)
                return;

            // The queue's SyncRoot is held for the whole method, and the Nzb lock is taken
            // separately for each file inside it.
            Monitor.Enter(((ICollection)_queueNewTasks).SyncRoot);
            try
            {
                ArrayList arrFiles = new ArrayList();
                Hashtable hashFilesByOrder = new Hashtable();

                long lastBatchOrder = 0;

                for (int i = 0; i < tabNzbFiles.Length; i++)
                {
                    // Null entries in the array are skipped.
                    if (null == tabNzbFiles[i])
                        continue;
                    Monitor.Enter(oSyncArrNzbAccess);
                    try
                    {
                        _arrNzb.Add(tabNzbFiles[i]);

                        // Hashtable.Add throws if the same CNzbFiles instance is already loaded;
                        // null marks "no activity recorded yet".
                        _hashNzbHorodate.Add(tabNzbFiles[i], null);
                    }
                    finally
                    {
                        Monitor.Exit(oSyncArrNzbAccess);
                    }

                    #region arrayFiles parser pour les batchs
                    // Builds an order-keyed table of files whose parts are not yet assembled,
                    // across all Nzbs of the batch.
                    foreach (CNntpFile oNntpFile in tabNzbFiles[i].ArrayFiles)
                    {

                        if (!oNntpFile.PartsAssemblied)
                        {
                            // A file whose BatchOrder is free keeps it as its key; a repeated
                            // BatchOrder is given the key after the highest one seen so far.
                            // Example: orders 1, 2 and 2 get the keys 1, 2 and 3.
                            if (!hashFilesByOrder.ContainsKey(oNntpFile.BatchOrder))
                            {
                                hashFilesByOrder.Add(oNntpFile.BatchOrder, oNntpFile);
                                if (oNntpFile.BatchOrder > lastBatchOrder)
                                {
                                    lastBatchOrder = oNntpFile.BatchOrder;
                                }
                            }
                            else
                            {
                                lastBatchOrder++;
                                hashFilesByOrder.Add(lastBatchOrder, oNntpFile);
                            }
                        }
                    }
                    #endregion

                }

                // Counts the whole Nzb list, including Nzbs loaded before this call; the database
                // batch is deleted only when the list is empty.
                if (_arrNzb.Count > 0)
                {
                    #region batch temporaire
                    ICollection keysCollection = hashFilesByOrder.Keys;
                    long[] arrKeys = new long[keysCollection.Count];
                    keysCollection.CopyTo(arrKeys, 0);
                    // Sorting the keys turns the table into a file list in batch order, and that
                    // list goes into a single GetFiles task.
                    Array.Sort(arrKeys);
                    for (int i = 0; i < arrKeys.Length; i++)
                    {
                        arrFiles.Add((CNntpFile)hashFilesByOrder[arrKeys[i]]);
                    }
                    #endregion

                    CTask oTask = new CTask();
                    oTask.CommandGetFiles(arrFiles);
                    _queueNewTasks.Enqueue(oTask);
                }
                else
                {
                    CManageDatabase.GetCyveTiaManageDb().DeleteBatch();
                }
            }
            finally
            {
                Monitor.Exit(((ICollection)_queueNewTasks).SyncRoot);
            }
        }

        // sauvegarde en base des Nzb non terminés
        public void SaveBatchDB()
        {
            ArrayList arrNzbNotComplete;
            Monitor.Enter(oSyncArrNzbAccess);
            try
            {
                // Keeps only Nzbs not yet complete; when there are none, the database is not
                // written.
                arrNzbNotComplete = new ArrayList();
                for (int i = 0; i < _arrNzb.Count; i++)
                {
                    if (!((CNzbFiles)_arrNzb[i]).IsComplete)
                    {
                        arrNzbNotComplete.Add(_arrNzb[i]);
                    }
                }
                if (arrNzbNotComplete.Count > 0)
                {
                    CManageDatabase.GetCyveTiaManageDb().SaveBatch(arrNzbNotComplete, false);
                } 
            }
            finally
            {
                Monitor.Exit(oSyncArrNzbAccess);
            }
        }

        /// <summary>
        /// Met un fichier Nzb dans la queue d'attente
        /// </summary>
        /// <param name="oFiles"> fichier Nzb à tester </param>
        public void PostNzbFiles(CNzbFiles oFiles)
        {
            // Clears the list first when every loaded Nzb is fully done, so a new Nzb after a
            // finished run starts a fresh list and a fresh duration timer.
            PurgeIfNzbFinished();
            CTask oTask;

            Monitor.Enter(oSyncArrNzbAccess);
            try
            {
                // As in PostNzbFilesFromBatch, posting an instance that is already loaded makes
                // the Hashtable.Add below throw.
                _arrNzb.Add(oFiles);

                _hashNzbHorodate.Add(oFiles, null);
            }
            finally
            {
                Monitor.Exit(oSyncArrNzbAccess);
            }
            // The database snapshot is written before the download task is queued, and it already
            // includes the new Nzb.
            SaveBatchDB();
            Monitor.Enter(((ICollection)_queueNewTasks).SyncRoot);
            try
            {
                oTask = new CTask();
                oTask.CommandGetFiles(oFiles.ArrayFiles);
                _queueNewTasks.Enqueue(oTask);
            }
            finally
            {
                Monitor.Exit(((ICollection)_queueNewTasks).SyncRoot);
            }
        }

        /// <summary>
        /// Met un fichier dans la queue d'attente
        /// </summary>
        /// <param name="oNntpFile"> fichier à tester </param>
        public void PostNntpFile(CNntpFile oNntpFile)
        {
            // Saves the incomplete Nzbs before queueing the single-file task, as PostNntpFiles and
            // PostRemoveArrNntpFile also do.
            SaveBatchDB();
            CTask oTask;
            Monitor.Enter(((ICollection)_queueNewTasks).SyncRoot);
            try
            {
                oTask = new CTask();
                oTask.CommandGetFile(oNntpFile);
                _queueNewTasks.Enqueue(oTask);
            }
            finally
            {
                Monitor.Exit(((ICollection)_queueNewTasks).SyncRoot);
            }
        }

        /// <summary>
        /// Met des fichiers dans la queue d'attente
        /// </summary>
        /// <param name="arrNntpFile"> fichiers à tester </param>
        public void PostNntpFiles(ArrayList arrNntpFile)
        {
            SaveBatchDB();
            CTask oTask;
            Monitor.Enter(((ICollection)_queueNewTasks).SyncRoot);
            try
            {
                oTask = new CTask();
                oTask.CommandGetFiles(arrNntpFile);
                _queueNewTasks.Enqueue(oTask);
            }
            finally
            {
                Monitor.Exit(((ICollection)_queueNewTasks).SyncRoot);
            }
        }

        /// <summary>
        /// Met des fichiers dans la queue d'attente
        /// </summary>
        /// <param name="arrNntpFile"> fichiers à tester </param>
        public void PostRemoveArrNntpFile(ArrayList arrNntpFile)
        {
            // The removal itself happens later, when the task manager thread runs the queued task;
            // only the current state is saved here.
            SaveBatchDB();
            CTask oTask;
            Monitor.Enter(((ICollection)_queueNewTasks).SyncRoot);
            try
            {
                oTask = new CTask();
                oTask.CommandRemoveArrFile(arrNntpFile);
                _queueNewTasks.Enqueue(oTask);
            }
            finally
            {
                Monitor.Exit(((ICollection)_queueNewTasks).SyncRoot);
            }
        }

        /// <summary>
        /// Met des fichiers dans la queue d'attente
        /// </summary>
        /// <param name="arrNntpFile"> fichiers à tester </param>
        public void PostMoveFilesToTop(ArrayList arrNntpFile)
        {
            // Reordering and play/pause tasks are queued without saving the batch to the database
            // first.
            CTask oTask;
            Monitor.Enter(((ICollection)_queueNewTasks).SyncRoot);
            try
            {
                oTask = new CTask();
                oTask.CommandMoveFilesToTop(arrNntpFile);
                _queueNewTasks.Enqueue(oTask);
            }
            finally
            {
                Monitor.Exit(((ICollection)_queueNewTasks).SyncRoot);
            }
        }

        /// <summary>
        /// Met des fichiers dans la queue d'attente
        /// </summary>
        /// <param name="arrNntpFile"> fichiers à tester </param>
        public void PostMoveFilesToBottom(ArrayList arrNntpFile)
        {
            CTask oTask;
            Monitor.Enter(((ICollection)_queueNewTasks).SyncRoot);
            try
            {
                oTask = new CTask();
                oTask.CommandMoveFilesToBottom(arrNntpFile);
                _queueNewTasks.Enqueue(oTask);
            }
            finally
            {
                Monitor.Exit(((ICollection)_queueNewTasks).SyncRoot);
            }
        }

        /// <summary>
        /// Met des fichiers dans la queue d'attente
        /// </summary>
        /// <param name="arrNntpFile"> fichiers à tester </param>
        public void PostPlayPauseFiles(ArrayList arrNntpFile)
        {
            CTask oTask;
            Monitor.Enter(((ICollection)_queueNewTasks).SyncRoot);
            try
            {
                oTask = new CTask();
                oTask.CommandPlayPauseFiles(arrNntpFile);
                _queueNewTasks.Enqueue(oTask);
            }
            finally
            {
                Monitor.Exit(((ICollection)_queueNewTasks).SyncRoot);
            }
        }

        /// <summary>
        /// Renvois les informations de téléchargement
        /// </summary>
        /// <param name="lBytesDownloaded"> les bytes dl</param>
        /// <param name="lBytesTotal"> les bytes Totaux hors fichiers paused</param>
        public void GetDownloadProgressInfos(ref long lBytesDownloaded, ref long lBytesTotal)
        {
            // Both totals are reset before summing, so the caller's previous values are ignored.
            // Example: Nzbs with 100 of 400 and 50 of 100 bytes give 150 and 500.
            lBytesTotal = lBytesDownloaded = 0;

            Monitor.Enter(oSyncArrNzbAccess);
            try
            {
                foreach (CNzbFiles oNzb in _arrNzb)
                {
                    lBytesDownloaded += oNzb.NbTotalBytesDownloaded;
                    lBytesTotal += oNzb.NbTotalBytesWithoutPausedFiles;
                }
            }
            finally
            {
                Monitor.Exit(oSyncArrNzbAccess);
            }
        }
        #endregion

        #region méthodes Nzb Finished/Not Finished
        /// <summary>
        /// renvois le prochain Nzb à repair/extract (pour le thread PAR2/UNRAR)
        /// </summary>
        /// <returns> Nzb du prochain a décompresser </returns>
        public CNzbFiles GetNextNzbToRepairExtract()
        {
            CNzbFiles oNzbFile = null;

            Monitor.Enter(oSyncArrNzbAccess);
            try
            {
                // Returns the first Nzb in load order that is downloaded but not yet repaired and
                // extracted, or null when none is.
                foreach (CNzbFiles oNzbCurrent in _arrNzb)
                {
                    if (oNzbCurrent.IsComplete && !oNzbCurrent.RepairAndExtractDone)
                    {
                        oNzbFile = oNzbCurrent;
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(oSyncArrNzbAccess);
            }

            return oNzbFile;
        }

        /// <summary>
        /// Calcul la présence de séparation de dossiers dans un fichier Nzb
        /// </summary>
        /// <param name="strSeparatedFolder">String du repertoire défini dans un fichier Nzb</param>
        /// <returns>booléen de présence de demande de Dossier</returns>
        public bool ExistSeparatedFolderInNzb(string strSeparatedFolder)
        {
            bool bRet = false;

            Monitor.Enter(oSyncArrNzbAccess);
            try
            {
                foreach (CNzbFiles oNzb in _arrNzb)
                {
                    // Ordinal, case-sensitive comparison with each loaded Nzb's folder name.
                    if (oNzb.SeparatedFolderName.Equals(strSeparatedFolder))
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(oSyncArrNzbAccess);
            }

            return bRet;
        }

        /// <summary>
        /// Calcul la présence de nzb à downloader ou à réparer/extraire dans la queue.
        /// </summary>
        /// <returns>booléen de présence de nzb à terminer</returns>
        public bool IsNzbToFinish()
        {
            bool bRet = false;

            Monitor.Enter(oSyncArrNzbAccess);
            try
            {
                foreach (CNzbFiles oNzb in _arrNzb)
                {
                    // An Nzb counts as unfinished until it is both downloaded and
                    // repaired/extracted; an empty list gives false.
                    if (!oNzb.IsComplete || !oNzb.RepairAndExtractDone)
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(oSyncArrNzbAccess);
            }

            return bRet;
        }

        /// <summary>
        /// supprime les Nzb(s) de la queue s'ils sont finis
        /// </summary>
        private void PurgeIfNzbFinished()
        {
            Monitor.Enter(oSyncArrNzbAccess);

            try
            {
                // IsNzbToFinish takes the same lock again, which Monitor allows on the same
                // thread; the list is cleared only when every Nzb is fully done.
                if (_arrNzb.Count > 0 && !IsNzbToFinish())
                {
                    _arrNzb.Clear();
                    _hashNzbHorodate.Clear();
                    // remise à zéro du timer car le dl est fini
                    FormCyveTia._oRefForm.ResetTimeDuration();
                }
            }
            finally
            {
                Monitor.Exit(oSyncArrNzbAccess);
            }
        }

        #endregion

        /// <summary>
        /// Met a jour l'horodate du fichier Nzb
        /// </summary>
        public void updateHorodateNzb(CNzbFiles oNzbFiles)
        {
            // Only Nzbs already in the table get a timestamp; others are ignored, so a cleared or
            // purged Nzb is never added back here.
            if (_hashNzbHorodate.Contains(oNzbFiles))
                _hashNzbHorodate[oNzbFiles] = DateTime.Now;
        }

        /// <summary>
        /// Read by the shutdown timer and replaced by FormShutdownConfirm through ref when the
        /// popup is used.
        /// </summary>
        public CShutdown _oShutdown = new CShutdown();

        #region POST NEWS
        /// <summary>
        /// Démarre les threads de post
        /// </summary>
        /// <param name="oServer"> Serveur pour lequel il faut démarrer les threads </param>
        public void StartThreadsPoster(int iNbThreadsPoster,
            CServer oServer,
            string strBaseSegmentPath,
            int iNbMaxLines,
            string strFrom,
            string strNickname,
            string strGroup,
            string strSubject,
            string strOrganization,
            string strReplyTo,
            string strDomainId,
            bool bXNoArchive)
        {

            Monitor.Enter(oSyncPoster);
            try
            {
                // A second start while posters are running is ignored; StopThreadsPoster must run
                // first.
                if (_iNbThreadsPoster > 0)
                {
                    return;
                }

                // All posters get the same server and post settings; iNbThreadsPoster must not
                // exceed C_iNbMaxThreadsPoster (10).
                for (int i = 0; i < iNbThreadsPoster; i++)
                {
                    CThreadPoster oThreadPoster = new CThreadPoster(
                        oServer,
                        strBaseSegmentPath,
                        iNbMaxLines,
                        strFrom,
                        strNickname,
                        strGroup,
                        strSubject,
                        strOrganization,
                        strReplyTo,
                        strDomainId,
                        bXNoArchive);
                    _tabObjThreadPoster[i] = oThreadPoster;
                    _tabThreadPoster[i] =
                        new Thread(new ThreadStart(oThreadPoster.ThreadRun));
                    _tabThreadPoster[i].Start();
                }
                // Set only after every thread has started; StopThreadsPoster uses it as the number
                // of filled slots.
                _iNbThreadsPoster = iNbThreadsPoster;
            }
            finally
            {
                Monitor.Exit(oSyncPoster);
            }

        }

        /// <summary>
        /// Stoppe tous les threads de post actifs
        /// </summary>
        public void StopThreadsPoster()
        {
            Monitor.Enter(oSyncPoster);
            try
            {
                if (_iNbThreadsPoster == 0)
                {
                    return;
                }

                // Every poster is signalled and has its post cancelled before any join, so all of
                // them wind down in parallel instead of one after another.
                for (int i = 0; i < _iNbThreadsPoster; i++)
                {
                    _tabObjThreadPoster[i].StopThread = true;
                    _tabObjThreadPoster[i].CancelPost();
                }

                for (int i = 0; i < _iNbThreadsPoster; i++)
                {
                    bool bIsStopPosting = false;
                    // Each poster gets 15 seconds to end; if it is still alive it is aborted and
                    // joined again, repeating until it has ended. Example: a poster stuck for 40
                    // seconds is aborted after 15 seconds and awaited again.
                    while (!bIsStopPosting)
                    {
                        _tabThreadPoster[i].Join(15000);
                        if (_tabThreadPoster[i].IsAlive)
                        {
                            _tabThreadPoster[i].Abort();
                        }
                        else
                        {
                            bIsStopPosting = true;
                        }
                    }
                }
                // Slots are cleared only after every thread has ended, and the count then returns
                // to 0 so StartThreadsPoster can run again.
                for (int i = 0; i < _iNbThreadsPoster; i++)
                {
                    _tabObjThreadPoster[i] = null;
                    _tabThreadPoster[i] = null;
                }

                _iNbThreadsPoster = 0;
            }
            finally
            {
                Monitor.Exit(oSyncPoster);
            }
        }
        #endregion
    }
}
