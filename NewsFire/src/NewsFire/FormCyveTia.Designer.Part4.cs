/*
 * Lays out the news poster tab, pause menu, header and main menus, wires their events, then
 * resumes layout on the form and its containers.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.IO.Compression;
using ClassLibraryNNTP;
using System.Runtime.Remoting;
using GlacialComponents.Controls;
using ICSharpCode.SharpZipLib.Zip;
using ClassLibraryFileSplitter;
using Microsoft.Win32;
using System.Security;
using System.Security.Cryptography;
using SevenZip;
#endregion

namespace NewsFire
{
    public partial class FormCyveTia : Form
    {
        #region Initialisation de FormCyveTia
        /// <summary>
        /// Every control field used here must already be constructed, or the first property
        /// assignment throws a NullReferenceException.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCyveTia));
            GlacialComponents.Controls.GLColumn glColumn1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn3 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn4 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn5 = new GlacialComponents.Controls.GLColumn();
            // 
            // formCyveTia (suite...)
            // 

            // 
            // buttonPosterMoveTop
            // 
            this.buttonPosterMoveTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPosterMoveTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPosterMoveTop.BackgroundImage")));
            this.buttonPosterMoveTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPosterMoveTop.Location = new System.Drawing.Point(964, 331);
            this.buttonPosterMoveTop.Name = "buttonPosterMoveTop";
            this.buttonPosterMoveTop.Size = new System.Drawing.Size(30, 30);
            this.buttonPosterMoveTop.TabIndex = 5;
            this.buttonPosterMoveTop.UseVisualStyleBackColor = true;
            this.buttonPosterMoveTop.Click += new System.EventHandler(this.buttonPosterMoveTop_Click);
            // 
            // buttonPosterMoveDown
            // 
            this.buttonPosterMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPosterMoveDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPosterMoveDown.BackgroundImage")));
            this.buttonPosterMoveDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPosterMoveDown.Location = new System.Drawing.Point(964, 396);
            this.buttonPosterMoveDown.Name = "buttonPosterMoveDown";
            this.buttonPosterMoveDown.Size = new System.Drawing.Size(30, 30);
            this.buttonPosterMoveDown.TabIndex = 7;
            this.buttonPosterMoveDown.UseVisualStyleBackColor = true;
            this.buttonPosterMoveDown.Click += new System.EventHandler(this.buttonPosterMoveDown_Click);
            // 
            // buttonPosterMoveUp
            // 
            this.buttonPosterMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPosterMoveUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPosterMoveUp.BackgroundImage")));
            this.buttonPosterMoveUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPosterMoveUp.Location = new System.Drawing.Point(964, 360);
            this.buttonPosterMoveUp.Name = "buttonPosterMoveUp";
            this.buttonPosterMoveUp.Size = new System.Drawing.Size(30, 30);
            this.buttonPosterMoveUp.TabIndex = 6;
            this.buttonPosterMoveUp.UseVisualStyleBackColor = true;
            this.buttonPosterMoveUp.Click += new System.EventHandler(this.buttonPosterMoveUp_Click);
            // 
            // buttonPosterPlayUpload
            // 
            this.buttonPosterPlayUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPosterPlayUpload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPosterPlayUpload.BackgroundImage")));
            this.buttonPosterPlayUpload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPosterPlayUpload.Location = new System.Drawing.Point(85, 473);
            this.buttonPosterPlayUpload.Name = "buttonPosterPlayUpload";
            this.buttonPosterPlayUpload.Size = new System.Drawing.Size(30, 30);
            this.buttonPosterPlayUpload.TabIndex = 11;
            this.buttonPosterPlayUpload.UseVisualStyleBackColor = true;
            this.buttonPosterPlayUpload.Click += new System.EventHandler(this.buttonPosterPlayUpload_Click);
            // 
            // buttonPosterPauseUpload
            // 
            this.buttonPosterPauseUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPosterPauseUpload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPosterPauseUpload.BackgroundImage")));
            this.buttonPosterPauseUpload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPosterPauseUpload.Enabled = false;
            this.buttonPosterPauseUpload.Location = new System.Drawing.Point(49, 473);
            this.buttonPosterPauseUpload.Name = "buttonPosterPauseUpload";
            this.buttonPosterPauseUpload.Size = new System.Drawing.Size(30, 30);
            this.buttonPosterPauseUpload.TabIndex = 10;
            this.buttonPosterPauseUpload.UseVisualStyleBackColor = true;
            this.buttonPosterPauseUpload.Click += new System.EventHandler(this.buttonPosterPauseUpload_Click);
            // 
            // buttonPosterStopUpload
            // 
            this.buttonPosterStopUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPosterStopUpload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPosterStopUpload.BackgroundImage")));
            this.buttonPosterStopUpload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPosterStopUpload.Location = new System.Drawing.Point(13, 473);
            this.buttonPosterStopUpload.Name = "buttonPosterStopUpload";
            this.buttonPosterStopUpload.Size = new System.Drawing.Size(30, 30);
            this.buttonPosterStopUpload.TabIndex = 9;
            this.buttonPosterStopUpload.UseVisualStyleBackColor = true;
            this.buttonPosterStopUpload.Click += new System.EventHandler(this.buttonPosterStopUpload_Click);
            // 
            // buttonPosterRemoveFiles
            // 
            this.buttonPosterRemoveFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPosterRemoveFiles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPosterRemoveFiles.BackgroundImage")));
            this.buttonPosterRemoveFiles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPosterRemoveFiles.Location = new System.Drawing.Point(929, 473);
            this.buttonPosterRemoveFiles.Name = "buttonPosterRemoveFiles";
            this.buttonPosterRemoveFiles.Size = new System.Drawing.Size(30, 30);
            this.buttonPosterRemoveFiles.TabIndex = 14;
            this.buttonPosterRemoveFiles.UseVisualStyleBackColor = true;
            this.buttonPosterRemoveFiles.Click += new System.EventHandler(this.buttonPosterRemoveFiles_Click);
            // 
            // buttonPosterAddFiles
            // 
            this.buttonPosterAddFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPosterAddFiles.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPosterAddFiles.BackgroundImage")));
            this.buttonPosterAddFiles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonPosterAddFiles.Location = new System.Drawing.Point(893, 473);
            this.buttonPosterAddFiles.Name = "buttonPosterAddFiles";
            this.buttonPosterAddFiles.Size = new System.Drawing.Size(30, 30);
            this.buttonPosterAddFiles.TabIndex = 13;
            this.buttonPosterAddFiles.UseVisualStyleBackColor = true;
            this.buttonPosterAddFiles.Click += new System.EventHandler(this.buttonPosterAddFiles_Click);
            // 
            // glacialListPoster
            // 
            this.glacialListPoster.AllowColumnResize = true;
            this.glacialListPoster.AllowMultiselect = true;
            this.glacialListPoster.AlternateBackground = System.Drawing.Color.PowderBlue;
            this.glacialListPoster.AlternatingColors = true;
            this.glacialListPoster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.glacialListPoster.AutoHeight = true;
            this.glacialListPoster.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glacialListPoster.BackgroundStretchToFit = true;
            glColumn1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn1.CheckBoxes = false;
            glColumn1.ImageIndex = -1;
            glColumn1.Name = "Status";
            glColumn1.NumericSort = false;
            glColumn1.Text = "Status";
            glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn1.Width = 50;
            glColumn2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn2.CheckBoxes = false;
            glColumn2.ImageIndex = -1;
            glColumn2.Name = "Filename";
            glColumn2.NumericSort = false;
            glColumn2.Text = "Filename";
            glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn2.Width = 390;
            glColumn3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn3.CheckBoxes = false;
            glColumn3.ImageIndex = -1;
            glColumn3.Name = "Progress";
            glColumn3.NumericSort = false;
            glColumn3.Text = "Progress";
            glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn3.Width = 80;
            glColumn4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn4.CheckBoxes = false;
            glColumn4.ImageIndex = -1;
            glColumn4.Name = "Bytes";
            glColumn4.NumericSort = false;
            glColumn4.Text = "Bytes";
            glColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn4.Width = 100;
            glColumn5.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn5.CheckBoxes = false;
            glColumn5.ImageIndex = -1;
            glColumn5.Name = "Alerts";
            glColumn5.NumericSort = false;
            glColumn5.Text = "Alerts";
            glColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn5.Width = 300;
            this.glacialListPoster.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glColumn1,
            glColumn2,
            glColumn3,
            glColumn4,
            glColumn5});
            this.glacialListPoster.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glacialListPoster.FullRowSelect = true;
            this.glacialListPoster.GridColor = System.Drawing.Color.LightGray;
            this.glacialListPoster.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
            this.glacialListPoster.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glacialListPoster.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glacialListPoster.HeaderHeight = 22;
            this.glacialListPoster.HeaderVisible = true;
            this.glacialListPoster.HeaderWordWrap = false;
            this.glacialListPoster.HotColumnTracking = false;
            this.glacialListPoster.HotItemTracking = false;
            this.glacialListPoster.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glacialListPoster.HoverEvents = false;
            this.glacialListPoster.HoverTime = 1;
            this.glacialListPoster.ImageList = this.imageListDlList;
            this.glacialListPoster.ItemHeight = 17;
            this.glacialListPoster.ItemWordWrap = false;
            this.glacialListPoster.Location = new System.Drawing.Point(13, 331);
            this.glacialListPoster.Name = "glacialListPoster";
            this.glacialListPoster.Selectable = true;
            this.glacialListPoster.SelectedTextColor = System.Drawing.Color.White;
            this.glacialListPoster.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.glacialListPoster.ShowBorder = true;
            this.glacialListPoster.ShowFocusRect = false;
            this.glacialListPoster.Size = new System.Drawing.Size(945, 136);
            this.glacialListPoster.SortType = GlacialComponents.Controls.SortTypes.None;
            this.glacialListPoster.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glacialListPoster.TabIndex = 4;
            this.glacialListPoster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.glacialListPoster_KeyDown);

            // 
            // groupBoxPosterHeaders
            //
            this.groupBoxPosterHeaders.Controls.Add(this.textBoxPosterDomainId);
            this.groupBoxPosterHeaders.Controls.Add(this.checkBoxPosterXNoArchive);
            this.groupBoxPosterHeaders.Controls.Add(this.labelPosterDomainId);
            this.groupBoxPosterHeaders.Controls.Add(this.textBoxPosterOrganization);
            this.groupBoxPosterHeaders.Controls.Add(this.labelPosterOrganization);
            this.groupBoxPosterHeaders.Controls.Add(this.textBoxPosterReplyTo);
            this.groupBoxPosterHeaders.Controls.Add(this.labelPosterReplyTo);
            this.groupBoxPosterHeaders.Controls.Add(this.textBoxPosterNickname);
            this.groupBoxPosterHeaders.Controls.Add(this.labelPosterNickname);
            this.groupBoxPosterHeaders.Controls.Add(this.textBoxPosterFrom);
            this.groupBoxPosterHeaders.Controls.Add(this.labelPosterFrom);
            this.groupBoxPosterHeaders.Location = new System.Drawing.Point(12, 222);
            this.groupBoxPosterHeaders.Name = "groupBoxPosterHeaders";
            this.groupBoxPosterHeaders.Size = new System.Drawing.Size(985, 103);
            this.groupBoxPosterHeaders.TabIndex = 3;
            this.groupBoxPosterHeaders.TabStop = false;
            this.groupBoxPosterHeaders.Text = "En-têtes du poste";
            // 
            // textBoxPosterDomainId
            // 
            this.textBoxPosterDomainId.Location = new System.Drawing.Point(155, 76);
            this.textBoxPosterDomainId.MaxLength = 256;
            this.textBoxPosterDomainId.Name = "textBoxPosterDomainId";
            this.textBoxPosterDomainId.Size = new System.Drawing.Size(267, 20);
            this.textBoxPosterDomainId.TabIndex = 9;
            this.textBoxPosterDomainId.Leave += new System.EventHandler(this.textBoxPosterDomainId_Leave);
            // 
            // checkBoxPosterXNoArchive
            //
            this.checkBoxPosterXNoArchive.AutoSize = true;
            this.checkBoxPosterXNoArchive.Location = new System.Drawing.Point(510, 78);
            this.checkBoxPosterXNoArchive.Name = "checkBoxPosterXNoArchive";
            this.checkBoxPosterXNoArchive.Size = new System.Drawing.Size(92, 18);
            this.checkBoxPosterXNoArchive.TabIndex = 10;
            this.checkBoxPosterXNoArchive.Text = "X-No-Archive";
            this.checkBoxPosterXNoArchive.UseVisualStyleBackColor = true;
            // 
            // labelPosterDomainId
            //
            this.labelPosterDomainId.AutoSize = true;
            this.labelPosterDomainId.Location = new System.Drawing.Point(6, 79);
            this.labelPosterDomainId.Name = "labelPosterDomainId";
            this.labelPosterDomainId.Size = new System.Drawing.Size(80, 14);
            this.labelPosterDomainId.TabIndex = 8;
            this.labelPosterDomainId.Text = "ID du domaine :";
            this.labelPosterDomainId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPosterOrganization
            // 
            this.textBoxPosterOrganization.Location = new System.Drawing.Point(656, 49);
            this.textBoxPosterOrganization.MaxLength = 128;
            this.textBoxPosterOrganization.Name = "textBoxPosterOrganization";
            this.textBoxPosterOrganization.Size = new System.Drawing.Size(279, 20);
            this.textBoxPosterOrganization.TabIndex = 7;
            this.textBoxPosterOrganization.Leave += new System.EventHandler(this.textBoxPosterOrganization_Leave);
            // 
            // labelPosterOrganization
            // 
            this.labelPosterOrganization.AutoSize = true;
            this.labelPosterOrganization.Location = new System.Drawing.Point(507, 52);
            this.labelPosterOrganization.Name = "labelPosterOrganization";
            this.labelPosterOrganization.Size = new System.Drawing.Size(74, 14);
            this.labelPosterOrganization.TabIndex = 6;
            this.labelPosterOrganization.Text = "Organisation :";
            this.labelPosterOrganization.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPosterReplyTo
            // 
            this.textBoxPosterReplyTo.Location = new System.Drawing.Point(155, 49);
            this.textBoxPosterReplyTo.MaxLength = 256;
            this.textBoxPosterReplyTo.Name = "textBoxPosterReplyTo";
            this.textBoxPosterReplyTo.Size = new System.Drawing.Size(267, 20);
            this.textBoxPosterReplyTo.TabIndex = 5;
            this.textBoxPosterReplyTo.Leave += new System.EventHandler(this.textBoxPosterReplyTo_Leave);
            // 
            // labelPosterReplyTo
            // 
            this.labelPosterReplyTo.AutoSize = true;
            this.labelPosterReplyTo.Location = new System.Drawing.Point(6, 52);
            this.labelPosterReplyTo.Name = "labelPosterReplyTo";
            this.labelPosterReplyTo.Size = new System.Drawing.Size(108, 14);
            this.labelPosterReplyTo.TabIndex = 4;
            this.labelPosterReplyTo.Text = "Répondre à (e-mail) :";
            this.labelPosterReplyTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPosterNickname
            // 
            this.textBoxPosterNickname.Location = new System.Drawing.Point(656, 25);
            this.textBoxPosterNickname.MaxLength = 128;
            this.textBoxPosterNickname.Name = "textBoxPosterNickname";
            this.textBoxPosterNickname.Size = new System.Drawing.Size(279, 20);
            this.textBoxPosterNickname.TabIndex = 3;
            this.textBoxPosterNickname.Leave += new System.EventHandler(this.textBoxPosterNickname_Leave);
            // 
            // labelPosterNickname
            // 
            this.labelPosterNickname.AutoSize = true;
            this.labelPosterNickname.Location = new System.Drawing.Point(507, 28);
            this.labelPosterNickname.Name = "labelPosterNickname";
            this.labelPosterNickname.Size = new System.Drawing.Size(37, 14);
            this.labelPosterNickname.TabIndex = 2;
            this.labelPosterNickname.Text = "Alias :";
            this.labelPosterNickname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPosterFrom
            // 
            this.textBoxPosterFrom.Location = new System.Drawing.Point(155, 25);
            this.textBoxPosterFrom.MaxLength = 256;
            this.textBoxPosterFrom.Name = "textBoxPosterFrom";
            this.textBoxPosterFrom.Size = new System.Drawing.Size(267, 20);
            this.textBoxPosterFrom.TabIndex = 1;
            this.textBoxPosterFrom.Leave += new System.EventHandler(this.textBoxPosterFrom_Leave);
            // 
            // labelPosterFrom
            // 
            this.labelPosterFrom.AutoSize = true;
            this.labelPosterFrom.Location = new System.Drawing.Point(6, 25);
            this.labelPosterFrom.Name = "labelPosterFrom";
            this.labelPosterFrom.Size = new System.Drawing.Size(96, 14);
            this.labelPosterFrom.TabIndex = 0;
            this.labelPosterFrom.Text = "De (e-mail) :";
            this.labelPosterFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // groupBoxPosterSubject
            //
            this.groupBoxPosterSubject.Controls.Add(this.labelSegmentSizeInfos);
            this.groupBoxPosterSubject.Controls.Add(this.labelPosterLinesInfo);
            this.groupBoxPosterSubject.Controls.Add(this.textBoxMaxLines);
            this.groupBoxPosterSubject.Controls.Add(this.labelPosterTemplateInfo);
            this.groupBoxPosterSubject.Controls.Add(this.labelPosterMaxLines);
            this.groupBoxPosterSubject.Controls.Add(this.textBoxPosterTemplate);
            this.groupBoxPosterSubject.Controls.Add(this.labelPosterTemplateGenerated);
            this.groupBoxPosterSubject.Controls.Add(this.textBoxPosterSubjectName);
            this.groupBoxPosterSubject.Controls.Add(this.labelPosterSubject);
            this.groupBoxPosterSubject.Location = new System.Drawing.Point(13, 120);
            this.groupBoxPosterSubject.Name = "groupBoxPosterSubject";
            this.groupBoxPosterSubject.Size = new System.Drawing.Size(984, 100);
            this.groupBoxPosterSubject.TabIndex = 2;
            this.groupBoxPosterSubject.TabStop = false;
            this.groupBoxPosterSubject.Text = "Sujet / Options";
            // 
            // labelSegmentSizeInfos
            // 
            this.labelSegmentSizeInfos.AutoSize = true;
            this.labelSegmentSizeInfos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSegmentSizeInfos.Location = new System.Drawing.Point(428, 60);
            this.labelSegmentSizeInfos.Name = "labelSegmentSizeInfos";
            this.labelSegmentSizeInfos.Size = new System.Drawing.Size(0, 14);
            this.labelSegmentSizeInfos.TabIndex = 8;
            this.labelSegmentSizeInfos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPosterLinesInfo
            // 
            this.labelPosterLinesInfo.AutoSize = true;
            this.labelPosterLinesInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPosterLinesInfo.Location = new System.Drawing.Point(256, 80);
            this.labelPosterLinesInfo.Name = "labelPosterLinesInfo";
            this.labelPosterLinesInfo.Size = new System.Drawing.Size(165, 14);
            this.labelPosterLinesInfo.TabIndex = 7;
            this.labelPosterLinesInfo.Text = "3000 - 5000 lines recommended";
            this.labelPosterLinesInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxMaxLines
            // 
            this.textBoxMaxLines.Location = new System.Drawing.Point(258, 57);
            this.textBoxMaxLines.MaxLength = 5;
            this.textBoxMaxLines.Name = "textBoxMaxLines";
            this.textBoxMaxLines.Size = new System.Drawing.Size(163, 20);
            this.textBoxMaxLines.TabIndex = 5;
            this.textBoxMaxLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMaxLines.Leave += new System.EventHandler(this.textBoxMaxLines_Leave);
            this.textBoxMaxLines.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMaxLines_KeyPress);
            this.textBoxMaxLines.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxMaxLines_Validating);
            // 
            // labelPosterTemplateInfo
            // 
            this.labelPosterTemplateInfo.AutoSize = true;
            this.labelPosterTemplateInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPosterTemplateInfo.Location = new System.Drawing.Point(576, 45);
            this.labelPosterTemplateInfo.Name = "labelPosterTemplateInfo";
            this.labelPosterTemplateInfo.Size = new System.Drawing.Size(313, 14);
            this.labelPosterTemplateInfo.TabIndex = 4;
            this.labelPosterTemplateInfo.Text = "$1 : Numéro de fichier, $2 : Nb de fichiers, $F : Nom du fichier";
            this.labelPosterTemplateInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPosterMaxLines
            // 
            this.labelPosterMaxLines.AutoSize = true;
            this.labelPosterMaxLines.Location = new System.Drawing.Point(6, 60);
            this.labelPosterMaxLines.Name = "labelPosterMaxLines";
            this.labelPosterMaxLines.Size = new System.Drawing.Size(192, 14);
            this.labelPosterMaxLines.TabIndex = 4;
            this.labelPosterMaxLines.Text = "Nombre de lignes maximum par partie :";
            this.labelPosterMaxLines.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPosterTemplate
            // 
            this.textBoxPosterTemplate.Location = new System.Drawing.Point(579, 22);
            this.textBoxPosterTemplate.MaxLength = 256;
            this.textBoxPosterTemplate.Name = "textBoxPosterTemplate";
            this.textBoxPosterTemplate.ReadOnly = true;
            this.textBoxPosterTemplate.Size = new System.Drawing.Size(355, 20);
            this.textBoxPosterTemplate.TabIndex = 3;
            // 
            // labelPosterTemplateGenerated
            // 
            this.labelPosterTemplateGenerated.AutoSize = true;
            this.labelPosterTemplateGenerated.Location = new System.Drawing.Point(471, 25);
            this.labelPosterTemplateGenerated.Name = "labelPosterTemplateGenerated";
            this.labelPosterTemplateGenerated.Size = new System.Drawing.Size(71, 14);
            this.labelPosterTemplateGenerated.TabIndex = 2;
            this.labelPosterTemplateGenerated.Text = "Nom généré :";
            this.labelPosterTemplateGenerated.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPosterSubjectName
            // 
            this.textBoxPosterSubjectName.Location = new System.Drawing.Point(154, 22);
            this.textBoxPosterSubjectName.MaxLength = 256;
            this.textBoxPosterSubjectName.Name = "textBoxPosterSubjectName";
            this.textBoxPosterSubjectName.Size = new System.Drawing.Size(267, 20);
            this.textBoxPosterSubjectName.TabIndex = 1;
            this.textBoxPosterSubjectName.TextChanged += new System.EventHandler(this.textBoxPosterSubjectName_TextChanged);
            this.textBoxPosterSubjectName.Leave += new System.EventHandler(this.textBoxPosterSubjectName_Leave);
            // 
            // labelPosterSubject
            // 
            this.labelPosterSubject.AutoSize = true;
            this.labelPosterSubject.Location = new System.Drawing.Point(6, 25);
            this.labelPosterSubject.Name = "labelPosterSubject";
            this.labelPosterSubject.Size = new System.Drawing.Size(75, 14);
            this.labelPosterSubject.TabIndex = 0;
            this.labelPosterSubject.Text = "Nom du sujet :";
            this.labelPosterSubject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // labelPoster
            // 
            this.labelPoster.AutoSize = true;
            this.labelPoster.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPoster.Location = new System.Drawing.Point(8, 17);
            this.labelPoster.Name = "labelPoster";
            this.labelPoster.Size = new System.Drawing.Size(139, 19);
            this.labelPoster.TabIndex = 0;
            this.labelPoster.Text = "Posteur de News";
            this.labelPoster.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // timerNntpNzb
            // 
            this.timerNntpNzb.Interval = 2000;
            this.timerNntpNzb.Tick += new System.EventHandler(this.timerNntpNzb_Tick);

            // 
            // timerGlacialTaskBtnReloadDel
            // 
            this.timerGlacialTaskBtnReloadDel.Interval = 250;
            this.timerGlacialTaskBtnReloadDel.Tick += new System.EventHandler(this.timerGlacialTaskBtnReloadDelUpDown_Tick);

            // 
            // imageListVarious
            // 
            this.imageListVarious.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListVarious.ImageStream")));
            this.imageListVarious.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListVarious.Images.SetKeyName(0, "power-off.png");
            this.imageListVarious.Images.SetKeyName(1, "power-off2.png");
            // 
            // contextMenuStripPause
            // 
            this.contextMenuStripPause.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PauseToolStripMenuItem,
            this.pauseDe5MnsToolStripMenuItem,
            this.pauseDe15MnsToolStripMenuItem,
            this.pauseDe30MnsToolStripMenuItem,
            this.pauseD1HToolStripMenuItem,
            this.pauseDe2HToolStripMenuItem,
            this.pauseDe3HToolStripMenuItem,
            this.pauseDe4HToolStripMenuItem,
            this.pauseDe5HToolStripMenuItem,
            this.pauseDe6HToolStripMenuItem});
            this.contextMenuStripPause.Name = "contextMenuStripPause";
            this.contextMenuStripPause.ShowImageMargin = false;
            this.contextMenuStripPause.ShowItemToolTips = false;
            this.contextMenuStripPause.Size = new System.Drawing.Size(142, 224);
            this.contextMenuStripPause.VisibleChanged += new System.EventHandler(this.contextMenuStripPause_VisibleChanged);
            // 
            // PauseToolStripMenuItem
            // 
            this.PauseToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.PauseToolStripMenuItem.Name = "PauseToolStripMenuItem";
            this.PauseToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.PauseToolStripMenuItem.Text = "Pause";
            this.PauseToolStripMenuItem.Click += new System.EventHandler(this.PauseToolStripMenuItem_Click);
            // 
            // pauseDe5MnsToolStripMenuItem
            // 
            this.pauseDe5MnsToolStripMenuItem.Name = "pauseDe5MnsToolStripMenuItem";
            this.pauseDe5MnsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.pauseDe5MnsToolStripMenuItem.Text = "Pause de 5 mns";
            this.pauseDe5MnsToolStripMenuItem.Click += new System.EventHandler(this.pauseDe5MnsToolStripMenuItem_Click);
            // 
            // pauseDe15MnsToolStripMenuItem
            // 
            this.pauseDe15MnsToolStripMenuItem.Name = "pauseDe15MnsToolStripMenuItem";
            this.pauseDe15MnsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.pauseDe15MnsToolStripMenuItem.Text = "Pause de 15 mns";
            this.pauseDe15MnsToolStripMenuItem.Click += new System.EventHandler(this.pauseDe15MnsToolStripMenuItem_Click);
            // 
            // pauseDe30MnsToolStripMenuItem
            // 
            this.pauseDe30MnsToolStripMenuItem.Name = "pauseDe30MnsToolStripMenuItem";
            this.pauseDe30MnsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.pauseDe30MnsToolStripMenuItem.Text = "Pause de 30 mns";
            this.pauseDe30MnsToolStripMenuItem.Click += new System.EventHandler(this.pauseDe30MnsToolStripMenuItem_Click);
            // 
            // pauseD1HToolStripMenuItem
            // 
            this.pauseD1HToolStripMenuItem.Name = "pauseD1HToolStripMenuItem";
            this.pauseD1HToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.pauseD1HToolStripMenuItem.Text = "Pause de 1H";
            this.pauseD1HToolStripMenuItem.Click += new System.EventHandler(this.pauseD1HToolStripMenuItem_Click);
            // 
            // pauseDe2HToolStripMenuItem
            // 
            this.pauseDe2HToolStripMenuItem.Name = "pauseDe2HToolStripMenuItem";
            this.pauseDe2HToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.pauseDe2HToolStripMenuItem.Text = "Pause de 2H";
            this.pauseDe2HToolStripMenuItem.Click += new System.EventHandler(this.pauseDe2HToolStripMenuItem_Click);
            // 
            // pauseDe3HToolStripMenuItem
            // 
            this.pauseDe3HToolStripMenuItem.Name = "pauseDe3HToolStripMenuItem";
            this.pauseDe3HToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.pauseDe3HToolStripMenuItem.Text = "Pause de 3H";
            this.pauseDe3HToolStripMenuItem.Click += new System.EventHandler(this.pauseDe3HToolStripMenuItem_Click);
            // 
            // pauseDe4HToolStripMenuItem
            // 
            this.pauseDe4HToolStripMenuItem.Name = "pauseDe4HToolStripMenuItem";
            this.pauseDe4HToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.pauseDe4HToolStripMenuItem.Text = "Pause de 4H";
            this.pauseDe4HToolStripMenuItem.Click += new System.EventHandler(this.pauseDe4HToolStripMenuItem_Click);
            // 
            // pauseDe5HToolStripMenuItem
            // 
            this.pauseDe5HToolStripMenuItem.Name = "pauseDe5HToolStripMenuItem";
            this.pauseDe5HToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.pauseDe5HToolStripMenuItem.Text = "Pause de 5H";
            this.pauseDe5HToolStripMenuItem.Click += new System.EventHandler(this.pauseDe5HToolStripMenuItem_Click);
            // 
            // pauseDe6HToolStripMenuItem
            // 
            this.pauseDe6HToolStripMenuItem.Name = "pauseDe6HToolStripMenuItem";
            this.pauseDe6HToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.pauseDe6HToolStripMenuItem.Text = "Pause de 6H";
            this.pauseDe6HToolStripMenuItem.Click += new System.EventHandler(this.pauseDe6HToolStripMenuItem_Click);
            // 
            // toolTipInfoSelectionDownload
            //
            this.toolTipInfoSelectionDownload.AutoPopDelay = 10000;
            this.toolTipInfoSelectionDownload.InitialDelay = 500;
            this.toolTipInfoSelectionDownload.ReshowDelay = 100;

            //
            // imageListPoster
            //
            this.imageListPoster.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPoster.ImageStream")));
            this.imageListPoster.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPoster.Images.SetKeyName(0, "import_export.png");
            this.imageListPoster.Images.SetKeyName(1, "cancel.png");

            // 
            // menuButton1
            // 
            this.menuButton1.AutoSize = false;
            this.menuButton1.BackColor = System.Drawing.Color.Transparent;
            this.menuButton1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuButton1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.menuButton1.ImageScalingSize = new System.Drawing.Size(0, 0);
            this.menuButton1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkBoxPunaise});
            this.menuButton1.Location = new System.Drawing.Point(861, 0);
            this.menuButton1.Name = "menuButton1";
            this.menuButton1.Size = new System.Drawing.Size(147, 25);
            this.menuButton1.TabIndex = 2;
            // 
            // checkBoxPunaise
            //
            this.checkBoxPunaise.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.checkBoxPunaise.CheckOnClick = true;
            this.checkBoxPunaise.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.checkBoxPunaise.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxPunaise.Image")));
            this.checkBoxPunaise.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.checkBoxPunaise.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.checkBoxPunaise.Margin = new System.Windows.Forms.Padding(0, 1, 2, 2);
            this.checkBoxPunaise.Name = "checkBoxPunaise";
            this.checkBoxPunaise.Size = new System.Drawing.Size(23, 22);
            this.checkBoxPunaise.Text = "toolStripButton3";
            this.checkBoxPunaise.CheckedChanged += new System.EventHandler(this.checkBoxPunaise_CheckedChanged);

            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.buttonDonate);
            this.headerPanel.Controls.Add(this.menuButton3);
            this.headerPanel.Controls.Add(this.menuButton1);
            this.headerPanel.Controls.Add(this.menuStrip);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(1008, 86);
            this.headerPanel.TabIndex = 21;
            this.headerPanel.Resize += new System.EventHandler(this.GestTool_Resize);
            // 
            // buttonDonate
            // 
            this.buttonDonate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDonate.BackColor = System.Drawing.Color.Transparent;
            this.buttonDonate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonDonate.FlatAppearance.BorderSize = 0;
            this.buttonDonate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDonate.Image = ((System.Drawing.Image)(resources.GetObject("buttonDonate.Image")));
            this.buttonDonate.Location = new System.Drawing.Point(850, 0);
            this.buttonDonate.Name = "buttonDonate";
            this.buttonDonate.Size = new System.Drawing.Size(108, 23);
            this.buttonDonate.TabIndex = 4;
            this.buttonDonate.UseVisualStyleBackColor = true;
            this.buttonDonate.MouseLeave += new System.EventHandler(this.buttonDonate_MouseLeave);
            this.buttonDonate.Click += new System.EventHandler(this.buttonDonate_Click);
            this.buttonDonate.MouseEnter += new System.EventHandler(this.buttonDonate_MouseEnter);
            // 
            // menuStrip
            //
            this.menuStrip.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.outilsToolStripMenuItem,
            this.aideToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1008, 24);
            this.menuStrip.TabIndex = 3;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ouvrirUnNZBToolStripMenuItem,
            this.toolStripSeparator6,
            this.quitterToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.fileToolStripMenuItem.Text = "&Fichier";
            // 
            // ouvrirUnNZBToolStripMenuItem
            // 
            this.ouvrirUnNZBToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ouvrirUnNZBToolStripMenuItem.Image")));
            this.ouvrirUnNZBToolStripMenuItem.Name = "ouvrirUnNZBToolStripMenuItem";
            this.ouvrirUnNZBToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ouvrirUnNZBToolStripMenuItem.Text = "Ouvrir un NZB";
            this.ouvrirUnNZBToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonLoadNzb_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(149, 6);
            // 
            // quitterToolStripMenuItem
            // 
            this.quitterToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("quitterToolStripMenuItem.Image")));
            this.quitterToolStripMenuItem.Name = "quitterToolStripMenuItem";
            this.quitterToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.quitterToolStripMenuItem.Text = "Fermer";
            this.quitterToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItemExit_Click);
            // 
            // outilsToolStripMenuItem
            // 
            this.outilsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.préférencesToolStripMenuItem,
            this.réparationExtractionUnsplitToolStripMenuItem,
            this.vérifierLesMisesÀJourToolStripMenuItem,
            this.démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem});
            this.outilsToolStripMenuItem.Name = "outilsToolStripMenuItem";
            this.outilsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.outilsToolStripMenuItem.Text = "&Outils";
            // 
            // préférencesToolStripMenuItem
            // 
            this.préférencesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("préférencesToolStripMenuItem.Image")));
            this.préférencesToolStripMenuItem.Name = "préférencesToolStripMenuItem";
            this.préférencesToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.préférencesToolStripMenuItem.Text = "Préférences";
            this.préférencesToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonPreferences_Click);
            // 
            // réparationExtractionUnsplitToolStripMenuItem
            // 
            this.réparationExtractionUnsplitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("réparationExtractionUnsplitToolStripMenuItem.Image")));
            this.réparationExtractionUnsplitToolStripMenuItem.Name = "réparationExtractionUnsplitToolStripMenuItem";
            this.réparationExtractionUnsplitToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.réparationExtractionUnsplitToolStripMenuItem.Text = "Effectuer une réparation, extraction ou unsplit";
            this.réparationExtractionUnsplitToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonRepairExtract_Click);
            // 
            // vérifierLesMisesÀJourToolStripMenuItem
            //
            this.vérifierLesMisesÀJourToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("vérifierLesMisesÀJourToolStripMenuItem.Image")));
            this.vérifierLesMisesÀJourToolStripMenuItem.Name = "vérifierLesMisesÀJourToolStripMenuItem";
            this.vérifierLesMisesÀJourToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.vérifierLesMisesÀJourToolStripMenuItem.Text = "Vérifier les mises à jour...";
            this.vérifierLesMisesÀJourToolStripMenuItem.Click += new System.EventHandler(this.buttonSearchForUpdates_Click);
            // 
             // démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem
             // 
            this.démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem.Image = global::NewsFire.Properties.Resources.web_server_on;
            this.démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem.Name = "démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem";
            this.démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem.Size = new System.Drawing.Size(309, 22);
            this.démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem.Text = "Démarrer le serveur Web";
            this.démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem.Click += new System.EventHandler(this.démarrerLeServeurDeContrôleDaccèsÀDistanceToolStripMenuItem_Click); 
            // 
            // aideToolStripMenuItem
            //
            this.aideToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aProposDeCyveTiaToolStripMenuItem,
            this.toolStripSeparator7,
            this.faireUnDonToolStripMenuItem});
            this.aideToolStripMenuItem.Name = "aideToolStripMenuItem";
            this.aideToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.aideToolStripMenuItem.Text = "&Aide";
            // 
            // aProposDeCyveTiaToolStripMenuItem
            // 
            this.aProposDeCyveTiaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aProposDeCyveTiaToolStripMenuItem.Image")));
            this.aProposDeCyveTiaToolStripMenuItem.Name = "aProposDeCyveTiaToolStripMenuItem";
            this.aProposDeCyveTiaToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.aProposDeCyveTiaToolStripMenuItem.Text = "A propos de CyveTia...";
            this.aProposDeCyveTiaToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(205, 6);
            // 
            // faireUnDonToolStripMenuItem
            // 
            this.faireUnDonToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("faireUnDonToolStripMenuItem.Image")));
            this.faireUnDonToolStripMenuItem.Name = "faireUnDonToolStripMenuItem";
            this.faireUnDonToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.faireUnDonToolStripMenuItem.Text = "Faire un don";
            this.faireUnDonToolStripMenuItem.Click += new System.EventHandler(this.buttonDonate_Click);            

            //
            // vistaMenu
            //
            this.vistaMenu.ContainerControl = this;

            //
            // toolStripMenuItemResetCounter
            //
            this.toolStripMenuItemResetCounter.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemResetCounter.Image")));
            this.toolStripMenuItemResetCounter.Name = "toolStripMenuItemResetCounter";
            this.toolStripMenuItemResetCounter.Size = new System.Drawing.Size(200, 22);
            this.toolStripMenuItemResetCounter.Text = "Remise à 0 du compteur";
            this.toolStripMenuItemResetCounter.Click += new System.EventHandler(this.toolStripMenuItemResetCounter_Click);
            // 
            // formCyveTia
            //
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1008, 620);
            this.Controls.Add(this.tabControls);
            this.Controls.Add(this.headerPanel);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(640, 654);
            this.Name = "FormCyveTia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CyveTia";
            this.Load += new System.EventHandler(this.FormCyveTia_Load);
            this.Shown += new System.EventHandler(this.FormCyveTia_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormCyveTia_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCyveTia_FormClosing);
            this.Resize += new System.EventHandler(this.NewsOnlineForm_Resize);
            this.contextMenuStrip.ResumeLayout(false);
            this.menuButton3.ResumeLayout(false);
            this.menuButton3.PerformLayout();
            this.tabControls.ResumeLayout(false);
            this.tabPageServerGroups.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            this.splitContainer3.ResumeLayout(false);
            this.contextMenuStripManageServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBandwidthLimit)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.groupBoxDecodingPrioruty.ResumeLayout(false);
            this.groupBoxDecodingPrioruty.PerformLayout();
            this.contextMenuStripTaskList.ResumeLayout(false);
            this.contextMenuStripThreadList.ResumeLayout(false);
            this.tabPageNzbSearch.ResumeLayout(false);
            this.tabPageNzbSearch.PerformLayout();
            this.contextMenuStripDownloadNzb.ResumeLayout(false);
            this.groupBoxAdvancedSearch.ResumeLayout(false);
            this.groupBoxAdvancedSearch.PerformLayout();
            this.groupBoxSearchExperimentalOptions.ResumeLayout(false);
            this.groupBoxSearchExperimentalOptions.PerformLayout();
            this.groupBoxSearchGroups.ResumeLayout(false);
            this.groupBoxSearchGroups.PerformLayout();
            this.tabPageWEB.ResumeLayout(false);
            this.tabPageWEB.PerformLayout();
            this.contextMenuStripBrowserFavoris.ResumeLayout(false);
            this.tabPageHistoLogs.ResumeLayout(false);
            this.tabPageHistoLogs.PerformLayout();
            this.contextMenuStripHistoDownload.ResumeLayout(false);
            this.tabPagePoster.ResumeLayout(false);
            this.tabPagePoster.PerformLayout();
            this.groupBoxPosterServer.ResumeLayout(false);
            this.groupBoxPosterServer.PerformLayout();
            this.groupBoxPosterHeaders.ResumeLayout(false);
            this.groupBoxPosterHeaders.PerformLayout();
            this.groupBoxPosterSubject.ResumeLayout(false);
            this.groupBoxPosterSubject.PerformLayout();
            this.contextMenuStripPause.ResumeLayout(false);
            this.menuButton1.ResumeLayout(false);
            this.menuButton1.PerformLayout();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vistaMenu)).EndInit();
            this.ResumeLayout(false);

      }
      #endregion
    }
}
