namespace PuttVis3D.GUI.Dialogs
{
    partial class UpdateCheckDialog
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateCheckDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_UpdateText = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox_UpToDate = new System.Windows.Forms.PictureBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_StopDownload = new System.Windows.Forms.Button();
            this.label_downloading = new System.Windows.Forms.Label();
            this.progressBar_Download = new System.Windows.Forms.ProgressBar();
            this.label_UpdateResult2 = new System.Windows.Forms.Label();
            this.label_NoUpdate = new System.Windows.Forms.Label();
            this.button_UpdateNow = new System.Windows.Forms.Button();
            this.label_UpdateResult1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label_Status = new System.Windows.Forms.Label();
            this.button_CheckUpdates = new System.Windows.Forms.Button();
            this.checkBox_CheckAgain = new System.Windows.Forms.CheckBox();
            this.button_Skip = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_UpToDate)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.button_CheckUpdates, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBox_CheckAgain, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.button_Skip, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 6);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(476, 585);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.label_UpdateText);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.MinimumSize = new System.Drawing.Size(450, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(470, 27);
            this.panel1.TabIndex = 3;
            // 
            // label_UpdateText
            // 
            this.label_UpdateText.AutoSize = true;
            this.label_UpdateText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_UpdateText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_UpdateText.Location = new System.Drawing.Point(0, 0);
            this.label_UpdateText.Name = "label_UpdateText";
            this.label_UpdateText.Padding = new System.Windows.Forms.Padding(6);
            this.label_UpdateText.Size = new System.Drawing.Size(53, 25);
            this.label_UpdateText.TabIndex = 4;
            this.label_UpdateText.Text = "label1";
            // 
            // groupBox1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.pictureBox_UpToDate);
            this.groupBox1.Controls.Add(this.button_Cancel);
            this.groupBox1.Controls.Add(this.button_StopDownload);
            this.groupBox1.Controls.Add(this.label_downloading);
            this.groupBox1.Controls.Add(this.progressBar_Download);
            this.groupBox1.Controls.Add(this.label_UpdateResult2);
            this.groupBox1.Controls.Add(this.label_NoUpdate);
            this.groupBox1.Controls.Add(this.button_UpdateNow);
            this.groupBox1.Controls.Add(this.label_UpdateResult1);
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Controls.Add(this.label_Status);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 106);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(457, 171);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Update Status";
            // 
            // pictureBox_UpToDate
            // 
            this.pictureBox_UpToDate.Image = global::PuttVis3D.Properties.Resources.ok_green_40;
            this.pictureBox_UpToDate.InitialImage = null;
            this.pictureBox_UpToDate.Location = new System.Drawing.Point(195, 48);
            this.pictureBox_UpToDate.Name = "pictureBox_UpToDate";
            this.pictureBox_UpToDate.Size = new System.Drawing.Size(45, 44);
            this.pictureBox_UpToDate.TabIndex = 8;
            this.pictureBox_UpToDate.TabStop = false;
            this.pictureBox_UpToDate.Visible = false;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_Cancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_Cancel.Enabled = false;
            this.button_Cancel.Location = new System.Drawing.Point(377, 126);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(61, 25);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "Close";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_StopDownload
            // 
            this.button_StopDownload.Location = new System.Drawing.Point(165, 126);
            this.button_StopDownload.Name = "button_StopDownload";
            this.button_StopDownload.Size = new System.Drawing.Size(147, 25);
            this.button_StopDownload.TabIndex = 1;
            this.button_StopDownload.Text = "cancel download";
            this.button_StopDownload.UseVisualStyleBackColor = true;
            this.button_StopDownload.Visible = false;
            this.button_StopDownload.Click += new System.EventHandler(this.button_StopDownload_Click);
            // 
            // label_downloading
            // 
            this.label_downloading.AutoSize = true;
            this.label_downloading.Location = new System.Drawing.Point(3, 132);
            this.label_downloading.Name = "label_downloading";
            this.label_downloading.Size = new System.Drawing.Size(156, 13);
            this.label_downloading.TabIndex = 8;
            this.label_downloading.Text = "Downloading - please wait";
            this.label_downloading.Visible = false;
            // 
            // progressBar_Download
            // 
            this.progressBar_Download.Location = new System.Drawing.Point(6, 98);
            this.progressBar_Download.Name = "progressBar_Download";
            this.progressBar_Download.Size = new System.Drawing.Size(432, 23);
            this.progressBar_Download.TabIndex = 10;
            this.progressBar_Download.Tag = "";
            this.progressBar_Download.Visible = false;
            // 
            // label_UpdateResult2
            // 
            this.label_UpdateResult2.AutoSize = true;
            this.label_UpdateResult2.ForeColor = System.Drawing.Color.MediumBlue;
            this.label_UpdateResult2.Location = new System.Drawing.Point(6, 72);
            this.label_UpdateResult2.Name = "label_UpdateResult2";
            this.label_UpdateResult2.Size = new System.Drawing.Size(41, 13);
            this.label_UpdateResult2.TabIndex = 9;
            this.label_UpdateResult2.Text = "label1";
            // 
            // label_NoUpdate
            // 
            this.label_NoUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_NoUpdate.ForeColor = System.Drawing.Color.Black;
            this.label_NoUpdate.Location = new System.Drawing.Point(238, 52);
            this.label_NoUpdate.Name = "label_NoUpdate";
            this.label_NoUpdate.Size = new System.Drawing.Size(213, 34);
            this.label_NoUpdate.TabIndex = 8;
            this.label_NoUpdate.Text = "No update available - MITARIX 3D-Putt is up to date!";
            // 
            // button_UpdateNow
            // 
            this.button_UpdateNow.Location = new System.Drawing.Point(196, 57);
            this.button_UpdateNow.Name = "button_UpdateNow";
            this.button_UpdateNow.Size = new System.Drawing.Size(168, 23);
            this.button_UpdateNow.TabIndex = 0;
            this.button_UpdateNow.Text = "Update now ? ";
            this.button_UpdateNow.UseVisualStyleBackColor = true;
            this.button_UpdateNow.Click += new System.EventHandler(this.button_UpdateNow_Click);
            // 
            // label_UpdateResult1
            // 
            this.label_UpdateResult1.AutoSize = true;
            this.label_UpdateResult1.ForeColor = System.Drawing.Color.MediumBlue;
            this.label_UpdateResult1.Location = new System.Drawing.Point(6, 51);
            this.label_UpdateResult1.Name = "label_UpdateResult1";
            this.label_UpdateResult1.Size = new System.Drawing.Size(41, 13);
            this.label_UpdateResult1.TabIndex = 3;
            this.label_UpdateResult1.Text = "label1";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 41);
            this.progressBar1.MarqueeAnimationSpeed = 20;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(432, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 2;
            // 
            // label_Status
            // 
            this.label_Status.AutoSize = true;
            this.label_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Status.Location = new System.Drawing.Point(6, 25);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(41, 13);
            this.label_Status.TabIndex = 0;
            this.label_Status.Text = "label1";
            // 
            // button_CheckUpdates
            // 
            this.button_CheckUpdates.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_CheckUpdates.AutoSize = true;
            this.button_CheckUpdates.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_CheckUpdates.Location = new System.Drawing.Point(3, 36);
            this.button_CheckUpdates.Name = "button_CheckUpdates";
            this.button_CheckUpdates.Padding = new System.Windows.Forms.Padding(3);
            this.button_CheckUpdates.Size = new System.Drawing.Size(133, 29);
            this.button_CheckUpdates.TabIndex = 0;
            this.button_CheckUpdates.Text = "Check for updates now";
            this.button_CheckUpdates.UseVisualStyleBackColor = true;
            this.button_CheckUpdates.Click += new System.EventHandler(this.button_CheckUpdates_Click);
            // 
            // checkBox_CheckAgain
            // 
            this.checkBox_CheckAgain.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox_CheckAgain.Location = new System.Drawing.Point(142, 47);
            this.checkBox_CheckAgain.Name = "checkBox_CheckAgain";
            this.tableLayoutPanel1.SetRowSpan(this.checkBox_CheckAgain, 2);
            this.checkBox_CheckAgain.Size = new System.Drawing.Size(331, 41);
            this.checkBox_CheckAgain.TabIndex = 2;
            this.checkBox_CheckAgain.Text = "next update check in 30 days (otherwise check is done again on next startup)";
            this.checkBox_CheckAgain.UseVisualStyleBackColor = true;
            this.checkBox_CheckAgain.CheckedChanged += new System.EventHandler(this.checkBox_CheckAgain_CheckedChanged);
            // 
            // button_Skip
            // 
            this.button_Skip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_Skip.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button_Skip.Location = new System.Drawing.Point(3, 71);
            this.button_Skip.Name = "button_Skip";
            this.button_Skip.Padding = new System.Windows.Forms.Padding(3);
            this.button_Skip.Size = new System.Drawing.Size(133, 29);
            this.button_Skip.TabIndex = 1;
            this.button_Skip.Text = "Skip update check";
            this.button_Skip.UseVisualStyleBackColor = true;
            this.button_Skip.Click += new System.EventHandler(this.button_Skip_Click);
            // 
            // UpdateCheckDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(500, 597);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UpdateCheckDialog";
            this.Padding = new System.Windows.Forms.Padding(12, 6, 12, 6);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MITARIX 3D-Putt - Update Check";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_UpToDate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_UpdateText;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox_UpToDate;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_StopDownload;
        private System.Windows.Forms.Label label_downloading;
        private System.Windows.Forms.ProgressBar progressBar_Download;
        private System.Windows.Forms.Label label_UpdateResult2;
        private System.Windows.Forms.Label label_NoUpdate;
        private System.Windows.Forms.Button button_UpdateNow;
        private System.Windows.Forms.Label label_UpdateResult1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.Button button_CheckUpdates;
        private System.Windows.Forms.Button button_Skip;
        private System.Windows.Forms.CheckBox checkBox_CheckAgain;
    }
}
