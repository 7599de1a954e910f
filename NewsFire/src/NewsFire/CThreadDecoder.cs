using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Threading;
using ClassLibraryNNTP.NZBParser;
using ClassLibraryNNTP.SegmentDecoder;

using NewsFire.Data;
using NewsFire.Utils;

namespace NewsFire
{
	/// <summary>
	/// Décode les segments téléchargés par les threads NNTP et les assemble, dans l'ordre, en
	/// fichiers dans le dossier de téléchargement du Nzb.
	/// </summary>
	public class CThreadDecoder
	{
		#region attributes

		public const int C_iIdleSleep = 200;

		// images de la liste des tâches
		private const int C_iImgError = 1;

		private ArrayQueue		_queueDecodeTasks	;
		private CManageThreads	_oManageThreads		;

		private volatile bool _bStop = false;

		public bool StopThread{
			get {return _bStop;}
			set {_bStop = value;}
		}

		#endregion

		public CThreadDecoder(ArrayQueue queueDecodeTasks, CManageThreads oManageThreads){
			_queueDecodeTasks = queueDecodeTasks;
			_oManageThreads = oManageThreads;
		}

		public void ThreadRun(){
			while (!_bStop){
				CTask oTask = null;
				lock (((ICollection)_queueDecodeTasks).SyncRoot){
					if (_queueDecodeTasks.Count > 0){
						oTask = (CTask)_queueDecodeTasks.Dequeue();
					}
				}
				if (null == oTask){
					Thread.Sleep(C_iIdleSleep);
					continue;
				}

				try{
					DecodeAndAssemble(oTask);
				}
				catch (Exception oEx){
					CManageDatabase.GetCyveTiaManageDb().InsertLog(oTask.NntpSegment.File.NzbFiles.NzbId, EnumTypeLog.TYPE_LOG_EXCEPTION,
						oTask.NntpSegment.File.Subject, EnumLogger.LOGGER_THREAD_DECODER, oEx.Message);
				}

				// priorité basse du décodage : on laisse la main entre deux segments
				if (FormCyveTia._iDecodingPriority > 0){
					Thread.Sleep(FormCyveTia._iDecodingPriority);
				}
			}
		}

		private void DecodeAndAssemble(CTask oTask){
			CNntpSegment oSegment = oTask.NntpSegment;
			CNntpFile oFile = oSegment.File;
			CNzbFiles oNzb = oFile.NzbFiles;
			CSynchroTaskList oSynchroTaskList = CSynchroTaskList.GetSynchroTaskListObject();
			string strDir = oTask.DownloadDir;
			string strPartName = null;
			string strErr = "";

			if (oTask.Result == CTask.TaskResult.Ok){
				strPartName = Decode(oTask, out strErr);
			}
			if (oFile.Canceled){
				DeleteFile(strDir, strPartName);
				return;
			}

			bool bFileDone = false;
			bool bNzbDone = false;
			lock (oFile){
				switch (oTask.Result){
					case CTask.TaskResult.Ok:
						oSegment.FilenameDecoded = strPartName;
						break;
					case CTask.TaskResult.FailedCRC:
						// le setter de FilenameDecoded remet les indicateurs à zéro : CRC ensuite
						oSegment.FilenameDecoded = strPartName;
						oSegment.SetCrcFailed();
						break;
					case CTask.TaskResult.ErrorFileNotFoundOnServer:
						break;
					default:
						// rien d'exploitable : le segment compte comme manquant
						oSegment.SetFileIsMissing();
						break;
				}
				if (oFile.Filename.Equals("") && !oTask.RealFileName.Equals("")){
					oFile.Filename = CSegmentDecoder.NormalizeFilename(oTask.RealFileName);
				}

				Assemble(oSegment, strDir);

				if (!oFile.PartsAssemblied && oFile.FileIsComplete){
					lock (oNzb){
						oFile.PartsAssemblied = true;
						bFileDone = true;
						bNzbDone = oNzb.IsComplete;
					}
				}
			}

			switch (oTask.Result){
				case CTask.TaskResult.Ok:
				case CTask.TaskResult.ErrorFileNotFoundOnServer:
					break;
				case CTask.TaskResult.FailedCRC:
					oSynchroTaskList.UpdateItemImageAndAlert(oSegment, C_iImgError, "CRC " + oSegment.Number + "/" + oFile.GetNbSegments(), Color.Red);
					Log(oTask, EnumTypeLog.TYPE_LOG_WARNING, "Segment " + oSegment.Number + ": CRC failed");
					break;
				default:
					oSynchroTaskList.UpdateItemImageAndAlert(oSegment, C_iImgError, oTask.Result + " " + oSegment.Number + "/" + oFile.GetNbSegments(), Color.Red);
					Log(oTask, EnumTypeLog.TYPE_LOG_ERROR, "Segment " + oSegment.Number + ": " + oTask.Result + " " + strErr);
					break;
			}
			oSynchroTaskList.UpdateItemProgressBar(oSegment);
			_oManageThreads.updateHorodateNzb(oNzb);

			if (bFileDone){
				Log(oTask, EnumTypeLog.TYPE_LOG_INFO, "File assembled: " + oFile.Filename
					+ (oFile.NbSegmentsMissing > 0 ? ", missing segments: " + oFile.NbSegmentsMissing : ""));
				if (oFile.NbSegmentsMissing + oFile.NbSegmentsCrcFailed > 0){
					oSynchroTaskList.UpdateItemImageAndAlert(oFile, C_iImgError, "Missing " + oFile.NbSegmentsMissing
						+ ", CRC " + oFile.NbSegmentsCrcFailed + " / " + oFile.GetNbSegments(), Color.Red);
				}
				_oManageThreads.SaveBatchDB();
			}
			if (bNzbDone){
				oSynchroTaskList.UpdateResumeItem(oNzb, 0, 100);
				CManageDatabase.GetCyveTiaManageDb().UpdateNzbDateDownloadEnded(oNzb.NzbId, DateTime.Now);
				CManageDatabase.GetCyveTiaManageDb().InsertLog(oNzb.NzbId, EnumTypeLog.TYPE_LOG_INFO, null,
					EnumLogger.LOGGER_THREAD_DECODER, "Download completed in " + strDir);
			}
		}

