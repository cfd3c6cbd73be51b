namespace NetUpdate
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.fbTargetDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.fbSourceDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.dgFiles = new System.Windows.Forms.DataGridView();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPatchVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewImageColumn();
            this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShortPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSourceVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTargetVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSourceDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTargetDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ssBottom = new System.Windows.Forms.StatusStrip();
            this.lblInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.bw = new System.ComponentModel.BackgroundWorker();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.btnRemoveAll = new System.Windows.Forms.ToolStripButton();
            this.btnDescriptions = new System.Windows.Forms.ToolStripButton();
            this.btnOnlineUsers = new System.Windows.Forms.ToolStripButton();
            this.btnActions = new System.Windows.Forms.ToolStripDropDownButton();
            this.chkSSO = new System.Windows.Forms.ToolStripMenuItem();
            this.chkRegKontrol = new System.Windows.Forms.ToolStripMenuItem();
            this.chkDbUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.btnUpdate = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgFiles)).BeginInit();
            this.tsMenu.SuspendLayout();
            this.ssBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // fbTargetDialog
            // 
            this.fbTargetDialog.Description = "Hedef Dizin Seçimi";
            this.fbTargetDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.fbTargetDialog.ShowNewFolderButton = false;
            // 
            // fbSourceDialog
            // 
            this.fbSourceDialog.Description = "Kaynak Dizin Seçimi";
            this.fbSourceDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.fbSourceDialog.ShowNewFolderButton = false;
            // 
            // dgFiles
            // 
            this.dgFiles.AllowUserToAddRows = false;
            this.dgFiles.AllowUserToDeleteRows = false;
            this.dgFiles.AllowUserToResizeRows = false;
            this.dgFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelected,
            this.colStatus,
            this.colPatchVersion,
            this.colDescription,
            this.colFileName,
            this.colShortPath,
            this.colSourceVersion,
            this.colTargetVersion,
            this.colSourceDate,
            this.colTargetDate});
            this.dgFiles.Location = new System.Drawing.Point(0, 67);
            this.dgFiles.MultiSelect = false;
            this.dgFiles.Name = "dgFiles";
            this.dgFiles.RowHeadersVisible = false;
            this.dgFiles.Size = new System.Drawing.Size(861, 418);
            this.dgFiles.TabIndex = 8;
            this.dgFiles.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgFiles_CellContentClick);
            this.dgFiles.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgFiles_CellFormatting);
            this.dgFiles.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgFiles_DataBindingComplete);
            // 
            // colSelected
            // 
            this.colSelected.DataPropertyName = "Selected";
            this.colSelected.HeaderText = "Seçim";
            this.colSelected.Name = "colSelected";
            this.colSelected.Width = 43;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.HeaderText = "Durum";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 80;
            // 
            // colPatchVersion
            // 
            this.colPatchVersion.DataPropertyName = "PatchVersion";
            this.colPatchVersion.HeaderText = "Patch";
            this.colPatchVersion.Name = "colPatchVersion";
            this.colPatchVersion.Width = 55;
            // 
            // colDescription
            // 
            this.colDescription.HeaderText = "Farklar";
            this.colDescription.Name = "colDescription";
            this.colDescription.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDescription.Width = 45;
            // 
            // colFileName
            // 
            this.colFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFileName.DataPropertyName = "FileName";
            this.colFileName.HeaderText = "Dosya Adı";
            this.colFileName.Name = "colFileName";
            this.colFileName.ReadOnly = true;
            // 
            // colShortPath
            // 
            this.colShortPath.DataPropertyName = "ShortPath";
            this.colShortPath.HeaderText = "Dizin";
            this.colShortPath.Name = "colShortPath";
            this.colShortPath.ReadOnly = true;
            this.colShortPath.Width = 120;
            // 
            // colSourceVersion
            // 
            this.colSourceVersion.DataPropertyName = "SourceVersion";
            this.colSourceVersion.HeaderText = "Kaynak Ver.";
            this.colSourceVersion.Name = "colSourceVersion";
            this.colSourceVersion.ReadOnly = true;
            this.colSourceVersion.Width = 90;
            // 
            // colTargetVersion
            // 
            this.colTargetVersion.DataPropertyName = "TargetVersion";
            this.colTargetVersion.HeaderText = "Hedef Ver.";
            this.colTargetVersion.Name = "colTargetVersion";
            this.colTargetVersion.ReadOnly = true;
            this.colTargetVersion.Width = 90;
            // 
            // colSourceDate
            // 
            this.colSourceDate.DataPropertyName = "SourceDate";
            this.colSourceDate.HeaderText = "Kaynak Tarih";
            this.colSourceDate.Name = "colSourceDate";
            this.colSourceDate.ReadOnly = true;
            // 
            // colTargetDate
            // 
            this.colTargetDate.DataPropertyName = "TargetDate";
            this.colTargetDate.HeaderText = "Hedef Tarih";
            this.colTargetDate.Name = "colTargetDate";
            this.colTargetDate.ReadOnly = true;
            // 
            // pbStatus
            // 
            this.pbStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbStatus.Location = new System.Drawing.Point(0, 488);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(861, 5);
            this.pbStatus.Step = 1;
            this.pbStatus.TabIndex = 14;
            // 
            // tsMenu
            // 
            this.tsMenu.AutoSize = false;
            this.tsMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefresh,
            this.toolStripSeparator1,
            this.btnSelectAll,
            this.btnRemoveAll,
            this.toolStripSeparator2,
            this.btnDescriptions,
            this.btnOnlineUsers,
            this.toolStripSeparator3,
            this.btnActions,
            this.btnUpdate});
            this.tsMenu.Location = new System.Drawing.Point(0, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.tsMenu.Size = new System.Drawing.Size(861, 64);
            this.tsMenu.TabIndex = 16;
            this.tsMenu.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 64);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 64);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 64);
            // 
            // ssBottom
            // 
            this.ssBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblInfo});
            this.ssBottom.Location = new System.Drawing.Point(0, 493);
            this.ssBottom.Name = "ssBottom";
            this.ssBottom.Size = new System.Drawing.Size(861, 22);
            this.ssBottom.TabIndex = 17;
            this.ssBottom.Text = "statusStrip1";
            // 
            // lblInfo
            // 
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(0, 17);
            // 
            // bw
            // 
            this.bw.WorkerReportsProgress = true;
            this.bw.WorkerSupportsCancellation = true;
            this.bw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_DoWork);
            this.bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_RunWorkerCompleted);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::NetUpdate.Properties.Resources._1018_BaseNF_32x32;
            this.btnRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnRefresh.Size = new System.Drawing.Size(52, 63);
            this.btnRefresh.Text = "Yenile";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Image = global::NetUpdate.Properties.Resources._1005_BaseNF_32x32;
            this.btnSelectAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectAll.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(78, 63);
            this.btnSelectAll.Text = "Tümünü Seç";
            this.btnSelectAll.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSelectAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Image = global::NetUpdate.Properties.Resources._1006_BaseNF_32x32;
            this.btnRemoveAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRemoveAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemoveAll.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(90, 63);
            this.btnRemoveAll.Text = "Tümünü Kaldır";
            this.btnRemoveAll.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRemoveAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnDescriptions
            // 
            this.btnDescriptions.Enabled = false;
            this.btnDescriptions.Image = global::NetUpdate.Properties.Resources._1009_BaseNF_32x32;
            this.btnDescriptions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDescriptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDescriptions.Name = "btnDescriptions";
            this.btnDescriptions.Size = new System.Drawing.Size(104, 61);
            this.btnDescriptions.Text = "Ürün Fark Bilgileri";
            this.btnDescriptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDescriptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDescriptions.Click += new System.EventHandler(this.btnDescriptions_Click);
            // 
            // btnOnlineUsers
            // 
            this.btnOnlineUsers.Image = global::NetUpdate.Properties.Resources._0241_32x32;
            this.btnOnlineUsers.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnOnlineUsers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOnlineUsers.Name = "btnOnlineUsers";
            this.btnOnlineUsers.Size = new System.Drawing.Size(97, 61);
            this.btnOnlineUsers.Text = "Aktif Kullanıcılar";
            this.btnOnlineUsers.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOnlineUsers.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOnlineUsers.Click += new System.EventHandler(this.btnOnlineUsers_Click);
            // 
            // btnActions
            // 
            this.btnActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkSSO,
            this.chkRegKontrol,
            this.chkDbUpdate});
            this.btnActions.Image = ((System.Drawing.Image)(resources.GetObject("btnActions.Image")));
            this.btnActions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnActions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnActions.Name = "btnActions";
            this.btnActions.Size = new System.Drawing.Size(124, 61);
            this.btnActions.Text = "Güncelleme Sonrası";
            this.btnActions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnActions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // chkSSO
            // 
            this.chkSSO.CheckOnClick = true;
            this.chkSSO.Name = "chkSSO";
            this.chkSSO.Size = new System.Drawing.Size(151, 22);
            this.chkSSO.Text = "SSO Kurulumu";
            this.chkSSO.Visible = false;
            // 
            // chkRegKontrol
            // 
            this.chkRegKontrol.CheckOnClick = true;
            this.chkRegKontrol.Name = "chkRegKontrol";
            this.chkRegKontrol.Size = new System.Drawing.Size(151, 22);
            this.chkRegKontrol.Text = "RegKontrol";
            this.chkRegKontrol.Visible = false;
            // 
            // chkDbUpdate
            // 
            this.chkDbUpdate.CheckOnClick = true;
            this.chkDbUpdate.Name = "chkDbUpdate";
            this.chkDbUpdate.Size = new System.Drawing.Size(151, 22);
            this.chkDbUpdate.Text = "DbUpdate";
            this.chkDbUpdate.Visible = false;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Image = global::NetUpdate.Properties.Resources._1007_BaseNF_32x32;
            this.btnUpdate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Padding = new System.Windows.Forms.Padding(5);
            this.btnUpdate.Size = new System.Drawing.Size(67, 63);
            this.btnUpdate.Text = "Güncelle";
            this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(861, 515);
            this.Controls.Add(this.pbStatus);
            this.Controls.Add(this.ssBottom);
            this.Controls.Add(this.tsMenu);
            this.Controls.Add(this.dgFiles);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(877, 554);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dorlevel Patch Yükleme Aracı 1.0";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgFiles)).EndInit();
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.ssBottom.ResumeLayout(false);
            this.ssBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FolderBrowserDialog fbTargetDialog;
        private System.Windows.Forms.FolderBrowserDialog fbSourceDialog;
        private System.Windows.Forms.DataGridView dgFiles;
        private System.Windows.Forms.ProgressBar pbStatus;
        private System.Windows.Forms.ToolStrip tsMenu;
        private System.Windows.Forms.ToolStripButton btnUpdate;
        private System.Windows.Forms.StatusStrip ssBottom;
        private System.Windows.Forms.ToolStripStatusLabel lblInfo;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnSelectAll;
        private System.Windows.Forms.ToolStripButton btnRemoveAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton btnActions;
        private System.Windows.Forms.ToolStripMenuItem chkSSO;
        private System.Windows.Forms.ToolStripMenuItem chkRegKontrol;
        private System.Windows.Forms.ToolStripMenuItem chkDbUpdate;
        private System.ComponentModel.BackgroundWorker bw;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPatchVersion;
        private System.Windows.Forms.DataGridViewImageColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShortPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSourceVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTargetVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSourceDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTargetDate;
        private System.Windows.Forms.ToolStripButton btnDescriptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnOnlineUsers;
    }
}
