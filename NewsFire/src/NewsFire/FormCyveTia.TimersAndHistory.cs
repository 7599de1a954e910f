/*
 * Periodic timer handlers on the main form drive the download dashboard, and the history-tab
 * handlers list past nzb records and their logs. timerNntpNzb_Tick fills the speed, progress and
 * time-left rows of glacialListNntpInfos, redraws the tray icon text and progress bar, refreshes
 * per-server counters and rebuilds the XML string for the browser interface under
 * _oSyncWebXmlInfos. It also sets _lNbBytesTotal and _lNbBytesNeeded, which
 * OnTimedElapsedTimeDurationEvent reads to decide whether to count elapsed time. Other timers keep
 * the machine awake, show drive free space, resume a timed pause and hand new .nzb files from a
 * watched folder to a worker thread. A single history selection loads logs into _dsHistoLogs,
 * which RefreshHistoLogs filters without going back to the database.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Resources;
using System.Runtime.Remoting.Channels;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using GlacialComponents.Controls;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using NewsFire.Data;
using NewsFire.Utils;
using SevenZip;
using ZedGraph;

namespace NewsFire
{
    public partial class FormCyveTia : Form
    {
        /// <summary>
        /// Formats a byte count with a localized unit, using 1024-based steps and two decimals
        /// rounded away from zero. For example, 1,572,864 becomes "1.5 Mb". The first test is a
        /// strict greater-than, so exactly 1024 stays in the bytes unit.
        /// </summary>
        public static String ConvertBytesToPreferedUnit(decimal lBytes)
        {
            String strInfoUnit = _resourceManager.GetString("octet");
            if (lBytes > 1024 && lBytes < 1048576)
            {
                lBytes = lBytes / 1024;
                strInfoUnit = _resourceManager.GetString("Kb");
            }
            else if (lBytes >= 1048576 && lBytes < 1073741824)
            {
                lBytes = lBytes / 1048576;
                strInfoUnit = _resourceManager.GetString("Mb");
            }
            else if (lBytes >= 1073741824 && lBytes < 1099511627776)
            {
                lBytes = lBytes / 1073741824;
                strInfoUnit = _resourceManager.GetString("Gb");
            }
            else if (lBytes >= 1099511627776)
            {
                lBytes = lBytes / 1099511627776;
                strInfoUnit = _resourceManager.GetString("Tb");
            }
            // Rounding happens after the division, so 1536 / 1024 = 1.5 is kept, while 1,000,000 /
            // 1024 = 976.5625 shows as 976.56.
            lBytes = Math.Round(lBytes, 2, MidpointRounding.AwayFromZero);
            return lBytes + " " + strInfoUnit;
        }

        /// <summary>
        /// Paints a vertical progress bar onto a copy of the current tray icon and shows the
        /// result.
        /// </summary>
        public void UpdateNotifyIcon(int Percent)
        {
            // Skipping a repeated percent avoids rebuilding the icon handle on every tick. Values
            // under 4 also return here, so a call with 0 changes neither the icon nor
            // _lastPercentShowed.
            if (_lastPercentShowed == Percent
                || Percent < 4)
                return;
            _NotifyIconOrigin = NotifyIcon.Icon;
            Bitmap clone = _NotifyIconOrigin.ToBitmap();
            Graphics g = Graphics.FromImage(clone);

            // Y is the top of the bar, measured from the top edge. On a 16-pixel icon at 50%, Y =
            // 16 * 50 / 100 = 8, so the bar fills the lower half.
            int Y = clone.Height * (100 - Percent) / 100;

            // A 6-pixel black stroke at x = 6 acts as the outline. The 3-pixel red stroke at x = 5
            // sits inside it, one pixel up from the bottom and two pixels down from Y.
            g.DrawLine(new Pen(Color.Black, 6), (8 - 2), clone.Height,
                       (8 - 2), Y);
            g.DrawLine(new Pen(Color.Red, 3), (8 - 3), clone.Height - 1,
                       (8 - 3), Y + 2);
            // The icon copy is drawn from the current NotifyIcon.Icon, so whatever that icon
            // already shows is the base for this drawing.
            NotifyIcon.Icon = Icon.FromHandle(clone.GetHicon());
            _lastPercentShowed = Percent;
            g.Dispose();
        }

        /// <summary>
        /// Runs on each tick of the statistics timer. While infos are inactive, it clears the
        /// display once, guarded by _bIsInfosToClear. While active, it recomputes every figure. In
        /// both cases it then rebuilds the web XML from whatever the info rows now hold.
        /// </summary>
        private void timerNntpNzb_Tick(object sender, EventArgs e)
        {
            if (!_bIsInfosActivated)
            {
                // The flag is set on every active tick and reset here, so the blanking runs only
                // once after activity stops and not on every idle tick.
                if (_bIsInfosToClear)
                {
                    glacialListNntpInfos.Items[0].SubItems[1].Text = "";
                    glacialListNntpInfos.Items[1].SubItems[1].Text = "";
                    glacialListNntpInfos.Items[2].SubItems[1].Text = "";
                    glacialListNntpInfos.Items[3].SubItems[1].Text = "";
                    glacialListNntpInfos.Items[4].SubItems[1].Text = "";
                    NotifyIcon.Text = _strAppTitle + " - " + _strVersion;
                    glacialListNntpServersSpeed.Items.Clear();
                    glacialListNntpServersSpeed.Refresh();
                    zedGraphControl.Refresh();
                    _bIsInfosToClear = false;
                    UpdateNotifyIcon(0);
                }
            }
            else
            {
                _bIsInfosToClear = true;

                Int64 lNbBytesRemaining = 0;
                Int64 lNewNbBytesTotal = 0;
                zedGraphControl.Refresh();

                // The speed fields hold bytes per second; dividing by 1024 gives the KB/s the
                // converter expects.
                glacialListNntpInfos.Items[0].SubItems[1].Text =
                    ConvertKBytesPerSecToPreferedUnit(_lCurrentDownloadSpeed/1024);
                glacialListNntpInfos.Items[1].SubItems[1].Text =
                    ConvertKBytesPerSecToPreferedUnit(_lAvgDownloadSpeed/1024);
                // The value written into lNbBytesRemaining is used below as the completed amount.
                // The percent is that value times 100 divided by the total, and row 3 shows the
                // total minus that value.
                _oManagerThreads.GetDownloadProgressInfos(ref lNbBytesRemaining, ref lNewNbBytesTotal);
                _lNbBytesTotal = lNewNbBytesTotal;

                // Keeps the highest current speed seen, in KB/s, in _iBandwidthMaxValue.
                _iBandwidthMaxValue = _iBandwidthMaxValue < _lCurrentDownloadSpeed/1024
                                          ? (Int32) (_lCurrentDownloadSpeed/1024)
                                          : _iBandwidthMaxValue;

                // The result is 0 when the first value exceeds the total. Otherwise it is the
                // difference, which is zero or negative. Later code tests it only against zero and
                // shows the time with Math.Abs.
                _lNbBytesNeeded = (lNbBytesRemaining - _lNbBytesTotal > 0) ? 0 : (lNbBytesRemaining - _lNbBytesTotal);
                if (_lNbBytesNeeded.Equals(0) || _lAvgDownloadSpeed.Equals(0))
                {
                    glacialListNntpInfos.Items[4].SubItems[1].Text = "";
                }
                else
                {
                    // The signed byte count divided by the average speed gives seconds left.
                    // Example: a total of 100 MB with 40 MB done gives needed = -62,914,560. At
                    // 1,048,576 B/s this is -60 seconds: hours 0, seconds 0, minutes -1, shown as
                    // "00:01:00".
                    Int64 lLeftEstimation = _lNbBytesNeeded/_lAvgDownloadSpeed;
                    Int64 lSecondsAfterHour = lLeftEstimation%3600;
                    Int64 lHours = (lLeftEstimation - lSecondsAfterHour)/3600;
                    Int64 lSeconds = lSecondsAfterHour%60;
                    Int64 lMinutes = (lSecondsAfterHour - lSeconds)/60;
                    // With under one minute left, both hours and minutes come out 0, so a "< 1
                    // minute" text is shown instead of a clock value.
                    if (lHours == 0 && lMinutes == 0)
                    {
                        glacialListNntpInfos.Items[4].SubItems[1].Text = " < 1 " + _resourceManager.GetString("Minute");
                    }
                    else
                    {
                        glacialListNntpInfos.Items[4].SubItems[1].Text =
                            Math.Abs(lHours).ToString().PadLeft(2, '0') + ":" +
                            Math.Abs(lMinutes).ToString().PadLeft(2, '0') + ":" +
                            Math.Abs(lSeconds).ToString().PadLeft(2, '0');
                    }
                }
                // The lock guards the per-server list while it is copied into the speed list. The
                // list is rebuilt from scratch each tick, with each server's colour and KB/s.
                lock (_arrServersAvgSpeed)
                {
                    glacialListNntpServersSpeed.Items.Clear();
                    foreach (CServerSpeed oServerSpeed in _arrServersAvgSpeed)
                    {
                        GLItem item = glacialListNntpServersSpeed.Items.Add(oServerSpeed.ServerName);
                        item.ForeColor = oServerSpeed.Color;
                        item.SubItems[1].Text = ConvertKBytesPerSecToPreferedUnit(oServerSpeed.Speed/1024);
                    }
                }
                // A zero total would make the division fail, so the percent is set to 0 instead.
                // Values above 100 are capped so the progress bar and tooltip stay in range.
                if (!_lNbBytesTotal.Equals(0))
                {
                    _iPercentNzbCompleted = (int) ((lNbBytesRemaining*100)/_lNbBytesTotal);
                    if (_iPercentNzbCompleted > 100)
                    {
                        _iPercentNzbCompleted = 100;
                    }
                }
                else
                {
                    _iPercentNzbCompleted = 0;
                }
                // update progress bar Windows 7
                oWindows7ProgressBar.Value = _iPercentNzbCompleted;

                // Row 2 shows the completed amount with its percent, and row 3 shows what is left.
                // A negative difference is clamped to 0 before conversion.
                glacialListNntpInfos.Items[2].SubItems[1].Text =
                    ConvertKBytesToPreferedUnit(lNbBytesRemaining/1024) + " (" + _iPercentNzbCompleted + _resourceManager.GetString("PercentDone") + ")";
                glacialListNntpInfos.Items[3].SubItems[1].Text =
                    ConvertKBytesToPreferedUnit((_lNbBytesTotal - lNbBytesRemaining < 0 ? 0 : (_lNbBytesTotal - lNbBytesRemaining)/1024));

                // The tray text has three forms. With nothing queued, it shows the title only.
                // With a total but no time estimate, it adds the percent. Otherwise it adds the
                // time left, the percent and the average speed.
                if ((_lNbBytesNeeded.Equals(0) || _lAvgDownloadSpeed.Equals(0))
                    && _lNbBytesTotal.Equals(0))
                {
                    NotifyIcon.Text = _strAppTitle + " - " + _strVersion;
                    UpdateNotifyIcon(0);
                }
                else if (_lNbBytesNeeded.Equals(0) || _lAvgDownloadSpeed.Equals(0))
                {
                    NotifyIcon.Text = _strAppTitle + " - " + _strVersion + "\r\n"
                                      + _iPercentNzbCompleted + _resourceManager.GetString("PercentDone");
                    UpdateNotifyIcon(_iPercentNzbCompleted);
                }
                else
                {
                    string strToolTip;
                    if (_bIsBeta)
                    {
                        // Beta builds show the first seven characters of the version followed by
                        // "b". Substring(0, 7) needs _strVersion to be at least seven characters
                        // long.
                        strToolTip = _strAppTitle + " - " + _strVersion.Substring(0, 7) + "b"
                                     + "\r\n" + _resourceManager.GetString("TimeRemaining") + " : " +
                                     glacialListNntpInfos.Items[4].SubItems[1].Text + "\r\n" + _iPercentNzbCompleted +
                                     _resourceManager.GetString("PercentDone") + " ("
                                     +
                                     ConvertKBytesPerSecToPreferedUnit(_lAvgDownloadSpeed/1024) + ")";
                    }
                    else
                    {
                        strToolTip = _strAppTitle + " - " + _strVersion + "\r\n" +
                                     _resourceManager.GetString("TimeRemaining") + " : " +
                                     glacialListNntpInfos.Items[4].SubItems[1].Text + "\r\n" + _iPercentNzbCompleted +
                                     _resourceManager.GetString("PercentDone") + " ("
                                     +
                                     ConvertKBytesPerSecToPreferedUnit(_lAvgDownloadSpeed/1024) + ")";
                    }
                    // NotifyIcon.Text accepts fewer than 64 characters, so a long tooltip falls
                    // back to title, version and percent only.
                    if (strToolTip.Length >= 64)
                    {
                        NotifyIcon.Text = _strAppTitle + " - " + _strVersion + "\r\n" + _iPercentNzbCompleted +
                                          _resourceManager.GetString("PercentDone");
                    }
                    else
                    {
                        NotifyIcon.Text = strToolTip;
                    }
                    UpdateNotifyIcon(_iPercentNzbCompleted);
                }

                // update the bytes downloaded with each server
                if (!_bIsUpdatingServersParams)
                {
                    // This is skipped while _bIsUpdatingServersParams is set. Each row's Tag must
                    // hold a CServer. The text is written only when the formatted value changed,
                    // and BeginUpdate/EndUpdate batch the repaint.
                    listViewServers.BeginUpdate();
                    foreach (ListViewItem oLstItem in listViewServers.Items)
                    {
                        var oServer = (CServer) oLstItem.Tag;
                        String sBytes = ConvertBytesToPreferedUnit(oServer.NewBytesDownloaded);
                        if (oLstItem.SubItems[1].Text != sBytes)
                        {
                            oLstItem.SubItems[1].Text = sBytes;
                        }
                    }
                    listViewServers.EndUpdate();
                }
            }
            // This will update the xml string shared with the browser IHM
            lock (_oSyncWebXmlInfos)
            {
                // The string is rebuilt whole inside the lock and assigned in one step, so
                // anything reading _strWebXmlInfos under the same lock never sees a partial
                // document.
                var sbInfosXmlString = new StringBuilder();
                sbInfosXmlString.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Infos>");
                // HtmlEncode escapes quotes, ampersands and angle brackets, so localized unit text
                // cannot break the attribute syntax. The six elements map, in order, to info rows
                // 0 to 5; row 5 is the elapsed time kept by OnTimedElapsedTimeDurationEvent.
                sbInfosXmlString.Append("<Speed val=\"" + HttpUtility.HtmlEncode(glacialListNntpInfos.Items[0].SubItems[1].Text) + "\" />");
                sbInfosXmlString.Append("<AvgSpeed val=\"" + HttpUtility.HtmlEncode(glacialListNntpInfos.Items[1].SubItems[1].Text) + "\" />");
                sbInfosXmlString.Append("<BytesDowloaded val=\"" +
                                        HttpUtility.HtmlEncode(glacialListNntpInfos.Items[2].SubItems[1].Text) + "\" />");
                sbInfosXmlString.Append("<BytesRemaining val=\"" +
                                        HttpUtility.HtmlEncode(glacialListNntpInfos.Items[3].SubItems[1].Text) + "\" />");
                sbInfosXmlString.Append("<TimeRemaining val=\"" +
                                        HttpUtility.HtmlEncode(glacialListNntpInfos.Items[4].SubItems[1].Text) + "\" />");
                sbInfosXmlString.Append("<TimeElapsed val=\"" +
                                        HttpUtility.HtmlEncode(glacialListNntpInfos.Items[5].SubItems[1].Text) + "\" />");
                sbInfosXmlString.Append("</Infos>");
                _strWebXmlInfos = sbInfosXmlString.ToString();
            }
        }

        /// <summary>
        /// Refreshes the download-list buttons and the tooltip that summarizes the current
        /// selection: file count, total size, bytes left and, when possible, a time estimate.
        /// </summary>
        private void timerGlacialTaskBtnReloadDelUpDown_Tick(object sender, EventArgs e)
        {
            // when in nzb details, we don't use this function in order to keep the treeview unchanged to allow the user to select multiple files
            if (!_bGlacialListNzbViewDetails)
                _oSyncTaskList.SelectAllRelatedResumeItems();

            // Per-file play/pause and redo buttons appear only in the nzb details view.
            buttonNZBNntpPlayPauseFile.Visible = _bGlacialListNzbViewDetails;
            buttonNZBNntpRedoDl.Visible = _bGlacialListNzbViewDetails;

            if (glacialListNzbDL.SelectedItems.Count == 0)
            {
                buttonNZBNntpGoTop.Enabled = false;
                buttonNZBNntpGoBottom.Enabled = false;
                toolTipInfoSelectionDownload.RemoveAll();
            }
            else
            {
                buttonNZBNntpGoTop.Enabled = true;
                buttonNZBNntpGoBottom.Enabled = true;
                if (_bIsTaskInfosToDisplay)
                {
                    Int64 lTotalBytesSelected;
                    Int64 lBytesToDownload;
                    _oSyncTaskList.GetTotalAndRemainingSizeOfSelectedFiles(out lTotalBytesSelected, out lBytesToDownload);
                    var strInfoSelectionDownload = _resourceManager.GetString("NbSelectedFiles") +
                                                   glacialListNzbDL.SelectedItems.Count + "\n";
                    strInfoSelectionDownload += _resourceManager.GetString("TotalSize") +
                                                ConvertKBytesToPreferedUnit(lTotalBytesSelected/1024) + "\n";
                    strInfoSelectionDownload += _resourceManager.GetString("ToDownload") +
                                                ConvertKBytesToPreferedUnit(lBytesToDownload/1024);
                    // Zero bytes left or a zero average speed gives no estimate, which also avoids
                    // dividing by zero.
                    if (lBytesToDownload != 0 && _lAvgDownloadSpeed != 0)
                    {
                        strInfoSelectionDownload += "\n" + _resourceManager.GetString("EstimatedTime");
                        // The bytes are positive here, so no sign handling is needed. Example:
                        // 94,371,840 bytes at 1,048,576 B/s gives 90 seconds, so minutes = 1,
                        // seconds = 30, shown as "00:01:30".
                        Int64 lLeftEstimation = lBytesToDownload/_lAvgDownloadSpeed;
                        Int64 lSecondsAfterHour = lLeftEstimation%3600;
                        Int64 lHours = (lLeftEstimation - lSecondsAfterHour)/3600;
                        Int64 lSeconds = lSecondsAfterHour%60;
                        Int64 lMinutes = (lSecondsAfterHour - lSeconds)/60;
                        if (lHours == 0 && lMinutes == 0)
                        {
                            strInfoSelectionDownload += " < 1 " + _resourceManager.GetString("Minute");
                        }
                        else
                        {
                            strInfoSelectionDownload +=
                                Math.Abs(lHours).ToString().PadLeft(2, '0') + ":" +
                                Math.Abs(lMinutes).ToString().PadLeft(2, '0') + ":" +
                                Math.Abs(lSeconds).ToString().PadLeft(2, '0');
                        }
                    }
                    // The same text is attached to both download lists, so either one shows the
                    // summary on hover.
                    toolTipInfoSelectionDownload.SetToolTip(glacialListNzbDL, strInfoSelectionDownload);
                    toolTipInfoSelectionDownload.SetToolTip(glacialListNzbResume, strInfoSelectionDownload);
                }
                else
                {
                    toolTipInfoSelectionDownload.RemoveAll();
                }
            }
        }

        /// <summary>
        /// Once the clock reaches _dtResumeThreads, downloads restart through the same handler as
        /// the play button.
        /// </summary>
        private void OnTimedPauseDurationEvent(Object source, EventArgs e)
        {
            if (DateTime.Now.CompareTo(_dtResumeThreads) >= 0)
            {
                buttonNZBNntpPlay_Click(source, e);
            }
        }

        /// <summary>
        /// Sets the elapsed-time counter to zero and blanks info row 5.
        /// </summary>
        public void ResetTimeDuration()
        {
            _timeSpanTimeElapsed = new TimeSpan(0);
            glacialListNntpInfos.Items[5].SubItems[1].Text = "";
        }

        /// <summary>
        /// Consumes a pending remote nzb path at most once per assignment. The path is cleared
        /// after loading, so the next tick does nothing until a new one is set.
        /// </summary>
        private void OnTimedElapsedRemoteNzb(Object source, EventArgs e)
        {
            if (_strRemoteNzbToLoad != null)
            {
                // The timer is disabled while LoadNzbFile runs, so a slow load cannot trigger a
                // second load of the same path from another tick.
                _timerRemoteNzb.Enabled = false;
                LoadNzbFile(_strRemoteNzbToLoad, true, true);
                _strRemoteNzbToLoad = null;
                _timerRemoteNzb.Enabled = true;
            }
        }

        /// <summary>
        /// Cette méthode empêche la mise en veille de l'ordinateur tant
        /// qu'il reste des téléchargements à terminer.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void OnTimedElapsedPreventComputerSuspend(Object source, EventArgs e)
        {
            // Nothing happens until the thread manager exists. After that, the method acts as a
            // two-state switch on _bPreventSuspend, driven by IsNzbToFinish.
            if (null != _oManagerThreads)
            {
                if (!_bPreventSuspend)
                {
                    if (_oManagerThreads.IsNzbToFinish())
                    {
                        // ES_SYSTEM_REQUIRED without ES_CONTINUOUS only resets the system idle
                        // timer once. This is why the call is repeated on every tick while the
                        // flag is set.
                        SetThreadExecutionState(EXECUTION_STATE.ES_SYSTEM_REQUIRED);
                        _bPreventSuspend = true;
                    }
                }
                else
                {
                    // The call runs before the check, so the last tick with work pending still
                    // resets the idle timer. Once nothing remains, the flag drops and the calls
                    // stop, letting the usual sleep timeout apply again.
                    SetThreadExecutionState(EXECUTION_STATE.ES_SYSTEM_REQUIRED); // garde le mode suspend inactif
                    if (!_oManagerThreads.IsNzbToFinish())
                    {
                        _bPreventSuspend = false;
                    }
                }
            }
        }

        private void OnTimedElapsedSaveBytesDownloaded(Object source, EventArgs e)
        {
            // Writes the per-server downloaded byte counters to the database on each tick, so they
            // survive a restart.
            CManageServers.getInstance().UpdateInDbServerBytesDownloaded();
        }

        /// <summary>
        /// Counts elapsed download time by adding one second per tick, so the figure is accurate
        /// only with a one-second timer interval.
        /// </summary>
        private void OnTimedElapsedTimeDurationEvent(Object source, EventArgs e)
        {
            // With nothing queued, the counter restarts from zero. While a total exists but
            // _lNbBytesNeeded is 0, neither branch runs, so the counter holds its value.
            if (_lNbBytesTotal.Equals(0))
            {
                _timeSpanTimeElapsed = new TimeSpan(0);
                glacialListNntpInfos.Items[5].SubItems[1].Text = "";
            }
            else if (!_lNbBytesNeeded.Equals(0))
            {
                var strTimeElapsed = "";
                _timeSpanTimeElapsed = _timeSpanTimeElapsed + new TimeSpan(0, 0, 1);
                // A day prefix is shown only from 24 hours on, because TimeSpan.Hours stays within
                // 0 to 23. Example: 90,061 seconds shows as "1 Day 01:01:01", using the singular
                // resource.
                if (_timeSpanTimeElapsed.Days == 1)
                {
                    strTimeElapsed = _timeSpanTimeElapsed.Days + " " + _resourceManager.GetString("Day") + " ";
                }
                else if (_timeSpanTimeElapsed.Days > 1)
                {
                    strTimeElapsed = _timeSpanTimeElapsed.Days + " " + _resourceManager.GetString("Days") + " ";
                }
                strTimeElapsed += _timeSpanTimeElapsed.Hours.ToString().PadLeft(2, '0') + ":" +
                                  _timeSpanTimeElapsed.Minutes.ToString().PadLeft(2, '0') + ":" +
                                  _timeSpanTimeElapsed.Seconds.ToString().PadLeft(2, '0');
                glacialListNntpInfos.Items[5].SubItems[1].Text = strTimeElapsed;
            }
        }

        private void OnTimedElapsedInfosDriveEvent(Object source, EventArgs e)
        {
            // Culture setting to match the database record separator '.'
            // without that thread may use -for example- '.' as date separator and record '/' causing incoherent display
            Thread.CurrentThread.CurrentCulture =
                CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);

            // GetDistinctDirectoriesInfo receives the cache, download and extraction folders and
            // returns drive entries. Up to three labels are filled from them, and labels without
            // an entry are hidden.
            ArrayList arrDirInfos = CDriveUtil.GetDriveUtil().GetDistinctDirectoriesInfo(
                CCyveTiaConfigurationDB.getInstance().CacheDir, CCyveTiaConfigurationDB.getInstance().DownloadDir,
                CCyveTiaConfigurationDB.getInstance().ExtractedDir);
            try
            {
                CDriveUtil.CInfoDrive oDriveInfos;
                decimal lAvailableFreeSpace;

                // The same steps are repeated for each label: name or "???", localized free space,
                // then a colour band.
                if (arrDirInfos.Count >= 1)
                {
                    oDriveInfos = ((CDriveUtil.CInfoDrive) arrDirInfos[0]);
                    // Free space is divided by 1024 to get KB for the converter. Dividing that
                    // again by 1048576 gives GB for the colour test.
                    lAvailableFreeSpace = oDriveInfos.AvailableFreeSpace/1024;
                    labelInfoDrive1.Text = ((oDriveInfos.Name.Length == 0) ? "??? " : oDriveInfos.Name + " ") +
                                           _resourceManager.GetString("FreeSpace") + ConvertKBytesToPreferedUnit(lAvailableFreeSpace);

                    // 10 GB or more shows green, from 2 up to 10 GB shows magenta, and below 2 GB
                    // shows red. For example, 5,242,880 KB is 5 GB, so magenta.
                    if (Decimal.Divide(lAvailableFreeSpace, 1048576) >= 10)
                    {
                        labelInfoDrive1.ForeColor = Color.Green;
                    }
                    else if (Decimal.Divide(lAvailableFreeSpace, 1048576) >= 2 &&
                             Decimal.Divide(lAvailableFreeSpace, 1048576) < 10)
                    {
                        labelInfoDrive1.ForeColor = Color.Magenta;
                    }
                    else
                    {
                        labelInfoDrive1.ForeColor = Color.Red;
                    }
                    labelInfoDrive1.Visible = true;
                }
                else
                {
                    labelInfoDrive1.Text = "";
                    labelInfoDrive1.Visible = false;
                }
                if (arrDirInfos.Count >= 2)
                {
                    oDriveInfos = ((CDriveUtil.CInfoDrive) arrDirInfos[1]);
                    lAvailableFreeSpace = oDriveInfos.AvailableFreeSpace/1024;
                    labelInfoDrive2.Text = ((oDriveInfos.Name.Length == 0) ? "??? " : oDriveInfos.Name + " ") +
                                           _resourceManager.GetString("FreeSpace") + ConvertKBytesToPreferedUnit(lAvailableFreeSpace);

                    if (Decimal.Divide(lAvailableFreeSpace, 1048576) >= 10)
                    {
                        labelInfoDrive2.ForeColor = Color.Green;
                    }
                    else if (Decimal.Divide(lAvailableFreeSpace, 1048576) >= 2 &&
                             Decimal.Divide(lAvailableFreeSpace, 1048576) < 10)
                    {
                        labelInfoDrive2.ForeColor = Color.Magenta;
                    }
                    else
                    {
                        labelInfoDrive2.ForeColor = Color.Red;
                    }
                    // Label 2 is placed 10 pixels to the right of label 1 at the same height.
                    // Label 3 chains off label 2 the same way, so positions follow the current
                    // widths of the labels before them.
                    var pt = new Point(labelInfoDrive1.Location.X + labelInfoDrive1.Width + 10, labelInfoDrive1.Location.Y);
                    labelInfoDrive2.Location = pt;
                    labelInfoDrive2.Visible = true;
                }
                else
                {
                    labelInfoDrive2.Text = "";
                    labelInfoDrive2.Visible = false;
                }
                if (arrDirInfos.Count >= 3)
                {
                    oDriveInfos = ((CDriveUtil.CInfoDrive) arrDirInfos[2]);
                    lAvailableFreeSpace = oDriveInfos.AvailableFreeSpace/1024;
                    labelInfoDrive3.Text = ((oDriveInfos.Name.Length == 0) ? "??? " : oDriveInfos.Name + " ") +
                                           _resourceManager.GetString("FreeSpace") + ConvertKBytesToPreferedUnit(lAvailableFreeSpace);

                    if (Decimal.Divide(lAvailableFreeSpace, 1048576) >= 10)
                    {
                        labelInfoDrive3.ForeColor = Color.Green;
                    }
                    else if (Decimal.Divide(lAvailableFreeSpace, 1048576) >= 2 &&
                             Decimal.Divide(lAvailableFreeSpace, 1048576) < 10)
                    {
                        labelInfoDrive3.ForeColor = Color.Magenta;
                    }
                    else
                    {
                        labelInfoDrive3.ForeColor = Color.Red;
                    }
                    var pt = new Point(labelInfoDrive2.Location.X + labelInfoDrive2.Width + 10, labelInfoDrive2.Location.Y);
                    labelInfoDrive3.Location = pt;
                    labelInfoDrive3.Visible = true;
                }
                else
                {
                    labelInfoDrive3.Text = "";
                    labelInfoDrive3.Visible = false;
                }
            }
            catch (Exception)
            {
                // Any failure while reading the drive entries hides all three labels rather than
                // leaving stale values on screen.
                labelInfoDrive1.Text = "";
                labelInfoDrive1.Visible = false;
                labelInfoDrive2.Text = "";
                labelInfoDrive2.Visible = false;
                labelInfoDrive3.Text = "";
                labelInfoDrive3.Visible = false;
            }
        }

        /// <summary>
        /// Each tick starts at most one import, always of the first .nzb file Directory.GetFiles
        /// returns. Any remaining files wait for later ticks.
        /// </summary>
        private void OnTimedElapsedAutoImport(Object source, EventArgs e)
        {
            try
            {
                var sb = new StringBuilder(255);
                // The configured folder is converted to its short path form through a
                // 255-character buffer before listing it.
                GetShortPathName(CCyveTiaConfigurationDB.getInstance().AutoImportDir, sb, sb.Capacity);

                string[] arrNzbFilesToScreen = Directory.GetFiles(sb.ToString(), "*.nzb");
                // The files are listed even when auto-import is disabled or already running, and a
                // missing folder raises an exception that the catch below ignores.
                if (!_bIsAutoImportRunning
                    && CCyveTiaConfigurationDB.getInstance().AutoImportEnabled
                    && arrNzbFilesToScreen.Length > 0
                )
                {
                    // two threads cannot import nzb at a time
                    var th = new Thread(AutoImportNzb);
                    th.Start(arrNzbFilesToScreen[0]);
                }
            }
            catch (Exception) // on error, we do not import
            {
                return;
            }
        }

        /// <summary>
        /// Runs on its own thread. It waits for a dropped file to be fully written, then loads it,
        /// and finally deletes or renames it. _bIsAutoImportRunning is cleared on every exit path,
        /// so the next timer tick can start another import.
        /// </summary>
        private void AutoImportNzb(object oFilePath)
        {
            _bIsAutoImportRunning = true;
            var strNzbFilePath = (String) oFilePath;
            long lSize = 0;
            Int32 iNbIterationWaitForFile = 0;
            var oFileInfo = new FileInfo(strNzbFilePath);
            // The file gets up to 10 one-second waits to show a non-zero length. If it stays empty
            // or unreadable, the import is abandoned and the file is left in place.
            while (lSize == 0)
            {
                try
                {
                    lSize = oFileInfo.Length;
                }
                catch (Exception)
                {
                    // nothing
                }
                if (lSize == 0)
                {
                    iNbIterationWaitForFile++;
                    Thread.Sleep(1000);
                }
                if (iNbIterationWaitForFile == 10)
                {
                    _bIsAutoImportRunning = false;
                    return;
                }
            }
            // The length is read again every 4 seconds until two reads match, meaning the copy
            // into the folder has stopped growing. A read error ends the import.
            while (true)
            {
                Thread.Sleep(4000);
                try
                {
                    // A new FileInfo is created on each pass so the length is read fresh rather
                    // than from the instance's cached data.
                    oFileInfo = new FileInfo(strNzbFilePath);
                    if (oFileInfo.Length == lSize)
                        break;
                }
                catch (Exception)
                {
                    _bIsAutoImportRunning = false;
                    return;
                }
                lSize = oFileInfo.Length;
            }
            // A further 2-second pause after the size settles, before the file is touched.
            Thread.Sleep(2000);
            // Copy complete, we can now load the nzb
            try
            {
                // Resetting attributes to Normal clears flags such as read-only that could block
                // the delete or rename below. A failure here is ignored.
                File.SetAttributes(strNzbFilePath, FileAttributes.Normal);
            }
            catch (Exception)
            {
                // nothing
            }
            // LoadNzbFile is called with both flags false, unlike the remote path, which passes
            // true for both.
            if (LoadNzbFile(strNzbFilePath, false, false))
            {
                try
                {
                    File.Delete(strNzbFilePath);
                }
                catch (Exception)
                {
                    // nothing
                }
            }
            else
            {
                try
                {
                    // On failure, the ".ERR" suffix takes the file out of the "*.nzb" pattern, so
                    // the next scan does not retry the same file.
                    File.Move(strNzbFilePath, strNzbFilePath + ".ERR");
                }
                catch (Exception)
                {
                    // nothing
                }
            }
            _bIsAutoImportRunning = false;
        }

        /// <summary>
        /// Queries nzb history for the picker date range and the trimmed name text, then rebuilds
        /// the history list. _lNbHistoryResults and the count label are updated even when nothing
        /// matches.
        /// </summary>
        public void LoadNzbHistoTable()
        {
            DataSet ds = _oManageDatabase.LoadNzbInfos(dateTimePickerFromDate.Value, dateTimePickerToDate.Value,
                                                       textBoxHistoDlName.Text.Trim());
            listViewHistoNzb.Items.Clear();
            // Previously loaded logs belong to a selection that the list rebuild removes, so they
            // are dropped.
            _dsHistoLogs = null;
            if (ds != null && ds.Tables["Nzb"].Rows.Count > 0)
            {
                for (Int32 i = 0; i < ds.Tables["Nzb"].Rows.Count; i++)
                {
                    var item = new ListViewItem();
                    var name = new ListViewItem.ListViewSubItem();
                    var dateend = new ListViewItem.ListViewSubItem();
                    DataRow rowNzb = ds.Tables["Nzb"].Rows[i];
                    item.Text = ((DateTime) rowNzb["Nzb_DateEnqueued"]).ToString("dd/MM/yyyy HH:mm:ss");
                    name.Text = ((String) rowNzb["Nzb_Name"]);
                    // An empty end date becomes an empty string through ToString, so it is tested
                    // as text before the DateTime cast, which would otherwise fail.
                    if (rowNzb["Nzb_DateDownloadEnded"].ToString().Equals(""))
                    {
                        dateend.Text = "";
                    }
                    else
                    {
                        dateend.Text = ((DateTime) rowNzb["Nzb_DateDownloadEnded"]).
                            ToString("dd/MM/yyyy HH:mm:ss");
                    }
                    // Image index 1 marks an nzb with warnings and 0 marks one without.
                    item.ImageIndex = ((Boolean) rowNzb["Nzb_HasWarning"]) ? 1 : 0;
                    // Nzb_Id is stored in the Tag as Int64. The selection handler unboxes it with
                    // that exact type to fetch the logs.
                    item.Tag = (Int64)rowNzb["Nzb_Id"];
                    item.SubItems.Add(name);
                    item.SubItems.Add(dateend);
                    listViewHistoNzb.Items.Add(item);
                }
                _lNbHistoryResults = ds.Tables["Nzb"].Rows.Count;
            }
            else
            {
                _lNbHistoryResults = 0;
            }
            labelHistoNbResults.Text = _lNbHistoryResults + _resourceManager.GetString("HistoryNbResults");
        }

        /// <summary>
        /// Refresh reuses the from-date handler, which reloads the table with the current filters.
        /// </summary>
        private void buttonHistoRefresh_Click(object sender, EventArgs e)
        {
            dateTimePickerFromDate_ValueChanged(sender, e);
        }

        private void dateTimePickerFromDate_ValueChanged(object sender, EventArgs e)
        {
            // A from-date equal to or after the to-date is set to the to-date, so the range never
            // inverts. The table is then reloaded, and the log list and history actions are reset.
            if (dateTimePickerFromDate.Value.CompareTo(dateTimePickerToDate.Value) >= 0)
            {
                dateTimePickerFromDate.Value = dateTimePickerToDate.Value;
            }
            LoadNzbHistoTable();
            glacialListLogs.Items.Clear();
            glacialListLogs.Refresh();
            UpdateContextMenuStripHistoDownloadItemsAndButtons(false, false);
            _dsHistoLogs = null;
        }

        /// <summary>
        /// Mirror of the from-date rule: a to-date on or before the from-date is raised to match
        /// it.
        /// </summary>
        private void dateTimePickerToDate_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePickerToDate.Value.CompareTo(dateTimePickerFromDate.Value) <= 0)
            {
                dateTimePickerToDate.Value = dateTimePickerFromDate.Value;
            }
            LoadNzbHistoTable();
            glacialListLogs.Items.Clear();
            glacialListLogs.Refresh();
            UpdateContextMenuStripHistoDownloadItemsAndButtons(false, false);
            _dsHistoLogs = null;
        }

        private void listViewHistoNzb_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // More than one selection clears the logs and passes (false, true). Exactly one loads
            // that nzb's logs and passes (true, true). None passes (false, false). The first flag
            // is true only for a single selection; the second is true whenever anything is
            // selected.
            if (listViewHistoNzb.SelectedItems.Count > 1)
            {
                UpdateContextMenuStripHistoDownloadItemsAndButtons(false, true);
                glacialListLogs.Items.Clear();
                glacialListLogs.Refresh();
            }
            else if (listViewHistoNzb.SelectedItems.Count == 1)
            {
                UpdateContextMenuStripHistoDownloadItemsAndButtons(true, true);
                // The fetched DataSet is kept in _dsHistoLogs so the filter checkboxes can
                // re-filter it without another query.
                Int64 idNzb = (Int64) listViewHistoNzb.SelectedItems[0].Tag;
                _dsHistoLogs = _oManageDatabase.GetNzbLogs(idNzb);
                RefreshHistoLogs();
            }
            else
            {
                UpdateContextMenuStripHistoDownloadItemsAndButtons(false, false);
                glacialListLogs.Items.Clear();
                glacialListLogs.Refresh();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fills the log list from _dsHistoLogs using the checkbox filter. A null filter, meaning
        /// every box is unchecked, leaves the list empty; an empty filter selects every row.
        /// </summary>
        private void RefreshHistoLogs()
        {
            glacialListLogs.Items.Clear();
            if (_dsHistoLogs != null && _dsHistoLogs.Tables["Logs"].Rows.Count > 0)
            {
                DataTable dtLog = _dsHistoLogs.Tables["Logs"];
                String strQuery = GetFilterLogsString();
                if (null != strQuery)
                {
                    DataRow[] arrSelectedRows;
                    if (strQuery.Equals(""))
                    {
                        arrSelectedRows = dtLog.Select();
                    }
                    else
                    {
                        arrSelectedRows = dtLog.Select(strQuery);
                    }
                    for (int i = 0; i < arrSelectedRows.Length; i++)
                    {
                        DataRow rowLog = arrSelectedRows[i];
                        // The log type, stored as Int64, becomes the icon index. ExportShownLogs
                        // casts that index back to EnumTypeLog, so image order and enum values
                        // must match.
                        int iColId = Convert.ToInt32((Int64) rowLog["Log_TypeLog"]);
                        GLItem item = glacialListLogs.Items.Add("");
                        item.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
                        item.SubItems[0].ImageIndex = iColId;
                        item.SubItems[1].Text =
                            ((DateTime) rowLog["Log_DateTime"]).ToString("dd/MM/yyyy HH:mm:ss");
                        if (rowLog["Log_FileName"].ToString().Equals(""))
                        {
                            item.SubItems[2].Text = "---";
                        }
                        else
                        {
                            item.SubItems[2].Text = rowLog["Log_FileName"].ToString();
                        }
                        item.SubItems[3].Text = rowLog["Log_Msg"].ToString();
                    }
                }
            }
            glacialListLogs.Refresh();
        }

        /// <summary>
        /// Writes the log rows shown (filters applied) to a text file the user chooses.
        /// </summary>
        private void buttonLogsExportLogs_Click(object sender, EventArgs e)
        {
            // The dialog's own overwrite prompt is turned off because an existing file is
            // confirmed below with a localized message. Cancel stops without writing.
            SaveFileDialog oSaveFileLogsDlg = new SaveFileDialog();
            oSaveFileLogsDlg.OverwritePrompt = false;
            oSaveFileLogsDlg.RestoreDirectory = true;
            oSaveFileLogsDlg.Title = _resourceManager.GetString("LogsExport");
            oSaveFileLogsDlg.Filter = "*.txt|*.txt";
            oSaveFileLogsDlg.FileName = "logs.txt";
            if (oSaveFileLogsDlg.ShowDialog() != DialogResult.OK)
                return;
            if (File.Exists(oSaveFileLogsDlg.FileName) &&
                MessageBox.Show(_resourceManager.GetString("LogsExportedFileExistsConfirm"), _resourceManager.GetString("Question"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;
            // A write failure such as a denied path or locked file is shown to the user rather
            // than propagated.
            try
            {
                ExportShownLogs(oSaveFileLogsDlg.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// One line per row of the logs list: type, date, file name and message, tab separated.
        /// </summary>
        public void ExportShownLogs(string strFileName)
        {
            // Only the rows currently in the list are written, so the active type filters decide
            // the content.
            StringBuilder sbLogs = new StringBuilder();
            foreach (GLItem item in glacialListLogs.Items)
            {
                // The icon index is appended as its EnumTypeLog value, which prints the enum name,
                // or the bare number if no name matches.
                sbLogs.Append((EnumTypeLog)item.SubItems[0].ImageIndex).Append('\t').Append(item.SubItems[1].Text).Append('\t')
                      .Append(item.SubItems[2].Text).Append('\t').AppendLine(item.SubItems[3].Text);
            }
            // Encoding.UTF8 writes a byte order mark at the start of the file. An existing file is
            // replaced.
            File.WriteAllText(strFileName, sbLogs.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Any filter checkbox change re-filters the cached logs in memory; no database query is
        /// made.
        /// </summary>
        private void checkBoxLogFilter_CheckedChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            RefreshHistoLogs();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds a DataTable.Select expression from the four type checkboxes, with Info, Warning,
        /// Error and Exception mapped to 0 to 3. All checked returns "" and none checked returns
        /// null. For example, Warning and Error give "Log_TypeLog IN (1,2)".
        /// </summary>
        private string GetFilterLogsString()
        {
            string strTypeLog = "";
            if (checkBoxLogFilterInfo.Checked &&
                checkBoxLogFilterWarning.Checked &&
                checkBoxLogFilterError.Checked &&
                checkBoxLogFilterException.Checked)
            {
                return strTypeLog;
            }
            if (checkBoxLogFilterInfo.Checked)
            {
                // Appending the integer 0 adds the character "0". Each later type adds a comma
                // first only when the text is not empty.
                strTypeLog += 0;
            }
            if (checkBoxLogFilterWarning.Checked)
            {
                if (strTypeLog.Length > 0)
                    strTypeLog += ",";
                strTypeLog += 1;
            }
            if (checkBoxLogFilterError.Checked)
            {
                if (strTypeLog.Length > 0)
                    strTypeLog += ",";
                strTypeLog += 2;
            }
            if (checkBoxLogFilterException.Checked)
            {
                if (strTypeLog.Length > 0)
                    strTypeLog += ",";
                strTypeLog += 3;
            }
            if (strTypeLog.Length > 0)
            {
                return "Log_TypeLog IN (" + strTypeLog + ")";
            }
            return null;
        }
    }
}