		/// <summary>
		/// Décode le corps brut (CacheDir/FilenameTmp) en un fichier partiel au nom unique dans le
		/// dossier de téléchargement ; met à jour task.Result et task.RealFileName.
		/// </summary>
		/// <returns> nom du fichier partiel, ou null </returns>
		private string Decode(CTask oTask, out string strErr){
			CNntpSegment oSegment = oTask.NntpSegment;
			string strCacheDir = Path.GetFullPath(CCyveTiaConfigurationDB.getInstance().CacheDir);
			string strDir = oTask.DownloadDir;
			// chaque segment est décodé dans son propre dossier : les parties d'un fichier portent
			// toutes le même nom
			string strTmpDir = Path.Combine(strDir, "." + oSegment.FilenameTmp);
			string strFileName, strRealFileName;
			string strPartName = null;

			CSegmentDecoder.DecodeStatus eStatus = CSegmentDecoder.DecodeSegment(strCacheDir + Path.DirectorySeparatorChar, strTmpDir,
				oSegment.FilenameTmp, out strFileName, out strRealFileName, out strErr, GetSubjectFilename(oSegment.File.Subject));
			DeleteFile(strCacheDir, oSegment.FilenameTmp);

			switch (eStatus){
				case CSegmentDecoder.DecodeStatus.Decoded:
				case CSegmentDecoder.DecodeStatus.FailedCRC:
					strPartName = CDecoder.GetTempFileName();
					while (File.Exists(Path.Combine(strDir, strPartName))){
						strPartName = CDecoder.GetTempFileName();
					}
					File.Move(Path.Combine(strTmpDir, strFileName), Path.Combine(strDir, strPartName));
					oTask.RealFileName = strRealFileName;
					oTask.Result = (eStatus == CSegmentDecoder.DecodeStatus.Decoded ? CTask.TaskResult.Ok : CTask.TaskResult.FailedCRC);
					break;
				case CSegmentDecoder.DecodeStatus.FailedNothingToDecode:
					oTask.Result = CTask.TaskResult.FailedNothingToDecode;
					break;
				default:
					oTask.Result = CTask.TaskResult.OtherError;
					break;
			}
			try{
				Directory.Delete(strTmpDir, true);
			}
			catch (Exception){
			}
			return strPartName;
		}

		/// <summary>
		/// Assemble, dans l'ordre, le segment et les suivants déjà décodés dès que tous ceux qui
		/// les précèdent sont assemblés ou manquants. Appelé sous le verrou du fichier.
		/// </summary>
		private void Assemble(CNntpSegment oSegment, string strDir){
			if (!oSegment.IsPreviousSegmentsAssemblied()){
				return;
			}
			ArrayList arrSegments = new ArrayList();
			if (!oSegment.IsMissing){
				arrSegments.Add(oSegment);
			}
			arrSegments.AddRange(oSegment.GetNextSegmentsToAssembly());

			foreach (CNntpSegment oSeg in arrSegments){
				if (oSeg.Assemblied){
					continue;
				}
				string strErr;
				// le premier segment recommence le fichier (fichier re-téléchargé)
				if (oSeg.IsFirstSegment){
					DeleteFile(strDir, oSeg.File.Filename);
				}
				if (!CSegmentDecoder.AttachSegment(oSeg, strDir, out strErr)){
					CSynchroTaskList.GetSynchroTaskListObject().UpdateItemImageAndAlert(oSeg, C_iImgError, strErr, Color.Red);
					CManageDatabase.GetCyveTiaManageDb().InsertLog(oSeg.File.NzbFiles.NzbId, EnumTypeLog.TYPE_LOG_ERROR, oSeg.File.Subject,
						EnumLogger.LOGGER_THREAD_DECODER, "Segment " + oSeg.Number + ": " + strErr);
				}
				oSeg.Assemblied = true;
			}
		}

		/// <summary> Nom de fichier entre guillemets dans le sujet, ou "" </summary>
		private static string GetSubjectFilename(string strSubject){
			int iBegin = (null == strSubject ? -1 : strSubject.IndexOf('"'));
			int iEnd = (iBegin < 0 ? -1 : strSubject.IndexOf('"', iBegin + 1));
			return (iEnd > iBegin + 1 ? strSubject.Substring(iBegin + 1, iEnd - iBegin - 1) : "");
		}

		private static void DeleteFile(string strDir, string strName){
			if (null == strName || strName.Equals("")){
				return;
			}
			try{
				File.Delete(Path.Combine(strDir, strName));
			}
			catch (Exception){
			}
		}

		private static void Log(CTask oTask, EnumTypeLog eType, string strMsg){
			CManageDatabase.GetCyveTiaManageDb().InsertLog(oTask.NntpSegment.File.NzbFiles.NzbId, eType, oTask.NntpSegment.File.Subject,
				EnumLogger.LOGGER_THREAD_DECODER, strMsg);
		}
	}
}
