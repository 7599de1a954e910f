/*
 * Runs the posting tab of the main form. It checks the posting settings as the user types or
 * leaves each box. It downloads a server's newsgroup list on a worker thread, saves it to the
 * database and loads it once into the group box's autocompletion. It keeps _oPosterManager's file
 * list mirrored in glacialListPoster, with _oHashPostFile_GLItems mapping each CPostFile to its
 * row; RefreshPostList must follow every change to the manager's list so that map and rows stay in
 * step. Posting is started through _oManagerThreads, while pause and stop run on short worker
 * threads that hand control updates back to the UI thread with BeginInvoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using GlacialComponents.Controls;
using GotXtraCC;
using NewsFire.Data;
using ClassLibraryNNTP;
using ClassLibraryNNTP.SegmentDecoder;
using ClassLibraryNNTP.YEncEncoder;


namespace NewsFire
{


	public partial class FormCyveTia : Form
	{
		#region Event handlers - Generalities

		//========================================================================================================================
		/// <summary>
		/// TextBox Max lines per segment - Validating event (user must only use a correct max lines number)
		/// </summary>
		//========================================================================================================================
		private void textBoxMaxLines_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Mono validates every control when the window closes, an empty box too: it is left as it is.
			int iMaxLines;
			// Reassigning the parsed value normalizes the text, for example "007" becomes "7".
			// Text that does not parse, such as an empty box or a number too large for int, is
			// left alone, and the event is never cancelled, so focus can always leave the box.
			if (int.TryParse(textBoxMaxLines.Text, out iMaxLines))
				textBoxMaxLines.Text = iMaxLines.ToString();
		}
		//========================================================================================================================
		/// <summary>
		/// TextBox Max lines per segment - KeyPress event (user must only insert numbers)
		/// </summary>
		//========================================================================================================================
		private void textBoxMaxLines_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Tests one typed character at a time, so only the digits 0-9 and control keys such as
			// Backspace get through.
			int nNumber = 0;
			// Setting Handled to true swallows the key. A one-character string parses as an int
			// only for an ASCII digit, so "-" and "+" are rejected. Pasted text does not pass
			// through KeyPress, which is why the Validating and Leave handlers check the box
			// again.
			e.Handled = !Char.IsControl(e.KeyChar) && !int.TryParse(e.KeyChar.ToString(), out nNumber);
		}

		#endregion

		#region Event handlers - Newsgroup management

		//========================================================================================================================
		/// <summary>
		/// Button refresh group list - Click event
		/// </summary>
		//========================================================================================================================
		private void buttonPosterRefreshGroupList_Click(object sender, EventArgs e)
		{
			// The same button starts and stops the download: Idle starts a new download, and
			// Downloading aborts the running one. Any other state value does nothing.
			if (E_PosterGroupsListState == E_LoadGroupsListState.Idle)
			{
				// A server must be chosen, because ThreadGroupRefresh reads
				// comboBoxPosterServer.SelectedItem to build its connection.
				if (comboBoxPosterServer.SelectedIndex == -1)
				{
					MessageBox.Show(_resourceManager.GetString("ErrorSelectServer"),
						_resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					comboBoxPosterServer.Focus();
					return;
				}

				if (MessageBox.Show(_resourceManager.GetString("ConfirmDownloadGroupsList"), _resourceManager.GetString("Question"),
										MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// These controls stay off while the list downloads. ThreadGroupRefresh turns
					// them back on in its finally block, and also swaps the button image from
					// index 1 back to index 0.
					textBoxPosterGroup.Enabled = false;
					buttonPosterStopUpload.Enabled = false;
					buttonPosterPauseUpload.Enabled = false;
					buttonPosterPlayUpload.Enabled = false;
					buttonPosterRefreshGroupList.BackgroundImage = imageListPoster.Images[1];
					// A new thread is made for each download. The field keeps it so that a second
					// click can abort it, and the thread sets the field back to null when it ends.
					_oThreadPosterGetGroupsList = new Thread(new ThreadStart(ThreadGroupRefresh));
					_oThreadPosterGetGroupsList.Start();
				}
			}
			else
			{
				if (E_PosterGroupsListState == E_LoadGroupsListState.Downloading)
				{
					if (_oThreadPosterGetGroupsList != null)
					{
						try
						{
							// Join waits until the aborted thread has run its finally block, so
							// the Idle state is back before this handler returns, and the
							// controls right after it. An exception from the abort is swallowed,
							// because the thread may already have ended and cleared the field.
							_oThreadPosterGetGroupsList.Abort();
							_oThreadPosterGetGroupsList.Join();
						}
						catch (Exception) { }
					}
				}
			}
		}

		//========================================================================================================================
		/// <summary>
		/// Thread downloading the groups list of the selected server and saving it in database
		/// </summary>
		//========================================================================================================================
		private void ThreadGroupRefresh()
		{
			// Runs on a worker thread and changes form controls through the UI thread, queued
			// (a stop waits for this thread in Join). It always returns the state to Idle and
			// turns the controls back on, whether it succeeds, fails or is aborted.
			try
			{
				// While the state is Downloading, the button's next click aborts this thread and
				// textBoxPosterGroup_KeyPress leaves the autocompletion alone.
				E_PosterGroupsListState = E_LoadGroupsListState.Downloading;
				// BeginInvoke queues the UI change and returns at once, so the worker never waits
				// on the UI thread.
				BeginInvoke((MethodInvoker)delegate
				{
					comboBoxPosterServer.Enabled = false;
					this.Cursor = Cursors.WaitCursor;
					labelPosterDlGroupsInfo.Text = _resourceManager.GetString("PosterDownloadingGroups");
				});

				// The facade is set up from the chosen server. Credentials are set only when Login
				// is not null, and SSL is only ever switched on, never off, on this fresh facade.
				CNntpFacade oNntpFacade = new CNntpFacade();
				CServer server = (CServer)comboBoxPosterServer.SelectedItem;
				oNntpFacade.ServerName = server.ServerAddress;
				oNntpFacade.ServerPort = server.ServerPort;
				if (server.Login != null)
				{
					oNntpFacade.UserName = server.Login;
					oNntpFacade.UserPassword = server.Password;
				}
				if (server.IsSsl)
					oNntpFacade.SslConnect = true;

				// The connection timeout comes from the configuration singleton. A failed
				// connection is reported with the facade's last error message, and nothing is
				// saved.
				CNntpFacade.ConnectStatus eConnectStatus = oNntpFacade.Connect(CCyveTiaConfigurationDB.getInstance().ConnectionTimeout);
				try
				{
					if (eConnectStatus != CNntpFacade.ConnectStatus.Ok)
					{
						MessageBox.Show(oNntpFacade.LastErrorMessage, _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						ArrayList arrGroups = new ArrayList();
						oNntpFacade.CmdGroupList(out arrGroups);
						// An empty group list leaves both _tabStringGroups and the database
						// untouched.
						if (arrGroups.Count > 0)
						{
							// The groups are copied into a string array through ToString, because
							// the autocompletion's AddRange takes a string[].
							_tabStringGroups = new string[arrGroups.Count];
							for (int i = 0; i < arrGroups.Count; ++i)
								_tabStringGroups[i] = arrGroups[i].ToString();

							BeginInvoke((MethodInvoker)delegate { labelPosterDlGroupsInfo.Text = _resourceManager.GetString("PosterSavingGroups"); });
							// The groups are saved under the server's Id on this worker thread. If
							// the save throws, the inner catch sets _tabStringGroups to null, so a
							// list that failed to save is never offered for autocompletion.
							_oManageDatabase.SaveGroups(_tabStringGroups, server.Id);
							arrGroups.Clear();
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					_tabStringGroups = null;
				}
				// Disconnect runs after the inner try both on success and after a failed connect.
				// An exception from Disconnect itself, or from setup before the connect, lands in
				// the outer catch.
				oNntpFacade.Disconnect();
				oNntpFacade = null;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// This finally block also runs when the thread is aborted, and the Join in the
				// click handler waits for it. The field is cleared before the state returns to
				// Idle.
				_oThreadPosterGetGroupsList = null;
				E_PosterGroupsListState = E_LoadGroupsListState.Idle;
				BeginInvoke((MethodInvoker)delegate
				{
					comboBoxPosterServer.Enabled = true;
					buttonPosterStopUpload.Enabled = true;
					buttonPosterPauseUpload.Enabled = true;
					buttonPosterPlayUpload.Enabled = true;
					this.Cursor = Cursors.Default;
					buttonPosterRefreshGroupList.BackgroundImage = imageListPoster.Images[0];
					textBoxPosterGroup.Enabled = true;
					labelPosterDlGroupsInfo.Text = "";
				});
			}
		}

		//========================================================================================================================
		/// <summary>
		/// TextBox group - KeyPress event (load the downloaded groups list into autocompletion)
		/// </summary>
		//========================================================================================================================
		private void textBoxPosterGroup_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The downloaded list is loaded only on the first keypress after a download. The
			// finally block then sets _tabStringGroups to null, so later keys skip this block
			// until the next download.
			if (E_PosterGroupsListState == E_LoadGroupsListState.Idle && _tabStringGroups != null)
			{
				try
				{
					// Clearing first means a new download replaces the previous suggestions
					// instead of adding to them.
					textBoxPosterGroup.AutoCompleteCustomSource.Clear();
					textBoxPosterGroup.AutoCompleteCustomSource.AddRange(_tabStringGroups);
					textBoxPosterGroup.AutoCompleteSource = AutoCompleteSource.CustomSource;
					textBoxPosterGroup.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
					textBoxPosterGroup.Text += e.KeyChar;
					textBoxPosterGroup.SelectionStart = textBoxPosterGroup.Text.Length;
				}
				catch (Exception) { }
				finally
				{
					// The array is dropped even when loading throws, so a failed load is not
					// retried until the list is downloaded again.
					_tabStringGroups = null;
				}
			}
		}
		//========================================================================================================================

		#endregion

		#region Poster GL list management

		//========================================================================================================================
		/// <summary>
		/// Refresh List View Items
		/// </summary>
		//========================================================================================================================
		private void RefreshPostList()
		{
			// The list is rebuilt from scratch: the map and the rows are cleared, then each
			// CPostFile that is not IsTreatmentComplete gets one new row. Skipped files get no map
			// entry, so later lookups for them return null.
			_oHashPostFile_GLItems.Clear();
			glacialListPoster.Items.Clear();

			ArrayList arr_CPostFile = _oPosterManager.GetCPostFiles();
			GLItem glItem = null;
			for (int i = 0; i < arr_CPostFile.Count; ++i)
			{
				if (((CPostFile)arr_CPostFile[i]).IsTreatmentComplete)
					continue;

				//------------------------------------------
				// New item creation
				//------------------------------------------
				glItem = glacialListPoster.Items.Add("");
				glItem.SubItems[0].ImageAlignment = HorizontalAlignment.Center;
				// Column 0 shows image 3 of the list's image list, centred.
				glItem.SubItems[0].ImageIndex = 3;

				// Each row owns a progress bar in column 2 with a range of 0 to 100 and percentage
				// text, so CPostFile.Progress is read on that scale.
				XtraProgressBar progressbar = new XtraProgressBar();
				progressbar.BarMin = 0;
				progressbar.BarMax = 100;
				progressbar.TextBegin = "";
				progressbar.TextContentShown = XtraProgressBar.TextShown.Purcentage;
				progressbar.BackColor1 = Color.WhiteSmoke;
				progressbar.BackColor2 = Color.PaleTurquoise;
				progressbar.BarColor1 = Color.LightCyan;
				progressbar.BarColor2 = Color.DarkBlue;
				progressbar.BorderStyle = BorderStyle.None;

				CPostFile oPostFile = (CPostFile)arr_CPostFile[i];

				progressbar.BarValue = oPostFile.Progress;

				// NZB entries are drawn in blue in columns 1, 3 and 4. The progress column keeps
				// its own colours.
				if (oPostFile.IsNzb)
				{
					glItem.SubItems[1].ForeColor = Color.Blue;
					glItem.SubItems[3].ForeColor = Color.Blue;
					glItem.SubItems[4].ForeColor = Color.Blue;
				}

				glItem.SubItems[1].Text = oPostFile.Filename;
				glItem.SubItems[2].Control = progressbar;
				glItem.SubItems[3].Text = ConvertBytesToPreferedUnit(oPostFile.FileSize);
				glItem.SubItems[4].Text = "";
				// Tag keeps the CPostFile so the move handlers can find each file's new row after
				// a rebuild.
				glItem.Tag = oPostFile;
				// Hashtable.Add throws ArgumentException if the same CPostFile comes twice in the
				// manager's list.
				_oHashPostFile_GLItems.Add(oPostFile, glItem);
			}
			glacialListPoster.Refresh();

			// The lock state follows the manager's upload flag, so a rebuild during or after
			// posting keeps the editing controls consistent.
			lockPostControls(_oPosterManager.IsUploadBegin());
		}

		//========================================================================================================================
		/// <summary>
		/// Get the GLItem corresponding to oPostFile
		/// </summary>
		/// <param name="oPostFile">CPostFile concerned</param>
		/// <returns>GLItem corresponding to oPostFile</returns>
		//========================================================================================================================
		public GLItem GetGLItemPostFromCPostFile(CPostFile oPostFile)
		{
			// The Hashtable indexer returns null for a file that has no row, for example a
			// completed file or one added since the last RefreshPostList.
			return (GLItem)_oHashPostFile_GLItems[oPostFile];
		}

		//========================================================================================================================
		/// <summary>
		/// Update file progress bar
		/// </summary>
		/// <param name="oPostFile">CPostFile concerned</param>
		//========================================================================================================================
		public void UpdateFilePostProgressBar(CPostFile oPostFile)
		{
			// The null check covers files that have no row. Each call repaints the whole list, not
			// just the changed row.
			GLItem glItem = (GLItem)_oHashPostFile_GLItems[oPostFile];
			if (glItem != null)
			{
				XtraProgressBar progressbar = (XtraProgressBar)glItem.SubItems[2].Control;
				progressbar.BarValue = oPostFile.Progress;
				glacialListPoster.Refresh();
			}
		}

		//========================================================================================================================
		/// <summary>
		/// Remove GLItem from Post List
		/// </summary>
		/// <param name="oPostFile">CPostFile concerned</param>
		//========================================================================================================================
		public void RemoveGLItemFromPostList(CPostFile oPostFile)
		{
			// The row leaves the list, but its map entry stays until the next RefreshPostList
			// clears the map.
			GLItem glItem = (GLItem)_oHashPostFile_GLItems[oPostFile];
			if (glItem != null)
			{
				glacialListPoster.Items.Remove(glItem);
				glacialListPoster.Refresh();
			}
		}

		//========================================================================================================================
		/// <summary>
		/// Get NZB file name
		/// </summary>
		/// <returns>Path + file name of NZB file</returns>
		//========================================================================================================================
		public string GetPosterNzb()
		{
			return _oPosterManager.GetNzb();
		}

		#endregion

		#region Event handlers - Files to post

		//========================================================================================================================
		/// <summary>
		/// Lock all other post controls when posting is in progress
		/// (only server and number of connections controls are unlocked)
		/// </summary>
		/// <param name="bLock">true if posting in progress, false otherwise</param>
		//========================================================================================================================
		private void lockPostControls(bool bLock)
		{
			// Server, connection count and the play, pause and stop buttons are not touched here;
			// callers set those separately.
			textBoxPosterGroup.Enabled = !bLock;
			buttonPosterRefreshGroupList.Enabled = !bLock;
			textBoxPosterNzbName.Enabled = !bLock;
			textBoxPosterNzbPath.Enabled = !bLock;
			buttonPosterNzbPath.Enabled = !bLock;
			textBoxPosterSubjectName.Enabled = !bLock;
			textBoxMaxLines.Enabled = !bLock;
			textBoxPosterFrom.Enabled = !bLock;
			textBoxPosterNickname.Enabled = !bLock;
			textBoxPosterReplyTo.Enabled = !bLock;
			textBoxPosterOrganization.Enabled = !bLock;
			textBoxPosterDomainId.Enabled = !bLock;
			checkBoxPosterXNoArchive.Enabled = !bLock;
			buttonPosterAddFiles.Enabled = !bLock;
			buttonPosterRemoveFiles.Enabled = !bLock;
			buttonPosterMoveTop.Enabled = !bLock;
			buttonPosterMoveUp.Enabled = !bLock;
			buttonPosterMoveDown.Enabled = !bLock;
			buttonPosterMoveBottom.Enabled = !bLock;
			buttonPostGeneratePar2.Enabled = !bLock;
		}

		//========================================================================================================================
		/// <summary>
		/// Button add files - Click event
		/// </summary>
		//========================================================================================================================
		private void buttonPosterAddFiles_Click(object sender, EventArgs e)
		{
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.CheckFileExists = true;
			fileDialog.CheckPathExists = true;
			fileDialog.Title = _resourceManager.GetString("PosterFilesAdd");
			fileDialog.RestoreDirectory = true;
			fileDialog.Multiselect = true;
			// checkBoxPunaise is cleared before the dialog opens, as it is before the par2 dialog.
			checkBoxPunaise.Checked = false;
			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				// FileNames is copied into an ArrayList because AddFilesToPost takes one.
				ArrayList arrFilesPath = new ArrayList();

				foreach (string itemPath in fileDialog.FileNames)
					arrFilesPath.Add(itemPath);

				AddFilesToPost(arrFilesPath);
			}
		}

		//========================================================================================================================
		/// <summary>
		/// Add files to post, update files and RAR volumes list
		/// </summary>
		/// <param name="arrFilesPath">Liste of paths of new files to add</param>
		//========================================================================================================================
		public void AddFilesToPost(ArrayList arrFilesPath)
		{
			_oPosterManager.AddFilesToPost(arrFilesPath);

			// An NZB entry is added only when the manager does not already hold one, using the
			// current name and path boxes.
			if (_oPosterManager.IsNzbIncluded() == false)
			{
				string strNzbExtension = "";

				// The check is case-insensitive through ToUpper. "release" becomes "release.nzb",
				// "a.NZB" (5 chars) is kept as it is, and a name of exactly ".nzb" (4 chars) still
				// gets the extension, giving ".nzb.nzb".
				if (textBoxPosterNzbName.Text.Length <= 4 || (textBoxPosterNzbName.Text.Length > 4 && !textBoxPosterNzbName.Text.ToUpper().EndsWith(".NZB")))
					strNzbExtension = ".nzb";

				// AltDirectorySeparatorChar is '/' on both Windows and Unix. A path box that
				// already ends in a separator gives a doubled separator.
				string strNzbPath = textBoxPosterNzbPath.Text + Path.AltDirectorySeparatorChar + textBoxPosterNzbName.Text + strNzbExtension;

				_oPosterManager.AddNzbToPost(strNzbPath);
			}

			RefreshPostList();
		}

		//========================================================================================================================
		/// <summary>
		/// Button remove file(s) - Click event
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">Events arguments</param>
		//========================================================================================================================
		private void buttonPosterRemoveFiles_Click(object sender, EventArgs e)
		{
			// The controls are already locked while posting, but the Delete key reaches this
			// handler through glacialListPoster_KeyDown, so the flag is checked again.
			if (_oPosterManager.IsUploadBegin())	// Can't remove files if posting is in progresse
				return;
			if (glacialListPoster.SelectedItems.Count == 0)
				return;

			// With the selected indices in ascending order, removing the highest first keeps the
			// lower indices valid. For a selection of 1 and 3, removing 3 and then 1 is correct,
			// while the reverse order would remove what was row 4.
			for (int i = glacialListPoster.SelectedIndicies.Count - 1; i >= 0; --i)
				_oPosterManager.RemoveFileAtIndex((int)glacialListPoster.SelectedIndicies[i]);

			// If every row was selected, or exactly one file is left after removal, the manager's
			// list is replaced by an empty CPostFiles, so it is never left with one entry.
			if (glacialListPoster.SelectedIndicies.Count == glacialListPoster.Items.Count || _oPosterManager.NumberOfFiles() == 1)
				_oPosterManager.SetCPostFiles(new CPostFiles());

			RefreshPostList();
		}

		//========================================================================================================================
		/// <summary>
		/// GlacialListPoster keydown event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		//========================================================================================================================
		private void glacialListPoster_KeyDown(object sender, KeyEventArgs e)
		{
			// Masking with Keys.KeyCode drops the modifier bits, so Shift+Delete or Ctrl+Delete
			// also removes rows. The remove handler ignores its null arguments.
			switch (e.KeyCode & Keys.KeyCode)
			{
				case Keys.Delete:
					buttonPosterRemoveFiles_Click(null, null);
					break;
				default:
					break;
			}
		}

		//========================================================================================================================
		/// <summary>
		/// Move selected items to top of upload list
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">Events arguments</param>
		//========================================================================================================================
		private void buttonPosterMoveTop_Click(object sender, EventArgs e)
		{
			if (_oPosterManager.IsUploadBegin())	// Can't move files if posting is in progresse
				return;
			if (glacialListPoster.SelectedItems.Count == 0)
				return;

			ArrayList arrCPostFilesToBeMoved = new ArrayList();

			// The selected files fill slots 0, 1, 2 and so on in their current order. For a
			// selection of 2 and 4: 2 moves to 0, which only shifts rows 0 and 1 down, so 4 is
			// still at 4 and then moves to 1.
			int nToIndex = 0;
			for (int nIdx = 0; nIdx < glacialListPoster.SelectedIndicies.Count; ++nIdx)
			{
				_oPosterManager.MoveFileFromIdxToIdx((int)glacialListPoster.SelectedIndicies[nIdx], nToIndex++);
				// The Tag is taken from SelectedItems at the same position as the index, before
				// RefreshPostList discards these rows.
				arrCPostFilesToBeMoved.Add(((GLItem)glacialListPoster.SelectedItems[nIdx]).Tag);
			}
			RefreshPostList();

			// Items have to be reselected
			for (int i = 0; i < arrCPostFilesToBeMoved.Count; ++i)
			{
				// After the rebuild every row is new and unselected, so each moved file is found
				// again by comparing it with the rows' Tags. The inner loop stops at the first
				// match.
				CPostFile oPostFile = (CPostFile)arrCPostFilesToBeMoved[i];
				foreach (GLItem glItem in glacialListPoster.Items)
				{
					if ((CPostFile)glItem.Tag == oPostFile)
					{
						glItem.Selected = true;
						break;
					}
				}
			}
		}
		//========================================================================================================================
		/// <summary>
		/// Move selected items one rank up to upload list
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">Events arguments</param>
		//========================================================================================================================
		private void buttonPosterMoveUp_Click(object sender, EventArgs e)
		{
			if (_oPosterManager.IsUploadBegin())	// Can't move files if posting is in progresse
				return;
			if (glacialListPoster.SelectedItems.Count == 0)
				return;

			ArrayList arrCPostFilesToBeMoved = new ArrayList();
			for (int nIdx = 0; nIdx < glacialListPoster.SelectedIndicies.Count; ++nIdx)
			{
				// Each file moves up one place, handled in ascending order so adjacent selections
				// keep their order: with 3 and 4 selected, 3 moves to 2, then 4 moves to 3.
				_oPosterManager.MoveFileFromIdxToIdx((int)glacialListPoster.SelectedIndicies[nIdx], (int)glacialListPoster.SelectedIndicies[nIdx] - 1);
				arrCPostFilesToBeMoved.Add(((GLItem)glacialListPoster.SelectedItems[nIdx]).Tag);
			}
			RefreshPostList();

			// Items have to be reselected
			for (int i = 0; i < arrCPostFilesToBeMoved.Count; ++i)
			{
				CPostFile oPostFile = (CPostFile)arrCPostFilesToBeMoved[i];
				foreach (GLItem glItem in glacialListPoster.Items)
				{
					if ((CPostFile)glItem.Tag == oPostFile)
					{
						glItem.Selected = true;
						break;
					}
				}
			}
		}
		//========================================================================================================================
		/// <summary>
		/// Move selected items to bottom of upload list
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">Events arguments</param>
		//========================================================================================================================
		private void buttonPosterMoveBottom_Click(object sender, EventArgs e)
		{
			if (_oPosterManager.IsUploadBegin())	// Can't move files if posting is in progresse
				return;
			if (glacialListPoster.SelectedItems.Count == 0)
				return;

			ArrayList arrCPostFilesToBeMoved = new ArrayList();

			// The targets count down from the last row, taking the selected rows from the highest.
			// With 5 rows and 1 and 3 selected, 3 moves to 4 (row 4 shifts to 3 and row 1 stays),
			// then 1 moves to 3, so the pair keeps its order at the bottom.
			int nToIdx = glacialListPoster.Count - 1;
			for (int nIdx = glacialListPoster.SelectedIndicies.Count - 1; nIdx >= 0; nIdx--)
			{
				_oPosterManager.MoveFileFromIdxToIdx((int)glacialListPoster.SelectedIndicies[nIdx], nToIdx--);
				// The Tags are collected in reverse order here; the order does not matter for
				// reselecting.
				arrCPostFilesToBeMoved.Add(((GLItem)glacialListPoster.SelectedItems[nIdx]).Tag);
			}
			RefreshPostList();

			// Items have to be reselected
			for (int i = 0; i < arrCPostFilesToBeMoved.Count; ++i)
			{
				CPostFile oPostFile = (CPostFile)arrCPostFilesToBeMoved[i];
				foreach (GLItem glItem in glacialListPoster.Items)
				{
					if ((CPostFile)glItem.Tag == oPostFile)
					{
						glItem.Selected = true;
						break;
					}
				}
			}
		}
		//========================================================================================================================
		/// <summary>
		/// Move selected items one rank down to upload list
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">Events arguments</param>
		//========================================================================================================================
		private void buttonPosterMoveDown_Click(object sender, EventArgs e)
		{
			if (_oPosterManager.IsUploadBegin())	// Can't move files if posting is in progresse
				return;
			if (glacialListPoster.SelectedItems.Count == 0)
				return;

			ArrayList arrCPostFilesToBeMoved = new ArrayList();
			// Descending order matters here. With 2 and 3 selected, 3 moves to 4 first and then 2
			// moves to 3. Ascending order would swap 2 with 3 and then push the old row 2 down
			// again.
			for (int nIdx = glacialListPoster.SelectedIndicies.Count - 1; nIdx >= 0; --nIdx)
			{
				_oPosterManager.MoveFileFromIdxToIdx((int)glacialListPoster.SelectedIndicies[nIdx], (int)glacialListPoster.SelectedIndicies[nIdx] + 1);
				arrCPostFilesToBeMoved.Add(((GLItem)glacialListPoster.SelectedItems[nIdx]).Tag);
			}
			RefreshPostList();

			// Items have to be reselected
			for (int i = 0; i < arrCPostFilesToBeMoved.Count; ++i)
			{
				CPostFile oPostFile = (CPostFile)arrCPostFilesToBeMoved[i];
				foreach (GLItem glItem in glacialListPoster.Items)
				{
					if ((CPostFile)glItem.Tag == oPostFile)
					{
						glItem.Selected = true;
						break;
					}
				}
			}
		}

		#endregion

		#region Event handlers - Miscellaneous

		//========================================================================================================================
		/// <summary>
		/// Button nzb folder selection - Click event
		/// </summary>
		//========================================================================================================================
		private void buttonPosterNzbPath_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.FolderBrowserDialog folderDiaglog = new System.Windows.Forms.FolderBrowserDialog();
			folderDiaglog.Description = _resourceManager.GetString("PosterChooseNzbPath");
			if (folderDiaglog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Only the text box changes here. The path reaches the manager's NZB entry when
				// files are added or when the path box's Leave handler runs.
				textBoxPosterNzbPath.Text = folderDiaglog.SelectedPath;
			}
		}

		//========================================================================================================================
		/// <summary>
		/// TextBox Nzb name - Leave event (normalize file name)
		/// </summary>
		//========================================================================================================================
		private void textBoxPosterNzbName_Leave(object sender, EventArgs e)
		{
			// The name goes through the segment decoder's filename normalizer, is trimmed, and
			// becomes "NZB" if nothing is left, so the NZB file always has a name.
			textBoxPosterNzbName.Text = CSegmentDecoder.NormalizeFilename(textBoxPosterNzbName.Text);
			textBoxPosterNzbName.Text = textBoxPosterNzbName.Text.Trim();
			
			if (textBoxPosterNzbName.Text.Equals(""))
				textBoxPosterNzbName.Text = "NZB";

			// The NZB entry is sent again only when the list has rows. With an empty list,
			// AddFilesToPost adds the entry itself when the first files arrive.
			if (glacialListPoster.Items.Count > 0)
			{
				string strNzbExtension = "";

				if (textBoxPosterNzbName.Text.Length <= 4 || (textBoxPosterNzbName.Text.Length > 4 && !textBoxPosterNzbName.Text.ToUpper().EndsWith(".NZB")))
					strNzbExtension = ".nzb";

				string strNzbPath = textBoxPosterNzbPath.Text + Path.AltDirectorySeparatorChar + textBoxPosterNzbName.Text + strNzbExtension;
				_oPosterManager.AddNzbToPost(strNzbPath);

				RefreshPostList();
			}
		}

		//========================================================================================================================
		/// <summary>
		/// TextBox Nzb path - Leave event (normalize path)
		/// </summary>
		//========================================================================================================================
		private void textBoxPosterNzbPath_Leave(object sender, EventArgs e)
		{
			// An empty path falls back to the configured cache directory, the same directory
			// RemovePostDirectories empties.
			textBoxPosterNzbPath.Text = textBoxPosterNzbPath.Text.Trim();
			if (textBoxPosterNzbPath.Text.Equals(""))
				textBoxPosterNzbPath.Text = CCyveTiaConfigurationDB.getInstance().CacheDir;

			if (glacialListPoster.Items.Count > 0)
			{
				string strNzbExtension = "";

				if (textBoxPosterNzbName.Text.Length <= 4 || (textBoxPosterNzbName.Text.Length > 4 && !textBoxPosterNzbName.Text.ToUpper().EndsWith(".NZB")))
					strNzbExtension = ".nzb";

				string strNzbFullPath = textBoxPosterNzbPath.Text + Path.AltDirectorySeparatorChar + textBoxPosterNzbName.Text + strNzbExtension;
				_oPosterManager.AddNzbToPost(strNzbFullPath);

				RefreshPostList();
			}
		}

		//========================================================================================================================
		/// <summary>
		/// TextBox Subject - Leave event
		/// </summary>
		//========================================================================================================================
		private void textBoxPosterSubjectName_Leave(object sender, EventArgs e)
		{
			textBoxPosterSubjectName.Text = textBoxPosterSubjectName.Text.Trim();
			// An empty subject is replaced by fixed text, so the subject passed to
			// StartThreadsPoster is never blank.
			if (textBoxPosterSubjectName.Text.Equals(""))
				textBoxPosterSubjectName.Text = "(????)";
		}

		//========================================================================================================================
		/// <summary>
		/// TextBox Max lines per segment - Leave event (user must indicate at least a thousand of lines per message)
		/// </summary>
		//========================================================================================================================
		private void textBoxMaxLines_Leave(object sender, EventArgs e)
		{
			try
			{
				// Convert.ToInt32 throws on empty or non-numeric text and on values beyond int,
				// and the catch sets 3000 as well. For example "500" becomes "3000", and "" throws
				// FormatException and becomes "3000".
				if (Convert.ToInt32(textBoxMaxLines.Text) < 1000)
					textBoxMaxLines.Text = "3000";
			}
			catch (Exception)
			{
				textBoxMaxLines.Text = "3000";
			}
			UpdateSegmentSizeInfos();
		}
		//========================================================================================================================
		/// <summary>
		/// Update segment size info label
		/// </summary>
		//========================================================================================================================
		private void UpdateSegmentSizeInfos()
		{
			try
			{
				// The segment size is the line count times the encoder's fixed line length. The
				// catch clears the label when the box does not hold a valid int.
				int nSegSize = Convert.ToInt32(textBoxMaxLines.Text) * CYEncEncoder.C_LineLength;
				labelSegmentSizeInfos.Text = "(" + ConvertBytesToPreferedUnit(nSegSize) + _resourceManager.GetString("PerSegment") + ")";
			}
			catch (Exception)
			{
				labelSegmentSizeInfos.Text = "";
			}
		}

		//========================================================================================================================
		/// <summary>
		/// TextBox Sender - Leave event (normalize string)
		/// </summary>
		//========================================================================================================================
		private void textBoxPosterFrom_Leave(object sender, EventArgs e)
		{
			textBoxPosterFrom.Text = textBoxPosterFrom.Text.Trim();
		}
		//========================================================================================================================
		/// <summary>
		/// TextBox Nickname - Leave event (normalize string)
		/// </summary>
		//========================================================================================================================
		private void textBoxPosterNickname_Leave(object sender, EventArgs e)
		{
			textBoxPosterNickname.Text = textBoxPosterNickname.Text.Trim();
		}
		//========================================================================================================================
		/// <summary>
		/// TextBox Organization - Leave event (normalize string)
		/// </summary>
		//========================================================================================================================
		private void textBoxPosterOrganization_Leave(object sender, EventArgs e)
		{
			textBoxPosterOrganization.Text = textBoxPosterOrganization.Text.Trim();
		}
		//========================================================================================================================
		/// <summary>
		/// TextBox Domain - Leave event (normalize string)
		/// </summary>
		//========================================================================================================================
		private void textBoxPosterDomainId_Leave(object sender, EventArgs e)
		{
			textBoxPosterDomainId.Text = textBoxPosterDomainId.Text.Trim();
		}
		//========================================================================================================================
		/// <summary>
		/// TextBox ReplyTo - Leave event (normalize string)
		/// </summary>
		//========================================================================================================================
		private void textBoxPosterReplyTo_Leave(object sender, EventArgs e)
		{
			textBoxPosterReplyTo.Text = textBoxPosterReplyTo.Text.Trim();
		}
		#endregion

		#region Event handlers - Posting

		//========================================================================================================================
		/// <summary>
		/// Button play - Click event
		/// </summary>
		//========================================================================================================================
		private void buttonPosterPlayUpload_Click(object sender, EventArgs e)
		{
			Regex regex = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");

			CServer server = null;

			// Checks before begin
			if (glacialListPoster.Items.Count == 0)
			{
				// The order of checks decides which error the user sees first: files, then server,
				// then SSL, then group, From, Reply-To and domain.
				MessageBox.Show(_resourceManager.GetString("ErrorAddFilesServer"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				buttonPosterAddFiles.Focus();
				return;
			}
			else if (comboBoxPosterServer.SelectedIndex < 0)
			{
				MessageBox.Show(_resourceManager.GetString("ErrorChooseUploadServer"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				comboBoxPosterServer.Focus();
				return;
			}
			else if (((CServer)comboBoxPosterServer.SelectedItem).IsSsl)
			{
				// For an SSL server the user may post without encryption on port 119 instead.
				// Answering No cancels the post.
				if (MessageBox.Show(((CServer)comboBoxPosterServer.SelectedItem).Nickname + " " + _resourceManager.GetString("QuestionChangeServerToNotSsl"),
					_resourceManager.GetString("Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The SSL and port changes are made on the object Clone returns, not on the
					// item held by the combo box.
					server = ((CServer)comboBoxPosterServer.SelectedItem).Clone();
					server.IsSsl = false;
					server.ServerPort = 119;
				}
				else
					return;
			}
			else
				server = ((CServer)comboBoxPosterServer.SelectedItem).Clone();

			if (textBoxPosterGroup.Text.Trim().Equals(""))
			{
				MessageBox.Show(_resourceManager.GetString("ErrorGroupPost"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				textBoxPosterGroup.Focus();
				return;
			}
			else if (!regex.IsMatch(textBoxPosterFrom.Text))
			{
				MessageBox.Show(_resourceManager.GetString("ErrorFromPost"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				textBoxPosterFrom.Focus();
				return;
			}
			else if (textBoxPosterReplyTo.Text.Length > 0 && !regex.IsMatch(textBoxPosterReplyTo.Text))
			{
				MessageBox.Show(_resourceManager.GetString("ErrorReplyToPost"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				textBoxPosterReplyTo.Focus();
				return;
			}
			else if (textBoxPosterDomainId.Text.Equals(""))
			{
				MessageBox.Show(_resourceManager.GetString("ErrorDomainPost"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				textBoxPosterDomainId.Focus();
				return;
			}
			
			
			// The upload flag is set before anything starts, so RefreshPostList keeps the controls
			// locked and the remove and move handlers refuse to act from now on.
			_oPosterManager.SetUploadBegin(true);
			
			lockPostControls(true);
			buttonPosterPauseUpload.Enabled = true;
			buttonPosterPlayUpload.Enabled = false;
			comboBoxPosterNbConnections.Enabled = false;
			comboBoxPosterServer.Enabled = false;

			// The connection count is the combo index plus one, so index 0 means one connection.
			// The line count is read from the box, which textBoxMaxLines_Leave raises to at least
			// 1000 whenever focus leaves it.
			_oManagerThreads.StartThreadsPoster(comboBoxPosterNbConnections.SelectedIndex + 1,	server,
						CCyveTiaConfigurationDB.getInstance().CacheDir,
						Convert.ToInt32(textBoxMaxLines.Text), textBoxPosterFrom.Text, textBoxPosterNickname.Text,
						textBoxPosterGroup.Text, textBoxPosterSubjectName.Text, textBoxPosterOrganization.Text,
						textBoxPosterReplyTo.Text, textBoxPosterDomainId.Text, checkBoxPosterXNoArchive.Checked);
		}

		//========================================================================================================================
		/// <summary>
		/// Button pause - Click event
		/// </summary>
		//========================================================================================================================
		private void buttonPosterPauseUpload_Click(object sender, EventArgs e)
		{
			// All three buttons stay off until ThreadPosterPause's callback, so no second click
			// can arrive while the poster threads are stopping.
			buttonPosterStopUpload.Enabled = false;
			buttonPosterPauseUpload.Enabled = false;
			buttonPosterPlayUpload.Enabled = false;
			Thread oThread = new Thread(new ThreadStart(ThreadPosterPause));
			oThread.Start();
		}

		private void ThreadPosterPause()
		{
			// Stopping runs off the UI thread, and the controls return only after
			// StopThreadsPoster has returned. The upload flag is not cleared, so the editing
			// controls stay locked and Play starts the threads again.
			_oManagerThreads.StopThreadsPoster();

			BeginInvoke((MethodInvoker)delegate
			{
				buttonPosterStopUpload.Enabled = true;
				buttonPosterPauseUpload.Enabled = false;
				buttonPosterPlayUpload.Enabled = true;
				comboBoxPosterNbConnections.Enabled = true;
				comboBoxPosterServer.Enabled = true;
			});
		}

		//========================================================================================================================
		/// <summary>
		/// Button stop - Click event
		/// </summary>
		//========================================================================================================================
		private void buttonPosterStopUpload_Click(object sender, EventArgs e)
		{
			// Confirmation is asked only once posting has begun; otherwise the list is cleared
			// without a question.
			if (_oPosterManager.IsUploadBegin())
			{
				if (MessageBox.Show(_resourceManager.GetString("ConfirmPostAbort"), _resourceManager.GetString("Question"),
											MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							PostTreatmentFinish();
			}
			else
				PostTreatmentFinish();
		}

		private void ThreadPosterStop()
		{
			// The poster threads are stopped before their database batch and temporary directories
			// are deleted, and the manager's file list is emptied last.
			_oManagerThreads.StopThreadsPoster();

			_oManageDatabase.DeleteBatchPost();

			RemovePostDirectories();
			
			_oPosterManager.SetCPostFiles(new CPostFiles());
			// The list and the buttons are rebuilt on the UI thread.
			BeginInvoke((MethodInvoker)delegate
			{
				RefreshPostList();

				buttonPosterStopUpload.Enabled = true;
				buttonPosterPauseUpload.Enabled = false;
				buttonPosterPlayUpload.Enabled = true;
				comboBoxPosterNbConnections.Enabled = true;
				comboBoxPosterServer.Enabled = true;
			});
		}

		//========================================================================================================================
		/// <summary>
		/// Post treatment finished (or aborted)
		/// Stop all threads, delete posting treatment temp directories 
		/// reset files list, re-init progress bars, lock and unlock post controls ...
		/// </summary>
		//========================================================================================================================
		public void PostTreatmentFinish()
		{
			// The buttons stay off until ThreadPosterStop rebuilds the list and turns them back
			// on. The method is public, so it can also be called from outside this form.
			buttonPosterStopUpload.Enabled = false;
			buttonPosterPauseUpload.Enabled = false;
			buttonPosterPlayUpload.Enabled = false;
			Thread oThread = new Thread(new ThreadStart(ThreadPosterStop));
			oThread.Start();
		}

		//========================================================================================================================
		/// <summary>
		/// Empty posting temporary directory
		/// </summary>
		//========================================================================================================================
		private void RemovePostDirectories()
		{
			try
			{
				// Every subdirectory of the cache directory is deleted with its contents, while
				// files directly in the cache directory are kept. A failure on one directory is
				// ignored so the rest are still tried, and the outer catch covers GetDirectories
				// throwing, for example on a missing cache directory.
				string[] arrDirectories = Directory.GetDirectories(CCyveTiaConfigurationDB.getInstance().CacheDir);
				for (int i = 0; i < arrDirectories.Length; ++i)
				{
					try
					{
						Directory.Delete(arrDirectories[i], true);
					}
					catch (Exception) { }
				}
			}
			catch (Exception) { }
		}

		//========================================================================================================================
		/// <summary>
		/// Button Par2 - Click event
		/// </summary>
		//========================================================================================================================
		private void buttonPostGeneratePar2_Click(object sender, EventArgs e)
		{
			// NZB entries are skipped. The three lists are filled in step, so index i gives the
			// path, name and size of the same file.
			ArrayList arr_CPostFile = _oPosterManager.GetCPostFiles();
			ArrayList arrFilesPath = new ArrayList();
			ArrayList arrFilesName = new ArrayList();
			ArrayList arrFilesSize = new ArrayList();

			for (int i = 0; i < arr_CPostFile.Count; ++i)
			{
				CPostFile oPostFile = (CPostFile)arr_CPostFile[i];
				if (oPostFile.IsNzb)
					continue;

				arrFilesPath.Add(oPostFile.Filepath + Path.AltDirectorySeparatorChar + oPostFile.Filename);
				arrFilesName.Add(oPostFile.Filename);
				arrFilesSize.Add(oPostFile.FileSize);
			}

			// A list that is empty or holds only the NZB entry gives the same error as posting
			// with no files.
			if (arrFilesPath.Count == 0)
			{
				MessageBox.Show(_resourceManager.GetString("ErrorAddFilesServer"), _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			int maxSegSize = 0;
			try
			{
				// The maximum segment size uses the same formula as the segment size label. A box
				// that does not parse shows the conversion error and opens no dialog.
				maxSegSize = Convert.ToInt32(textBoxMaxLines.Text) * CYEncEncoder.C_LineLength;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, _resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			checkBoxPunaise.Checked = false;
			// The par2 dialog is modal, so the poster tab waits until it closes.
			FormGeneratePar2 fPar2 = new FormGeneratePar2(arrFilesName, arrFilesPath, arrFilesSize, maxSegSize);
			fPar2.ShowDialog();
		}

		//========================================================================================================================
		#endregion
	}
}
