using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using ClassLibraryFileSplitter;
using ClassLibraryNNTP.NZBParser;
using GlacialComponents.Controls;
using NewsFire.Data;
using NewsFire.Utils;
using SevenZip;

namespace NewsFire
{
    /// <summary>
    /// Thread de post-traitement des NZB terminés : réparation par2, extraction des archives,
    /// réassemblage des fichiers découpés, suppression des extensions listées et du dossier de
    /// téléchargement, selon la configuration. Sa ligne de la liste des threads montre l'étape en cours.
    /// </summary>
    public class CThreadPar2Unrar
    {
        #region attributes

        // Images de imageListPar2Unrar
        private const int C_iImageIdle = 0;
        private const int C_iImageRepair = 1;
        private const int C_iImageExtract = 2;
        private const int C_iImageError = 3;

        private static ResourceManager _oResourceManager = new ResourceManager("NewsFire.String", typeof(CThreadPar2Unrar).Assembly);

        // Premier volume d'une archive : .part1.rar, .rar (hors .partN.rar), .7z, .7z.001, .zip
        private static Regex _regexFirstVolume = new Regex(@"(\.part0*1\.rar|(?<!\.part\d+)\.rar|\.7z|\.7z\.0*1|\.zip)$", RegexOptions.IgnoreCase);
        // Volume ou partie d'un ensemble : nom de l'ensemble + .partN.rar, .rar, .rNN, .7z, .7z.NNN, .zip, .zNN, .NNN, .NNN.xtm, .NNN.yct
        private static Regex _regexVolume = new Regex(@"^(?<set>.+?)(\.part\d+\.rar|\.rar|\.r\d\d+|\.7z(\.\d+)?|\.zip|\.z\d\d+|\.\d+(\.xtm|\.yct)?)$", RegexOptions.IgnoreCase);
        // Ensembles réellement extraits ou réassemblés pour le NZB en cours : leurs volumes et parties peuvent être supprimés
        private ArrayList _arrTreatedSets = new ArrayList();

        private CManageThreads _oManageThreads;
        private GLItem _oStatusRow;
        private volatile bool _bStop = false;
        private volatile Process _oPar2Process = null;

