/*
 * Runs the client side of NNTP over a stream that derived classes supply. Each Cmd method sends
 * one command line through Write, reads the status line with Response, checks its three-digit
 * code, and then reads any dot-terminated multi-line reply. Article bodies are either built up in
 * memory line by line or streamed by ResponseBinary straight into a temporary file. Files are
 * posted through CmdPostFile and PostSegment, which poll for the server's reply with a timeout and
 * can be cancelled. All reads feed a five-slot ring of byte counts and elapsed microseconds; a
 * one-second timer averages the ring into AverageDownloadSpeed, and a second timer repeats a
 * progress message during binary downloads. The ring, its index and the byte counter are shared
 * with the timer threads under _oLockDlSpeed, and no command can run until a derived class has set
 * _stream.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.IO;
using System.Timers;
using System.Text;
using System.Collections;
using ClassLibraryNNTP.SegmentDecoder;
using ClassLibraryNNTP.NZBParser;

namespace ClassLibraryNNTP
{
    /// <summary>
    /// The socket comes from TcpClient, and GetStream() is used only to poll DataAvailable. All
    /// protocol bytes are read and written through _stream, which a derived class sets and can wrap
    /// around that socket stream.
    /// </summary>
    public abstract class ANntpConnection
        : TcpClient
    {
        #region "Public constants"

        /// <summary>
        /// Period of the speed timer, in milliseconds. The constructor also uses it as the smallest
        /// timeout it will store.
        /// </summary>
        public const int C_TimerInterval = 1000;
        /// <summary>
        /// 1000 / 4 = 250 ms, so the progress message is sent four times for each speed tick while
        /// a binary download runs.
        /// </summary>
        public const int C_TimerIntervalMsgHandler = C_TimerInterval / 4;
        /// <summary>
        /// Number of slots in the speed ring. Each slot covers about one second, so the average
        /// spans about the last five seconds of activity.
        /// </summary>
        public const int C_TabSpeedDownload_Length = 5;
        /// <summary>
        /// Default for _iTimeout, in milliseconds. It is used until the constructor stores its own
        /// clamped value.
        /// </summary>
        public const int C_DefaultTimout = 5000;
        /// <summary>
        /// CmdPostFile compares this against the stopwatch split time divided by 1,000,000, so it
        /// counts seconds.
        /// </summary>
        public const int C_CommandTimeout = 20;

        #endregion
        
        #region "Protected variables"

        /// <summary>
        /// Holds the last status line or error text. Nearly every command overwrites it, and
        /// GetLastMessage returns it.
        /// </summary>
        protected string _strMsg;
        protected string _strServer;
        protected int _iPort;
        protected string _strUser;
        /// <summary>
        /// Set by CmdAuthenticateUser, which turns a null password into an empty string before
        /// storing it.
        /// </summary>
        protected string _strPwd;
        public string _strErrCertificate;
        /// <summary>
        /// Every protocol read and write goes through this stream. Whether it is null is the only
        /// connection test in this class, and CmdDisconnect sets it back to null.
        /// </summary>
        protected Stream _stream;
        /// <summary>
        /// One slot of the speed ring: the bytes received and the time they took. Despite the name
        /// dblNbMs, every assignment stores microseconds, either from the stopwatch or the
        /// 1,000,000 placeholder, which stands for one second.
        /// </summary>
        public class CTimeBytesDownloaded
        {
            /// <summary>
            /// Bytes counted in this slot. ResponseBinary adds to it, and the timer either
            /// overwrites it or fills it with a decayed value.
            /// </summary>
            public long lNbBytes = 0;
            /// <summary>
            /// Microseconds this slot covers. ResponseBinary stops adding to a slot once this
            /// reaches 1,000,000.
            /// </summary>
            public double dblNbMs = 0;
        }
        // Variable de calcul de la vitesse de téléchargement
        protected CTimeBytesDownloaded[] _tabSpeedDownload = new CTimeBytesDownloaded[C_TabSpeedDownload_Length];
        /// <summary>
        /// Passed unchanged to the message handler on every OnMsgHandler call.
        /// </summary>
        protected bool _bIsSsl = false;
        // Timer pour le calcul de la vitesse de téléchargement
        protected System.Timers.Timer _timerDownload;
        // Timer pour le handler
        protected System.Timers.Timer _timerMsgHandler;
        /// <summary>
        /// Index of the current ring slot, from 0 to C_TabSpeedDownload_Length - 1. The timer and
        /// ResponseBinary both advance it with wrap-around, under _oLockDlSpeed.
        /// </summary>
        private int _iIdxTimerDl = 0;
        /// <summary>
        /// Bytes read by Response since the last idle tick. The timer moves this count into a slot
        /// and zeroes it, but only while no binary download is running.
        /// </summary>
        private long _lBytesDownloaded = 0;
        /// <summary>
        /// Last computed average in bytes per second. It is written by the timer and read through
        /// AverageDownloadSpeed, both under _oLockAverageDlSpeed.
        /// </summary>
        private long _lAvgDlSpeed = 0;
        /// <summary>
        /// One-shot stop request. The in-memory CmdGetBody overloads check it after each line and
        /// set it back to false when they stop.
        /// </summary>
        private bool _bQuickStop = false;
        /// <summary>
        /// Volatile because another thread sets it while the POST polling loops read it in a tight
        /// loop.
        /// </summary>
        private volatile bool _bCancelPost = false;
        // Multiple threads.
        private volatile bool _bIsDownloadingBinary = false;
        /// <summary>
        /// True only while ResponseBinary is inside its throttling sleep. This is the one point
        /// during a binary download where the timer may write ring slots itself.
        /// </summary>
        private volatile bool _bIsDownloadingBinarySleeping = false;
        /// <summary>
        /// Bytes per second. Zero means no throttling; the setter turns any non-positive value into
        /// zero.
        /// </summary>
        private long _lDownloadLimit = 0;
        /// <summary>
        /// Text that the 250 ms timer resends as a MESSAGE_BODY notification. CmdGetBody and
        /// CmdPostFile set it before their transfers start.
        /// </summary>
        private string _strTimerMsgHandler = "";
        // Multiple threads.
        private object _oLockDlSpeed = new Object();
        /// <summary>
        /// A separate lock for _lAvgDlSpeed, so reading AverageDownloadSpeed never waits on a ring
        /// update.
        /// </summary>
        private object _oLockAverageDlSpeed = new Object();

        /// <summary>
        /// Callback given to the constructor. If it is null, OnMsgHandler does nothing.
        /// </summary>
        private CNntpFacade.MessageHandler _eMsgHandler = null;

        // Stop watchs permettant de faire les calculer les mesures de vitesse de téléchargement
        private Performance.Stopwatch _stopWatchDlBin = new Performance.Stopwatch();
        /// <summary>
        /// Times how long POST replies take to arrive. Both polling loops stop, reset and restart
        /// it, so it holds no time across commands.
        /// </summary>
        private Performance.Stopwatch _stopWatchUpload = new Performance.Stopwatch();

        /// <summary>
        /// After construction this is at least C_TimerInterval, because the constructor clamps it.
        /// </summary>
        protected int _iTimeout = C_DefaultTimout;

        #endregion

        #region "Dll"
        // Convertie le chemin de fichier en chemin sans espace
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
           [MarshalAs(UnmanagedType.LPTStr)] string path,
           [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
           int shortPathLength);
        #endregion

        #region "Interface"
        /// <summary>
        /// Nothing in this class assigns _stream except to clear it. The connection a derived class
        /// opens here must therefore set _stream before any Cmd method can pass its connection
        /// check.
        /// </summary>
        public abstract void NNTPConnect(string strServer, int iPort);
        public abstract string GetSslInfo(bool bVerbose);
        #endregion

        #region "Constructor"

        /// <summary>
        /// Fills the speed ring, stores the handler and starts the speed timer. The message timer
        /// is created but left stopped; only ResponseBinary turns it on.
        /// </summary>
        public ANntpConnection(ref CNntpFacade.MessageHandler eMessageHandler, AddressFamily oAddressFamily, int iTimeout)
            : base(oAddressFamily)
        {
            // Initialisation du tableau de mesure de vitesse de téléchargement

            for (int i = 0; i < C_TabSpeedDownload_Length; ++i)
            {
                // Each slot starts with zero bytes and one second of time. The first averages
                // therefore divide 0 by 5,000,000 µs and come out as 0, not a division by zero.
                _tabSpeedDownload[i] = new CTimeBytesDownloaded();
                _tabSpeedDownload[i].dblNbMs = 1000000; // Valeur écartée dans le calcul de la vitesse moyenne
            }

            // The delegate reference is copied. Reassigning the caller's variable later, even
            // though it was passed by ref, does not change the handler used here.
            _eMsgHandler = eMessageHandler;

            _stopWatchDlBin.Calibrate();
            _stopWatchUpload.Calibrate();

            // Création du timer qui fait un refresh à chaque seconde pour l'affichage de la vitesse
            _timerDownload = new System.Timers.Timer(ANntpConnection.C_TimerInterval);
            // Elapsed fires on a thread-pool thread, so OnTimedDownloadEvent runs in parallel with
            // the command methods. That is why the ring is locked.
            _timerDownload.Elapsed += new ElapsedEventHandler(OnTimedDownloadEvent);
            // The speed timer runs from construction onward, whether or not a connection exists.
            _timerDownload.Enabled = true;

            // Création du timer qui fait un refresh pour l'affichage d'un message
            _timerMsgHandler = new System.Timers.Timer(ANntpConnection.C_TimerIntervalMsgHandler);
            _timerMsgHandler.Elapsed += new ElapsedEventHandler(OnTimedMsgHandlerEvent);
            // Stays off until ResponseBinary enables it. It is disabled again at the end of a
            // successful transfer or in CmdGetBody's error path.
            _timerMsgHandler.Enabled = false;

            // A timeout below one second is raised to one second. For example, iTimeout 0 or 500
            // is stored as 1000, while 5000 is kept.
            if (iTimeout < C_TimerInterval) iTimeout = C_TimerInterval;
            _iTimeout = iTimeout;
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Read by the polling loops in PostSegment and CmdPostFile, which throw "POST Canceled"
        /// when it is true. Neither loop resets it, so it stays set until the caller clears it.
        /// </summary>
        public bool CancelPost
        {
            get { return _bCancelPost; }
            set { _bCancelPost = value; }
        }

        public string GetLastMessage
        {
            get
            {
                return _strMsg;
            }
        }

        public string User
        {
            get { return _strUser; }
        }

        public string Server
        {
            get { return _strServer; }
        }

        public int Port
        {
            get { return _iPort; }
        }

        /// <summary>
        /// Only checks that _stream is set. A socket the server has closed still counts as
        /// connected until CmdDisconnect clears _stream or a read fails.
        /// </summary>
        public bool IsTcpConnected
        {
            get { return _stream != null; }
        }

        /// <summary>
        /// Returns the bytes-per-second figure computed by the last timer tick. It is also sent
        /// with every handler notification.
        /// </summary>
        public long AverageDownloadSpeed
        {
            get
            {
                lock (_oLockAverageDlSpeed)
                {
                    return _lAvgDlSpeed;
                }
            }
        }

        /// <summary>
        /// Stops the two in-memory CmdGetBody overloads after their current line. ResponseBinary
        /// does not check it.
        /// </summary>
        public bool QuickStop
        {
            get { return _bQuickStop; }
            set { _bQuickStop = value; }
        }

        /// <summary>
        /// Limit in bytes per second, used by ResponseBinary's throttle. For example, setting -5
        /// stores 0, and 0 turns throttling off.
        /// </summary>
        public long DownloadLimit
        {
            get { return _lDownloadLimit; }
            set
            {
                if (value > 0)
                    _lDownloadLimit = value;
                else
                    _lDownloadLimit = 0;
            }
        }

        #endregion

        #region "Protected methods"

        //--------------------------
        protected void OnMsgHandler(EnumMessageType eMsgType, string strParameter)
        //--------------------------
        {
            // The handler is called synchronously on whichever thread raises the message,
            // including the timer thread for the repeated progress text.
            if (_eMsgHandler != null)
            {
                // Each notification carries the current average speed and the SSL flag along with
                // the message type and parameter.
                _eMsgHandler(eMsgType, strParameter, AverageDownloadSpeed, _bIsSsl);
            }
        }

        //--------------------------
        private void OnTimedDownloadEvent(Object source, ElapsedEventArgs e)
        //--------------------------
        {
            // Runs once per second. It fills or decays one ring slot depending on the transfer
            // state, then recomputes the average over all five slots.
            double dblSpeedMs_Avg = 0;
            // Index of the slot written just before the current one. It supplies the value to
            // decay from when no fresh data exists.
            int iPrecIdx = 0;

            // Wraps backwards: when the current index is 0, the previous slot is 4.
            if (_iIdxTimerDl == 0) iPrecIdx = C_TabSpeedDownload_Length - 1;
            else iPrecIdx = _iIdxTimerDl - 1;


            // No binary download is running. The slot takes the bytes that Response counted since
            // the last tick, or a decayed figure if there were none.
            if (_bIsDownloadingBinary == false)
            {
                lock (_oLockDlSpeed)
                {
                    // With no activity, the slot gets a quarter of the previous slot's bytes, or 0
                    // once that quarter drops below 1024. For example, 8192 becomes 2048, and the
                    // next idle tick gives 512, which is below 1024, so 0.
                    if (_lBytesDownloaded == 0)
                    {
                        // En l'absence de toute activité, on génère le calcul de vitesse de téléchargement
                        _tabSpeedDownload[_iIdxTimerDl].lNbBytes = _tabSpeedDownload[iPrecIdx].lNbBytes / 4 < 1024 ? 0 : _tabSpeedDownload[iPrecIdx].lNbBytes / 4;
                    }
                    else
                    {
                        // Moves the line-mode byte count into the slot and zeroes it, so each byte
                        // is counted in exactly one tick.
                        _tabSpeedDownload[_iIdxTimerDl].lNbBytes = _lBytesDownloaded;
                        _lBytesDownloaded = 0;
                    }
                    // Marks the slot as one full second. A tick's byte count then reads directly
                    // as bytes per second in the average.
                    _tabSpeedDownload[_iIdxTimerDl].dblNbMs = 1000000; // Valeur écartée dans le calcul de la vitesse moyenne

                    // Advances with wrap-around, so the next tick overwrites the oldest slot.
                    _iIdxTimerDl++;
                    if (_iIdxTimerDl == C_TabSpeedDownload_Length) _iIdxTimerDl = 0;
                }
            }
            else if (_bIsDownloadingBinary == true && _bIsDownloadingBinarySleeping == true)
            {
                lock (_oLockDlSpeed)
                {
                    // Stopping captures the time since ResponseBinary's last restart. That time
                    // becomes the slot duration, so a long sleep shows up as time with few bytes.
                    _stopWatchDlBin.Stop();

                    // Evite les droppings
                    _tabSpeedDownload[_iIdxTimerDl].lNbBytes = _tabSpeedDownload[iPrecIdx].lNbBytes / 4 < 1024 ? 0 : _tabSpeedDownload[iPrecIdx].lNbBytes / 4;

                    // The slot gets the real elapsed microseconds instead of the one-second
                    // placeholder.
                    _tabSpeedDownload[_iIdxTimerDl].dblNbMs = _stopWatchDlBin.GetElapsedTimeInMicroseconds();
                    _iIdxTimerDl++;
                    if (_iIdxTimerDl == C_TabSpeedDownload_Length) _iIdxTimerDl = 0;

                    // Restarts the stopwatch, so ResponseBinary's next measurement only counts
                    // time after this tick.
                    _stopWatchDlBin.Start();
                }
            }

            // Calcul de la vitesse de téléchargement
            lock (_oLockAverageDlSpeed)
            {
                // Sum of bytes over total microseconds, scaled to seconds. For example, slots of
                // 500,000, 0, 0, 0, 0 bytes, each at 1,000,000 µs, give 500,000 × 1,000,000 /
                // 5,000,000 = 100,000 bytes per second.
                _lAvgDlSpeed = 0;
                for (int i = 0; i < C_TabSpeedDownload_Length; ++i)
                {
                    _lAvgDlSpeed += _tabSpeedDownload[i].lNbBytes;
                    dblSpeedMs_Avg += _tabSpeedDownload[i].dblNbMs;
                }
                // The byte sum is multiplied as a long, then divided by a double, and the cast
                // back to long drops the fraction.
                _lAvgDlSpeed = (long)((_lAvgDlSpeed * 1000000) / dblSpeedMs_Avg);
            }
        }

        //--------------------------
        private void OnTimedMsgHandlerEvent(Object source, ElapsedEventArgs e)
        //--------------------------
        {
            // Resends the current transfer label every 250 ms while the timer is enabled, so
            // listeners keep getting fresh speed values.
            OnMsgHandler(EnumMessageType.MESSAGE_BODY, _strTimerMsgHandler);
        }
        #endregion

        #region "Public methods"

        //---------------------------------
        public bool IsMessageId(string strId)
        //---------------------------------
        {
            // True when the text does not parse as a long, which makes callers wrap it in angle
            // brackets as a message-id.
            bool bIsMessageId = false;
            
            try
            {
                // For example, "12345" parses, so the result is false and it is used as an article
                // number. "part1@host" fails to parse, so the result is true. Null, empty text and
                // numbers too large for a long also fail to parse and give true.
                long.Parse(strId);
            }
            catch (Exception)
            {
                // Ce n'est pas un articleId
                bIsMessageId = true;
            }
            return bIsMessageId;
        }

        //--------------------
        public void Write(string message)
        //--------------------
        {
            // Refuses to send without a stream and records the error in _strMsg before throwing.
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }
            Byte[] sendBytes = new byte[1024];
            ASCIIEncoding oASCIIEncoding = new ASCIIEncoding();
            // ASCIIEncoding replaces each character above 127 with '?', so commands must be plain
            // ASCII.
            sendBytes = oASCIIEncoding.GetBytes(message);
            _stream.Write(sendBytes, 0, sendBytes.Length);
            // Flushing pushes the command out at once. Without it, the Response call that follows
            // could block waiting for a reply to a command that was never sent.
            _stream.Flush();
        }

        /// <summary>
        /// Sends an already-prepared article file after the server has accepted POST. It then waits
        /// up to 300 seconds for the server's reply and returns true only when that reply is
        /// classified as OK.
        /// </summary>
        public bool PostSegment(FileStream input)
        {
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Reads are capped at 1 MiB, so the extra last byte of the buffer is never filled.
            byte[] tabBuffer = new byte[1024*1024+1]; // Posting UUEncoded must not exceed 1MB & ending byte[]

            int iNbBytes = 0;
            // Copies the file as it is until Read returns 0. Nothing is appended, so any
            // end-of-article marker the server expects must already be in the file.
            while ((iNbBytes = input.Read(tabBuffer, 0, 1024 * 1024)) > 0)
            {
                _stream.Write(tabBuffer, 0, iNbBytes);
            }
            _stream.Flush();

            string strResponse = "";
            bool bHasGotResponse = false;

            // Restarts the stopwatch to measure how long the reply takes after the last byte is
            // flushed.
            _stopWatchUpload.Stop();
            _stopWatchUpload.Reset();
            _stopWatchUpload.Start();

            // Polls instead of blocking, so the timeout and CancelPost can be checked between
            // checks of the socket.
            while (bHasGotResponse == false && _stream.CanRead)
            {
                // Response blocks until a whole line arrives, so it is only called once the base
                // socket reports bytes waiting.
                if (GetStream().DataAvailable)
                {
                    strResponse = Response();
                    bHasGotResponse = true;
                    _stopWatchUpload.Stop();
                    _stopWatchUpload.Reset();
                }
				else
                { 
                    // Limite à 5 minutes
                    double dblSplitTime_s = _stopWatchUpload.GetSplitTimeInMicroseconds()/1000000;
                    // The split time converted to seconds is compared with 300. For example, a
                    // reply after 299.9 s is still accepted.
                    if (dblSplitTime_s > 300)
                    {
                        _stopWatchUpload.Stop();
                        _stopWatchUpload.Reset();
                        // On quitte la boucle ici, et on déclenche un timeout de post.
                        throw (new Exception("POST Timeout"));
                    }

                    // Lets another thread abort the wait. The exception reaches CmdPostFile, which
                    // closes the file and rethrows.
                    if (CancelPost == true)
                    {
                        _stopWatchUpload.Stop();
                        _stopWatchUpload.Reset();
                        throw (new Exception("POST Canceled"));
                    }
                 
                    // Dors 5 ms avant de relire la socket
                    Thread.Sleep(5); 
                }
            }


            // Converts the reply line back to bytes, because the classifier compares raw byte
            // values.
            ASCIIEncoding oASCIIEncoding = new ASCIIEncoding();
            byte[] bytResponse = oASCIIEncoding.GetBytes(strResponse);

            // Only OK counts as success. A rejection, an unrecognised reply and an empty reply all
            // return false instead of throwing.
            switch (PostSegmentResultType(bytResponse, bytResponse.Length))
            {
                case EnumPostSegmentResponse.OK:
                    return (true);

                case EnumPostSegmentResponse.KO:
                    return (false);

                case EnumPostSegmentResponse.UNKNOWN:
                    return (false);

                default:
                    return (false);
            }
        }

        /// <summary>
        /// Classifies a reply by looking for one of two fixed four-byte sequences. Each scan begins
        /// capturing at the first occurrence of that sequence's first byte anywhere in the buffer.
        /// </summary>
        private EnumPostSegmentResponse PostSegmentResultType(byte[] tabBuffer, int iNbBytes)
        {
            if (iNbBytes == 0)
            {
                // An empty buffer cannot hold either pattern.
                return (EnumPostSegmentResponse.UNKNOWN);
            }

            // Only the first four bytes are ever filled, because the capture stops at four.
            byte[] tempBytes = new byte[5];

            // Parse OK
            int iCptTemp = 0;
            bool bSetTemp = false;

            // Clears the capture before the first scan.
            for (int i = 0; i < 4; ++i) tempBytes[i] = 0x00;

            // Once the trigger byte is seen, that byte and every byte after it are taken, whatever
            // they are, until four are held. A different earlier match therefore decides the
            // outcome, and later text is never rechecked.
            for (int i = 0; i < iNbBytes; ++i)
            {
                if (tabBuffer[i] == 0x32)
                {
                    tempBytes[iCptTemp++] = tabBuffer[i];

                    bSetTemp = true;
                }
                else
                {
                    if (bSetTemp == true)
                    {
                        tempBytes[iCptTemp++] = tabBuffer[i];
                    }
                }
                // Stops as soon as four bytes are captured, which also keeps iCptTemp inside the
                // array.
                if (iCptTemp == 4) break;
            }

            // bSetTemp guards against a buffer that never held the trigger byte, where the capture
            // would still be all zeros.
            if ((bSetTemp == true) && (tempBytes[0] == 0x32) && (tempBytes[1] == 0x34) && (tempBytes[2] == 0x30) && (tempBytes[3] == 0x20))
            {
                return (EnumPostSegmentResponse.OK);
            }

            // Tranfer rejected
            bSetTemp = false;
            iCptTemp = 0;
            for (int i = 0; i < 4; ++i) tempBytes[i] = 0x00;

            // Same capture rule as above, but triggered by the first byte of the rejection
            // pattern.
            for (int i = 0; i < iNbBytes; ++i)
            {
                if (tabBuffer[i] == 0x34)
                {
                    tempBytes[iCptTemp++] = tabBuffer[i];
                    bSetTemp = true;
                }
                else
                {
                    if (bSetTemp == true)
                    {
                        tempBytes[iCptTemp++] = tabBuffer[i];
                    }
                }
                if (iCptTemp == 4) break;
            }

            if ((bSetTemp == true) && (tempBytes[0] == 0x34) && (tempBytes[1] == 0x34) && (tempBytes[2] == 0x31) && (tempBytes[3] == 0x20))
            {
                return (EnumPostSegmentResponse.KO);
            }

            // Neither pattern started where its trigger byte first appeared, so the reply is
            // treated as unknown.
            return (EnumPostSegmentResponse.UNKNOWN);
        }

        //--------------
        public string Response()
        //--------------
        {
            // Reads exactly one line, up to and including the line-feed byte, and returns it
            // decoded as Windows-1252 with its line ending kept.
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Code page 1252 is used to decode status and text lines.
            Encoding oWindows1252 = Encoding.GetEncoding(1252);
            byte[] tabBuffer = new byte[4096];
            int iNbBytes = 0;
            byte[] lectureChar;
            do
            {
                // Reads one byte at a time so the stream is never read past the line.
                // ResponseBinary and the multi-line loops depend on the next read starting right
                // after this line.
                lectureChar = new Byte[2];
                // Read returns 0 once the server has closed the stream.
                int iNbCarDl = _stream.Read(lectureChar, 0, 1);

                // Le serveur a fermé la connexion
                if (iNbCarDl != 1)
                {
                    // A close before any byte throws. A close in the middle of a line returns what
                    // was received, without a line ending.
                    if (iNbBytes == 0) throw (new CNntpException("Error : Connection closed by server", Properties.Resources.TYPE_ERR_NOT_CONNECTED));
                    break;
                }

                // Agrandit le tampon pour les lignes plus longues que sa taille actuelle
                if (iNbBytes == tabBuffer.Length)
                {
                    // Doubles the buffer when it is full. For example, a 5000-byte line grows it
                    // from 4096 to 8192.
                    Array.Resize(ref tabBuffer, tabBuffer.Length * 2);
                }

                tabBuffer[iNbBytes] = lectureChar[0];
                iNbBytes++;

                // Each byte also counts toward the line-mode speed that the timer picks up when no
                // binary download is running.
                lock (_oLockDlSpeed)
                {
                    _lBytesDownloaded++;
                }
            } while (lectureChar[0] != 0x0A);

            // Only the bytes received are decoded, not the whole buffer.
            return (oWindows1252.GetString(tabBuffer, 0, iNbBytes));
        }

        //------------------
        // BODY FILE
        //------------------

        public void ResponseBinary(FileStream output)
        {
            // Reads a whole article body after its status line, with throttling and speed
            // measurement, until the line holding only a dot. It then writes the unstuffed body to
            // the file. Callers must have read the status line with Response first.
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Reads are capped at 512 KiB, so the extra last byte of the buffer is never filled.
            byte[] tabBuffer = new byte[512 * 1024 + 1]; // RawTransfer is up to 512 KiB per packet & ending byte[]
            StringBuilder strBuilder = new StringBuilder();
            // Stays empty unless the terminator is found. The empty check after the loop relies on
            // this.
            string strResponse = "";
            int iNbBytes = 0;
            double dblSpeedMs_Act = 0;
            long lNbBytes_Act = 0;

            // ISO-8859-1 maps each byte 0–255 to exactly one character and back, so the body bytes
            // survive the trip through the StringBuilder unchanged.
            Encoding iso_8859_1 = Encoding.GetEncoding("iso-8859-1"); // Disalows nasty .NET memory errors

            // Moves to a fresh slot with zero bytes and zero time, so the first reads of this
            // download start a new measurement.
            lock (_oLockDlSpeed)
            {
                _iIdxTimerDl++;
                if (_iIdxTimerDl == C_TabSpeedDownload_Length) _iIdxTimerDl = 0;
                _tabSpeedDownload[_iIdxTimerDl].lNbBytes = 0;
                _tabSpeedDownload[_iIdxTimerDl].dblNbMs = 0;
            }

            // From here on the stopwatch times each Read call, including the wait for data.
            _stopWatchDlBin.Stop();
            _stopWatchDlBin.Reset();
            _stopWatchDlBin.Start();

            // Starts the 250 ms progress notifications for the whole download.
            _timerMsgHandler.Enabled = true;
            // Blocks until some data arrives. A return of 0 means the server closed the connection
            // before the terminator.
            while ((iNbBytes = _stream.Read(tabBuffer, 0, 512 * 1024)) > 0)
            {
                // RawTransfer works with 512 KiB per packet
                strBuilder.Append(iso_8859_1.GetString(tabBuffer, 0, iNbBytes));

                // Stopping here gives the time spent on the Read that just finished.
                _stopWatchDlBin.Stop();

                lock (_oLockDlSpeed)
                {
                    // A slot keeps collecting until it holds one second of time, then the next
                    // slot starts. For example, reads of 400,000 µs each fill a slot after three
                    // reads (1,200,000 µs), and the fourth read opens a new slot.
                    if (_tabSpeedDownload[_iIdxTimerDl].dblNbMs < 1000000)
                    {
                        _tabSpeedDownload[_iIdxTimerDl].lNbBytes += iNbBytes;
                        _tabSpeedDownload[_iIdxTimerDl].dblNbMs += _stopWatchDlBin.GetElapsedTimeInMicroseconds();
                    }
                    else
                    {
                        _iIdxTimerDl++;
                        if (_iIdxTimerDl == C_TabSpeedDownload_Length) _iIdxTimerDl = 0;
                        _tabSpeedDownload[_iIdxTimerDl].lNbBytes = iNbBytes;
                        _tabSpeedDownload[_iIdxTimerDl].dblNbMs = _stopWatchDlBin.GetElapsedTimeInMicroseconds();
                    }

                    // Copies the current slot's totals while locked, so the throttle below works
                    // on a consistent pair.
                    dblSpeedMs_Act = _tabSpeedDownload[_iIdxTimerDl].dblNbMs;
                    lNbBytes_Act = _tabSpeedDownload[_iIdxTimerDl].lNbBytes;

                }

                // Restarts timing for the next Read. This is the same stopwatch the timer stops
                // and restarts during a throttling sleep.
                _stopWatchDlBin.Reset();
                _stopWatchDlBin.Start();

                // Detecte la fin d'un transfert de packet binaire
                // Quand on a trouvé le pattern \r\n.\r\n
                if ((strBuilder.Length >= 5) &&
                    (strBuilder[strBuilder.Length - 5] == '\r') &&
                    (strBuilder[strBuilder.Length - 4] == '\n') &&
                    (strBuilder[strBuilder.Length - 3] == '.') &&
                    (strBuilder[strBuilder.Length - 2] == '\r') &&
                    (strBuilder[strBuilder.Length - 1] == '\n'))
                {
                    // Exemple : .....\r\n..Junk..\r\n.\r\n --> .....\r\n.Junk..\r\n.\r\n
                    strBuilder.Replace("\n..", "\n.");

                    // strResponse sécurise la fin de chaine pour le package.Split();
                    strResponse = strBuilder.ToString().Substring(0, strBuilder.Length - 3);
                                        
                    // Reached once the builder's tail is CR LF dot CR LF. The tail check covers a
                    // terminator split across two reads. The Substring above drops the last three
                    // characters, so "abc\r\n.\r\n" (8 characters) becomes "abc\r\n" and keeps the
                    // final line ending.
                    _stopWatchDlBin.Stop();
                    _timerMsgHandler.Enabled = false;

                    // Leaves the read loop without touching the stream again. Any further bytes
                    // stay in place for the next command's Response.
                    break;
                }

                // Throttling compares how long the slot's bytes should have taken at the limit
                // with how long they actually took.
                if (DownloadLimit > 0)
                {
                    // The product is computed as a long before the division, so the result is
                    // truncated to whole microseconds. For example, 200,000 bytes at a limit of
                    // 100,000 bytes/s should take 2,000,000 µs.
                    double dblSpeedMs_Expected = lNbBytes_Act * 1000000 / DownloadLimit;
                    // If the slot actually took 1,000,000 µs, the shortfall is 1,000,000 µs.
                    double dblSpeedMs_Act_Diff = dblSpeedMs_Expected - dblSpeedMs_Act;

                    if (dblSpeedMs_Act_Diff > 0)
                    {
                        // Le correctif ne doit pas avoir lieu si on calcule le temps à partir du downloadthread
                        _bIsDownloadingBinarySleeping = true;
                        // Sleeps a quarter of the shortfall in milliseconds. For example,
                        // 1,000,000 µs / 4000 = 250 ms, and later reads repeat the correction.
                        Thread.Sleep((int)(dblSpeedMs_Act_Diff / 4000));
                        _bIsDownloadingBinarySleeping = false;
                    }
                }
            }

            // Moves past the last download slot, so the timer's next idle tick writes a new slot
            // instead of overwriting this download's figures.
            lock (_oLockDlSpeed)
            {
                _iIdxTimerDl++;
                if (_iIdxTimerDl == C_TabSpeedDownload_Length) _iIdxTimerDl = 0;
            }

            // Le serveur a fermé la connexion avant la fin : CmdGetBody arrête chrono et timer
            if (strResponse.Length == 0)
                throw (new CNntpException("Error : Connection closed by server", Properties.Resources.TYPE_ERR_NOT_CONNECTED));

            // Encoding with the same one-to-one code page restores the original bytes before they
            // reach the file.
            byte[] bytResponse = iso_8859_1.GetBytes(strResponse);
            output.Write(bytResponse, 0, bytResponse.Length);
        }

        //------------------
        // AUTHINFO USER
        //------------------
        //--------------------------
        public void CmdAuthenticateUser(string strUserName, string strPwd)
        //--------------------------
        {
            // Tries several login schemes in turn. It returns on the first 281 and throws on any
            // explicit refusal or on an unexpected reply.
            OnMsgHandler(EnumMessageType.MESSAGE_AUTH, null);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }
            // A null password is treated as empty, both for sending and for the empty-password
            // check below.
            if (strPwd == null) strPwd = "";

            _strUser = strUserName;
            _strPwd = strPwd;

            // Envoi du user
            Write("AUTHINFO USER " + strUserName + "\r\n");
            // A 281 here means the server needed no password. Anything other than 281 or 381 ends
            // the attempt.
            _strMsg = Response();
            // Le user est authentifié ?
            if (_strMsg.Substring(0, 3) == "281")
            {
                // C'est finit, l'authentification est passé
                return;
            }
            // On continue ?
            else if (_strMsg.Substring(0, 3) != "381")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            // Envoi du password
            Write("AUTHINFO PASS " + strPwd + "\r\n");
            // The reply to PASS decides whether the GENERIC and SIMPLE fallbacks run.
            _strMsg = Response();

            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) == "481" || _strMsg.Substring(0, 3) == "482" || _strMsg.Substring(0, 3) == "502")
            {
                // These three codes end the attempt at once, with no fallback.
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            // With an empty password, the method throws here whenever the PASS reply was not one
            // of the refusal codes, even if it was 281.
            if (strPwd.Equals(""))
            {
                throw (new CNntpException("Echec de l'authentification sur le serveur", Properties.Resources.TYPE_ERR_CMD));
            }

            // Le password est passé ?
            if (_strMsg.Substring(0, 3) != "281")
            {
                // On force ?
                Write("AUTHINFO GENERIC " + strUserName + " " + strPwd + "\r\n");
                // A 502 stops the attempt. Any other code except 281 leads on to the SIMPLE
                // exchange.
                _strMsg = Response();
                // Valide la bonne réception de la commande
                if (_strMsg.Substring(0, 3) == "502")
                {
                    throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
                }
                // On verifie si le serveur le reconnait 
                else if (_strMsg.Substring(0, 3) != "281")
                {
                    // Cette fois ci on teste le SIMPLE : envoi puis réponse
                    Write("AUTHINFO SIMPLE\r\n");
                    // This reply is read only to keep commands and replies in step. It is
                    // overwritten by the next Response without being checked.
                    _strMsg = Response();
                    // Sends the user and password as one line, separated by a space.
                    Write(strUserName + " " + strPwd + "\r\n");
                    _strMsg = Response();
                    // In this last fallback, only 250 counts as success.
                    if (_strMsg.Substring(0, 3) != "250")
                    {
                        throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
                    }
                }
            }
        }
        //------------------
        // QUIT
        //------------------
        //
        //  - closes the connexion
        //
        //--------------------------
        public void CmdDisconnect()
        //--------------------------
        {
            // Sends QUIT and releases the stream. Write or read failures are swallowed, and
            // _stream always ends up null, so IsTcpConnected reports false afterwards.
            OnMsgHandler(EnumMessageType.MESSAGE_QUIT, null);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }
            string strQUIT = "QUIT\r\n";
            try
            {
                Write(strQUIT);
                // The reply is read before disposing, so the server's goodbye line ends up in
                // _strMsg.
                _strMsg = Response();
                if (_stream != null) _stream.Dispose(); // Replaces a Close() which is not a standard and deterministic .NET dispose
            }
            catch (Exception) // Cannot write to socket --> it's normal !
            {
                try
                {
                    // Disposal is attempted again after a failed exchange, and any error from it
                    // is ignored.
                    if (_stream != null) _stream.Dispose(); // Replaces a Close() which is not a standard and deterministic .NET dispose
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Runs on every path, so a failed disconnect still leaves the object marked as not
                // connected.
                if (_stream != null)_stream = null;
            }
        }

        //------------------
        // LIST
        //------------------
        //  - retrieves groups list from the server
        //
        //--------------------------
        public ArrayList CmdGetGroupsList()
        //--------------------------
        {
            // Returns the first space-separated field of each line in the LIST reply.
            OnMsgHandler(EnumMessageType.MESSAGE_LIST, null);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : LIST
            string strLst = "";
            ArrayList arrLst = new ArrayList();

            strLst = "LIST\r\n";
            Write(strLst);
            // Réponse : 215 + contenu
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "215")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            while (true)
            {
                _strMsg = Response();
                // A line holding only a dot, with CRLF or a bare LF, ends the reply. Lines are
                // taken as they are, without removing a doubled leading dot.
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    return (arrLst);
                }
                char[] fSep = { ' ' };
                string[] blocks = _strMsg.Split(fSep);
                // For example, "alt.test 100 1 y\r\n" adds "alt.test". A line with no space keeps
                // its line ending in the stored name.
                arrLst.Add(blocks[0]);
            }
        }


        //------------------
        // GROUP
        //------------------
        //  - opens a group on the server
        //
        //--------------------------
        public ArrayList CmdSelectGroup(string strGroupId)
        //--------------------------
        {
            // Returns the article count and the first and last article numbers from the 211 reply,
            // in that order, as strings.
            OnMsgHandler(EnumMessageType.MESSAGE_GROUP, strGroupId);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : GROUP x-newsgroup-name
            // groupe inexistant --> 411 n/a
            // groupe existant --> 211 n1 n2 n3 n-newsgroup-name

            // Valeurs de retour : 
            // 411 n/a	->	Aucun groupe correspondant en local
            // 211 n1 n2 n3 n-newsgroup-name	->	Valeurs correspondant au groupe demandé

            // n1	->	Nmbre d'articles dans le groupe
            // n2	->	Numéro du 1er article
            // n3	->	Numéro du dernier article
            // n-newsgroup-name	-> Nom du groupe

            string strGrp = "";
            string[] blocks;
            char[] fSep = { ' ' };
            ArrayList arrGrp = new ArrayList();

            // The group name is sent as given, without validation.
            strGrp = "GROUP " + strGroupId + "\r\n";
            Write(strGrp);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "211")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            // For example, "211 1234 3000000 3001233 alt.test\r\n" yields "1234", "3000000" and
            // "3001233". A reply with fewer than four fields makes the indexing below throw.
            blocks = _strMsg.Split(fSep);
            arrGrp.Add(blocks[1]);
            arrGrp.Add(blocks[2]);
            arrGrp.Add(blocks[3]);
            return (arrGrp);
        }

        //------------------
        // OVER
        //------------------
        //  - retrieves the overview propety of the headers for a range of news.
        //
        //--------------------------
        public ArrayList CmdOver(string strRangeMin, string strRangeMax)
        //--------------------------
        {
            // Returns one COverStruct per overview line for the inclusive range.
            OnMsgHandler(EnumMessageType.MESSAGE_OVER, strRangeMin + ":" + strRangeMax);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : OVER x-arg1-y
            // x	->	Nr minimum de message
            // y	->	Nr maximum de message

            string strOve = "";
            ArrayList arrOve = new ArrayList();
            arrOve = new ArrayList();
            // For example, "100" and "200" produce "OVER 100-200".
            strOve = "OVER " + strRangeMin + "-" + strRangeMax + "\r\n";
            Write(strOve);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "224")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }
            while (true)
            {
                // Each raw line, still ending in its line ending, is handed to COverStruct until
                // the lone dot arrives.
                _strMsg = Response();
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    return (arrOve);
                }

                // Format de donnée retournée :
                // Num_article\tSujet\tauteur\tdate\tid\trfrences\tbytes\tlines\r\n
                // {Num_article}\t{Sujet}\t{auteur}\t{date}\t{id}\t{rfrences}\t{bytes}\t{lines}\r\n

                arrOve.Add(new COverStruct(_strMsg));
            }
        }

        //------------------
        // XOVER
        //------------------
        //  - returns subject lines of ranges of articles using the XOVER command
        //
        //--------------------------
        public ArrayList CmdXOver(string strRangeMin, string strRangeMax)
        //--------------------------
        {
            // First reads the server's overview field order, then the XOVER lines, and parses each
            // line against that order.
            OnMsgHandler(EnumMessageType.MESSAGE_XOVER, strRangeMin + ":" + strRangeMax);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : XOVER x-arg1-y
            // x	->	Nr minimum de message
            // y	->	Nr maximum de message

            string strOve = "";
            ArrayList arrOveFmt = new ArrayList();
            ArrayList arrOve = new ArrayList();
            arrOve = new ArrayList();

            // LIST OVERVIEW.FMT must run before XOVER, because its reply lines are what
            // CXOverStruct receives for every overview line.
            strOve = "LIST OVERVIEW.FMT\r\n";
            Write(strOve);
            _strMsg = Response();
            if (_strMsg.Substring(0, 3) != "215")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }
            while (true)
            {
                _strMsg = Response();
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    break;
                }
                // Format lines are kept raw, line endings included.
                arrOveFmt.Add(_strMsg);
            }
            // The range is joined with a dash, as for OVER.
            strOve = "XOVER " + strRangeMin + "-" + strRangeMax + "\r\n";
            Write(strOve);
            _strMsg = Response();
            if (_strMsg.Substring(0, 3) != "224")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }
            while (true)
            {
                _strMsg = Response();
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    // Si aucun message n'est trouvé dans le groupe
                    break;
                }
                // Every overview line is parsed with the same format list. An empty range gives an
                // empty list, not an error.
                arrOve.Add(new CXOverStruct(_strMsg, arrOveFmt));
            }

            return (arrOve);
        }

        //------------------
        // STAT
        //------------------
        // - returns statistics about a newsgroup
        //
        //--------------------------
        public ArrayList CmdStat()
        //--------------------------
        {
            // Returns the second and third fields of the 223 reply for the current article, as
            // strings.
            OnMsgHandler(EnumMessageType.MESSAGE_STAT, null);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : STAT
            string strSta = "";
            string[] blocks;
            char[] fSep = { ' ' };
            ArrayList arrSta = new ArrayList();
            strSta = "STAT\r\n";
            Write(strSta);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "223")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }
            // blocks[2] keeps whatever follows it on the line, usually the line ending.
            blocks = _strMsg.Split(fSep);
            arrSta.Add(blocks[1]);
            arrSta.Add(blocks[2]);
            return (arrSta);
        }

        //--------------------------
        public ArrayList CmdStat(string strId)
        //--------------------------
        {
            // Same as the overload above, but selects the article by number or by message-id.
            OnMsgHandler(EnumMessageType.MESSAGE_STAT, strId);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : STAT [nnn|<message-id>]

            string strSta = "";
            string[] blocks;
            char[] fSep = { ' ' };
            ArrayList arrSta = new ArrayList();
            // Text that is not a number is bracketed, so "abc@host" is sent as "STAT <abc@host>".
            // Callers must therefore pass message-ids without angle brackets.
            if (IsMessageId(strId))
            {
                strSta = "STAT <" + strId + ">\r\n";
            }
            else
            {
                strSta = "STAT " + strId + "\r\n";
            }

            Write(strSta);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "223")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }
            blocks = _strMsg.Split(fSep);
            arrSta.Add(blocks[1]);
            arrSta.Add(blocks[2]);
            return (arrSta);
        }

        //------------------
        // HELP
        //------------------
        // - returns the help text from the nntp server
        //
        //--------------------------
        public string CmdGetHelp()
        //---------------------------
        {
            // Returns all help lines joined together, each with its line ending kept.
            OnMsgHandler(EnumMessageType.MESSAGE_HELP, null);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : HELP 
            string strHP = "";
            string strRetour = "";

            strHP = "HELP\r\n";
            Write(strHP);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "100")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }
            while (true)
            {
                _strMsg = Response();
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    return (strRetour);
                }
                // Repeated concatenation copies the text built so far on every line.
                strRetour += _strMsg;
            }
        }

        //-------------------------
        public string CmdGetCapabilities()
        //-------------------------
        {
            // Same pattern as HELP, but expects 101 and returns the capability lines joined with
            // their line endings.
            OnMsgHandler(EnumMessageType.MESSAGE_CAPABILITIES, null);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : CAPABILITIES 
            string strHP = "";
            string strRetour = "";

            strHP = "CAPABILITIES\r\n";
            Write(strHP);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "101")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }
            while (true)
            {
                _strMsg = Response();
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    return (strRetour);
                }
                strRetour += _strMsg;
            }
        }


        //------------------
        // DATE
        //------------------
        // - Returns the server's date and time
        //
        //--------------------------
        public DateTime CmdGetServerDate()
        //--------------------------
        {
            // Parses the 14-digit timestamp in the DATE reply into a DateTime, with its Kind left
            // Unspecified.
            OnMsgHandler(EnumMessageType.MESSAGE_DATE, null);

            int iYear;
            int iMonth;
            int iDay;
            int iHour;
            int iMn;
            int iSec;

            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : DATE 
            // Exemple de valeur retournée : 111 19961223044931

            string strDate = "DATE\r\n";
            string[] blocks;
            char[] fSep = { ' ' };

            Write(strDate);
            _strMsg = Response();

            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "111")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }
            // blocks[1] usually carries the line ending after the digits. The length check and the
            // fixed offsets ignore it.
            blocks = _strMsg.Split(fSep);

            // A reply with no space after the code has no timestamp field.
            if (blocks.Length < 2)
            {
                _strMsg = "Error : Date not received in the response";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_MESSAGE));
            }

            // Fewer than 14 characters cannot fill every fixed-width part parsed below.
            if (blocks[1].Length < 14)
            {
                _strMsg = "Error : Date format is unknown; Expected : yyyymmddhhmmss, received : " + blocks[1];
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_MESSAGE));
            }

            // Initialiser la date
            try
            {
                // Format : YYYYMMDDHHnnSS
                iYear = System.Convert.ToInt32(blocks[1].Substring(0, 4));
                // The offsets follow the fixed layout: year at 0–3, month at 4–5, day at 6–7, hour
                // at 8–9, minute at 10–11, second at 12–13.
                iMonth = System.Convert.ToInt32(blocks[1].Substring(4, 2));
                iDay = System.Convert.ToInt32(blocks[1].Substring(6, 2));
                iHour = System.Convert.ToInt32(blocks[1].Substring(8, 2));
                iMn = System.Convert.ToInt32(blocks[1].Substring(10, 2));
                iSec = System.Convert.ToInt32(blocks[1].Substring(12, 2));
            }
            catch (Exception e)
            {
                _strMsg = "Error : failed to convert the received date : " + blocks[1] + " (Exception : " + e.Message + ")";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_MESSAGE));
            }

            // This is outside the try. Digits that parse but give an impossible value, such as
            // month 13, throw ArgumentOutOfRangeException instead of CNntpException.
            return (new DateTime(iYear, iMonth, iDay, iHour, iMn, iSec));
        }

        //------------------
        // LAST
        //------------------
        //  - gets the last existing article
        //
        //--------------------------
        public ArrayList CmdLastArticle()
        //--------------------------
        {
            // Returns the second and third fields of the 223 reply after LAST.
            OnMsgHandler(EnumMessageType.MESSAGE_LAST, null);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            string strPrev = "";
            string[] blocks;
            char[] fSep = { ' ' };
            ArrayList arrPrev = new ArrayList();

            strPrev = "LAST\r\n";
            Write(strPrev);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "223")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            // The second field keeps any trailing line ending from the reply.
            blocks = _strMsg.Split(fSep);
            arrPrev.Add(blocks[1]);
            arrPrev.Add(blocks[2]);

            return (arrPrev);
        }

        //------------------
        // NEXT
        //------------------
        //  - gets the next existing article
        //
        //--------------------------
        public ArrayList CmdNextArticle()
        //--------------------------
        {
            // Same as LAST, sent as NEXT.
            OnMsgHandler(EnumMessageType.MESSAGE_NEXT, null);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : NEXT

            string strNext = "";
            string[] blocks;
            char[] fSep = { ' ' };
            ArrayList arrNext = new ArrayList();

            strNext = "NEXT\r\n";
            Write(strNext);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "223")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            // The second field keeps any trailing line ending from the reply.
            blocks = _strMsg.Split(fSep);
            arrNext.Add(blocks[1]);
            arrNext.Add(blocks[2]);

            return (arrNext);
        }

        //------------------
        // HEAD
        //------------------
        // - returns the header of the current article
        //
        //--------------------------
        public string CmdGetHeader()
        //--------------------------
        {
            // Returns the header lines of the current article joined together, line endings kept,
            // until the lone dot.
            OnMsgHandler(EnumMessageType.MESSAGE_HEAD, null);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : HEAD
            string strHea = "";
            // String retourné
            string strHeader = "";
            strHea = "HEAD\r\n";
            Write(strHea);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "221")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            while (true)
            {
                _strMsg = Response();
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    return (strHeader);
                }
                // Lines starting with a doubled dot are kept as they are, unlike the body methods.
                strHeader += _strMsg;
            }
        }

        //--------------------------
        public string CmdGetHeader(string strId)
        //--------------------------
        {
            // Same as the parameterless HEAD, but the article is picked with IsMessageId's number
            // or message-id rule.
            OnMsgHandler(EnumMessageType.MESSAGE_HEAD, strId);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : HEAD [nnn|<message-id>]
            string strHea = "";
            // String retourné
            string strHeader = "";

            if (IsMessageId(strId))
            {
                strHea = "HEAD <" + strId + ">\r\n";
            }
            else
            {
                strHea = "HEAD " + strId + "\r\n";
            }

            Write(strHea);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "221")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            while (true)
            {
                _strMsg = Response();
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    return (strHeader);
                }
                strHeader += _strMsg;
            }
        }

        //------------------
        // BODY
        //------------------
        // - returns the body of the current article
        //
        //--------------------------
        public byte[] CmdGetBody()
        //--------------------------
        {
            // Builds the current article's body in memory line by line and returns it encoded as
            // Windows-1252. It can be interrupted through QuickStop.
            OnMsgHandler(EnumMessageType.MESSAGE_BODY, null);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : BODY
            string strBod = "";
            // String retourné
            string strBody = "";
            strBod = "BODY\r\n";
            Write(strBod);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "222")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }


            // ATTENTION : POSSIBILITE D'EXCEPTIONS MEMOIRE
            do
            {
                _strMsg = Response();
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    // Encoding with the same code page Response used to decode gives back the
                    // received bytes, for byte values the code page defines.
                    Encoding myEncoding = Encoding.GetEncoding(1252);
                    return (myEncoding.GetBytes(strBody));
                }
                // Removes the doubled leading dot. For example, "..abc\r\n" becomes ".abc\r\n".
                if (_strMsg.StartsWith("..")) _strMsg = _strMsg.Substring(1);
                // Each line, line ending included, is appended, so the whole body is copied again
                // on every line.
                strBody += _strMsg;
            } while (QuickStop == false);

            Exception e = new Exception("Stop downloading");
            // QuickStop is reset before throwing, so the next download is not stopped by the same
            // request.
            QuickStop = false;
            throw e;
        }

        //--------------------------
        public byte[] CmdGetBody(string strId)
        //--------------------------
        {
            // Same in-memory body download as above, for a given article number or message-id.
            OnMsgHandler(EnumMessageType.MESSAGE_BODY, strId);
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : BODY [nnn|<message-id>]
            string strBod = "";
            // String retourné
            string strBody = "";
            // Created up front and used at the end to turn the collected text back into bytes.
            Encoding myEncoding = Encoding.GetEncoding(1252); // Disalows nasty .NET memory errors

            if (IsMessageId(strId))
            {
                strBod = "BODY <" + strId + ">\r\n";
            }
            else
            {
                strBod = "BODY " + strId + "\r\n";
            }

            Write(strBod);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "222")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            do
            {
                _strMsg = Response();
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    // Clears the terminator line from _strMsg, so GetLastMessage does not report
                    // the dot.
                    _strMsg = "";
                    return (myEncoding.GetBytes(strBody));
                }
                if (_strMsg.StartsWith("..")) _strMsg = _strMsg.Substring(1);
                strBody += _strMsg;
            } while (QuickStop == false);

            // Reached only when QuickStop was set. The flag is cleared on the next line so the
            // request applies once.
            Exception e = new Exception("Stop downloading");
            QuickStop = false;
            throw e;
        }

        /// <summary>
        /// Retourne le nom du fichier téléchargé
        /// </summary>
        /// <param name="strId"></param>
        /// <param name="strPath"></param>
        /// <param name="oNntpSegment"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public string CmdGetBody(string strId, string strPath, CNntpSegment oNntpSegment, out string strError)
        {
            // With a segment, the progress text reads "subject [n/total]". Otherwise it is just
            // the id.
            if (oNntpSegment != null)
            {
                _strTimerMsgHandler = oNntpSegment.File.Subject + " [" + oNntpSegment.Number + "/" + oNntpSegment.File.GetNbSegments() + "]";
            }
            else
                _strTimerMsgHandler = strId;
            // The first notification goes out now. The timer repeats the same text every 250 ms
            // once ResponseBinary starts.
            OnMsgHandler(EnumMessageType.MESSAGE_BODY, _strTimerMsgHandler);

            // Always empty when the method returns normally, because errors are thrown.
            strError = "";
            // String retourné
            string strTmpFilename = "";
            FileStream writeFileStream = null;

            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // GetShortPathName writes into a 255-character buffer. The directory check below uses
            // the short form.
            StringBuilder strShPath = new StringBuilder(255);
            GetShortPathName(Path.GetFullPath(strPath), strShPath, strShPath.Capacity);

            if (!Directory.Exists(strShPath.ToString()))
            {
                // The directory is created from the full path. The short form is then queried
                // again, because the first query ran against a path that did not yet exist.
                Directory.CreateDirectory(Path.GetFullPath(strPath));
                GetShortPathName(Path.GetFullPath(strPath), strShPath, strShPath.Capacity);
            }

            string strBod;
            // Selects the article by number, or by bracketed message-id when the text is not a
            // number.
            if (IsMessageId(strId))
            {
                strBod = "BODY <" + strId + ">\r\n";
            }
            else
            {
                strBod = "BODY " + strId + "\r\n";
            }

            Write(strBod);
            // The status line is read with the byte-by-byte Response, so ResponseBinary's first
            // read starts exactly at the body.
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "222")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            // Exception mémoire rendue impossible en écrivant dans le fichier
            // au fur et à mesure --> node RawTransfer
            try
            {
                // Draws new temporary names until one does not exist in the target directory.
                strTmpFilename = CDecoder.GetTempFileName();
                while (File.Exists(strShPath.ToString() + Path.AltDirectorySeparatorChar + strTmpFilename))
                    strTmpFilename = CDecoder.GetTempFileName();

                // Opens the file exclusively, with a 1 MiB buffer, under the short directory path.
                writeFileStream = new FileStream(strShPath.ToString() + Path.AltDirectorySeparatorChar + strTmpFilename,
                    FileMode.OpenOrCreate, FileAccess.Write, FileShare.None, 1048576);
                // Tells the speed timer that ResponseBinary now owns the ring, apart from its
                // throttling sleeps.
                _bIsDownloadingBinary = true;
                _bIsDownloadingBinarySleeping = false;

                // Writes the unstuffed body into the file. It throws if the connection closes
                // before the terminator.
                ResponseBinary(writeFileStream);
                writeFileStream.Flush();
                writeFileStream.Close();
                writeFileStream = null;

                // Hands the ring back to the timer's idle handling.
                _bIsDownloadingBinary = false;
                _bIsDownloadingBinarySleeping = false;
            }
            // Exceptions en cours de téléchargement : QuickStop, Write IO, TCP
            catch (Exception e)
            {
                // Any failure closes the partial file first, so it can be deleted below.
                if (writeFileStream != null)
                {
                    writeFileStream.Flush();
                    writeFileStream.Close();
                    writeFileStream = null;
                }
                try
                {
                    // Deletion errors are ignored, so the original exception is the one that
                    // reaches the caller.
                    File.Delete(Path.GetFullPath(strPath) + Path.AltDirectorySeparatorChar + strTmpFilename);
                }
                catch (Exception) { }

                _bIsDownloadingBinary = false;
                _bIsDownloadingBinarySleeping = false;
                // Stops the stopwatch and the progress timer, which ResponseBinary leaves running
                // when it throws.
                _stopWatchDlBin.Stop();
                _timerMsgHandler.Enabled = false;
                // The exception is rethrown after cleanup, so callers still see why the download
                // failed.
                throw (e);
            }

            // Returns only the file name. The caller combines it with strPath to find the file.
            return (strTmpFilename);
        }

        //---------------------------------------------------------------------------------
        /// Post a file to the previously opened usenet group
        /// strSegmentPath		->	File name (to open)
        /// strSubject   ->  String used as header for timer display
        /// Return true if success, false otherwise
        public bool CmdPostFile(string strSegmentPath, string strSubject)
        {
            // Sends POST, waits up to C_CommandTimeout seconds for the go-ahead, then streams the
            // file through PostSegment and returns its result.
            _strTimerMsgHandler = strSubject;
            OnMsgHandler(EnumMessageType.MESSAGE_POST, _strTimerMsgHandler);
            string strPst;
            FileStream fsNntp = null;
            bool bRetour = true;
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            StringBuilder strShPath = new StringBuilder(255);
            // The existence check and the later open both use the short path form.
            GetShortPathName(Path.GetFullPath(strSegmentPath), strShPath, strShPath.Capacity);

            // A missing file is reported before anything is sent to the server.
            if (!File.Exists(strShPath.ToString()))
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_FILESEGMENT_NOT_FOUND));
            }

            strPst = "POST\r\n";
            // The reply to POST is not read with a blocking Response. The loop below polls, so it
            // can time out or be cancelled.
            Write(strPst);

            bool bResponseIsRead = false;

            _stopWatchUpload.Stop();
            _stopWatchUpload.Reset();
            _stopWatchUpload.Start();

            // Same polling pattern as PostSegment, with a 20-second limit instead of 300.
            while (bResponseIsRead == false && _stream.CanRead)
            {
                if (GetStream().DataAvailable)
                {
                    _strMsg = Response();
                    bResponseIsRead = true;
                    _stopWatchUpload.Stop();
                    _stopWatchUpload.Reset();
                }
                else 
                { 
                    // Limite à 20 secondes
                    double dblSplitTime_s = _stopWatchUpload.GetSplitTimeInMicroseconds() / 1000000;
                    // For example, no data after 20.5 s ends the wait with "POST Timeout".
                    if (dblSplitTime_s > C_CommandTimeout)
                    {
                        _stopWatchUpload.Stop();
                        _stopWatchUpload.Reset();
                        // On quitte la boucle ici, et on déclenche un timeout de post.
                        throw (new Exception("POST Timeout"));
                    }

                    // Cancelling here happens before any file data is sent.
                    if (CancelPost == true)
                    {
                        _stopWatchUpload.Stop();
                        _stopWatchUpload.Reset();
                        throw (new Exception("POST Canceled"));
                    }
                 
                    // Dors 5 ms avant de relire la socket
                    Thread.Sleep(5); 
                }
            }

            // Valide la bonne réception de la commande
            if (!_strMsg.Contains("340"))
            {
                // The check accepts any reply containing "340" anywhere in the line, not only at
                // its start.
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_POST_NOT_PERMITTED));
            }

            try
            {
                // Opened exclusively, so no other writer can change the file while it is being
                // sent.
                fsNntp = new FileStream(strShPath.ToString(),
                    FileMode.Open, FileAccess.Read, FileShare.None, 1024 * 1024);
                // PostSegment's false result (rejected or unrecognised reply) is passed on
                // unchanged. Its exceptions are rethrown after the file is closed.
                bRetour = PostSegment(fsNntp);
                fsNntp.Close();
                fsNntp = null;
            }
            catch (Exception e)
            {
                if (fsNntp != null)
                {
                    fsNntp.Close();
                    fsNntp = null;
                }
                throw (e);
            }

            return (bRetour);
        }

        //------------------
        // NEWGROUPS
        //------------------
        //  - retrieves groups that have been created since a specific date
        //
        //--------------------------
        public ArrayList CmdGetNewGroups(DateTime dtDate, bool bIsGmtDate)
        //--------------------------
        {
            // Returns the first field of each line of the NEWGROUPS reply for groups created since
            // dtDate.
            OnMsgHandler(EnumMessageType.MESSAGE_NEWGROUPS, dtDate.ToString());
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format date de la commande : yyyymmdd hhmmss
            // Format de la commande : NEWGROUPS yyyymmdd hhmmss [GMT]

            string strNG = "";
            string strDatePart;
            string strTimePart;
            ArrayList arrNG = new ArrayList();

            // Every part is zero-padded to a fixed width. For example, month 3 becomes "03", and a
            // time of 9:05:03 becomes "090503".
            strDatePart = Convert.ToString(dtDate.Year).PadLeft(4, '0')
                + Convert.ToString(dtDate.Month).PadLeft(2, '0')
                + Convert.ToString(dtDate.Day).PadLeft(2, '0');
            strTimePart = Convert.ToString(dtDate.Hour).PadLeft(2, '0')
                + Convert.ToString(dtDate.Minute).PadLeft(2, '0')
                + Convert.ToString(dtDate.Second).PadLeft(2, '0');

            strNG = "NEWGROUPS " + strDatePart + " " + strTimePart;
            // The GMT suffix is added only on request. The date is sent as stored, with no
            // time-zone conversion.
            strNG += bIsGmtDate ? " GMT\r\n" : "\r\n";
            Write(strNG);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "231")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            while (true)
            {
                _strMsg = Response();
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    return (arrNG);
                }
                char[] fSep = { ' ' };
                string[] blocks = _strMsg.Split(fSep);
                // Keeps the group name. A line with no space keeps its line ending in the stored
                // value.
                arrNG.Add(blocks[0]);
            }
        }

        //------------------
        // NEWNEWS
        //------------------
        //  - retrieves articles that have been created since a specific date
        //
        //--------------------------
        public ArrayList CmdGetNewNews(string strWildmat, DateTime dtDate, bool bIsGmtDate)
        //--------------------------
        {
            // Returns the raw lines of the NEWNEWS reply for articles matching the wildmat since
            // dtDate.
            OnMsgHandler(EnumMessageType.MESSAGE_NEWNEWS, strWildmat + " (" + dtDate.ToString() + ")");
            if (!IsTcpConnected)
            {
                _strMsg = "Error : Not connected";
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_NOT_CONNECTED));
            }

            // Format de la commande : NEWNEWS wildmat yyyymmdd hhmmss [GMT]

            string strNN = "";
            string strDatePart;
            string strTimePart;
            ArrayList arrNN = new ArrayList();

            strDatePart = Convert.ToString(dtDate.Year).PadLeft(4, '0')
                + Convert.ToString(dtDate.Month).PadLeft(2, '0')
                + Convert.ToString(dtDate.Day).PadLeft(2, '0');
            strTimePart = Convert.ToString(dtDate.Hour).PadLeft(2, '0')
                + Convert.ToString(dtDate.Minute).PadLeft(2, '0')
                + Convert.ToString(dtDate.Second).PadLeft(2, '0');
            // The wildmat is sent unchanged, followed by the same zero-padded date and time fields
            // as NEWGROUPS.
            strNN = "NEWNEWS " + strWildmat + " " + strDatePart + " " + strTimePart;
            strNN += bIsGmtDate ? " GMT\r\n" : "\r\n";
            Write(strNN);
            _strMsg = Response();
            // Valide la bonne réception de la commande
            if (_strMsg.Substring(0, 3) != "230")
            {
                throw (new CNntpException(_strMsg, Properties.Resources.TYPE_ERR_CMD));
            }

            while (true)
            {
                _strMsg = Response();
                if (_strMsg == ".\r\n" || _strMsg == ".\n")
                {
                    return (arrNN);
                }
                // Each message-id line is stored with its line ending and any surrounding angle
                // brackets.
                arrNN.Add(_strMsg);
            }
        }

        #endregion
    }
}
