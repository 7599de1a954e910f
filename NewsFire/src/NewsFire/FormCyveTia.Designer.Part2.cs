/*
 * Sets up part of the form's controls in code: a read-only stats list, the download, resume and
 * connection lists with their columns, menus and buttons, and the search tab.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Resources;
using System.Runtime.Remoting.Messaging;
using System.Security.Principal;
using ClassLibraryEncryption;
using ClassLibraryFileSplitter;
using ClassLibraryNNTP;
using GlacialComponents.Controls;
using HttpServer;
using Microsoft.Win32;
using SevenZip;
using NewsFire.Properties;

namespace NewsFire
{
	public partial class FormCyveTia
	{
		/// <summary>
		/// The resume list starts hidden at the same position and size as the download list, and
		/// the Play and Pause buttons also share one spot.
		/// </summary>
		private void InitializeComponentPart2()
		{

			// resources

			System.ComponentModel.ComponentResourceManager resources =
			    new System.ComponentModel.ComponentResourceManager(typeof (FormCyveTia));

			#region initialize controls

			GlacialComponents.Controls.GLItem glItem1 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem1 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem2 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem2 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem3 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem4 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem3 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem5 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem6 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem4 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem7 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem8 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem5 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem9 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem10 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLItem glItem6 = new GlacialComponents.Controls.GLItem();
			GlacialComponents.Controls.GLSubItem glSubItem11 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLSubItem glSubItem12 = new GlacialComponents.Controls.GLSubItem();
			GlacialComponents.Controls.GLColumn glColumnNzbResumeStatus = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumnNzbResumeSubject = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumnNzbResumeProgress = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumnNzbResumeBytes = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumnNzbResumeAlerts = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumnNzbResumeFolder = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumnNzbDLStatus = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumnNzbDLSubject = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumnNzbDLprogress = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumnNzbDLBytes = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumnNzbDLDate = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glColumnNzbDLAlerts = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glacialListNzbDLNumber = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glacialListThreadStatusServer = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glacialListThreadStatusDescription = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn glacialListNzbDLSpeed = new GlacialComponents.Controls.GLColumn();

			#endregion

			#region initialize subitems

			glItem1.BackColor = System.Drawing.Color.White;
			glItem1.ForeColor = System.Drawing.Color.Black;
			glItem1.RowBorderColor = System.Drawing.Color.Black;
			glItem1.RowBorderSize = 0;
			glSubItem1.BackColor = System.Drawing.Color.Empty;
			glSubItem1.Checked = false;
			glSubItem1.ForceText = false;
			glSubItem1.ForeColor = System.Drawing.Color.Black;
			glSubItem1.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem1.ImageIndex = -1;
			glSubItem1.Text = "Débit";
			glSubItem2.BackColor = System.Drawing.Color.Empty;
			glSubItem2.Checked = false;
			glSubItem2.ForceText = false;
			glSubItem2.ForeColor = System.Drawing.Color.Black;
			glSubItem2.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem2.ImageIndex = -1;
			glSubItem2.Text = "";
			GlacialComponents.Controls.GLSubItem[] subItems1 = new GlacialComponents.Controls.GLSubItem[2];
			subItems1 [0] = glSubItem1;
			subItems1 [1] = glSubItem2;
			glItem1.SubItems.AddRange(subItems1);
			glItem1.Text = "Débit";
			glItem2.BackColor = System.Drawing.Color.White;
			glItem2.ForeColor = System.Drawing.Color.Black;
			glItem2.RowBorderColor = System.Drawing.Color.Black;
			glItem2.RowBorderSize = 0;
			glSubItem3.BackColor = System.Drawing.Color.Empty;
			glSubItem3.Checked = false;
			glSubItem3.ForceText = false;
			glSubItem3.ForeColor = System.Drawing.Color.Black;
			glSubItem3.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem3.ImageIndex = -1;
			glSubItem3.Text = "Débit moyen";
			glSubItem4.BackColor = System.Drawing.Color.Empty;
			glSubItem4.Checked = false;
			glSubItem4.ForceText = false;
			glSubItem4.ForeColor = System.Drawing.Color.Black;
			glSubItem4.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem4.ImageIndex = -1;
			glSubItem4.Text = "";
			GlacialComponents.Controls.GLSubItem[] subItems2 = new GlacialComponents.Controls.GLSubItem[2];
			subItems2 [0] = glSubItem3;
			subItems2 [1] = glSubItem4;
			glItem2.SubItems.AddRange(subItems2);
			glItem2.Text = "Débit moyen";
			glItem3.BackColor = System.Drawing.Color.White;
			glItem3.ForeColor = System.Drawing.Color.Black;
			glItem3.RowBorderColor = System.Drawing.Color.Black;
			glItem3.RowBorderSize = 0;
			glSubItem5.BackColor = System.Drawing.Color.Empty;
			glSubItem5.Checked = false;
			glSubItem5.ForceText = false;
			glSubItem5.ForeColor = System.Drawing.Color.Black;
			glSubItem5.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem5.ImageIndex = -1;
			glSubItem5.Text = "Nb octets tél.";
			glSubItem6.BackColor = System.Drawing.Color.Empty;
			glSubItem6.Checked = false;
			glSubItem6.ForceText = false;
			glSubItem6.ForeColor = System.Drawing.Color.Black;
			glSubItem6.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem6.ImageIndex = -1;
			glSubItem6.Text = "";
			GlacialComponents.Controls.GLSubItem[] subItems3 = new GlacialComponents.Controls.GLSubItem[2];
			subItems3 [0] = glSubItem5;
			subItems3 [1] = glSubItem6;
			glItem3.SubItems.AddRange(subItems3);
			glItem3.Text = "Nb octets tél.";
			glItem4.BackColor = System.Drawing.Color.White;
			glItem4.ForeColor = System.Drawing.Color.Black;
			glItem4.RowBorderColor = System.Drawing.Color.Black;
			glItem4.RowBorderSize = 0;
			glSubItem7.BackColor = System.Drawing.Color.Empty;
			glSubItem7.Checked = false;
			glSubItem7.ForceText = false;
			glSubItem7.ForeColor = System.Drawing.Color.Black;
			glSubItem7.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem7.ImageIndex = -1;
			glSubItem7.Text = "Nb octets restants";
			glSubItem8.BackColor = System.Drawing.Color.Empty;
			glSubItem8.Checked = false;
			glSubItem8.ForceText = false;
			glSubItem8.ForeColor = System.Drawing.Color.Black;
			glSubItem8.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem8.ImageIndex = -1;
			glSubItem8.Text = "";
			GlacialComponents.Controls.GLSubItem[] subItems4 = new GlacialComponents.Controls.GLSubItem[2];
			subItems4 [0] = glSubItem7;
			subItems4 [1] = glSubItem8;
			glItem4.SubItems.AddRange(subItems4);
			glItem4.Text = "Nb octets restants";
			glItem5.BackColor = System.Drawing.Color.White;
			glItem5.ForeColor = System.Drawing.Color.Black;
			glItem5.RowBorderColor = System.Drawing.Color.Black;
			glItem5.RowBorderSize = 0;
			glSubItem9.BackColor = System.Drawing.Color.Empty;
			glSubItem9.Checked = false;
			glSubItem9.ForceText = false;
			glSubItem9.ForeColor = System.Drawing.Color.Black;
			glSubItem9.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem9.ImageIndex = -1;
			glSubItem9.Text = "Tps restant";
			glSubItem10.BackColor = System.Drawing.Color.Empty;
			glSubItem10.Checked = false;
			glSubItem10.ForceText = false;
			glSubItem10.ForeColor = System.Drawing.Color.Black;
			glSubItem10.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem10.ImageIndex = -1;
			glSubItem10.Text = "";
			GlacialComponents.Controls.GLSubItem[] subItems5 = new GlacialComponents.Controls.GLSubItem[2];
			subItems5 [0] = glSubItem9;
			subItems5 [1] = glSubItem10;
			glItem5.SubItems.AddRange(subItems5);
			glItem5.Text = "Tps restant";
			glItem6.BackColor = System.Drawing.Color.White;
			glItem6.ForeColor = System.Drawing.Color.Black;
			glItem6.RowBorderColor = System.Drawing.Color.Black;
			glItem6.RowBorderSize = 0;
			glSubItem11.BackColor = System.Drawing.Color.Empty;
			glSubItem11.Checked = false;
			glSubItem11.ForceText = false;
			glSubItem11.ForeColor = System.Drawing.Color.Black;
			glSubItem11.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem11.ImageIndex = -1;
			glSubItem11.Text = "Tps écoulé";
			glSubItem12.BackColor = System.Drawing.Color.Empty;
			glSubItem12.Checked = false;
			glSubItem12.ForceText = false;
			glSubItem12.ForeColor = System.Drawing.Color.Black;
			glSubItem12.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			glSubItem12.ImageIndex = -1;
			glSubItem12.Text = "";
			GlacialComponents.Controls.GLSubItem[] subItems6 = new GlacialComponents.Controls.GLSubItem[2];
			subItems6 [0] = glSubItem11;
			subItems6 [1] = glSubItem12;
			glItem6.SubItems.AddRange(subItems6);
			glItem6.Text = "Tps écoulé";

			#endregion

			// 
			// glacialListNntpInfos
			// 
			glacialListNntpInfos.Items.AddRange(new GlacialComponents.Controls.GLItem[]
			                                    	{glItem1, glItem2, glItem3, glItem4, glItem5, glItem6});
			this.glacialListNntpInfos.ItemWordWrap = false;
			this.glacialListNntpInfos.Location = new System.Drawing.Point(3, 111);
			this.glacialListNntpInfos.Name = "glacialListNntpInfos";
			this.glacialListNntpInfos.Selectable = false;
			this.glacialListNntpInfos.SelectedTextColor = System.Drawing.Color.White;
			this.glacialListNntpInfos.SelectionColor = System.Drawing.Color.DarkBlue;
			this.glacialListNntpInfos.ShowBorder = true;
			this.glacialListNntpInfos.ShowFocusRect = false;
			this.glacialListNntpInfos.Size = new System.Drawing.Size(266, 106);
			this.glacialListNntpInfos.SortType = GlacialComponents.Controls.SortTypes.None;
			this.glacialListNntpInfos.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glacialListNntpInfos.TabIndex = 2;
			this.glacialListNntpInfos.DragDrop +=
				new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragDrop);
			this.glacialListNntpInfos.DragEnter +=
				new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragEnter);
			this.splitContainer2.SplitterMoved +=
				new System.Windows.Forms.SplitterEventHandler(this.splitContainer2_SplitterMoved);
			// 
			// splitContainer2
			// 
			this.splitContainer2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer2.Panel1.Controls.Add(this.glacialListNzbResume);
			this.splitContainer2.Panel1.Controls.Add(this.checkBoxViewDetails);
			this.splitContainer2.Panel1.Controls.Add(this.buttonNZBNntpPlayPauseFile);
			this.splitContainer2.Panel1.Controls.Add(this.groupBoxDecodingPrioruty);
			this.splitContainer2.Panel1.Controls.Add(this.checkBoxBtnPause);
			this.splitContainer2.Panel1.Controls.Add(this.buttonNZBNntpGoBottom);
			this.splitContainer2.Panel1.Controls.Add(this.buttonNZBNntpGoTop);
			this.splitContainer2.Panel1.Controls.Add(this.glacialListNzbDL);
			this.splitContainer2.Panel1.Controls.Add(this.buttonNZBNntpPlay);
			this.splitContainer2.Panel1.Controls.Add(this.buttonNZBNntpPause);
			this.splitContainer2.Panel1.Controls.Add(this.buttonNZBNntpDel);
			this.splitContainer2.Panel1.Controls.Add(this.buttonNZBNntpRedoDl);
			this.splitContainer2.Panel1.Controls.Add(this.buttonNZBNntpClearDlOk);
			this.splitContainer2.Panel1.Controls.Add(this.buttonNZBNntpStopDownload);
			this.splitContainer2.Panel1.DragDrop +=
				new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragDrop);
			this.splitContainer2.Panel1.DragEnter +=
				new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragEnter);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer2.Panel2.Controls.Add(this.checkBoxThreadsActivateInfos);
			this.splitContainer2.Panel2.Controls.Add(this.labelInfoDrive3);
			this.splitContainer2.Panel2.Controls.Add(this.labelInfoDrive2);
			this.splitContainer2.Panel2.Controls.Add(this.labelInfoDrive1);
			this.splitContainer2.Panel2.Controls.Add(this.glacialListThreadStatus);
			this.splitContainer2.Panel2.DragDrop +=
				new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragDrop);
			this.splitContainer2.Panel2.DragEnter +=
				new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragEnter);
			this.splitContainer2.Size = new System.Drawing.Size(720, 512);
			this.splitContainer2.SplitterDistance = 297;
			this.splitContainer2.SplitterWidth = 3;
			this.splitContainer2.TabIndex = 0;
			// 
			// glacialListNzbResume
			// 
			this.glacialListNzbResume.AllowColumnResize = true;
			this.glacialListNzbResume.AllowMultiselect = true;
			this.glacialListNzbResume.AlternateBackground = System.Drawing.Color.PowderBlue;
			this.glacialListNzbResume.AlternatingColors = true;
			this.glacialListNzbResume.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				    | System.Windows.Forms.AnchorStyles.Left)
				   | System.Windows.Forms.AnchorStyles.Right)));
			this.glacialListNzbResume.AutoHeight = true;
			this.glacialListNzbResume.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.glacialListNzbResume.BackgroundStretchToFit = true;
			this.glacialListNzbResume.Columns.AddRange(new GlacialComponents.Controls.GLColumn[]
			                                           	{
			                                           		glColumnNzbResumeStatus,
			                                           		glColumnNzbResumeSubject,
			                                           		glColumnNzbResumeProgress,
			                                           		glColumnNzbResumeBytes,
			                                           		glColumnNzbResumeAlerts,
			                                           		glColumnNzbResumeFolder
			                                           	});
			this.glacialListNzbResume.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
			this.glacialListNzbResume.FullRowSelect = true;
			this.glacialListNzbResume.GridColor = System.Drawing.Color.LightGray;
			this.glacialListNzbResume.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
			this.glacialListNzbResume.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
			this.glacialListNzbResume.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
			this.glacialListNzbResume.HeaderHeight = 22;
			this.glacialListNzbResume.HeaderVisible = true;
			this.glacialListNzbResume.HeaderWordWrap = false;
			this.glacialListNzbResume.HotColumnTracking = false;
			this.glacialListNzbResume.HotItemTracking = false;
			this.glacialListNzbResume.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glacialListNzbResume.HoverEvents = false;
			this.glacialListNzbResume.HoverTime = 1;
			this.glacialListNzbResume.ImageList = this.imageListDlList;
			this.glacialListNzbResume.ItemHeight = 17;
			this.glacialListNzbResume.ItemWordWrap = false;
			this.glacialListNzbResume.Location = new System.Drawing.Point(6, 5);
			this.glacialListNzbResume.Name = "glacialListNzbResume";
			this.glacialListNzbResume.Selectable = true;
			this.glacialListNzbResume.SelectedTextColor = System.Drawing.Color.White;
			this.glacialListNzbResume.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glacialListNzbResume.ShowBorder = true;
			this.glacialListNzbResume.ShowFocusRect = false;
			this.glacialListNzbResume.Size = new System.Drawing.Size(660, 236);
			this.glacialListNzbResume.SortType = GlacialComponents.Controls.SortTypes.None;
			this.glacialListNzbResume.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glacialListNzbResume.TabIndex = 19;
			this.glacialListNzbResume.Visible = false;
			this.glacialListNzbResume.MouseDoubleClick +=
				new System.Windows.Forms.MouseEventHandler(this.glacialListNzbResume_MouseDoubleClick);
			this.glacialListNzbResume.SelectedIndexChanged +=
				new GlacialComponents.Controls.GlacialList.ClickedEventHandler(
				this.glacialListNzbResume_SelectedIndexChanged);
			this.glacialListNzbResume.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragDrop);
			this.glacialListNzbResume.DragEnter +=
				new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragEnter);
			this.glacialListNzbResume.KeyDown +=
				new System.Windows.Forms.KeyEventHandler(this.glacialListNzbDL_KeyDown);
			// 
			// glColumnNzbResumeStatus
			// 
			glColumnNzbResumeStatus.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbResumeStatus.CheckBoxes = false;
			glColumnNzbResumeStatus.ImageIndex = -1;
			glColumnNzbResumeStatus.Name = "Status";
			glColumnNzbResumeStatus.NumericSort = false;
			glColumnNzbResumeStatus.Text = "Status";
			glColumnNzbResumeStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			glColumnNzbResumeStatus.Width = 50;
			// 
			// glColumnNzbResumeSubject
			// 
			glColumnNzbResumeSubject.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbResumeSubject.CheckBoxes = false;
			glColumnNzbResumeSubject.ImageIndex = -1;
			glColumnNzbResumeSubject.Name = "Subject";
			glColumnNzbResumeSubject.NumericSort = false;
			glColumnNzbResumeSubject.Text = "Subject";
			glColumnNzbResumeSubject.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumnNzbResumeSubject.Width = 175;
			// 
			// glColumnNzbResumeProgress
			// 
			glColumnNzbResumeProgress.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbResumeProgress.CheckBoxes = false;
			glColumnNzbResumeProgress.ImageIndex = -1;
			glColumnNzbResumeProgress.Name = "Progress";
			glColumnNzbResumeProgress.NumericSort = false;
			glColumnNzbResumeProgress.Text = "Progress";
			glColumnNzbResumeProgress.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			glColumnNzbResumeProgress.Width = 80;
			// 
			// glColumnNzbResumeBytes
			// 
			glColumnNzbResumeBytes.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbResumeBytes.CheckBoxes = false;
			glColumnNzbResumeBytes.ImageIndex = -1;
			glColumnNzbResumeBytes.Name = "Bytes";
			glColumnNzbResumeBytes.NumericSort = false;
			glColumnNzbResumeBytes.Text = "Bytes";
			glColumnNzbResumeBytes.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			glColumnNzbResumeBytes.Width = 100;
			// 
			// glColumnNzbResumeAlerts
			// 
			glColumnNzbResumeAlerts.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbResumeAlerts.CheckBoxes = false;
			glColumnNzbResumeAlerts.ImageIndex = -1;
			glColumnNzbResumeAlerts.Name = "Alerts";
			glColumnNzbResumeAlerts.NumericSort = false;
			glColumnNzbResumeAlerts.Text = "Alerts";
			glColumnNzbResumeAlerts.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumnNzbResumeAlerts.Width = 150;
			// 
			// glColumnNzbResumeFolder
			// 
			glColumnNzbResumeFolder.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbResumeFolder.CheckBoxes = false;
			glColumnNzbResumeFolder.ImageIndex = -1;
			glColumnNzbResumeFolder.Name = "Category";
			glColumnNzbResumeFolder.NumericSort = false;
			glColumnNzbResumeFolder.Text = "Destination folder";
			glColumnNzbResumeFolder.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumnNzbResumeFolder.Width = 100;
			// 
			// imageListDlList
			// 
			this.imageListDlList.ImageStream =
				((System.Windows.Forms.ImageListStreamer) (resources.GetObject("imageListDlList.ImageStream")));
			this.imageListDlList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListDlList.Images.SetKeyName(0, "tick.png");
			this.imageListDlList.Images.SetKeyName(1, "cancel.png");
			this.imageListDlList.Images.SetKeyName(2, "package_go.png");
			this.imageListDlList.Images.SetKeyName(3, "clock_red.png");
			this.imageListDlList.Images.SetKeyName(4, "page_refresh.png");
			this.imageListDlList.Images.SetKeyName(5, "control_pause_blue.png");
			// 
			// checkBoxViewDetails
			// 
			this.checkBoxViewDetails.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxViewDetails.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxViewDetails.AutoSize = true;
			this.checkBoxViewDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkBoxViewDetails.ForeColor = System.Drawing.SystemColors.Control;
			this.checkBoxViewDetails.Image = ((System.Drawing.Image) (resources.GetObject("checkBoxViewDetails.Image")));
			this.checkBoxViewDetails.Location = new System.Drawing.Point(673, 5);
			this.checkBoxViewDetails.Margin = new System.Windows.Forms.Padding(0);
			this.checkBoxViewDetails.Name = "checkBoxViewDetails";
			this.checkBoxViewDetails.Size = new System.Drawing.Size(39, 39);
			this.checkBoxViewDetails.TabIndex = 18;
			this.checkBoxViewDetails.UseVisualStyleBackColor = true;
			this.checkBoxViewDetails.CheckedChanged += new System.EventHandler(this.checkBoxViewDetails_CheckedChanged);
			// 
			// buttonNZBNntpPlayPauseFile
			// 
			this.buttonNZBNntpPlayPauseFile.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNZBNntpPlayPauseFile.BackgroundImage =
				((System.Drawing.Image) (resources.GetObject("buttonNZBNntpPlayPauseFile.BackgroundImage")));
			this.buttonNZBNntpPlayPauseFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonNZBNntpPlayPauseFile.Location = new System.Drawing.Point(533, 247);
			this.buttonNZBNntpPlayPauseFile.Name = "buttonNZBNntpPlayPauseFile";
			this.buttonNZBNntpPlayPauseFile.Size = new System.Drawing.Size(41, 41);
			this.buttonNZBNntpPlayPauseFile.TabIndex = 14;
			this.buttonNZBNntpPlayPauseFile.UseVisualStyleBackColor = true;
			this.buttonNZBNntpPlayPauseFile.Click +=
				new System.EventHandler(this.buttonNZBNntpPlayPauseFile_Click);
			// 
			// groupBoxDecodingPrioruty
			// 
			this.groupBoxDecodingPrioruty.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxDecodingPrioruty.Controls.Add(this.radioButtonDecodingPriorityHigh);
			this.groupBoxDecodingPrioruty.Controls.Add(this.radioButtonDecodingPriorityLow);
			this.groupBoxDecodingPrioruty.Location = new System.Drawing.Point(79, 247);
			this.groupBoxDecodingPrioruty.Name = "groupBoxDecodingPrioruty";
			this.groupBoxDecodingPrioruty.Size = new System.Drawing.Size(136, 41);
			this.groupBoxDecodingPrioruty.TabIndex = 13;
			this.groupBoxDecodingPrioruty.TabStop = false;
			this.groupBoxDecodingPrioruty.Text = "Decoding priority";
			// 
			// radioButtonDecodingPriorityHigh
			// 
			this.radioButtonDecodingPriorityHigh.AutoSize = true;
			this.radioButtonDecodingPriorityHigh.Checked = true;
			this.radioButtonDecodingPriorityHigh.Location = new System.Drawing.Point(6, 19);
			this.radioButtonDecodingPriorityHigh.Name = "radioButtonDecodingPriorityHigh";
			this.radioButtonDecodingPriorityHigh.Size = new System.Drawing.Size(46, 18);
			this.radioButtonDecodingPriorityHigh.TabIndex = 11;
			this.radioButtonDecodingPriorityHigh.TabStop = true;
			this.radioButtonDecodingPriorityHigh.Text = "High";
			this.radioButtonDecodingPriorityHigh.UseVisualStyleBackColor = true;
			this.radioButtonDecodingPriorityHigh.CheckedChanged +=
				new System.EventHandler(this.radioButtonDecodingPriorityHigh_CheckedChanged);
			// 
			// radioButtonDecodingPriorityLow
			// 
			this.radioButtonDecodingPriorityLow.AutoSize = true;
			this.radioButtonDecodingPriorityLow.Location = new System.Drawing.Point(67, 19);
			this.radioButtonDecodingPriorityLow.Name = "radioButtonDecodingPriorityLow";
			this.radioButtonDecodingPriorityLow.Size = new System.Drawing.Size(47, 18);
			this.radioButtonDecodingPriorityLow.TabIndex = 12;
			this.radioButtonDecodingPriorityLow.TabStop = true;
			this.radioButtonDecodingPriorityLow.Text = "Low";
			this.radioButtonDecodingPriorityLow.UseVisualStyleBackColor = true;
			// 
			// checkBoxBtnPause
			// 
			this.checkBoxBtnPause.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxBtnPause.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxBtnPause.AutoSize = true;
			this.checkBoxBtnPause.Image = ((System.Drawing.Image) (resources.GetObject("checkBoxBtnPause.Image")));
			this.checkBoxBtnPause.Location = new System.Drawing.Point(46, 272);
			this.checkBoxBtnPause.Name = "checkBoxBtnPause";
			this.checkBoxBtnPause.Size = new System.Drawing.Size(16, 16);
			this.checkBoxBtnPause.TabIndex = 2;
			this.checkBoxBtnPause.UseVisualStyleBackColor = true;
			this.checkBoxBtnPause.CheckedChanged += new System.EventHandler(this.checkBoxBtnPause_CheckedChanged);
			// 
			// buttonNZBNntpGoBottom
			// 
			this.buttonNZBNntpGoBottom.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNZBNntpGoBottom.BackgroundImage =
				((System.Drawing.Image) (resources.GetObject("buttonNZBNntpGoBottom.BackgroundImage")));
			this.buttonNZBNntpGoBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonNZBNntpGoBottom.Location = new System.Drawing.Point(672, 97);
			this.buttonNZBNntpGoBottom.Name = "buttonNZBNntpGoBottom";
			this.buttonNZBNntpGoBottom.Size = new System.Drawing.Size(41, 41);
			this.buttonNZBNntpGoBottom.TabIndex = 10;
			this.buttonNZBNntpGoBottom.UseVisualStyleBackColor = true;
			this.buttonNZBNntpGoBottom.Click += new System.EventHandler(this.buttonNZBNntpGoBottom_Click);
			// 
			// buttonNZBNntpGoTop
			// 
			this.buttonNZBNntpGoTop.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNZBNntpGoTop.BackgroundImage =
				((System.Drawing.Image) (resources.GetObject("buttonNZBNntpGoTop.BackgroundImage")));
			this.buttonNZBNntpGoTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonNZBNntpGoTop.Location = new System.Drawing.Point(672, 50);
			this.buttonNZBNntpGoTop.Name = "buttonNZBNntpGoTop";
			this.buttonNZBNntpGoTop.Size = new System.Drawing.Size(41, 41);
			this.buttonNZBNntpGoTop.TabIndex = 9;
			this.buttonNZBNntpGoTop.UseVisualStyleBackColor = true;
			this.buttonNZBNntpGoTop.Click += new System.EventHandler(this.buttonNZBNntpGoTop_Click);
			// 
			// glacialListNzbDL
			// 
			this.glacialListNzbDL.AllowColumnResize = true;
			this.glacialListNzbDL.AllowMultiselect = true;
			this.glacialListNzbDL.AlternateBackground = System.Drawing.Color.PowderBlue;
			this.glacialListNzbDL.AlternatingColors = true;
			this.glacialListNzbDL.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				    | System.Windows.Forms.AnchorStyles.Left)
				   | System.Windows.Forms.AnchorStyles.Right)));
			this.glacialListNzbDL.AutoHeight = true;
			this.glacialListNzbDL.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.glacialListNzbDL.BackgroundStretchToFit = true;
			this.glacialListNzbDL.Columns.AddRange(new GlacialComponents.Controls.GLColumn[]
			                                       	{
			                                       		glColumnNzbDLStatus,
			                                       		glColumnNzbDLSubject,
			                                       		glColumnNzbDLprogress,
			                                       		glColumnNzbDLBytes,
			                                       		glColumnNzbDLDate,
			                                       		glColumnNzbDLAlerts
			                                       	});
			this.glacialListNzbDL.ContextMenuStrip = this.contextMenuStripTaskList;
			this.glacialListNzbDL.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
			this.glacialListNzbDL.FullRowSelect = true;
			this.glacialListNzbDL.GridColor = System.Drawing.Color.LightGray;
			this.glacialListNzbDL.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
			this.glacialListNzbDL.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
			this.glacialListNzbDL.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
			this.glacialListNzbDL.HeaderHeight = 22;
			this.glacialListNzbDL.HeaderVisible = true;
			this.glacialListNzbDL.HeaderWordWrap = false;
			this.glacialListNzbDL.HotColumnTracking = false;
			this.glacialListNzbDL.HotItemTracking = false;
			this.glacialListNzbDL.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glacialListNzbDL.HoverEvents = false;
			this.glacialListNzbDL.HoverTime = 1;
			this.glacialListNzbDL.ImageList = this.imageListDlList;
			this.glacialListNzbDL.ItemHeight = 17;
			this.glacialListNzbDL.ItemWordWrap = false;
			this.glacialListNzbDL.Location = new System.Drawing.Point(6, 5);
			this.glacialListNzbDL.Name = "glacialListNzbDL";
			this.glacialListNzbDL.Selectable = true;
			this.glacialListNzbDL.SelectedTextColor = System.Drawing.Color.White;
			this.glacialListNzbDL.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glacialListNzbDL.ShowBorder = true;
			this.glacialListNzbDL.ShowFocusRect = false;
			this.glacialListNzbDL.Size = new System.Drawing.Size(660, 236);
			this.glacialListNzbDL.SortType = GlacialComponents.Controls.SortTypes.None;
			this.glacialListNzbDL.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glacialListNzbDL.TabIndex = 0;
			this.glacialListNzbDL.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragDrop);
			this.glacialListNzbDL.DragEnter +=
				new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragEnter);
			this.glacialListNzbDL.KeyDown +=
				new System.Windows.Forms.KeyEventHandler(this.glacialListNzbDL_KeyDown);
			// 
			// glColumnNzbDLStatus
			// 
			glColumnNzbDLStatus.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbDLStatus.CheckBoxes = false;
			glColumnNzbDLStatus.ImageIndex = -1;
			glColumnNzbDLStatus.Name = "Status";
			glColumnNzbDLStatus.NumericSort = false;
			glColumnNzbDLStatus.Text = "Status";
			glColumnNzbDLStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			glColumnNzbDLStatus.Width = 50;
			// 
			// glColumnNzbDLSubject
			// 
			glColumnNzbDLSubject.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbDLSubject.CheckBoxes = false;
			glColumnNzbDLSubject.ImageIndex = -1;
			glColumnNzbDLSubject.Name = "Subject";
			glColumnNzbDLSubject.NumericSort = false;
			glColumnNzbDLSubject.Text = "Subject";
			glColumnNzbDLSubject.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumnNzbDLSubject.Width = 200;
			// 
			// glColumnNzbDLprogress
			// 
			glColumnNzbDLprogress.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbDLprogress.CheckBoxes = false;
			glColumnNzbDLprogress.ImageIndex = -1;
			glColumnNzbDLprogress.Name = "Progress";
			glColumnNzbDLprogress.NumericSort = false;
			glColumnNzbDLprogress.Text = "Progress";
			glColumnNzbDLprogress.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			glColumnNzbDLprogress.Width = 80;
			// 
			// glColumnNzbDLBytes
			// 
			glColumnNzbDLBytes.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbDLBytes.CheckBoxes = false;
			glColumnNzbDLBytes.ImageIndex = -1;
			glColumnNzbDLBytes.Name = "Bytes";
			glColumnNzbDLBytes.NumericSort = false;
			glColumnNzbDLBytes.Text = "Bytes";
			glColumnNzbDLBytes.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			glColumnNzbDLBytes.Width = 100;
			// 
			// glColumnNzbDLDate
			// 
			glColumnNzbDLDate.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbDLDate.CheckBoxes = false;
			glColumnNzbDLDate.ImageIndex = -1;
			glColumnNzbDLDate.Name = "Date";
			glColumnNzbDLDate.NumericSort = false;
			glColumnNzbDLDate.Text = "Date";
			glColumnNzbDLDate.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumnNzbDLDate.Width = 120;
			// 
			// glColumnNzbDLAlerts
			// 
			glColumnNzbDLAlerts.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumnNzbDLAlerts.CheckBoxes = false;
			glColumnNzbDLAlerts.ImageIndex = -1;
			glColumnNzbDLAlerts.Name = "Alerts";
			glColumnNzbDLAlerts.NumericSort = false;
			glColumnNzbDLAlerts.Text = "Alerts";
			glColumnNzbDLAlerts.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumnNzbDLAlerts.Width = 100;
			// 
			// contextMenuStripTaskList
			// 
			this.contextMenuStripTaskList.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			                                             	{
			                                             		this.toolStripMenuItemCancelAll,
			                                             		this.toolStripSeparator2,
			                                             		this.toolStripMenuItemRedo,
			                                             		this.toolStripMenuItemDelete,
			                                             		this.toolStripSeparator3,
			                                             		this.toolStripMenuItemSelectAll,
			                                             		this.toolStripSeparator4,
			                                             		this.toolStripMenuItemMoveToTop,
			                                             		this.toolStripMenuItemMoveToBottom,
			                                             		this.toolStripSeparator5,
			                                             		this.toolStripMenuItemPauseResume
			                                             	});
			this.contextMenuStripTaskList.Name = "contextMenuStripTaskList";
			this.contextMenuStripTaskList.ShowImageMargin = false;
			this.contextMenuStripTaskList.Size = new System.Drawing.Size(178, 182);
			this.contextMenuStripTaskList.Opening +=
				new System.ComponentModel.CancelEventHandler(this.contextMenuStripTaskList_Opening);
			this.contextMenuStripTaskList.Closing +=
				new System.Windows.Forms.ToolStripDropDownClosingEventHandler(
				this.contextMenuStripTaskList_Closing);
			// 
			// toolStripMenuItemCancelAll
			// 
			this.toolStripMenuItemCancelAll.Name = "toolStripMenuItemCancelAll";
			this.toolStripMenuItemCancelAll.Size = new System.Drawing.Size(177, 22);
			this.toolStripMenuItemCancelAll.Text = "Tout annuler";
			this.toolStripMenuItemCancelAll.Click += new System.EventHandler(this.toolStripMenuItemCancelAll_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.toolStripSeparator2.Size = new System.Drawing.Size(174, 6);
			// 
			// toolStripMenuItemRedo
			// 
			this.toolStripMenuItemRedo.Name = "toolStripMenuItemRedo";
			this.toolStripMenuItemRedo.Size = new System.Drawing.Size(177, 22);
			this.toolStripMenuItemRedo.Text = "Télécharger de nouveau";
			this.toolStripMenuItemRedo.Click += new System.EventHandler(this.toolStripMenuItemRedo_Click);
			// 
			// toolStripMenuItemDelete
			// 
			this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
			this.toolStripMenuItemDelete.Size = new System.Drawing.Size(177, 22);
			this.toolStripMenuItemDelete.Text = "Supprimer de la liste";
			this.toolStripMenuItemDelete.Click += new System.EventHandler(this.toolStripMenuItemDelete_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(174, 6);
			// 
			// toolStripMenuItemSelectAll
			// 
			this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
			this.toolStripMenuItemSelectAll.Size = new System.Drawing.Size(177, 22);
			this.toolStripMenuItemSelectAll.Text = "Tout sélectionner";
			this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.toolStripMenuItemSelectAll_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(174, 6);
			// 
			// toolStripMenuItemMoveToTop
			// 
			this.toolStripMenuItemMoveToTop.Name = "toolStripMenuItemMoveToTop";
			this.toolStripMenuItemMoveToTop.Size = new System.Drawing.Size(177, 22);
			this.toolStripMenuItemMoveToTop.Text = "Déplacer en haut";
			this.toolStripMenuItemMoveToTop.Click += new System.EventHandler(this.toolStripMenuItemMoveToTop_Click);
			// 
			// toolStripMenuItemMoveToBottom
			// 
			this.toolStripMenuItemMoveToBottom.Name = "toolStripMenuItemMoveToBottom";
			this.toolStripMenuItemMoveToBottom.Size = new System.Drawing.Size(177, 22);
			this.toolStripMenuItemMoveToBottom.Text = "Déplacer en bas";
			this.toolStripMenuItemMoveToBottom.Click +=
				new System.EventHandler(this.toolStripMenuItemMoveToBottom_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(174, 6);
			// 
			// toolStripMenuItemPauseResume
			// 
			this.toolStripMenuItemPauseResume.Name = "toolStripMenuItemPauseResume";
			this.toolStripMenuItemPauseResume.Size = new System.Drawing.Size(177, 22);
			this.toolStripMenuItemPauseResume.Text = "Pause";
			this.toolStripMenuItemPauseResume.Click += new System.EventHandler(this.toolStripMenuItemPauseResume_Click);
			// 
			// buttonNZBNntpPlay
			// 
			this.buttonNZBNntpPlay.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonNZBNntpPlay.BackgroundImage =
				((System.Drawing.Image) (resources.GetObject("buttonNZBNntpPlay.BackgroundImage")));
			this.buttonNZBNntpPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonNZBNntpPlay.Enabled = false;
			this.buttonNZBNntpPlay.Location = new System.Drawing.Point(6, 247);
			this.buttonNZBNntpPlay.Name = "buttonNZBNntpPlay";
			this.buttonNZBNntpPlay.Size = new System.Drawing.Size(41, 41);
			this.buttonNZBNntpPlay.TabIndex = 3;
			this.buttonNZBNntpPlay.UseVisualStyleBackColor = true;
			this.buttonNZBNntpPlay.Click += new System.EventHandler(this.buttonNZBNntpPlay_Click);
			// 
			// buttonNZBNntpPause
			// 
			this.buttonNZBNntpPause.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonNZBNntpPause.BackgroundImage =
				((System.Drawing.Image) (resources.GetObject("buttonNZBNntpPause.BackgroundImage")));
			this.buttonNZBNntpPause.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonNZBNntpPause.Enabled = false;
			this.buttonNZBNntpPause.Location = new System.Drawing.Point(6, 247);
			this.buttonNZBNntpPause.Name = "buttonNZBNntpPause";
			this.buttonNZBNntpPause.Size = new System.Drawing.Size(41, 41);
			this.buttonNZBNntpPause.TabIndex = 1;
			this.buttonNZBNntpPause.UseVisualStyleBackColor = true;
			this.buttonNZBNntpPause.Click += new System.EventHandler(this.buttonNZBNntpPause_Click);
			// 
			// buttonNZBNntpDel
			// 
			this.buttonNZBNntpDel.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNZBNntpDel.BackgroundImage =
				((System.Drawing.Image) (resources.GetObject("buttonNZBNntpDel.BackgroundImage")));
			this.buttonNZBNntpDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonNZBNntpDel.Location = new System.Drawing.Point(627, 247);
			this.buttonNZBNntpDel.Name = "buttonNZBNntpDel";
			this.buttonNZBNntpDel.Size = new System.Drawing.Size(41, 41);
			this.buttonNZBNntpDel.TabIndex = 8;
			this.buttonNZBNntpDel.UseVisualStyleBackColor = true;
			this.buttonNZBNntpDel.Click += new System.EventHandler(this.buttonNZBNntpDel_Click);
			// 
			// buttonNZBNntpRedoDl
			// 
			this.buttonNZBNntpRedoDl.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNZBNntpRedoDl.BackgroundImage =
				((System.Drawing.Image) (resources.GetObject("buttonNZBNntpRedoDl.BackgroundImage")));
			this.buttonNZBNntpRedoDl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonNZBNntpRedoDl.Location = new System.Drawing.Point(580, 247);
			this.buttonNZBNntpRedoDl.Name = "buttonNZBNntpRedoDl";
			this.buttonNZBNntpRedoDl.Size = new System.Drawing.Size(41, 41);
			this.buttonNZBNntpRedoDl.TabIndex = 7;
			this.buttonNZBNntpRedoDl.UseVisualStyleBackColor = true;
			this.buttonNZBNntpRedoDl.Click += new System.EventHandler(this.buttonNZBNntpRedoDl_Click);
			// 
			// buttonNZBNntpClearDlOk
			// 
			this.buttonNZBNntpClearDlOk.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNZBNntpClearDlOk.BackgroundImage =
				((System.Drawing.Image) (resources.GetObject("buttonNZBNntpClearDlOk.BackgroundImage")));
			this.buttonNZBNntpClearDlOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonNZBNntpClearDlOk.Location = new System.Drawing.Point(470, 247);
			this.buttonNZBNntpClearDlOk.Name = "buttonNZBNntpClearDlOk";
			this.buttonNZBNntpClearDlOk.Size = new System.Drawing.Size(41, 41);
			this.buttonNZBNntpClearDlOk.TabIndex = 6;
			this.buttonNZBNntpClearDlOk.UseVisualStyleBackColor = true;
			this.buttonNZBNntpClearDlOk.Click += new System.EventHandler(this.buttonNZBNntpClearDlOk_Click);
			// 
			// buttonNZBNntpStopDownload
			// 
			this.buttonNZBNntpStopDownload.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNZBNntpStopDownload.BackgroundImage =
				((System.Drawing.Image) (resources.GetObject("buttonNZBNntpStopDownload.BackgroundImage")));
			this.buttonNZBNntpStopDownload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.buttonNZBNntpStopDownload.Location = new System.Drawing.Point(423, 247);
			this.buttonNZBNntpStopDownload.Name = "buttonNZBNntpStopDownload";
			this.buttonNZBNntpStopDownload.Size = new System.Drawing.Size(41, 41);
			this.buttonNZBNntpStopDownload.TabIndex = 5;
			this.buttonNZBNntpStopDownload.UseVisualStyleBackColor = true;
			this.buttonNZBNntpStopDownload.Click += new System.EventHandler(this.buttonNZBNntpStopDownload_Click);
			// 
			// checkBoxThreadsActivateInfos
			// 
			this.checkBoxThreadsActivateInfos.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxThreadsActivateInfos.AutoSize = true;
			this.checkBoxThreadsActivateInfos.Checked = true;
			this.checkBoxThreadsActivateInfos.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxThreadsActivateInfos.Location = new System.Drawing.Point(625, 1);
			this.checkBoxThreadsActivateInfos.Name = "checkBoxThreadsActivateInfos";
			this.checkBoxThreadsActivateInfos.Size = new System.Drawing.Size(88, 18);
			this.checkBoxThreadsActivateInfos.TabIndex = 10;
			this.checkBoxThreadsActivateInfos.Text = "Activer infos";
			this.checkBoxThreadsActivateInfos.UseVisualStyleBackColor = true;
			this.checkBoxThreadsActivateInfos.CheckedChanged +=
				new System.EventHandler(this.checkBoxThreadsActivateInfos_CheckedChanged);
			// 
			// labelInfoDrive3
			// 
			this.labelInfoDrive3.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelInfoDrive3.AutoSize = true;
			this.labelInfoDrive3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelInfoDrive3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold,
			                                                    System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.labelInfoDrive3.Location = new System.Drawing.Point(6, 190);
			this.labelInfoDrive3.Name = "labelInfoDrive3";
			this.labelInfoDrive3.Size = new System.Drawing.Size(2, 16);
			this.labelInfoDrive3.TabIndex = 1;
			// 
			// labelInfoDrive2
			// 
			this.labelInfoDrive2.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelInfoDrive2.AutoSize = true;
			this.labelInfoDrive2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelInfoDrive2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold,
			                                                    System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.labelInfoDrive2.Location = new System.Drawing.Point(6, 190);
			this.labelInfoDrive2.Name = "labelInfoDrive2";
			this.labelInfoDrive2.Size = new System.Drawing.Size(2, 16);
			this.labelInfoDrive2.TabIndex = 9;
			// 
			// labelInfoDrive1
			// 
			this.labelInfoDrive1.Anchor =
				((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelInfoDrive1.AutoSize = true;
			this.labelInfoDrive1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelInfoDrive1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold,
			                                                    System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.labelInfoDrive1.Location = new System.Drawing.Point(6, 190);
			this.labelInfoDrive1.Name = "labelInfoDrive1";
			this.labelInfoDrive1.Size = new System.Drawing.Size(2, 16);
			this.labelInfoDrive1.TabIndex = 8;
			// 
			// glacialListThreadStatus
			// 
			this.glacialListThreadStatus.AllowColumnResize = true;
			this.glacialListThreadStatus.AllowMultiselect = false;
			this.glacialListThreadStatus.AlternateBackground = System.Drawing.Color.Transparent;
			this.glacialListThreadStatus.AlternatingColors = false;
			this.glacialListThreadStatus.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				    | System.Windows.Forms.AnchorStyles.Left)
				   | System.Windows.Forms.AnchorStyles.Right)));
			this.glacialListThreadStatus.AutoHeight = true;
			this.glacialListThreadStatus.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.glacialListThreadStatus.BackgroundStretchToFit = true;
			this.glacialListThreadStatus.Columns.AddRange(new GlacialComponents.Controls.GLColumn[]
			                                              	{
			                                              		glacialListNzbDLNumber,
			                                              		glacialListThreadStatusServer,
			                                              		glacialListThreadStatusDescription,
			                                              		glacialListNzbDLSpeed
			                                              	});
			this.glacialListThreadStatus.ContextMenuStrip = this.contextMenuStripThreadList;
			this.glacialListThreadStatus.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
			this.glacialListThreadStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular,
			                                                            System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.glacialListThreadStatus.FullRowSelect = true;
			this.glacialListThreadStatus.GridColor = System.Drawing.Color.LightGray;
			this.glacialListThreadStatus.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
			this.glacialListThreadStatus.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridNone;
			this.glacialListThreadStatus.GridTypes = GlacialComponents.Controls.GLGridTypes.gridNormal;
			this.glacialListThreadStatus.HeaderHeight = 18;
			this.glacialListThreadStatus.HeaderVisible = true;
			this.glacialListThreadStatus.HeaderWordWrap = false;
			this.glacialListThreadStatus.HotColumnTracking = false;
			this.glacialListThreadStatus.HotItemTracking = false;
			this.glacialListThreadStatus.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glacialListThreadStatus.HoverEvents = false;
			this.glacialListThreadStatus.HoverTime = 1;
			this.glacialListThreadStatus.ImageList = this.imageListPar2Unrar;
			this.glacialListThreadStatus.ItemHeight = 17;
			this.glacialListThreadStatus.ItemWordWrap = false;
			this.glacialListThreadStatus.Location = new System.Drawing.Point(6, 19);
			this.glacialListThreadStatus.Name = "glacialListThreadStatus";
			this.glacialListThreadStatus.Selectable = true;
			this.glacialListThreadStatus.SelectedTextColor = System.Drawing.Color.White;
			this.glacialListThreadStatus.SelectionColor = System.Drawing.SystemColors.Highlight;
			this.glacialListThreadStatus.ShowBorder = true;
			this.glacialListThreadStatus.ShowFocusRect = false;
			this.glacialListThreadStatus.Size = new System.Drawing.Size(707, 170);
			this.glacialListThreadStatus.SortType = GlacialComponents.Controls.SortTypes.None;
			this.glacialListThreadStatus.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.glacialListThreadStatus.TabIndex = 0;
			this.glacialListThreadStatus.DragDrop +=
				new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragDrop);
			// 
			// glacialListNzbDLNumber
			// 
			glacialListNzbDLNumber.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glacialListNzbDLNumber.CheckBoxes = false;
			glacialListNzbDLNumber.ImageIndex = -1;
			glacialListNzbDLNumber.Name = "Number";
			glacialListNzbDLNumber.NumericSort = false;
			glacialListNzbDLNumber.Text = "#";
			glacialListNzbDLNumber.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			glacialListNzbDLNumber.Width = 40;
			// 
			// glacialListThreadStatusServer
			// 
			glacialListThreadStatusServer.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glacialListThreadStatusServer.CheckBoxes = false;
			glacialListThreadStatusServer.ImageIndex = -1;
			glacialListThreadStatusServer.Name = "Server";
			glacialListThreadStatusServer.NumericSort = false;
			glacialListThreadStatusServer.Text = "Server";
			glacialListThreadStatusServer.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glacialListThreadStatusServer.Width = 150;
			// 
			// glacialListThreadStatusDescription
			// 
			glacialListThreadStatusDescription.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glacialListThreadStatusDescription.CheckBoxes = false;
			glacialListThreadStatusDescription.ImageIndex = -1;
			glacialListThreadStatusDescription.Name = "Description";
			glacialListThreadStatusDescription.NumericSort = false;
			glacialListThreadStatusDescription.Text = "Description";
			glacialListThreadStatusDescription.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glacialListThreadStatusDescription.Width = 415;
			// 
			// glacialListNzbDLSpeed
			// 
			glacialListNzbDLSpeed.ActivatedEmbeddedType =
				GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			glacialListNzbDLSpeed.CheckBoxes = false;
			glacialListNzbDLSpeed.ImageIndex = -1;
			glacialListNzbDLSpeed.Name = "Speed";
			glacialListNzbDLSpeed.NumericSort = false;
			glacialListNzbDLSpeed.Text = "Speed";
			glacialListNzbDLSpeed.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			glacialListNzbDLSpeed.Width = 90;
			// 
			// contextMenuStripThreadList
			// 
			this.contextMenuStripThreadList.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			                                               	{
			                                               		this.toolStripMenuItemStart,
			                                               		this.toolStripMenuItemStop,
			                                               		this.toolStripMenuItemPauseOrResume
			                                               	});
			this.contextMenuStripThreadList.Name = "contextMenuStrip1";
			this.contextMenuStripThreadList.ShowImageMargin = false;
			this.contextMenuStripThreadList.Size = new System.Drawing.Size(222, 70);
			this.contextMenuStripThreadList.Opening +=
				new System.ComponentModel.CancelEventHandler(this.contextMenuStripThreadList_Opening);
			// 
			// toolStripMenuItemStart
			// 
			this.toolStripMenuItemStart.Name = "toolStripMenuItemStart";
			this.toolStripMenuItemStart.Size = new System.Drawing.Size(221, 22);
			this.toolStripMenuItemStart.Text = "Démarrer une nouvelle connexion";
			this.toolStripMenuItemStart.Click += new System.EventHandler(this.toolStripMenuItemStart_Click);
			// 
			// toolStripMenuItemStop
			// 
			this.toolStripMenuItemStop.Name = "toolStripMenuItemStop";
			this.toolStripMenuItemStop.Size = new System.Drawing.Size(221, 22);
			this.toolStripMenuItemStop.Text = "Arrêter une connexion";
			this.toolStripMenuItemStop.Click += new System.EventHandler(this.toolStripMenuItemStop_Click);
			// 
			// toolStripMenuItemPauseOrResume
			// 
			this.toolStripMenuItemPauseOrResume.Name = "toolStripMenuItemPauseOrResume";
			this.toolStripMenuItemPauseOrResume.Size = new System.Drawing.Size(221, 22);
			this.toolStripMenuItemPauseOrResume.Text = "Mettre en pause la connexion";
			this.toolStripMenuItemPauseOrResume.Click +=
				new System.EventHandler(this.toolStripMenuItemPauseOrResume_Click);
			// 
			// imageListPar2Unrar
			// 
			this.imageListPar2Unrar.ImageStream =
				((System.Windows.Forms.ImageListStreamer) (resources.GetObject("imageListPar2Unrar.ImageStream")));
			this.imageListPar2Unrar.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListPar2Unrar.Images.SetKeyName(0, "magnifier.png");
			this.imageListPar2Unrar.Images.SetKeyName(1, "zoom.png");
			this.imageListPar2Unrar.Images.SetKeyName(2, "compress.png");
			this.imageListPar2Unrar.Images.SetKeyName(3, "stop.png");
			this.imageListPar2Unrar.Images.SetKeyName(4, "lock.png");
			this.imageListPar2Unrar.Images.SetKeyName(5, "database_lightning.png");
			// 
			// tabPageNzbSearch
			// 
			this.tabPageNzbSearch.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageNzbSearch.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tabPageNzbSearch.Controls.Add(this.linkLabelNewzFinders);
			this.tabPageNzbSearch.Controls.Add(this.splitButtonDownloadNzb);
			this.tabPageNzbSearch.Controls.Add(this.buttonSearchClearSearchWords);
			this.tabPageNzbSearch.Controls.Add(this.checkBoxSearchSwitchToFirstTab);
			this.tabPageNzbSearch.Controls.Add(this.groupBoxAdvancedSearch);
			this.tabPageNzbSearch.Controls.Add(this.groupBoxSearchGroups);
			this.tabPageNzbSearch.Controls.Add(this.checkBoxSearchInverseSel);
			this.tabPageNzbSearch.Controls.Add(this.checkBoxSearchSelectAll);
			this.tabPageNzbSearch.Controls.Add(this.buttonSearchPageNext);
			this.tabPageNzbSearch.Controls.Add(this.buttonSearchPagePrev);
			this.tabPageNzbSearch.Controls.Add(this.labelSearchPageNumber);
			this.tabPageNzbSearch.Controls.Add(this.labelSearchNbResults);
			this.tabPageNzbSearch.Controls.Add(this.buttonSearchSearch);
			this.tabPageNzbSearch.Controls.Add(this.comboBoxMaxAge);
			this.tabPageNzbSearch.Controls.Add(this.labelSearchMaxAge);
			this.tabPageNzbSearch.Controls.Add(this.comboBoxResultsPerPage);
			this.tabPageNzbSearch.Controls.Add(this.labelResultsPerPage);
			this.tabPageNzbSearch.Controls.Add(this.textBoxSearch);
			this.tabPageNzbSearch.Controls.Add(this.labelSearch);
			this.tabPageNzbSearch.Controls.Add(this.listViewSearch);
			this.tabPageNzbSearch.ImageIndex = 1;
			this.tabPageNzbSearch.Location = new System.Drawing.Point(4, 23);
			this.tabPageNzbSearch.Name = "tabPageNzbSearch";
			this.tabPageNzbSearch.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageNzbSearch.Size = new System.Drawing.Size(1013, 518);
			this.tabPageNzbSearch.TabIndex = 3;
			this.tabPageNzbSearch.Text = "Search";
			// 
			// linkLabelNewzFinders
			// 
			this.linkLabelNewzFinders.AutoSize = true;
			this.linkLabelNewzFinders.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular,
			                                                         System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.linkLabelNewzFinders.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelNewzFinders.Location = new System.Drawing.Point(327, 21);
			this.linkLabelNewzFinders.Name = "linkLabelNewzFinders";
			this.linkLabelNewzFinders.Size = new System.Drawing.Size(404, 14);
			this.linkLabelNewzFinders.TabIndex = 34;
			this.linkLabelNewzFinders.TabStop = true;
			this.linkLabelNewzFinders.Text =
				"Alternative : utiliser l\'application NewZFinders comme moteur de recherche Usenet";
			this.linkLabelNewzFinders.LinkClicked +=
				new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNewzFinders_LinkClicked);
			// 
			// splitButtonDownloadNzb
			// 
			this.splitButtonDownloadNzb.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.splitButtonDownloadNzb.AutoSize = true;
			this.splitButtonDownloadNzb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.splitButtonDownloadNzb.ContextMenuStrip = this.contextMenuStripDownloadNzb;
			this.splitButtonDownloadNzb.Enabled = false;
			this.splitButtonDownloadNzb.Image =
				((System.Drawing.Image) (resources.GetObject("splitButtonDownloadNzb.Image")));
			this.splitButtonDownloadNzb.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.splitButtonDownloadNzb.Location = new System.Drawing.Point(166, 454);
			this.splitButtonDownloadNzb.Name = "splitButtonDownloadNzb";
			this.splitButtonDownloadNzb.Size = new System.Drawing.Size(69, 51);
			this.splitButtonDownloadNzb.SplitMenuStrip = this.contextMenuStripDownloadNzb;
			this.splitButtonDownloadNzb.TabIndex = 33;
			this.splitButtonDownloadNzb.UseVisualStyleBackColor = true;
			this.splitButtonDownloadNzb.Click += new System.EventHandler(this.splitButtonDownloadNzb_Click);
			// 
			// contextMenuStripDownloadNzb
			// 
			this.contextMenuStripDownloadNzb.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			                                                	{
			                                                		this.toolStripMenuItem1
			                                                	});
			this.contextMenuStripDownloadNzb.Name = "contextMenuStripDownloadNzb";
			this.contextMenuStripDownloadNzb.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.contextMenuStripDownloadNzb.ShowImageMargin = false;
			this.contextMenuStripDownloadNzb.Size = new System.Drawing.Size(82, 26);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(81, 22);
			this.toolStripMenuItem1.Text = "Test";
			// 
			// buttonSearchClearSearchWords
			// 
			this.buttonSearchClearSearchWords.BackgroundImage =
				((System.Drawing.Image) (resources.GetObject("buttonSearchClearSearchWords.BackgroundImage")));
			this.buttonSearchClearSearchWords.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.buttonSearchClearSearchWords.Location = new System.Drawing.Point(556, 41);
			this.buttonSearchClearSearchWords.Name = "buttonSearchClearSearchWords";
			this.buttonSearchClearSearchWords.Size = new System.Drawing.Size(24, 23);
			this.buttonSearchClearSearchWords.TabIndex = 31;
			this.buttonSearchClearSearchWords.UseVisualStyleBackColor = true;
			this.buttonSearchClearSearchWords.Click += new System.EventHandler(this.buttonSearchClearSearchWords_Click);
			// 
			// checkBoxSearchSwitchToFirstTab
			// 
			this.checkBoxSearchSwitchToFirstTab.Anchor =
				((System.Windows.Forms.AnchorStyles)
				 ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxSearchSwitchToFirstTab.AutoSize = true;
			this.checkBoxSearchSwitchToFirstTab.Checked = true;
			this.checkBoxSearchSwitchToFirstTab.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxSearchSwitchToFirstTab.Location = new System.Drawing.Point(241, 487);
			this.checkBoxSearchSwitchToFirstTab.Name = "checkBoxSearchSwitchToFirstTab";
			this.checkBoxSearchSwitchToFirstTab.Size = new System.Drawing.Size(241, 18);
			this.checkBoxSearchSwitchToFirstTab.TabIndex = 30;
			this.checkBoxSearchSwitchToFirstTab.Text = "Switch to first tab when NZB is downloaded";
			this.checkBoxSearchSwitchToFirstTab.UseVisualStyleBackColor = true;
			// 
			// groupBoxAdvancedSearch
			// 
			this.groupBoxAdvancedSearch.Controls.Add(this.labelSearchMb2);
			this.groupBoxAdvancedSearch.Controls.Add(this.labelSearchMb);
			this.groupBoxAdvancedSearch.Controls.Add(this.textBoxSearchSize2);
			this.groupBoxAdvancedSearch.Controls.Add(this.textBoxSearchSize1);
			this.groupBoxAdvancedSearch.Controls.Add(this.labelSearchSizeBetween);
			this.groupBoxAdvancedSearch.Controls.Add(this.groupBoxSearchExperimentalOptions);
			this.groupBoxAdvancedSearch.Controls.Add(this.checkBoxSearchEnableAdvancedSearch);
			this.groupBoxAdvancedSearch.Controls.Add(this.comboBoxSearchSortBy);
			this.groupBoxAdvancedSearch.Controls.Add(this.labelSearchSortBy);
			this.groupBoxAdvancedSearch.Controls.Add(this.textBoxSearchNewsgroup);
			this.groupBoxAdvancedSearch.Controls.Add(this.labelSearchNewsgroup);
			this.groupBoxAdvancedSearch.Controls.Add(this.radioButtonSearchTypeBody);
			this.groupBoxAdvancedSearch.Controls.Add(this.radioButtonSearchTypeSubjectFile);
			this.groupBoxAdvancedSearch.Controls.Add(this.labelSearchSearchType);
			this.groupBoxAdvancedSearch.Location = new System.Drawing.Point(277, 68);
			this.groupBoxAdvancedSearch.Name = "groupBoxAdvancedSearch";
			this.groupBoxAdvancedSearch.Size = new System.Drawing.Size(626, 113);
			this.groupBoxAdvancedSearch.TabIndex = 29;
			this.groupBoxAdvancedSearch.TabStop = false;
			this.groupBoxAdvancedSearch.Text = "Advanced Search";
			// 
			// labelSearchMb2
			// 
			this.labelSearchMb2.AutoSize = true;
			this.labelSearchMb2.Location = new System.Drawing.Point(569, 92);
			this.labelSearchMb2.Name = "labelSearchMb2";
			this.labelSearchMb2.Size = new System.Drawing.Size(22, 14);
			this.labelSearchMb2.TabIndex = 36;
			this.labelSearchMb2.Text = "MB";
			// 
			// labelSearchMb
			// 
			this.labelSearchMb.AutoSize = true;
			this.labelSearchMb.Location = new System.Drawing.Point(441, 92);
			this.labelSearchMb.Name = "labelSearchMb";
			this.labelSearchMb.Size = new System.Drawing.Size(43, 14);
			this.labelSearchMb.TabIndex = 35;
			this.labelSearchMb.Text = "MB and";
			// 
			// textBoxSearchSize2
			// 
			this.textBoxSearchSize2.Enabled = false;
			this.textBoxSearchSize2.Location = new System.Drawing.Point(491, 88);
			this.textBoxSearchSize2.MaxLength = 15;
			this.textBoxSearchSize2.Name = "textBoxSearchSize2";
			this.textBoxSearchSize2.Size = new System.Drawing.Size(72, 20);
			this.textBoxSearchSize2.TabIndex = 34;
			this.textBoxSearchSize2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyUp);
			// 
			// textBoxSearchSize1
			// 
			this.textBoxSearchSize1.Enabled = false;
			this.textBoxSearchSize1.Location = new System.Drawing.Point(360, 88);
			this.textBoxSearchSize1.MaxLength = 15;
			this.textBoxSearchSize1.Name = "textBoxSearchSize1";
			this.textBoxSearchSize1.Size = new System.Drawing.Size(72, 20);
			this.textBoxSearchSize1.TabIndex = 33;
			this.textBoxSearchSize1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyUp);
			// 
			// labelSearchSizeBetween
			// 
			this.labelSearchSizeBetween.AutoSize = true;
		}
	}
}
