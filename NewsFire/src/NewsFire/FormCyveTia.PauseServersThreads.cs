using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Globalization;

using NewsFire.Utils;
using NewsFire.Data;
using ClassLibraryNNTP;
using ClassLibraryNNTP.NZBParser;

namespace NewsFire
{
	public partial class FormCyveTia : System.Windows.Forms.Form
	{

		//----------------------------------------------------------------------------

		public enum E_LoadListServersType
		{
			All, Add, Modify, Remove
		};


		/// <summary>
		/// Pause l'ensemble des threads
		/// </summary>
		private void PauseThreads()
		{
			_oManagerThreads.PauseThreads();
			buttonNZBNntpPause.Enabled = checkBoxBtnPause.Enabled = buttonNZBNntpPause.Visible = checkBoxBtnPause.Visible = false;
			buttonNZBNntpPlay.Enabled = buttonNZBNntpPlay.Visible = true;
            // mise à jour de la langue des CT.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);
			// Item 1 of the tray context menu is the pause/start toggle. Its text has to match the
			// state set here.
			contextMenuStrip.Items[1].Text = _resourceManager.GetString("StartThreads");
			_bIsAppliPaused = true;
			// on passe la barre de progression en pause
			oWindows7ProgressBar.State = wyDay.Controls.ProgressBarState.Pause;
		}

		private void contextMenuStripPause_VisibleChanged(object sender, System.EventArgs e)
		{
			// When the pause drop-down menu closes, the toggle checkbox is unchecked so that it
			// does not stay pressed.
			if(!contextMenuStripPause.Visible){
				checkBoxBtnPause.Checked = false;
			}
		}

		#region Gestion des évènements clics sur les menus de la barre de NZB

		/// <summary>
		/// Click sur le bouton Pause général avec raccourci clavier
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PauseToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PauseThreads();
		}

