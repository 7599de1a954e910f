using System;
using System.Collections;
using System.IO;
using System.Threading;
using ClassLibraryNNTP;
using ClassLibraryNNTP.YEncEncoder;
using GlacialComponents.Controls;
using NewsFire.Data;

namespace NewsFire
{
    /// <summary>
    /// Thread de post : une connexion NNTP qui prend les parts à poster dans CPosterManager,
    /// écrit l'article yEnc de chacune dans un sous-dossier du cache, le poste et met à jour la
    /// liste du Poster. Quand tout est posté (le NZB en dernier), le dernier thread appelle
    /// FormCyveTia.PostTreatmentFinish().
    /// </summary>
    public class CThreadPoster
    {
        #region attributes

        // Sous-dossier du cache pour les articles (RemovePostDirectories l'efface)
        public const string C_strPostDir = "Post";
        // Pause avant une nouvelle tentative après une erreur (ms)
        private const int C_iRetryDelay = 5000;

        // Images de imageListDlList
        private const int C_iImagePosted = 0;
        private const int C_iImageError = 1;
        private const int C_iImagePosting = 2;

        // Un seul thread termine le post
        private static object _oSyncFinish = new object();
        private static CPostFiles _oFinishedPostFiles = null;

        private CServer _oServer;
        private string _strSegmentDir;
        private int _iNbMaxLines;
        private string _strFrom;
        private string _strNickname;
        private string _strGroup;
        private string _strSubject;
        private string _strOrganization;
        private string _strReplyTo;
        private string _strDomainId;
        private bool _bXNoArchive;

        private volatile bool _bStop = false;
        private CNntpFacade _oNntpFacade = new CNntpFacade();

        public bool StopThread
        {
            get { return _bStop; }
            set { _bStop = value; }
        }

        #endregion

        public CThreadPoster(CServer oServer,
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
            _oServer = oServer;
            _strSegmentDir = Path.Combine(strBaseSegmentPath, C_strPostDir);
            _iNbMaxLines = iNbMaxLines;
            _strFrom = strFrom;
            _strNickname = strNickname;
            _strGroup = strGroup;
            _strSubject = strSubject;
            _strOrganization = strOrganization;
            _strReplyTo = strReplyTo;
            _strDomainId = strDomainId;
            _bXNoArchive = bXNoArchive;

            _oNntpFacade.ServerName = oServer.ServerAddress;
            _oNntpFacade.ServerPort = oServer.ServerPort;
            if (oServer.Login != null)
            {
                _oNntpFacade.UserName = oServer.Login;
                _oNntpFacade.UserPassword = oServer.Password;
            }
        }

        /// <summary>
        /// Annule l'envoi en cours (CmdPostSegment lève "POST Canceled")
        /// </summary>
        public void CancelPost()
        {
            _oNntpFacade.CancelPost();
        }

        public void ThreadRun()
        {
            CPosterManager oPosterManager = CPosterManager.GetInstance();
            bool bFinished = false;

            try
            {
                while (!_bStop)
                {
                    if (!_oNntpFacade.IsConnected &&
                        _oNntpFacade.Connect(CCyveTiaConfigurationDB.getInstance().ConnectionTimeout) != CNntpFacade.ConnectStatus.ConnectOk)
                    {
                        Wait(C_iRetryDelay);
                        continue;
                    }

                    CPostPart oPart = oPosterManager.GetNextPartToPost(_iNbMaxLines);
                    if (oPart == null)
                    {
                        // Plus rien à donner : fini, ou d'autres threads postent encore
                        if (oPosterManager.IsTreatmentComplete())
                        {
                            bFinished = true;
                            break;
                        }
                        Wait(500);
                        continue;
                    }

                    PostPart(oPosterManager, oPart);
                }
            }
            finally
            {
                _oNntpFacade.Disconnect();
                // Pause / arrêt : les parts données et non postées seront redonnées au prochain départ
                if (_bStop)
                {
                    oPosterManager.ResetPartsInProgress();
                }
            }

            if (bFinished)
            {
                lock (_oSyncFinish)
                {
                    // Le premier thread qui voit la liste finie termine le post, une seule fois
                    CPostFiles oPostFiles = oPosterManager.GetPostFilesToSerialize();
                    if (oPostFiles == _oFinishedPostFiles)
                    {
                        return;
                    }
                    _oFinishedPostFiles = oPostFiles;
                }
                if (FormCyveTia._oRefForm != null)
                {
                    FormCyveTia._oRefForm.PostTreatmentFinish();
                }
            }
        }