        public bool StopThread
        {
            get { return _bStop; }
            set
            {
                _bStop = value;
                // Arrêt : un par2 en cours est tué
                Process oProcess = _oPar2Process;
                if (value && oProcess != null)
                {
                    try
                    {
                        oProcess.Kill();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        #endregion

        public CThreadPar2Unrar(CManageThreads oManageThreads, GLItem oStatusRow)
        {
            _oManageThreads = oManageThreads;
            _oStatusRow = oStatusRow;
        }

        public void ThreadRun()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);
            }
            catch (Exception)
            {
            }

            while (!_bStop)
            {
                CNzbFiles oNzb = _oManageThreads.GetNextNzbToRepairExtract();
                if (oNzb == null)
                {
                    Thread.Sleep(1000);
                    continue;
                }

                try
                {
                    if (!TreatNzb(oNzb))
                    {
                        // des volumes par2 sont à télécharger, ou arrêt demandé
                        continue;
                    }
                }
                catch (Exception e)
                {
                    Log(oNzb, EnumTypeLog.TYPE_LOG_EXCEPTION, null, e.Message);
                    SetStatus(C_iImageError, e.Message);
                }

                // Toujours positionné, même sans post-traitement : fin des téléchargements, purge
                // des NZB finis et arrêt programmé en dépendent.
                oNzb.RepairAndExtractDone = true;
                _oManageThreads.updateHorodateNzb(oNzb);
                CManageDatabase.GetCyveTiaManageDb().UpdateNzbDateDownloadEnded(oNzb.NzbId, DateTime.Now);

                if (CCyveTiaConfigurationDB.getInstance().AutoDelCompleteDlFromBatchList)
                {
                    try
                    {
                        CSynchroTaskList.GetSynchroTaskListObject().ClearDownloadsOk(true);
                        CSynchroTaskList.GetSynchroTaskListObject().ClearDownloadsOk(false);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Post-traitement d'un NZB terminé.
        /// </summary>
        /// <returns>false si le NZB doit revenir plus tard (volumes par2 relancés, arrêt)</returns>
        private bool TreatNzb(CNzbFiles oNzb)
        {
            CCyveTiaConfigurationDB oConf = CCyveTiaConfigurationDB.getInstance();
            string strName = oNzb.SeparatedFolderName;
            // le dossier où les threads de téléchargement ont assemblé les fichiers
            string strDlDir = CThreadManageTasks.GetDownloadDir(oNzb);
            string strExtractDir = (oNzb.ExtractDirectory == null || oNzb.ExtractDirectory.Equals("")) ? oConf.ExtractedDir : oNzb.ExtractDirectory;
            if (oConf.SeparateFolders)
            {
                strExtractDir = Path.Combine(strExtractDir, strName);
            }

            if (!oConf.AutoPar2Unrar || !Directory.Exists(strDlDir))
            {
                return true;
            }

            bool bOk = true;

            // 1. réparation par2
            if (ExistPar2InDirectory(strDlDir))
            {
                SetStatus(C_iImageRepair, GetString("Par2UnrarRepairing") + strName);
                int iRet = RunPar2(strDlDir);
                if (_bStop)
                {
                    return false;
                }
                if (iRet != 0 && UnpausePar2Volumes(oNzb))
                {
                    Log(oNzb, EnumTypeLog.TYPE_LOG_INFO, null, GetPar2Info(iRet) + " " + GetString("Par2UnrarMoreVolumes"));
                    SetStatus(C_iImageRepair, GetString("Par2UnrarMoreVolumes"));
                    return false;
                }
                Log(oNzb, iRet == 0 ? EnumTypeLog.TYPE_LOG_INFO : EnumTypeLog.TYPE_LOG_ERROR, null, GetPar2Info(iRet));
                bOk = (iRet == 0);
                if (bOk)
                {
                    // les par2 et les sauvegardes (fichier.1) que par2 a faites des fichiers réparés
                    foreach (string strFile in Directory.GetFiles(strDlDir))
                    {
                        if (strFile.EndsWith(".par2", StringComparison.OrdinalIgnoreCase)
                            || Regex.IsMatch(strFile, @"\.\d+$") && File.Exists(Path.ChangeExtension(strFile, null)))
                        {
                            File.Delete(strFile);
                        }
                    }
                }
            }

            string[] tabFiles = Directory.GetFiles(strDlDir);
            Array.Sort(tabFiles);
            _arrTreatedSets.Clear();

            // 2. extraction des archives
            for (int i = 0; bOk && i < tabFiles.Length; i++)
            {
                if (_regexFirstVolume.IsMatch(tabFiles[i]))
                {
                    bOk = ExtractArchive(oNzb, tabFiles[i], strExtractDir);
                }
            }

            // 3. réassemblage des fichiers découpés (le .7z.001 est une archive, déjà extraite)
            for (int i = 0; bOk && i < tabFiles.Length; i++)
            {
                if (Regex.IsMatch(tabFiles[i], @"\.(001|000|001\.xtm|001\.yct)$", RegexOptions.IgnoreCase) && !_regexFirstVolume.IsMatch(tabFiles[i]))
                {
                    bOk = UnsplitFile(oNzb, tabFiles[i], strExtractDir);
                }
            }

            if (!bOk)
            {
                // le dossier de téléchargement est gardé pour une reprise à la main
                SetStatus(C_iImageError, GetString("Par2UnrarFinishedWithErrors") + strName);
                return true;
            }

            // 4. suppression du dossier de téléchargement : les fichiers autres que les par2 et les
            // volumes ou parties extraits ou réassemblés vont d'abord dans le dossier d'extraction
            if (oConf.AutoDelDlFolder)
            {
                Directory.CreateDirectory(strExtractDir);
                foreach (string strFile in Directory.GetFiles(strDlDir))
                {
                    string strDest = Path.Combine(strExtractDir, Path.GetFileName(strFile));
                    if (!strFile.EndsWith(".par2", StringComparison.OrdinalIgnoreCase) && !_arrTreatedSets.Contains(GetSetName(strFile)))
                    {
                        // le fichier d'un téléchargement précédent (refaire) est remplacé
                        File.Delete(strDest);
                        File.Move(strFile, strDest);
                    }
                }
                Directory.Delete(strDlDir, true);
            }

            // 5. suppression des extensions listées
            DeleteExtensions(oNzb, strExtractDir, oConf.ExtensionsToDeleteAfterDl);
            DeleteExtensions(oNzb, strDlDir, oConf.ExtensionsToDeleteAfterDl);

            Log(oNzb, EnumTypeLog.TYPE_LOG_INFO, null, GetString("Par2UnrarFinished") + strName);
            SetStatus(C_iImageIdle, GetString("Par2UnrarFinished") + strName);
            return true;
        }

        /// <summary>
        /// Lance par2 (réparation) sur le dossier. Retourne son code de sortie, -1 s'il n'a pas tourné.
        /// </summary>
        private int RunPar2(string strDir)
        {
            // fichier d'index : le plus petit .par2 (pas un .volNN+NN.par2)
            string strPar2 = null;
            foreach (string strFile in Directory.GetFiles(strDir))
            {
                if (strFile.EndsWith(".par2", StringComparison.OrdinalIgnoreCase) &&
                    (strPar2 == null || new FileInfo(strFile).Length < new FileInfo(strPar2).Length))
                {
                    strPar2 = strFile;
                }
            }

            ProcessStartInfo oInfo = new ProcessStartInfo(GetPar2Path());
            oInfo.Arguments = "r \"" + strPar2 + "\" \"" + Path.Combine(strDir, "*") + "\"";
            oInfo.RedirectStandardOutput = true;
            oInfo.CreateNoWindow = true;
            oInfo.UseShellExecute = false;
            oInfo.WindowStyle = ProcessWindowStyle.Hidden;

            try
            {
                using (Process oProcess = Process.Start(oInfo))
                {
                    _oPar2Process = oProcess;
                    string strStatus = GetString("Par2UnrarRepairing") + Path.GetFileName(strDir) + " : ";
                    string strLine;
                    while ((strLine = oProcess.StandardOutput.ReadLine()) != null)
                    {
                        if (strLine.Trim().Length > 0)
                        {
                            SetStatus(C_iImageRepair, strStatus + strLine.Trim());
                        }
                    }
                    oProcess.WaitForExit();
                    return _bStop ? -1 : oProcess.ExitCode;
                }
            }
            catch (Exception e)
            {
                // par2 absent ou non lançable
                SetStatus(C_iImageError, e.Message);
                return -1;
            }
            finally
            {
                _oPar2Process = null;
            }
        }

        /// <summary>
        /// Relance les volumes par2 mis en pause par le téléchargement intelligent.
        /// </summary>
        /// <returns>true si des volumes ont été relancés</returns>
        private bool UnpausePar2Volumes(CNzbFiles oNzb)
        {
            ArrayList arrFiles = new ArrayList();
            foreach (CNntpFile oFile in oNzb.ArrayFiles)
            {
                if (oFile.IsPaused && !oFile.Canceled && oFile.Subject.ToUpper().IndexOf(".PAR2") != -1)
                {
                    arrFiles.Add(oFile);
                }
            }
            if (arrFiles.Count == 0)
            {
                return false;
            }

            _oManageThreads.PostPlayPauseFiles(arrFiles);
            // attente de la prise en compte, pour ne pas reprendre ce NZB comme terminé
            for (int i = 0; i < 300 && !_bStop && oNzb.IsComplete; i++)
            {
                Thread.Sleep(100);
            }
            return true;
        }

        private bool ExtractArchive(CNzbFiles oNzb, string strArchive, string strExtractDir)
        {
            string strFilename = Path.GetFileName(strArchive);
            string strStatus = GetString("Decompressing") + " " + strFilename + " : ";
            SetStatus(C_iImageExtract, strStatus);
            try
            {
                Directory.CreateDirectory(strExtractDir);
                using (SevenZipExtractor oExtractor = new SevenZipExtractor(strArchive))
                {
                    oExtractor.Extracting += (s, e) => { SetStatus(C_iImageExtract, strStatus + e.PercentDone + " %"); };
                    oExtractor.ExtractArchive(strExtractDir);
                }
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log(oNzb, EnumTypeLog.TYPE_LOG_ERROR, strFilename, GetString("DecompressingError") + " : " + e.Message);
                return false;
            }
            Log(oNzb, EnumTypeLog.TYPE_LOG_INFO, strFilename, GetString("ExtractionSuccessfull"));
            _arrTreatedSets.Add(GetSetName(strArchive));
            return true;
        }

        private bool UnsplitFile(CNzbFiles oNzb, string strFirstPart, string strExtractDir)
        {
            string strFilename = Path.GetFileName(strFirstPart);
            ASplit oSplit = CSplitBuilder.GetSplitBuilder().GetSplitter(strFirstPart);
            if (oSplit == null)
            {
                Log(oNzb, EnumTypeLog.TYPE_LOG_WARNING, strFilename, GetString("UnSplitErrorFormatNotKnown"));
                return true;
            }

            SetStatus(C_iImageExtract, GetString("UnsplitStarting") + " " + strFilename);
            oSplit.Unspliting += (s, e) => { SetStatus(C_iImageExtract, GetString("Unspliting") + " " + strFilename + " " + e.NbFileDone); };
            if (oSplit.UnSplit(strExtractDir) != ASplit.E_SplitResult.Ok)
            {
                Log(oNzb, EnumTypeLog.TYPE_LOG_ERROR, strFilename, GetString("UnSplitError") + " : " + oSplit.Error);
                return false;
            }
            Log(oNzb, EnumTypeLog.TYPE_LOG_INFO, strFilename, GetString("UnsplitSuccessful"));
            _arrTreatedSets.Add(GetSetName(strFirstPart));
            return true;
        }

        /// <summary>
        /// Nom (en minuscules) de l'ensemble dont le fichier est un volume ou une partie, null sinon
        /// </summary>
        private static string GetSetName(string strFile)
        {
            Match oMatch = _regexVolume.Match(Path.GetFileName(strFile));
            return oMatch.Success ? oMatch.Groups["set"].Value.ToLowerInvariant() : null;
        }

        /// <summary>
        /// Supprime les fichiers des extensions listées ("nfo;sfv", "*.nfo *.sfv", ".nfo,.sfv"...)
        /// </summary>
        private void DeleteExtensions(CNzbFiles oNzb, string strDir, string strExtensions)
        {
            if (strExtensions == null || !Directory.Exists(strDir))
            {
                return;
            }
            foreach (string strExt in strExtensions.Split(new char[] { ';', ',', ' ', '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string strSuffix = "." + strExt.TrimStart('*', '.');
                foreach (string strFile in Directory.GetFiles(strDir, "*", SearchOption.AllDirectories))
                {
                    if (strFile.EndsWith(strSuffix, StringComparison.OrdinalIgnoreCase))
                    {
                        File.Delete(strFile);
                        Log(oNzb, EnumTypeLog.TYPE_LOG_INFO, Path.GetFileName(strFile), GetString("Par2UnrarFileDeleted"));
                    }
                }
            }
        }

        private void SetStatus(int iImage, string strText)
        {
            if (_oStatusRow == null)
            {
                return;
            }
            try
            {
                _oStatusRow.SubItems[0].ImageIndex = iImage;
                _oStatusRow.SubItems[2].Text = strText;
            }
            catch (Exception)
            {
            }
        }

        private static void Log(CNzbFiles oNzb, EnumTypeLog eType, string strFile, string strMsg)
        {
            CManageDatabase.GetCyveTiaManageDb().InsertLog(oNzb.NzbId, eType, strFile, EnumLogger.LOGGER_THREAD_PAR2UNRAR, strMsg);
        }

        private static string GetString(string strKey)
        {
            try
            {
                return _oResourceManager.GetString(strKey, new CultureInfo(CCyveTiaConfigurationDB.getInstance().Language));
            }
            catch (Exception)
            {
                return _oResourceManager.GetString(strKey);
            }
        }

        /// <summary>
        /// par2 (ligne de commande de par2cmdline) : dossier de l'exécutable + /phpar2/phpar2.exe
        /// </summary>
        private static string GetPar2Path()
        {
            return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "phpar2"), "phpar2.exe");
        }

        /// <summary>
        /// Le dossier contient-il un fichier .par2 ?
        /// </summary>
        public static bool ExistPar2InDirectory(string strDir)
        {
            try
            {
                foreach (string strFile in Directory.GetFiles(strDir))
                {
                    if (strFile.EndsWith(".par2", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Texte d'un code de sortie de par2 (0 à 8) ; tout autre code (-1) : par2 n'a pas tourné.
        /// </summary>
        public static string GetPar2Info(int iExitCode)
        {
            return GetString((iExitCode >= 0 && iExitCode <= 8) ? "Par2Info" + iExitCode : "Par2InfoNotRun");
        }
    }
}
