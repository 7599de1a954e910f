using System;
using System.IO;
using System.Collections;
using System.Threading;
using ClassLibraryNNTP.NZBParser;
using ClassLibraryNNTP.SegmentDecoder;

using NewsFire.Data;
using NewsFire.Utils;

namespace NewsFire
{
	/// <summary>
	/// Traite les demandes postées par CManageThreads (téléchargement, suppression, priorité,
	/// pause de fichiers) : tient à jour la CTaskQueue et la liste des tâches.
	/// </summary>
	public class CThreadManageTasks
	{
		#region attributes

		public const int C_iIdleSleep = 200;

		private ArrayQueue		_queueNewTasks	;
		private CManageThreads	_oManageThreads	;

		private volatile bool _bStop = false;

		public bool StopThread{
			get {return _bStop;}
			set {_bStop = value;}
		}

		#endregion

		public CThreadManageTasks(ArrayQueue queueNewTasks, CManageThreads oManageThreads){
			_queueNewTasks = queueNewTasks;
			_oManageThreads = oManageThreads;
		}

		public void ThreadRun(){
			while (!_bStop){
				CTask oTask = null;
				lock (((ICollection)_queueNewTasks).SyncRoot){
					if (_queueNewTasks.Count > 0){
						oTask = (CTask)_queueNewTasks.Dequeue();
					}
				}
				if (null == oTask){
					Thread.Sleep(C_iIdleSleep);
					continue;
				}

				try{
					DoTask(oTask);
				}
				catch (Exception oEx){
					CManageDatabase.GetCyveTiaManageDb().InsertLog(GetNzbId(oTask), EnumTypeLog.TYPE_LOG_EXCEPTION, null,
						EnumLogger.LOGGER_THREAD_MANAGE_TASKS, oTask.Type + ": " + oEx.Message);
				}
			}
		}

		private void DoTask(CTask oTask){
			CSynchroTaskList oSynchroTaskList = CSynchroTaskList.GetSynchroTaskListObject();
			ArrayList arrFiles = oTask.NntpFiles;

			switch (oTask.Type){
				case CTask.TaskType.DownloadFile:
				case CTask.TaskType.DownloadFiles:
					if (oTask.Type == CTask.TaskType.DownloadFile){
						arrFiles = new ArrayList();
						arrFiles.Add(oTask.NntpFile);
					}
					QueueFiles(arrFiles);
					// du travail arrive : les connexions sont ouvertes si aucune ne l'est
					if (_oManageThreads.NntpThreadsCount == 0){
						_oManageThreads.StartNntpThreads(FormCyveTia._bIsAppliPaused);
					}
					break;

				case CTask.TaskType.DeleteFilesFromTask:
					CTaskQueue.getInstance().RemoveFiles(arrFiles);
					foreach (CNntpFile oFile in arrFiles){
						oFile.Canceled = true;
						string strDir = GetDownloadDir(oFile.NzbFiles);
						// les segments décodés non assemblés, et le fichier s'il est incomplet
						CSegmentDecoder.DeletePartFiles(strDir, oFile);
						if (!oFile.PartsAssemblied && !oFile.Filename.Equals("")){
							try{
								File.Delete(Path.Combine(strDir, oFile.Filename));
							}
							catch (Exception){
							}
						}
						CManageDatabase.GetCyveTiaManageDb().InsertLog(oFile.NzbFiles.NzbId, EnumTypeLog.TYPE_LOG_INFO, oFile.Subject,
							EnumLogger.LOGGER_THREAD_MANAGE_TASKS, "Removed from the download list");
					}
					_oManageThreads.SaveBatchDB();
					break;

				case CTask.TaskType.MoveFilesToTop:
					CTaskQueue.getInstance().MoveFilesToTop(arrFiles);
					oSynchroTaskList.MoveFilesToTop(arrFiles);
					break;

				case CTask.TaskType.MoveFilesToBottom:
					CTaskQueue.getInstance().MoveFilesToBottom(arrFiles);
					oSynchroTaskList.MoveFilesToBottom(arrFiles);
					break;

				case CTask.TaskType.PlayPauseFiles:
					foreach (CNntpFile oFile in arrFiles){
						oFile.IsPaused = !oFile.IsPaused;
						oSynchroTaskList.UpdateItemImage(oFile, oFile.IsPaused ? 5 : 3);
					}
					break;
			}
		}

		/// <summary>
		/// Ajoute les fichiers non assemblés à la liste des tâches et leurs segments restant à
		/// télécharger à la CTaskQueue
		/// </summary>
		private void QueueFiles(ArrayList arrFiles){
			CSynchroTaskList oSynchroTaskList = CSynchroTaskList.GetSynchroTaskListObject();
			ArrayList arrTasks = new ArrayList();
			Hashtable hashNzb = new Hashtable();

			foreach (CNntpFile oFile in arrFiles){
				if (oFile.PartsAssemblied || oFile.Canceled || 0 == oFile.GetNbSegments()){
					continue;
				}
				oSynchroTaskList.AddNewTask(oFile);

				string strDownloadDir = GetDownloadDir(oFile.NzbFiles);
				string strExtractDir = (oFile.NzbFiles.ExtractDirectory.Equals("") ? CCyveTiaConfigurationDB.getInstance().ExtractedDir : oFile.NzbFiles.ExtractDirectory);
				if (CCyveTiaConfigurationDB.getInstance().SeparateFolders){
					strExtractDir = Path.Combine(strExtractDir, oFile.NzbFiles.SeparatedFolderName);
				}

				foreach (CNntpSegment oSegment in oFile.GetOrderedSegments()){
					if (oSegment.IsDownloadedOk || oSegment.IsCrcFailed || oSegment.IsMissing){
						continue;
					}
					CTask oTask = new CTask();
					oTask.CommandGetNzbSegment(oSegment);
					oTask.NzbFiles = oFile.NzbFiles;
					oTask.DownloadDir = strDownloadDir;
					oTask.ExtractDir = strExtractDir;
					arrTasks.Add(oTask);
				}

				if (!hashNzb.ContainsKey(oFile.NzbFiles)){
					hashNzb.Add(oFile.NzbFiles, null);
					CManageDatabase.GetCyveTiaManageDb().InsertLog(oFile.NzbFiles.NzbId, EnumTypeLog.TYPE_LOG_INFO, null,
						EnumLogger.LOGGER_THREAD_MANAGE_TASKS, "Download queued into " + strDownloadDir);
				}
			}
			CTaskQueue.getInstance().AddTasks(arrTasks);
		}

		/// <summary>
		/// Dossier de téléchargement d'un Nzb (celui qu'efface DeleteAllDownloadedFiles)
		/// </summary>
		public static string GetDownloadDir(CNzbFiles oNzb){
			return Path.Combine(CCyveTiaConfigurationDB.getInstance().DownloadDir, oNzb.SeparatedFolderName);
		}

		private static int GetNzbId(CTask oTask){
			ArrayList arrFiles = oTask.NntpFiles;
			if (null != oTask.NntpFile){
				return oTask.NntpFile.NzbFiles.NzbId;
			}
			if (null != arrFiles && arrFiles.Count > 0){
				return ((CNntpFile)arrFiles[0]).NzbFiles.NzbId;
			}
			return -1;
		}
	}
}
