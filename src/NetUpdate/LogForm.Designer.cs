namespace NetUpdate
{
    partial class LogForm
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
            this.dgDescriptions = new System.Windows.Forms.DataGridView();
            this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPatchVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLink = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgDescriptions)).BeginInit();
            this.SuspendLayout();
            // 
            // dgDescriptions
            // 
            this.dgDescriptions.AllowUserToAddRows = false;
            this.dgDescriptions.AllowUserToDeleteRows = false;
            this.dgDescriptions.AllowUserToResizeRows = false;
            this.dgDescriptions.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgDescriptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgDescriptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDescriptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFileName,
            this.colPatchVersion,
            this.colDescription,
            this.colLink});
            this.dgDescriptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDescriptions.Location = new System.Drawing.Point(0, 0);
            this.dgDescriptions.Name = "dgDescriptions";
            this.dgDescriptions.ReadOnly = true;
            this.dgDescriptions.RowHeadersVisible = false;
            this.dgDescriptions.Size = new System.Drawing.Size(684, 361);
            this.dgDescriptions.TabIndex = 0;
            this.dgDescriptions.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDescriptions_CellContentClick);
            // 
            // colFileName
            // 
            this.colFileName.DataPropertyName = "FileName";
            this.colFileName.HeaderText = "Dosya Adı";
            this.colFileName.Name = "colFileName";
            this.colFileName.ReadOnly = true;
            this.colFileName.Width = 120;
            // 
            // colPatchVersion
            // 
            this.colPatchVersion.DataPropertyName = "PatchVersion";
            this.colPatchVersion.HeaderText = "Patch";
            this.colPatchVersion.Name = "colPatchVersion";
            this.colPatchVersion.ReadOnly = true;
            this.colPatchVersion.Width = 55;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.DataPropertyName = "Description";
            this.colDescription.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colDescription.HeaderText = "Açıklama";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colLink
            // 
            this.colLink.DataPropertyName = "Link";
            this.colLink.HeaderText = "Bağlantı";
            this.colLink.Name = "colLink";
            this.colLink.ReadOnly = true;
            this.colLink.Width = 150;
            // 
            // LogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 361);
            this.Controls.Add(this.dgDescriptions);
            this.MinimizeBox = false;
            this.Name = "LogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ürün Fark Bilgileri";
            ((System.ComponentModel.ISupportInitialize)(this.dgDescriptions)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgDescriptions;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPatchVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewLinkColumn colLink;
    }
}
