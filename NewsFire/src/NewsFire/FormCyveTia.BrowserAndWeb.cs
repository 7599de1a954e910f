/*
 * Runs the form's embedded web browser and exposes form state and commands through public Web*
 * methods that return strings or act on the form. Navigation flows through
 * textBoxBrowserUrl_KeyUp, which the Go button, the home button and favorites call with null
 * arguments. webBrowser_Navigated records each URL in lstUrlBrowsed, and
 * webBrowser_DocumentCompleted acts only on recorded URLs: it may inject a footer script, then
 * removes the URL. The footer script file is read once and cached in footerScript, where "-1"
 * means not yet loaded and "" means no file. The favorites menu is rebuilt from the database
 * whenever a favorites dialog returns OK.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using ClassLibraryNNTP;
using ClassLibraryEncryption;
using System.Web;



using NewsFire.Http.Component;
using NewsFire.Data;
using NewsFire.Utils;

namespace NewsFire
{
	public partial class FormCyveTia : System.Windows.Forms.Form
	{
		// WebBrowser eventlist
		private void webBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			comboBoxWebBrowserZoom.Enabled = true;

			// Update URL
			textBoxBrowserUrl.Text = webBrowser.Document.Url.ToString();

			
			// Page Navigated by frame
			if(lstUrlBrowsed.Contains(e.Url.ToString()) == false) return;

			// Add footer script
			if(footerScript == "-1")
			{
				// Builds the directory of the executable from the first command-line argument and
				// appends a '/' separator, so the file name can be concatenated directly.
				string sPath	= Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]) + Path.AltDirectorySeparatorChar;

				if(System.IO.File.Exists(sPath + @"footer_script.html"))
				{
					footerScript = System.IO.File.ReadAllText(sPath + @"footer_script.html");

					// Replaces the binName token with a localized string, and sets pluginHTML as
					// ObjectForScripting so injected page script can call back into the form.
					footerScript = footerScript.Replace("binName", _resourceManager.GetString("HtmlPluginSearch"));
					webBrowser.ObjectForScripting = new pluginHTML(this);
				}
				else { footerScript = ""; }
			}
			if(footerScript != "")
			{
				// The file alternates URL prefixes and scripts, separated by "<-CODE->". For
				// example, "A<-CODE->s1<-CODE->B<-CODE->s2" gives 4 parts: prefix A with script s1
				// and prefix B with script s2. An odd part count skips injection entirely.
				string[] lstFooterList = footerScript.Split(new string[]{"<-CODE->"}, System.StringSplitOptions.None);
				if(lstFooterList.Length % 2 == 0)
				{
					for(int i = 0; i < lstFooterList.Length; i+= 2)
					{
						// Prefixes are tested in file order, and the break after injection means
						// only the first matching prefix is used.
						if(e.Url.ToString().StartsWith(lstFooterList[i].Trim()))
						{
							HtmlDocument hdDocument = webBrowser.Document;
							try
							{
								// When the completed URL belongs to a frame, that frame's document
								// becomes the target; if several frames match, the last one wins.
								// An exception from frame access falls back to the top document.
								for(int j = 0; j < hdDocument.Window.Frames.Count; j++)
								{
									if(hdDocument.Window.Frames[j].Url.ToString() == e.Url.ToString())
									{
										hdDocument = hdDocument.Window.Frames[j].Document;
									}
								}
							}
							catch (Exception) { hdDocument = webBrowser.Document; }

							try
							{
								// The call throws when the page does not define testCyveTia
								// yet, and that exception is what triggers injection, so a script
								// is added only once per document.
								if((bool)hdDocument.InvokeScript("testCyveTia") == false) { }
							}
							catch (Exception)
							{
								// The script goes into the body as a script element's text, and
								// updateCyveTia is then invoked so the new code can run its setup.
								// Its failure is ignored.
								HtmlElement script = hdDocument.CreateElement("script");
								script.SetAttribute("text", lstFooterList[i + 1]);
								hdDocument.Body.AppendChild(script);

								try
								{
									hdDocument.InvokeScript("updateCyveTia");
								}
								catch (Exception) { }
							}
							break;
						}
					}
				}
			}
			// Removing one entry for this URL means a later completion of the same URL is ignored
			// unless Navigated records it again.
			wbProgress.Visible = false;
			wbStatut.Visible = false;
			lstUrlBrowsed.Remove(e.Url.ToString());
		}
		private void webBrowser_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
		{
			// Recorded here so DocumentCompleted can tell a navigated page from one it was not
			// told about.
			lstUrlBrowsed.Add(e.Url.ToString());
		}
		private void webBrowser_ProgressChanged(object sender, System.Windows.Forms.WebBrowserProgressChangedEventArgs e)
		{
			// Skips the bar when the maximum is 0, which also avoids dividing by zero.
			if (e.MaximumProgress > 0)
			{
				wbProgress.Maximum = 100;
				// Scales progress to a percentage, e.g. 300 of 1200 gives (300*100)/1200 = 25.
				// Maximum is set to 100 before Value is assigned.
				wbProgress.Value = Convert.ToInt32((e.CurrentProgress * 100) / e.MaximumProgress);
				wbProgress.Minimum = 0;
				wbProgress.Visible = true;
			}

			// Status text is shown even when no progress maximum is known.
			wbStatut.Text = webBrowser.StatusText;
			wbStatut.Visible = true;
		}
		private void wbLastBt_Click(object sender, System.EventArgs e)
		{
			webBrowser.GoBack();
		}
		private void wbNextBt_Click(object sender, System.EventArgs e)
		{
			webBrowser.GoForward();
		}
		private void wbHomePage_Click(object sender, System.EventArgs e)
		{
			textBoxBrowserUrl.Text = CCyveTiaConfigurationDB.getInstance().BrowserHomePage;
			// Null sender and args tell textBoxBrowserUrl_KeyUp to navigate without a key press.
			textBoxBrowserUrl_KeyUp(null, null);
		}

		private void toolStripButtonBrowserGo_Click(object sender, EventArgs e)
		{
			textBoxBrowserUrl_KeyUp(null, null);
		}
		public void textBoxBrowserUrl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Navigates when called with both arguments null, or when Return is pressed. Any
				// exception, such as a malformed URI from the Uri constructor, is swallowed and
				// the browser stays where it was.
				if(   ((sender == null) && (e == null))
					|| (e.KeyCode == System.Windows.Forms.Keys.Return))
				{
					string strUrl = textBoxBrowserUrl.Text.Trim();
					if(!strUrl.ToLower().StartsWith("http://") && !strUrl.ToLower().StartsWith("https://")) strUrl = "http://" + strUrl;

					webBrowser.Url = new System.Uri(strUrl);
					textBoxBrowserUrl.Text = strUrl;
				}
			}
			catch (Exception) {  }
		}
		public void updateFavorisItemsList()
		{
			// The menu holds two fixed commands with a null Tag, a separator, then one item per
			// stored favorite whose Tag holds its URL. buttonFavoris_Click reads that URL back.
			contextMenuStripBrowserFavoris.Items.Clear();

			ToolStripMenuItem tsmiItem		 = new ToolStripMenuItem(_resourceManager.GetString("BrowserAddFav"));
			tsmiItem.Tag = null;
			tsmiItem.Click					+= new System.EventHandler(buttonAddFavoris_Click);
			tsmiItem.Image					 = NewsFire.Properties.Resources.Favoris;
			contextMenuStripBrowserFavoris.Items.Add(tsmiItem);

			tsmiItem						 = new ToolStripMenuItem(_resourceManager.GetString("BrowserManageFav"));
			tsmiItem.Tag = null;
			tsmiItem.Click					+= new System.EventHandler(buttonFavoritesManagement_Click);
			tsmiItem.Image					 = NewsFire.Properties.Resources.Tools;
			contextMenuStripBrowserFavoris.Items.Add(tsmiItem);

			contextMenuStripBrowserFavoris.Items.Add(new ToolStripSeparator());

			ArrayList arrFavoris			 = _oManageDatabase.GetFavoris();
			for(int i = 0; i < arrFavoris.Count; i++)
			{
				CFavoris oFavoris			 = (CFavoris)arrFavoris[i];

				tsmiItem					 = new ToolStripMenuItem(oFavoris.Label);
				tsmiItem.Tag				 = oFavoris.Value;
				tsmiItem.Click				+= new System.EventHandler(buttonFavoris_Click);
				contextMenuStripBrowserFavoris.Items.Add(tsmiItem);
			}
		}
		private void buttonFavoritesManagement_Click(object sender, System.EventArgs e)
		{
			FormFavorisManagement oFormFavorisManagement = new FormFavorisManagement();
			// The menu is rebuilt only when the dialog returns OK.
			if(oFormFavorisManagement.ShowDialog() == DialogResult.OK)
			{
				updateFavorisItemsList();
			}
		}
		private void buttonAddFavoris_Click(object sender, System.EventArgs e)
		{
			checkBoxPunaise.Checked          = false;
			// Without a browser engine (Mono) there is no document: the address typed is proposed.
			FormFavorisAdd formFavorisAdd    = (webBrowser.Document == null) ? new FormFavorisAdd("", textBoxBrowserUrl.Text)
				: new FormFavorisAdd(webBrowser.Document.Title, webBrowser.Document.Url.ToString());
			if(formFavorisAdd.ShowDialog() == DialogResult.OK)
			{
				updateFavorisItemsList();
			}
		}
		private void buttonFavoris_Click(object sender, System.EventArgs e)
		{
			string strFavoriteURL = null;
			try
			{
				// If the sender is not a menu item or its Tag is not a string, the URL stays null
				// and nothing happens.
				strFavoriteURL = (string)((ToolStripMenuItem)sender).Tag;
			}
			catch (Exception) { }

			if(strFavoriteURL != null)
			{
				try
				{
					textBoxBrowserUrl.Text = strFavoriteURL;
					textBoxBrowserUrl_KeyUp(null, null);
				}
				catch (Exception) { }
			}
		}
		private void comboBoxWebBrowserZoom_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo text must parse as an integer, or int.Parse throws.
			webBrowser.Zoom(int.Parse(comboBoxWebBrowserZoom.Text));
		}
		/// <summary>
		/// Each input item pairs a server Id as Name with "0" or "1" as Value; other values are
		/// ignored. The first pass unchecks and the second checks, each needing Reset to reuse the
		/// enumerator. For each item the inner loop stops at the first server with that Id. An
		/// exception stops all remaining updates.
		/// </summary>
		public void WebChangeCheckedServers(IEnumerator paramsEnumerator)
		{
			try
			{
				paramsEnumerator.Reset();
				while(paramsEnumerator.MoveNext())
				{
					if((((HttpServer.HttpInputItem)paramsEnumerator.Current).Value.Equals("0")))
					{
						foreach(ListViewItem lviSrv in listViewServers.Items)
						{
							if(lviSrv.Checked && ((CServer)lviSrv.Tag).Id.ToString().Equals(((HttpServer.HttpInputItem)paramsEnumerator.Current).Name))
							{ lviSrv.Checked = false; }
							if(((CServer)lviSrv.Tag).Id.ToString().Equals(((HttpServer.HttpInputItem)paramsEnumerator.Current).Name))
								break;
						}
					}
				}
				paramsEnumerator.Reset();
				while(paramsEnumerator.MoveNext())
				{
					if((((HttpServer.HttpInputItem)paramsEnumerator.Current).Value.Equals("1")))
					{
						foreach(ListViewItem lviSrv in listViewServers.Items)
						{
							if(lviSrv.Checked == false && ((CServer)lviSrv.Tag).Id.ToString().Equals(((HttpServer.HttpInputItem)paramsEnumerator.Current).Name))
							{ lviSrv.Checked = true; }
							if(((CServer)lviSrv.Tag).Id.ToString().Equals(((HttpServer.HttpInputItem)paramsEnumerator.Current).Name))
								break;
						}
					}
				}
			}
			catch (Exception) { }
		}
		public string WebGetResumeTaskList()
		{
			return _oSyncTaskList.ResumeTaskListToXml();
		}
		public string WebGetCyveTiaStatusStartStop()
		{
			// Returns the label of the available action: Start while paused, Stop otherwise.
			if(_bIsAppliPaused == true)
				return HttpUtility.HtmlEncode(_resourceManager.GetString("Start"));

			return HttpUtility.HtmlEncode(_resourceManager.GetString("Stop"));
		}
		public string WebGetCyveTiaLabels()
		{
			StringBuilder sbInfos = new StringBuilder();
			// Builds XML with one element per localized label, HTML-encoded so quotes, ampersands
			// and angle brackets cannot break the val attribute.
			sbInfos.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><Infos>");
			sbInfos.Append("<Servers val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("Servers")) + "\" />");
			sbInfos.Append("<UpdateServers val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("UpdateServers")) + "\" />");
			sbInfos.Append("<Speed val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebSpeed")) + "\" />");
			sbInfos.Append("<AvgSpeed val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebAvgSpeed")) + "\" />");
			sbInfos.Append("<DownloadedBytes val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebDlBytes")) + "\" />");
			sbInfos.Append("<RemainingBytes val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebRemainingBytes")) + "\" />");
			sbInfos.Append("<RemainingTime val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebRemainingTime")) + "\" />");
			sbInfos.Append("<TimeElapsed val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebTimeElapsed")) + "\" />");
			sbInfos.Append("<PostNzbFile val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebPostNzbFile")) + "\" />");
			sbInfos.Append("<Browse val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebBrowse")) + "\" />");
			sbInfos.Append("<Send val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebSend")) + "\" />");
			sbInfos.Append("<Subject val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebSubject")) + "\" />");
			sbInfos.Append("<Progress val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebProgress")) + "\" />");
			sbInfos.Append("<Size val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebSize")) + "\" />");
			sbInfos.Append("<DestFolder val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebDestFolder")) + "\" />");
			sbInfos.Append("<Alerts val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebAlerts")) + "\" />");
			sbInfos.Append("<RemoveSelDownloads val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebRemoveSelDownloads")) + "\" />");
			sbInfos.Append("<CancelDownloads val=\"" + HttpUtility.HtmlEncode(_resourceManager.GetString("WebCancelDownloads")) + "\" />");
			sbInfos.Append("</Infos>");
			return sbInfos.ToString();
		}
		public void WebCyveTiaStartStop()
		{
			// Reuses the menu handler so the web command behaves like the menu command.
			toolStripMenuItemPauseStartThreads_Click(null, null);
		}
		public void WebCyveTiaCancelDownloads()
		{
			// Does nothing unless downloads are queued. Threads are aborted before their files are
			// deleted and the queue is cleared, so no thread is still writing those files.
			if(_oManagerThreads.IsDownloadsQueuedToThreads())
			{
				checkBoxPunaise.Checked = false;

				_oManagerThreads.AbortNntpThreads();
				_oManagerThreads.DeleteAllDownloadedFiles();
				_oManagerThreads.ClearDownloadsQueuedToThreads(_bIsAppliPaused);

				try
				{
					StringBuilder sbBuffer = new StringBuilder(255);
					// The cache directory is converted to its short path through a 255-character
					// buffer, then every file in it is deleted. Any failure stops the deletion
					// silently.
					GetShortPathName(CCyveTiaConfigurationDB.getInstance().CacheDir, sbBuffer, sbBuffer.Capacity);

					string[] strFilesEntries = Directory.GetFiles(sbBuffer.ToString(), "*.*");
					foreach(String strFileName in strFilesEntries)
						File.Delete(strFileName);
				}
				catch (Exception) { }

				_oSyncTaskList.ClearAll();
				// Resyncs the paused flag with whether the play button is enabled after clearing.
				_bIsAppliPaused = buttonNZBNntpPlay.Enabled;
			}
		}
		public string WebCyveTiaGetGraphPoints()
		{
			return _oManagerThreads.PerformanceMonitor.GraphPointsToJSONData;
		}
		public string WebCyveTiaGetDownloadInfos()
		{
			string strXmlInfos="";
			// Reads the shared string under the same lock object as other users of
			// _strWebXmlInfos, so the returned value is consistent.
			lock(_oSyncWebXmlInfos) { strXmlInfos = _strWebXmlInfos; }
			return strXmlInfos;
		}
		public void WebCyveTiaNzbUploaded(string strPath)
		{
			// A null or empty path is ignored.
			if((strPath == null) || (strPath.Length == 0)) return;
			LoadNzbFile(strPath, false, false);
		}
		public void WebCyveTiaRemoveSelectedDownloads(ArrayList arrDownloadsIdx)
		{
			if((arrDownloadsIdx == null) || (arrDownloadsIdx.Count == 0)) return;

			// Clears any existing selection and leaves details view before selecting by resume
			// index. Related items are then added so every file of a chosen download is included.
			_oSyncTaskList.SelectAllItems(false);
			if(_bGlacialListNzbViewDetails) checkBoxViewDetails.Checked = false;

			_oSyncTaskList.SelectResumeIndexItems(arrDownloadsIdx);
			_oSyncTaskList.SelectAllRelatedResumeItems();

			ArrayList arrFilesToRemove = _oSyncTaskList.GetSelectedFiles();
			// Nothing is removed when the selection yields no files.
			if(arrFilesToRemove.Count == 0) return;

			// The thread manager is told to drop the files before their list items are removed.
			_oManagerThreads.PostRemoveArrNntpFile(arrFilesToRemove);
			_oSyncTaskList.RemoveSelectedItems();
			_oSyncTaskList.RemoveResumeSelectedItems();
		}
	}
}