		/// <summary>
		/// gere le click de la pause 5 min
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pauseDe5MnsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PauseThreads();
			// Each timed pause stores an absolute resume time and enables _timerPauseDuration.
			// Resuming through the Play button disables the timer again.
			_dtResumeThreads = DateTime.Now.AddMinutes(5);
			_timerPauseDuration.Enabled = true;
		}

		/// <summary>
		/// gere le click de la pause 15 minutes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pauseDe15MnsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PauseThreads();
			_dtResumeThreads = DateTime.Now.AddMinutes(15);
			_timerPauseDuration.Enabled = true;
		}

		/// <summary>
		/// gere le click de la pause 30 minutes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pauseDe30MnsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PauseThreads();
			_dtResumeThreads = DateTime.Now.AddMinutes(30);
			_timerPauseDuration.Enabled = true;
		}

		/// <summary>
		/// gere le click de la pause 1h
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pauseD1HToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PauseThreads();
			_dtResumeThreads = DateTime.Now.AddHours(1);
			_timerPauseDuration.Enabled = true;
		}

		/// <summary>
		/// gere le click de la pause 2h
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pauseDe2HToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PauseThreads();
			_dtResumeThreads = DateTime.Now.AddHours(2);
			_timerPauseDuration.Enabled = true;
		}

		/// <summary>
		/// gere le click de la pause 3h
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pauseDe3HToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PauseThreads();
			_dtResumeThreads = DateTime.Now.AddHours(3);
			_timerPauseDuration.Enabled = true;
		}

		/// <summary>
		/// gere le click de la pause 4h
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pauseDe4HToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PauseThreads();
			_dtResumeThreads = DateTime.Now.AddHours(4);
			_timerPauseDuration.Enabled = true;
		}

		/// <summary>
		/// gere le click de la pause 5h
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pauseDe5HToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PauseThreads();
			_dtResumeThreads = DateTime.Now.AddHours(5);
			_timerPauseDuration.Enabled = true;
		}

		/// <summary>
		/// gere le click de la pause 6h
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pauseDe6HToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PauseThreads();
			_dtResumeThreads = DateTime.Now.AddHours(6);
			_timerPauseDuration.Enabled = true;
		}
		#endregion

		/// <summary>
		/// Déclenche la reprise des NZB
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonNZBNntpPlay_Click(object sender, System.EventArgs e)
		{
			// The timer is stopped first, so a pending timed pause cannot fire after a manual
			// resume.
			_timerPauseDuration.Enabled = false;
			_oManagerThreads.ResumeThreads();
			buttonNZBNntpPause.Enabled = checkBoxBtnPause.Enabled = buttonNZBNntpPause.Visible = checkBoxBtnPause.Visible = true;
			buttonNZBNntpPlay.Enabled = buttonNZBNntpPlay.Visible = false;
            // mise à jour de la langue des CT.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(CCyveTiaConfigurationDB.getInstance().Language);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CCyveTiaConfigurationDB.getInstance().Language);
            ToolStripItemCollection it=contextMenuStrip.Items;
			it[1].Text = _resourceManager.GetString("PauseThreads");
			// Play is hidden just before this line, so the flag always ends up false here.
			_bIsAppliPaused = buttonNZBNntpPlay.Enabled;
			// on réactive la barre de progression
			oWindows7ProgressBar.State = wyDay.Controls.ProgressBarState.Normal;
		}

		/// <summary>
		/// Déclenche l'arrêt de tous les téléchargements en cours
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonNZBNntpStopDownload_Click(object sender, System.EventArgs e)
		{
			// The confirmation only appears when something is queued. Threads are aborted before
			// any files are deleted or the queue is cleared, so no thread is still writing to a
			// file while it is deleted.
			if(_oManagerThreads.IsDownloadsQueuedToThreads())
			{
				checkBoxPunaise.Checked = false;
				if(MessageBox.Show(_resourceManager.GetString("ConfirmNntpStopDownloads"),_resourceManager.GetString("Question"),MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
				{
					//on arrete le travail des threads au central
					_oManagerThreads.AbortNntpThreads();

					if(MessageBox.Show(_resourceManager.GetString("ConfirmNntpStopDownloadsDeleteDownloads"),_resourceManager.GetString("Question"),MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
					{
						//on supprime le fichier en cours de download
						_oManagerThreads.DeleteAllDownloadedFiles();
					}
					// on vide le facnier des téléchargements en cours
					_oManagerThreads.ClearDownloadsQueuedToThreads(_bIsAppliPaused);

					//On supprime les fichiers dans le cache de subjectinfo
					try
					{
						//on recupère le path en char[] parceque DirectoryInfo casse la gueule avec les chemin accentué
						StringBuilder _strShortPath = new StringBuilder(255);
						// The short 8.3 form of the cache path is used because of accented paths,
						// as the comment above explains. The buffer holds 255 characters.
						GetShortPathName(CCyveTiaConfigurationDB.getInstance().CacheDir, _strShortPath, _strShortPath.Capacity);
						string[] _strFileList = Directory.GetFiles(_strShortPath.ToString(), "*.*");
						foreach(string file in _strFileList)
						{
							File.Delete(file);
						}
					}
					catch(Exception) {}
					// on vide la liste des NZB en cours de téléchargement
					_oSyncTaskList.ClearAll();
					// The paused flag is read back from the Play button's state, so it stays true
					// if the application was paused when the stop happened.
					_bIsAppliPaused = buttonNZBNntpPlay.Enabled;
				}
			}
		}

		/// <summary>
		/// Supprime tous les NZB complétés
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonNZBNntpClearDlOk_Click(object sender, System.EventArgs e)
		{
			_oSyncTaskList.ClearDownloadsOk(_bGlacialListNzbViewDetails);
		}

		/// <summary>
		/// Déplace le NZB sélectionné au début de la liste
		/// On déplace y compris les éventuels NZB "parents" dont l'un des fichers est sélectionné
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonNZBNntpGoTop_Click(object sender, System.EventArgs e)
		{
			// In summary view, each selected NZB is expanded to all its related files before they
			// are sent to the thread manager. The GlacialList rows are moved only after all of
			// these moves have been posted.
			if(!_bGlacialListNzbViewDetails)
			{
				// on détecte les NZB sélectionnés
				ArrayList arrResumeFiles = _oSyncTaskList.GetSelectedResumeFiles();
				// Pour chacun de ces NZB, on les déplace en haut de liste
				for(int i=(arrResumeFiles.Count-1);i>=0;i--)
				{
					// on récupère tous les fichiers inclus dans la NZB "maître"
					_oSyncTaskList.SelectAllRelatedResumeItems((CNzbFiles)arrResumeFiles[i]);
					_oManagerThreads.PostMoveFilesToTop(_oSyncTaskList.GetSelectedFiles());
				}
				// on met en haut de liste les lignes de glaciallist concernées
				_oSyncTaskList.MoveResumeFilesToTop(arrResumeFiles);
			}
			else
				_oManagerThreads.PostMoveFilesToTop(_oSyncTaskList.GetSelectedFiles());
		}

		/// <summary>
		/// Déplace le NZB sélectionné à la fin de la liste
		/// On déplace y compris les NZB "enfant" qui sont dans le NZB "maître"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonNZBNntpGoBottom_Click(object sender, System.EventArgs e)
		{
			if(!_bGlacialListNzbViewDetails)
			{
				// on détecte les NZB sélectionnés
				ArrayList arrResumeFiles = _oSyncTaskList.GetSelectedResumeFiles();
				// Pour chacun de ces NZB, on les déplace en bas de liste
				for(int i=0;i < arrResumeFiles.Count;i++)
				{
					// on récupère tous les fichiers inclus dans la NZB "maître"
					_oSyncTaskList.SelectAllRelatedResumeItems((CNzbFiles)arrResumeFiles[i]);
					// on passe les fichiers au central
					_oManagerThreads.PostMoveFilesToBottom(_oSyncTaskList.GetSelectedFiles());
				}
				// on met en bas de liste les lignes de glaciallist concernées
				_oSyncTaskList.MoveResumeFilesToBottom(arrResumeFiles);
			}
			else
				_oManagerThreads.PostMoveFilesToBottom(_oSyncTaskList.GetSelectedFiles());
		}

		/// <summary>
		/// Metà jour activé/désactivé d'un NZB
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonNZBNntpPlayPauseFile_Click(object sender, System.EventArgs e)
		{
			if(_oSyncTaskList.GetSelectedFiles().Count == 0)
			{
				MessageBox.Show(_resourceManager.GetString("ErrorSelectAtLeastOneElementPlayPause"),_resourceManager.GetString("Information"),MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
			else
			{
				_oManagerThreads.PostPlayPauseFiles(_oSyncTaskList.GetSelectedFiles());
			}
		}

		/// <summary>
		/// mise à jour activé/désactivé d'un NZB (appelé par le drag & drop hors appli)
		/// </summary>
		/// <param name="arrFiles"></param>
		public void SmartPlayPauseFile(ArrayList arrFiles)
		{
			_oManagerThreads.PostPlayPauseFiles(arrFiles);
		}

		/// <summary>
		/// Gestion de l'activation du context menu des serveurs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void contextMenuStripManageServer_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Items 1 to 3 act on a selected server, so they are disabled when no row is selected.
			contextMenuStripManageServer.Items[1].Enabled = (listViewServers.SelectedItems.Count == 0) ? false : true;
			contextMenuStripManageServer.Items[2].Enabled = (listViewServers.SelectedItems.Count == 0) ? false : true;
			contextMenuStripManageServer.Items[3].Enabled = (listViewServers.SelectedItems.Count == 0) ? false : true;
		}

		#region Import / export serveurs

		/// <summary>
		/// Import de serveurs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemImportServers_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.CheckFileExists = true;
			openFileDialog.CheckPathExists = true;
			openFileDialog.Title = _resourceManager.GetString("ImportServers");
			openFileDialog.Filter =	 _resourceManager.GetString("ExportServersFilter");
			openFileDialog.RestoreDirectory = true;
			openFileDialog.Multiselect = false;
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				string strErrorInfo = "";
				ArrayList arrServers = CManageServers.getInstance().GetServersFromXmlFile(openFileDialog.FileName, out strErrorInfo);
				// An empty result means the import failed. The parser's error text is shown if it
				// gave one, and a generic "no server" message otherwise.
				if(arrServers.Count == 0)
				{
					if(strErrorInfo.Length > 0)
					{
						MessageBox.Show(strErrorInfo,_resourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
					else
					{
						MessageBox.Show(_resourceManager.GetString("ImportServersErrorNoServer"),_resourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
				else
				{
					FormImportServers formImport = new FormImportServers(arrServers);
					formImport.ShowDialog();
				}
			}

		}

		/// <summary>
		/// Gestion de l'export des serveurs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemExportServers_Click(object sender, EventArgs e)
		{
			// liste des serveurs
			string strExport = CManageServers.getInstance().GenerateXml();

			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.CheckFileExists = false;
			saveFileDialog.CheckPathExists = true;
			saveFileDialog.Title = _resourceManager.GetString("ExportServers");
			saveFileDialog.Filter =	 _resourceManager.GetString("ExportServersFilter");
			saveFileDialog.RestoreDirectory = true;
			if(saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// The XML is written as one line through WriteAllLines, which overwrites any
					// existing file.
					File.WriteAllLines(saveFileDialog.FileName, new[] { strExport });
					MessageBox.Show(_resourceManager.GetString("ServersExportedSuccess"));
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(ex.Message,_resourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		#endregion

		#region gestion de la fenetre de management des serveurs

		private void buttonAddServer_Click(object sender, System.EventArgs e)
		{
			FormManageServer formManageServer = new FormManageServer();
			checkBoxPunaise.Checked = false;
			DialogResult result = formManageServer.ShowDialog();
			if(result == DialogResult.OK)
			{
				LoadlistViewServers(E_LoadListServersType.Add);
			}
		}

		private void buttonDelServer_Click(object sender, System.EventArgs e)
		{
			checkBoxPunaise.Checked = false;
			// Only the first selected row is handled, because every branch returns. The fallback
			// message is reached only when nothing is selected. A checked (active) server cannot
			// be deleted.
			foreach (ListViewItem lvi in listViewServers.SelectedItems)
			{
				if(lvi.Checked)
				{
					MessageBox.Show(_resourceManager.GetString("PleaseUncheckServerBeforeRemove"),_resourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}
				else
				{
					if (MessageBox.Show(_resourceManager.GetString("ConfirmServerDelete") + lvi.Text + " ?",_resourceManager.GetString("Question"),MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
					{
						CManageServers.getInstance().DeleteServer((CServer)lvi.Tag);
						LoadlistViewServers(E_LoadListServersType.Remove);
					}
					return;
				}
			}
			MessageBox.Show(_resourceManager.GetString("SelectServerToDelete"),_resourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
		}

		private void buttonModifyServer_Click(object sender, System.EventArgs e)
		{
			checkBoxPunaise.Checked = false;
			// This also handles only the first selected server. Active servers must be unchecked
			// before they can be edited.
			foreach (ListViewItem lvi in listViewServers.SelectedItems)
			{
				if(lvi.Checked)
				{
					MessageBox.Show(_resourceManager.GetString("PleaseUncheckServerBeforeModify"),_resourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;	
				}
				else
				{
					FormManageServer formManageServer = new FormManageServer((CServer)lvi.Tag);
					DialogResult result = formManageServer.ShowDialog();
					if(result == DialogResult.OK)
					{
						LoadlistViewServers(E_LoadListServersType.Modify);
					}
					return;
				}
			}
			MessageBox.Show(_resourceManager.GetString("SelectServerToUpdate"),_resourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
		}

		private void toolStripMenuItemResetCounter_Click(object sender, System.EventArgs e)
		{
			checkBoxPunaise.Checked = false;
			// This resets the counter of the first selected server only.
			foreach (ListViewItem lvi in listViewServers.SelectedItems)
			{
				_oManageDatabase.ResetServerCounter((CServer)lvi.Tag);
				LoadlistViewServers(E_LoadListServersType.Modify);
				return;
			}
			MessageBox.Show(_resourceManager.GetString("SelectServerToResetCounter"),_resourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
		}
		#endregion

		/// <summary>
		/// Chargement de la liste des serveurs
		/// </summary>
		/// <param name="loadType"></param>
		public void LoadlistViewServers(E_LoadListServersType loadType)
		{
			// This flag stays set for the whole rebuild and is cleared before
			// updateDisplayServerInfo. The ItemChecked handler sets it too, and it marks that the
			// servers or their connection count are being changed.
			_bIsUpdatingServersParams = true;
			switch(loadType)
			{
				case E_LoadListServersType.All:
					// A full reload first aborts every NNTP thread before it rebuilds the list
					// from the store.
					_oManagerThreads.AbortNntpThreads();
					listViewServers.BeginUpdate();
					CManageServers.getInstance().loadServers();
					listViewServers.Items.Clear();
					for(int i = 0; i < CManageServers.getInstance().NbServers; i++)
					{
						// Serveur
						CServer server = CManageServers.getInstance().GetServer(i);
						ListViewItem.ListViewSubItem subItem1 = new System.Windows.Forms.ListViewItem.ListViewSubItem();
						subItem1.Text = ConvertBytesToPreferedUnit((decimal)server.NewBytesDownloaded);
						ListViewItem lviServer = new ListViewItem("");
						lviServer.ImageIndex = 0;
						lviServer.Text = server.ToString();
						lviServer.Tag = server;
						lviServer.ForeColor = server.Color;
						lviServer.SubItems.Add(subItem1);
						lviServer.Checked = server.IsDefault;
						listViewServers.Items.Add(lviServer);
					}
					listViewServers.EndUpdate();
					break;

				case E_LoadListServersType.Add:
					listViewServers.BeginUpdate();
					CManageServers.getInstance().loadServers();
					// Serveur
					CServer newServer = CManageServers.getInstance().GetServerMaxId();
					if(null != newServer)
					{
						ListViewItem.ListViewSubItem subItem3 = new System.Windows.Forms.ListViewItem.ListViewSubItem();
						subItem3.Text = ConvertBytesToPreferedUnit((decimal)newServer.NewBytesDownloaded);
						ListViewItem lviNewServer = new ListViewItem("");
						lviNewServer.ImageIndex = 0;
						lviNewServer.Text = newServer.ToString();
						lviNewServer.Tag = newServer;
						lviNewServer.ForeColor = newServer.Color;
						lviNewServer.SubItems.Add(subItem3);
						lviNewServer.Checked = newServer.IsDefault;
						listViewServers.Items.Add(lviNewServer);
					}
					// After the reload, the Tags still point at the CServer objects from before
					// loadServers(). They are re-bound by nickname so that later casts from Tag
					// see the current instances.
					foreach (ListViewItem lvi in listViewServers.Items)
					{
						CServer serverUpd = CManageServers.getInstance().GetServerFromNickname(lvi.Text);
						lvi.Tag = serverUpd;
					}
					listViewServers.EndUpdate();
					break;

				case E_LoadListServersType.Modify:
					int iSelectedServerId = -1;
					ListViewItem lviSelectedServer = null;
					listViewServers.BeginUpdate();
						// The id is captured before loadServers() so that the refreshed CServer
						// can be found again by id, even if the edit changed its nickname. With
						// several rows selected, only the last one is kept. If none of the
						// selected nicknames matches, the id stays -1 and the selected row is left
						// as it was.
						foreach (ListViewItem lvi in listViewServers.SelectedItems)
						{
							lviSelectedServer = lvi;
							CServer serverSelected = CManageServers.getInstance().GetServerFromNickname(lvi.Text);
							if(null != serverSelected)
							{
								iSelectedServerId = serverSelected.Id;
							}
						}
						CManageServers.getInstance().loadServers();
						CServer serverModified = CManageServers.getInstance().GetServerFromId(iSelectedServerId);
						if(serverModified != null && null!=lviSelectedServer)
						{
							lviSelectedServer.Text = serverModified.ToString();
							lviSelectedServer.Tag = serverModified;
							lviSelectedServer.ForeColor = serverModified.Color;
							lviSelectedServer.SubItems[1].Text = ConvertBytesToPreferedUnit((decimal)serverModified.NewBytesDownloaded);
						}
						// Every other row gets a fresh Tag from the reloaded list, matched by
						// nickname. GetServerFromNickname is used on the result without a null
						// check, so each row's text must still match a nickname in the reloaded
						// list.
						foreach (ListViewItem lvi in listViewServers.Items)
						{
							if(lvi != lviSelectedServer)
							{
								CServer serverUpdated = CManageServers.getInstance().GetServerFromNickname(lvi.Text);
								lvi.Tag = serverUpdated;
								lvi.SubItems[1].Text = ConvertBytesToPreferedUnit((decimal)serverUpdated.NewBytesDownloaded);
							}
						}
					listViewServers.EndUpdate();
					break;

				case E_LoadListServersType.Remove:
					string strValue=null;
					// The nickname of the selected row is taken before the reload, and the first
					// row with the same text is removed. If nothing is selected, strValue stays
					// null, Equals never matches, and no row is removed.
					foreach (ListViewItem lvi in listViewServers.SelectedItems)
					{
						strValue = lvi.Text;
					}
					CManageServers.getInstance().loadServers();
					foreach (ListViewItem lvi in listViewServers.Items)
					{
						if(lvi.Text.Equals(strValue))
						{
							listViewServers.Items.Remove(lvi);
							break;
						}
					}
					break;
			}
			_bIsUpdatingServersParams = false;
			updateDisplayServerInfo();

			// After any load, the first row is selected so the delete and modify buttons act on
			// something. The enable state of the download buttons is then derived again from
			// whether any server is checked and whether the application is paused.
			if(CManageServers.getInstance().NbServers > 0)
			{
				listViewServers.Items[0].Selected = true;
				listViewServers.Select();
				buttonDelServer.Enabled = true;
				buttonModifyServer.Enabled = true;
			}
			else
			{
				buttonDelServer.Enabled = false;
				buttonModifyServer.Enabled = false;
			}

			// Si aucun serveur de checké, on desactive les boutons de dl
			if(!CManageServers.getInstance().AtLeastOneServerChecked)
			{
				buttonNZBNntpPause.Enabled = false;
				checkBoxBtnPause.Enabled = false;
				buttonNZBNntpPlay.Enabled = false;
			}
			else
			{
				if(!_bIsAppliPaused)
				{
					buttonNZBNntpPause.Enabled = checkBoxBtnPause.Enabled = buttonNZBNntpPause.Visible = checkBoxBtnPause.Visible = true;
					buttonNZBNntpPlay.Enabled = buttonNZBNntpPlay.Visible = false;
				}
				else
				{
					buttonNZBNntpPause.Enabled = checkBoxBtnPause.Enabled = buttonNZBNntpPause.Visible = checkBoxBtnPause.Visible = false;
					buttonNZBNntpPlay.Enabled = buttonNZBNntpPlay.Visible = true;
				}
			}

			RefreshComboBoxPosterServer();
		}


		/// <summary>
		/// affiche(ou non) les infos du checkserver
		/// </summary>
		private void updateDisplayServerInfo()
		{
			// aucun serveur activé
			bool bTestDefaultServer = true;
			for(int i=0;i<CManageServers.getInstance().NbServers;i++)
			{
				CServer server = CManageServers.getInstance().GetServer(i);
				if(server.IsDefault)
				{
					bTestDefaultServer = false;
					break;
				}
			}
			// The hint label is shown only when no server has IsDefault set.
			labelServerInfoCheckServer.Visible = bTestDefaultServer; // on affiche les infos seulement si aucun serveur n'est activé
		}

		/// <summary>
		/// Gère l'activation (ou non) des serveurs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listViewServers_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			// on met le curseur en mode attente
			this.Cursor = Cursors.WaitCursor;
			if(null != e.Item.Tag)
			{
				// ItemChecked also fires when the code sets Checked, for example while rows are
				// built in LoadlistViewServers. This early return skips the work when the stored
				// IsDefault already matches, so rebuilding the list neither starts nor aborts
				// threads. Rows whose Tag is still null skip this whole block.
				if(((CServer)e.Item.Tag).IsDefault == e.Item.Checked)
				{
					// on reset le curseur
					this.Cursor = Cursors.Default;
					return;
				}
				// on passe le flag qui dit que l'on est en train de modifier le nb de server connexion
				_bIsUpdatingServersParams = true;
				if(!e.Item.Checked)
				{
					if(_oManagerThreads != null)
					{
						_oManagerThreads.AbortNntpServerThreads(((CServer)e.Item.Tag).Nickname);
					}
				}
				else
				{
					if(_oManagerThreads != null)
					{
						// Each connection gets its own Clone() of the server, so the threads do
						// not share one CServer instance. The current pause state is passed in so
						// that new threads start paused if the application is paused.
						for(int i=0; i<((CServer)e.Item.Tag).ServerNbConnections; i++)
						{
							_oManagerThreads.StartOneThread(((CServer)e.Item.Tag).Clone(),_bIsAppliPaused);
						}
					}
				}
				glacialListThreadStatus.Refresh();
				((CServer)e.Item.Tag).IsDefault = e.Item.Checked;
				if(e.Item.Checked)
				{
					CManageServers.getInstance().ActiveServersCount++;
				}
				else
				{
					CManageServers.getInstance().ActiveServersCount--;
				}
				_oManageDatabase.UpdateServer((CServer)e.Item.Tag);
				_bIsUpdatingServersParams = false;
			}
			// Si aucun serveur de checké, on desactive les boutons de dl
			if(CManageServers.getInstance().AtLeastOneServerChecked)
			{
				if(!_bIsAppliPaused)
				{
					buttonNZBNntpPause.Enabled = checkBoxBtnPause.Enabled = buttonNZBNntpPause.Visible = checkBoxBtnPause.Visible = true;
					buttonNZBNntpPlay.Enabled = buttonNZBNntpPlay.Visible = false;
				}
				else
				{
					buttonNZBNntpPause.Enabled = checkBoxBtnPause.Enabled = buttonNZBNntpPause.Visible = checkBoxBtnPause.Visible = false;
					buttonNZBNntpPlay.Enabled = buttonNZBNntpPlay.Visible = true;
				}
			}
			else
			{
				buttonNZBNntpPause.Enabled = false;
				checkBoxBtnPause.Enabled = false;
				buttonNZBNntpPlay.Enabled = false;
			}
			updateDisplayServerInfo();
			// on reset le curseur
			this.Cursor = Cursors.Default;
		}

		private void checkBoxServerActivateInfos_CheckedChanged(object sender, System.EventArgs e)
		{
			_bIsInfosActivated = checkBoxServerActivateInfos.Checked;
		}

		private void checkBoxThreadsActivateInfos_CheckedChanged(object sender, System.EventArgs e)
		{
			_bIsInfosThreadsActivated = checkBoxThreadsActivateInfos.Checked;
		}

		private void radioButtonDecodingPriorityHigh_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonDecodingPriorityHigh.Checked)
			{
				// High decoding priority is stored as 0 and low as 100. If neither button is
				// checked, the value is left unchanged.
				_iDecodingPriority = 0;
			}
			else if(radioButtonDecodingPriorityLow.Checked)
			{
				_iDecodingPriority = 100;
			}
		}

		#region loading glaciallist generic methods

		#region Gestion du menu contextuel thread connections

		/// <summary>
		/// Gestion de l'ouverture du menu contextuel de la liste des threads des connexions
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void contextMenuStripThreadList_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// visible (ou non) toutes les options du menu contextuel
			ToolStripItemCollection items = contextMenuStripThreadList.Items;

            items[0].Text = _resourceManager.GetString("ConnectionStart");
            items[1].Text = _resourceManager.GetString("ConnectionStop");

			// A new connection can be started only while fewer than 150 NNTP threads exist. The
			// cases below may disable it again.
			items[0].Enabled = (_oManagerThreads.NntpThreadsCount < 150 ? true : false);
            // Si une seule ligne
            if ((1) == glacialListThreadStatus.Items.Count)
            {
                items[0].Enabled = false;
                items[1].Enabled = false;
                items[2].Visible = false;
            }
            else if (0 == glacialListThreadStatus.SelectedItems.Count)	   // si rien de  sélectionné
			{
                items[0].Enabled = false;
                items[1].Enabled = false;
                items[2].Visible = false;
			}
			else
			{
                GlacialComponents.Controls.GLItem glListItem = (GlacialComponents.Controls.GLItem)glacialListThreadStatus.SelectedItems[0];
                // si la ligne sélectionnée est la ligne "top"
                if(((GlacialComponents.Controls.GLItem) glacialListThreadStatus.Items[0]).Equals(glListItem))
                {
                    items[0].Enabled = false;
                    items[1].Enabled = false;
                    items[2].Visible = false;
                }
                else if(null == glListItem.Tag)	// si le tag n'est pas défini (sous item)
                {
                    e.Cancel = true;
                }
                else
                {
                    items[0].Enabled = true;
                    items[1].Enabled = true;
                    items[2].Visible = true;
                    CThreadNntp.Status currentStatus = (CThreadNntp.Status)glListItem.Tag;
                    items[2].Text = currentStatus == CThreadNntp.Status.Paused ? _resourceManager.GetString("ConnectionResume") : _resourceManager.GetString("ConnectionPause");
                    // Item 2's Tag holds the target state, the opposite of the current one. The
                    // pause/resume handler switches on it.
                    items[2].Tag = currentStatus == CThreadNntp.Status.Paused ? CThreadNntp.Status.Working : CThreadNntp.Status.Paused;
                }
			}
		}

		/// <summary>
		/// Gestion du menu contextuel thread connections : start connection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemStart_Click(object sender, EventArgs e)
		{
			GlacialComponents.Controls.GLItem glacialListItemParent = (GlacialComponents.Controls.GLItem) glacialListThreadStatus.SelectedItems[0];
			// on récupère l'id de la connexion sélectionnée
			int iId = 0;
			try
			{
				// The row text is the connection number counting from 1. Text that is not a number
				// aborts the action.
				iId = Convert.ToInt32(glacialListItemParent.Text);
			}
			catch(Exception)
			{
				return;
			}
			// on Démarre le thread sur le numéro de connexion sélectionné
			_oManagerThreads.StartOneThreadFromSelectionIdx(iId-1, _bIsAppliPaused);
			glacialListThreadStatus.Refresh();
		}

		/// <summary>
		/// Gestion du menu contextuel thread connections : stop connection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemStop_Click(object sender, System.EventArgs e)
		{
			GlacialComponents.Controls.GLItem glacialListItemParent = (GlacialComponents.Controls.GLItem) glacialListThreadStatus.SelectedItems[0];
			// on récupère l'id de la connexion sélectionnée
			int iId = 0;
			try
			{
				iId = Convert.ToInt32(glacialListItemParent.Text);
			}
			catch(Exception)
			{
				return;
			}
			// on arrête un thread
			CServer server = _oManagerThreads.AbortNntpThread(iId-1);
			// server peut être == null s'il n'y a aucune connexion active
			if(null != server)
			{
				foreach (ListViewItem lvi in listViewServers.Items)
				{
					if(((CServer)lvi.Tag).Id == server.Id)
					{
						lvi.Checked = false;
					}
				}
			}
			glacialListThreadStatus.Refresh();
		}

		/// <summary>
		/// Gestion du menu contextuel thread connections : pause connection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemPauseOrResume_Click(object sender, EventArgs e)
		{
			GlacialComponents.Controls.GLItem glacialListItemParent = (GlacialComponents.Controls.GLItem) glacialListThreadStatus.SelectedItems[0];
			// on récupère l'id de la connexion sélectionnée
			int iId = 0;
			try
			{
				iId = Convert.ToInt32(glacialListItemParent.Text);
			}
			catch(Exception)
			{
				return;
			}
			switch((CThreadNntp.Status)contextMenuStripThreadList.Items[2].Tag)
			{
				case CThreadNntp.Status.Paused:
					// Here the id is passed as shown, without subtracting one, unlike start and
					// stop.
					_oManagerThreads.PauseThread(iId);
				break;
				case CThreadNntp.Status.Working:
					_oManagerThreads.ResumeThread(iId);
				break;
			}
		}



		#endregion
		#endregion

		/// <summary>
		/// Convertion de Kb (en Ko, Mo ou Gb) prenant en compte la "devise" en ko/s
		/// </summary>
		/// <param name="lBytes"></param>
		/// <returns></returns>
		public static string ConvertKBytesPerSecToPreferedUnit(Decimal lBytes)
		{
			string strUnit = _resourceManager.GetString("kbPerSecond");
			// Values above 1024 are shown in the next unit up, and exactly 1024 stays in kb/s. For
			// example, 2048 gives "2 " plus the mbPerSecond text, 1536 gives 1.5, and 1048576 or
			// more is divided by 1048576. Rounding to two places uses AwayFromZero, so 1.005
			// becomes 1.01. The number is joined to the text with the current culture, which
			// PauseThreads and the play handler set, so the decimal separator follows the
			// configured language.
			if(lBytes > 1024 && lBytes < 1048576)
			{
				lBytes = lBytes / 1024;
				strUnit = _resourceManager.GetString("mbPerSecond");
			}
			else if(lBytes >= 1048576)
			{
				lBytes = lBytes / 1048576;
                strUnit = _resourceManager.GetString("gbPerSecond");
			}
			lBytes = Math.Round(lBytes, 2, MidpointRounding.AwayFromZero);
			return lBytes + " " + strUnit;
		}

		/// <summary>
		/// Convertion de Kb (en Ko, Mo ou Gb ou Tb) prenant en compte la "devise" 
		/// </summary>
		/// <param name="lBytes"></param>
		/// <returns></returns>
		public static string ConvertKBytesToPreferedUnit(Decimal lBytes)
		{
			string strUnit = _resourceManager.GetString("Kb");
			// This uses the same thresholds as the speed version plus a fourth tier: above 1024 is
			// Mb, from 1048576 is Gb, and from 1073741824 is Tb. For example, 3221225472 gives 3
			// Tb, and 1024 exactly stays 1024 Kb. Dividing decimal by a power of two can still
			// need rounding, so the value is rounded to two places afterwards.
			if(lBytes > 1024 && lBytes < 1048576)
			{
				lBytes = lBytes / 1024;
				strUnit = _resourceManager.GetString("Mb");
			}
			else if(lBytes >= 1048576 && lBytes < 1073741824)
			{
				lBytes = lBytes / 1048576;
                strUnit = _resourceManager.GetString("Gb");
			}
			else if(lBytes >= 1073741824)
			{
				lBytes = lBytes / 1073741824;
				strUnit = _resourceManager.GetString("Tb");
			}
			lBytes = Math.Round(lBytes, 2, MidpointRounding.AwayFromZero);
			return lBytes + " " + strUnit;
		}

	}

}
