namespace Fireworks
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
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnSample = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnInfo = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSyncTime = new System.Windows.Forms.Button();
            this.btnGetTime = new System.Windows.Forms.Button();
            this.btnPassword = new System.Windows.Forms.Button();
            this.comboSheets = new System.Windows.Forms.ComboBox();
            this.comboCell = new System.Windows.Forms.ComboBox();
            this.listRecords = new System.Windows.Forms.ListView();
            this.columnIndex = new System.Windows.Forms.ColumnHeader();
            this.columnTime = new System.Windows.Forms.ColumnHeader();
            this.columnGroup = new System.Windows.Forms.ColumnHeader();
            this.columnChannel = new System.Windows.Forms.ColumnHeader();
            this.progressDownload = new System.Windows.Forms.ProgressBar();
            this.listLog = new System.Windows.Forms.ListBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(12, 12);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(180, 23);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "Kapcsolódás";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnSample
            // 
            this.btnSample.Location = new System.Drawing.Point(12, 41);
            this.btnSample.Name = "btnSample";
            this.btnSample.Size = new System.Drawing.Size(180, 23);
            this.btnSample.TabIndex = 1;
            this.btnSample.Text = "Minta munkafüzet mentése...";
            this.btnSample.UseVisualStyleBackColor = true;
            this.btnSample.Click += new System.EventHandler(this.btnSample_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(12, 70);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(180, 23);
            this.btnOpen.TabIndex = 2;
            this.btnOpen.Text = "Munkafüzet megnyitása...";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // comboSheets
            // 
            this.comboSheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSheets.Location = new System.Drawing.Point(12, 99);
            this.comboSheets.Name = "comboSheets";
            this.comboSheets.Size = new System.Drawing.Size(180, 21);
            this.comboSheets.TabIndex = 3;
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(12, 126);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(180, 23);
            this.btnRead.TabIndex = 4;
            this.btnRead.Text = "Munkalap betöltése";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // comboCell
            // 
            this.comboCell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCell.Location = new System.Drawing.Point(12, 165);
            this.comboCell.Name = "comboCell";
            this.comboCell.Size = new System.Drawing.Size(180, 21);
            this.comboCell.TabIndex = 5;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(12, 192);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(180, 23);
            this.btnSend.TabIndex = 6;
            this.btnSend.Text = "Műsor küldése";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.Location = new System.Drawing.Point(12, 221);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(180, 23);
            this.btnInfo.TabIndex = 7;
            this.btnInfo.Text = "Memória cella info";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(12, 250);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(180, 23);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Memória cella törlése";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSyncTime
            // 
            this.btnSyncTime.Location = new System.Drawing.Point(12, 289);
            this.btnSyncTime.Name = "btnSyncTime";
            this.btnSyncTime.Size = new System.Drawing.Size(180, 23);
            this.btnSyncTime.TabIndex = 9;
            this.btnSyncTime.Text = "Óra beállítása a PC-ről";
            this.btnSyncTime.UseVisualStyleBackColor = true;
            this.btnSyncTime.Click += new System.EventHandler(this.btnSyncTime_Click);
            // 
            // btnGetTime
            // 
            this.btnGetTime.Location = new System.Drawing.Point(12, 318);
            this.btnGetTime.Name = "btnGetTime";
            this.btnGetTime.Size = new System.Drawing.Size(180, 23);
            this.btnGetTime.TabIndex = 10;
            this.btnGetTime.Text = "Óra lekérdezése";
            this.btnGetTime.UseVisualStyleBackColor = true;
            this.btnGetTime.Click += new System.EventHandler(this.btnGetTime_Click);
            // 
            // btnPassword
            // 
            this.btnPassword.Location = new System.Drawing.Point(12, 357);
            this.btnPassword.Name = "btnPassword";
            this.btnPassword.Size = new System.Drawing.Size(180, 23);
            this.btnPassword.TabIndex = 11;
            this.btnPassword.Text = "Jelszó módosítása...";
            this.btnPassword.UseVisualStyleBackColor = true;
            this.btnPassword.Click += new System.EventHandler(this.btnPassword_Click);
            // 
            // listRecords
            // 
            this.listRecords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnIndex,
            this.columnTime,
            this.columnGroup,
            this.columnChannel});
            this.listRecords.FullRowSelect = true;
            this.listRecords.Location = new System.Drawing.Point(204, 12);
            this.listRecords.Name = "listRecords";
            this.listRecords.Size = new System.Drawing.Size(540, 220);
            this.listRecords.TabIndex = 12;
            this.listRecords.UseCompatibleStateImageBehavior = false;
            this.listRecords.View = System.Windows.Forms.View.Details;
            // 
            // columnIndex
            // 
            this.columnIndex.Text = "Sorszám";
            this.columnIndex.Width = 80;
            // 
            // columnTime
            // 
            this.columnTime.Text = "Időpont";
            this.columnTime.Width = 120;
            // 
            // columnGroup
            // 
            this.columnGroup.Text = "Csoport";
            this.columnGroup.Width = 80;
            // 
            // columnChannel
            // 
            this.columnChannel.Text = "Csatorna";
            this.columnChannel.Width = 80;
            // 
            // progressDownload
            // 
            this.progressDownload.Location = new System.Drawing.Point(204, 238);
            this.progressDownload.Name = "progressDownload";
            this.progressDownload.Size = new System.Drawing.Size(540, 20);
            this.progressDownload.TabIndex = 13;
            // 
            // listLog
            // 
            this.listLog.HorizontalScrollbar = true;
            this.listLog.Location = new System.Drawing.Point(204, 264);
            this.listLog.Name = "listLog";
            this.listLog.Size = new System.Drawing.Size(540, 225);
            this.listLog.TabIndex = 14;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.FileName = "Minta musor.xls";
            this.saveFileDialog.Filter = "Excel 97-2003 munkafüzet (*.xls)|*.xls";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Excel munkafüzet (*.xls;*.xlsx)|*.xls;*.xlsx";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 501);
            this.Controls.Add(this.listLog);
            this.Controls.Add(this.progressDownload);
            this.Controls.Add(this.listRecords);
            this.Controls.Add(this.btnPassword);
            this.Controls.Add(this.btnGetTime);
            this.Controls.Add(this.btnSyncTime);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.comboCell);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.comboSheets);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnSample);
            this.Controls.Add(this.btnConnect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Tűzijáték vezérlő";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnSample;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSyncTime;
        private System.Windows.Forms.Button btnGetTime;
        private System.Windows.Forms.Button btnPassword;
        private System.Windows.Forms.ComboBox comboSheets;
        private System.Windows.Forms.ComboBox comboCell;
        private System.Windows.Forms.ListView listRecords;
        private System.Windows.Forms.ColumnHeader columnIndex;
        private System.Windows.Forms.ColumnHeader columnTime;
        private System.Windows.Forms.ColumnHeader columnGroup;
        private System.Windows.Forms.ColumnHeader columnChannel;
        private System.Windows.Forms.ProgressBar progressDownload;
        private System.Windows.Forms.ListBox listLog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
