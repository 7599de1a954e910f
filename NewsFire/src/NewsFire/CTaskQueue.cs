using System;
using System.Collections;
using ClassLibraryNNTP.NZBParser;

using NewsFire.Utils;

namespace NewsFire
{
	/// <summary>
	/// File ordonnée et partagée des tâches de segments à télécharger, dans l'ordre des fichiers.
	/// Chaque tâche n'est donnée qu'à un seul thread NNTP à la fois.
	/// </summary>
	public class CTaskQueue
	{
		private static CTaskQueue _oTaskQueue = null;
		private static object _oSyncInstance = new object();

		private ArrayList _arrTasks = new ArrayList();

		private CTaskQueue(){
		}

		public static CTaskQueue getInstance(){
			lock (_oSyncInstance){
				if (null == _oTaskQueue){
					_oTaskQueue = new CTaskQueue();
				}
				return _oTaskQueue;
			}
		}

		/// <summary> Nombre de segments en attente </summary>
		public int Count{
			get { lock (_arrTasks){ return _arrTasks.Count; } }
		}

		public void ClearList(){
			lock (_arrTasks){
				_arrTasks.Clear();
			}
		}

		/// <summary> Ajoute des tâches de segments en fin de file </summary>
		public void AddTasks(ArrayList arrTasks){
			lock (_arrTasks){
				_arrTasks.AddRange(arrTasks);
			}
		}

		/// <summary>
		/// Retire et renvoie la première tâche d'un fichier ni en pause ni annulé que le serveur
		/// n'a pas déjà essayée ; null s'il n'y en a pas.
		/// </summary>
		public CTask GetNextTask(int iServerId){
			lock (_arrTasks){
				for (int i = 0; i < _arrTasks.Count; i++){
					CTask oTask = (CTask)_arrTasks[i];
					CNntpFile oFile = oTask.NntpSegment.File;
					if (!oFile.IsPaused && !oFile.Canceled && !oTask.IsServerInServerIdUsedList(iServerId)){
						_arrTasks.RemoveAt(i);
						return oTask;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Remet une tâche en tête de file (tâche interrompue ou à essayer sur un autre serveur)
		/// </summary>
		public void PutBackTask(CTask oTask){
			lock (_arrTasks){
				if (!oTask.NntpSegment.File.Canceled){
					_arrTasks.Insert(0, oTask);
				}
			}
		}

		public void RemoveFiles(ArrayList arrFiles){
			lock (_arrTasks){
				TakeTasksOfFiles(arrFiles);
			}
		}

		/// <summary> Les segments des fichiers donnés passent en tête, dans l'ordre donné </summary>
		public void MoveFilesToTop(ArrayList arrFiles){
			lock (_arrTasks){
				ArrayList arrMoved = TakeTasksOfFiles(arrFiles);
				_arrTasks.InsertRange(0, arrMoved);
			}
		}

		/// <summary> Les segments des fichiers donnés passent en fin, dans l'ordre donné </summary>
		public void MoveFilesToBottom(ArrayList arrFiles){
			lock (_arrTasks){
				ArrayList arrMoved = TakeTasksOfFiles(arrFiles);
				_arrTasks.AddRange(arrMoved);
			}
		}

		/// <summary>
		/// Tri par colonne de la liste des fichiers : la file suit le nouvel ordre et les lignes
		/// (vidées par l'appelant) sont recréées dans cet ordre.
		/// </summary>
		public void ReorderArrTasks(ArrayList arrSortedFiles){
			lock (_arrTasks){
				ArrayList arrMoved = TakeTasksOfFiles(arrSortedFiles);
				_arrTasks.InsertRange(0, arrMoved);
			}
			CSynchroTaskList oSynchroTaskList = CSynchroTaskList.GetSynchroTaskListObject();
			foreach (CNntpFile oFile in arrSortedFiles){
				oSynchroTaskList.AddNewTask(oFile);
			}
		}

		/// <summary>
		/// Numérote les fichiers en attente dans l'ordre de la file (BatchOrder), avant la
		/// sauvegarde du batch, pour les reprendre dans cet ordre au redémarrage.
		/// </summary>
		public void TagNntpFilesInTasksForBatch(){
			Hashtable hashSeen = new Hashtable();
			long lOrder = 0;
			lock (_arrTasks){
				foreach (CTask oTask in _arrTasks){
					CNntpFile oFile = oTask.NntpSegment.File;
					if (!hashSeen.ContainsKey(oFile)){
						hashSeen.Add(oFile, null);
						oFile.BatchOrder = lOrder++;
					}
				}
			}
		}

		/// <summary>
		/// Retire les tâches des fichiers donnés et les renvoie groupées dans l'ordre des fichiers.
		/// A appeler sous le verrou de _arrTasks.
		/// </summary>
		private ArrayList TakeTasksOfFiles(ArrayList arrFiles){
			Hashtable hashFiles = ToHash(arrFiles);
			Hashtable hashTasks = new Hashtable();
			ArrayList arrKept = new ArrayList();
			foreach (CTask oTask in _arrTasks){
				CNntpFile oFile = oTask.NntpSegment.File;
				if (hashFiles.ContainsKey(oFile)){
					if (!hashTasks.ContainsKey(oFile)){
						hashTasks.Add(oFile, new ArrayList());
					}
					((ArrayList)hashTasks[oFile]).Add(oTask);
				}
				else{
					arrKept.Add(oTask);
				}
			}
			_arrTasks.Clear();
			_arrTasks.AddRange(arrKept);
			ArrayList arrResult = new ArrayList();
			foreach (CNntpFile oFile in arrFiles){
				if (hashTasks.ContainsKey(oFile)){
					arrResult.AddRange((ArrayList)hashTasks[oFile]);
					hashTasks.Remove(oFile);
				}
			}
			return arrResult;
		}

		private static Hashtable ToHash(ArrayList arrFiles){
			Hashtable hashFiles = new Hashtable();
			foreach (CNntpFile oFile in arrFiles){
				if (!hashFiles.ContainsKey(oFile)){
					hashFiles.Add(oFile, null);
				}
			}
			return hashFiles;
		}
	}
}