        /// <summary>
        /// Sujet du fichier : modèle "&lt;Sujet&gt; [$1/$2] - "$F" yEnc" ($1 numéro du fichier,
        /// $2 nombre de fichiers, $F nom) ; l'article y ajoute " (part/total)".
        /// </summary>
        public static string BuildSubject(string strSubject, int iFileNumber, int iNbFiles, string strFilename)
        {
            return strSubject + " [" + iFileNumber + "/" + iNbFiles + "] - \"" + strFilename + "\" yEnc";
        }

        private void PostPart(CPosterManager oPosterManager, CPostPart oPart)
        {
            CPostFile oFile = oPart.File;
            ArrayList arrFiles = oPosterManager.GetCPostFiles();
            string strSubject = BuildSubject(_strSubject, arrFiles.IndexOf(oFile) + 1, arrFiles.Count, oFile.Filename);
            string strArticle = null;
            CNntpFacade.CmdStatus eStatus;

            SetRowState(oFile, C_iImagePosting, null);
            try
            {
                strArticle = oPart.CreateArticleFile(_strSegmentDir, _strFrom, _strNickname, _strGroup, strSubject,
                    _strOrganization, _strReplyTo, _strDomainId, _bXNoArchive);
                eStatus = _oNntpFacade.CmdPostSegment(strArticle, oFile.Filename);
            }
            catch (Exception e)
            {
                // fichier illisible ou cache non inscriptible
                oPosterManager.ReleasePart(oPart);
                SetRowState(oFile, C_iImageError, e.Message);
                Wait(C_iRetryDelay);
                return;
            }
            finally
            {
                if (strArticle != null)
                {
                    try
                    {
                        File.Delete(strArticle);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            if (eStatus == CNntpFacade.CmdStatus.CmdOk)
            {
                oPosterManager.SetPartPosted(oPart);
                if (FormCyveTia._oRefForm != null)
                {
                    FormCyveTia._oRefForm.UpdateFilePostProgressBar(oFile);
                    if (oFile.IsTreatmentComplete)
                    {
                        SetRowState(oFile, C_iImagePosted, "");
                        FormCyveTia._oRefForm.RemoveGLItemFromPostList(oFile);
                    }
                }
                return;
            }

            // Échec : la part sera reprise ; connexion refaite sauf refus simple du serveur (441)
            oPosterManager.ReleasePart(oPart);
            SetRowState(oFile, C_iImageError, _bStop ? null : _oNntpFacade.LastErrorMessage);
            if (eStatus != CNntpFacade.CmdStatus.ErrPostFailed)
            {
                _oNntpFacade.Disconnect();
            }
            Wait(C_iRetryDelay);
        }

        /// <summary>
        /// Icône et alerte de la ligne du fichier dans la liste du Poster (strAlert null : inchangée)
        /// </summary>
        private void SetRowState(CPostFile oFile, int iImage, string strAlert)
        {
            if (FormCyveTia._oRefForm == null)
            {
                return;
            }
            try
            {
                GLItem oItem = FormCyveTia._oRefForm.GetGLItemPostFromCPostFile(oFile);
                if (oItem != null)
                {
                    oItem.SubItems[0].ImageIndex = iImage;
                    if (strAlert != null)
                    {
                        oItem.SubItems[4].Text = strAlert;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void Wait(int iMs)
        {
            for (int i = 0; i < iMs && !_bStop; i += 100)
            {
                Thread.Sleep(100);
            }
        }
    }
}
