namespace PuttVis3D.GUI.Dialogs
{
    partial class SaveScreenshotDlg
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
            this.groupBoxPicture = new System.Windows.Forms.GroupBox();
            this.radioWholeWindow = new System.Windows.Forms.RadioButton();
            this.radio3DOnly = new System.Windows.Forms.RadioButton();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.labelQuality = new System.Windows.Forms.Label();
            this.trackBarQuality = new System.Windows.Forms.TrackBar();
            this.labelQualityValue = new System.Windows.Forms.Label();
            this.labelFolder = new System.Windows.Forms.Label();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonTwitter = new System.Windows.Forms.Button();
            this.buttonFacebook = new System.Windows.Forms.Button();
            this.groupBoxPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarQuality)).BeginInit();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPicture
            // 
            this.groupBoxPicture.Controls.Add(this.radioWholeWindow);
            this.groupBoxPicture.Controls.Add(this.radio3DOnly);
            this.groupBoxPicture.Controls.Add(this.pictureBoxPreview);
            this.groupBoxPicture.Location = new System.Drawing.Point(12, 12);
            this.groupBoxPicture.Name = "groupBoxPicture";
            this.groupBoxPicture.Size = new System.Drawing.Size(440, 240);
            this.groupBoxPicture.TabIndex = 0;
            this.groupBoxPicture.TabStop = false;
            this.groupBoxPicture.Text = "Picture";
            // 
            // radioWholeWindow
            // 
            this.radioWholeWindow.AutoSize = true;
            this.radioWholeWindow.Location = new System.Drawing.Point(12, 20);
            this.radioWholeWindow.Name = "radioWholeWindow";
            this.radioWholeWindow.TabIndex = 0;
            this.radioWholeWindow.Text = "Whole window";
            this.radioWholeWindow.CheckedChanged += new System.EventHandler(this.radioPicture_CheckedChanged);
            // 
            // radio3DOnly
            // 
            this.radio3DOnly.AutoSize = true;
            this.radio3DOnly.Location = new System.Drawing.Point(220, 20);
            this.radio3DOnly.Name = "radio3DOnly";
            this.radio3DOnly.TabIndex = 1;
            this.radio3DOnly.Text = "3D view only";
            this.radio3DOnly.CheckedChanged += new System.EventHandler(this.radioPicture_CheckedChanged);
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPreview.Location = new System.Drawing.Point(12, 48);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(416, 180);
            this.pictureBoxPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxPreview.TabStop = false;
            // 
            // labelQuality
            // 
            this.labelQuality.AutoSize = true;
            this.labelQuality.Location = new System.Drawing.Point(12, 268);
            this.labelQuality.Name = "labelQuality";
            this.labelQuality.Text = "JPEG quality:";
            // 
            // trackBarQuality
            // 
            this.trackBarQuality.Location = new System.Drawing.Point(96, 262);
            this.trackBarQuality.Maximum = 100;
            this.trackBarQuality.Minimum = 1;
            this.trackBarQuality.Name = "trackBarQuality";
            this.trackBarQuality.Size = new System.Drawing.Size(310, 45);
            this.trackBarQuality.TabIndex = 1;
            this.trackBarQuality.TickFrequency = 10;
            this.trackBarQuality.Value = 75;
            this.trackBarQuality.ValueChanged += new System.EventHandler(this.trackBarQuality_ValueChanged);
            // 
            // labelQualityValue
            // 
            this.labelQualityValue.AutoSize = true;
            this.labelQualityValue.Location = new System.Drawing.Point(412, 268);
            this.labelQualityValue.Name = "labelQualityValue";
            this.labelQualityValue.Text = "75";
            // 
            // labelFolder
            // 
            this.labelFolder.AutoSize = true;
            this.labelFolder.Location = new System.Drawing.Point(12, 316);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Text = "Folder:";
            // 
            // textBoxFolder
            // 
            this.textBoxFolder.Location = new System.Drawing.Point(96, 313);
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.Size = new System.Drawing.Size(270, 20);
            this.textBoxFolder.TabIndex = 2;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(372, 311);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(80, 24);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(12, 346);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Text = "File name:";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(96, 343);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(356, 20);
            this.textBoxFileName.TabIndex = 4;
            // 
            // flowLayoutPanelButtons (sharing buttons can join this row)
            // 
            this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonSave);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonTwitter);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonFacebook);
            this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.Location = new System.Drawing.Point(12, 378);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Size = new System.Drawing.Size(440, 36);
            this.flowLayoutPanelButtons.TabIndex = 5;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 28);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(90, 28);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonTwitter
            // 
            this.buttonTwitter.Image = global::PuttVis3D.Properties.Resources.twitter_32;
            this.buttonTwitter.Name = "buttonTwitter";
            this.buttonTwitter.Size = new System.Drawing.Size(40, 28);
            this.buttonTwitter.TabIndex = 2;
            this.buttonTwitter.UseVisualStyleBackColor = true;
            this.buttonTwitter.Click += new System.EventHandler(this.buttonTwitter_Click);
            // 
            // buttonFacebook
            // 
            this.buttonFacebook.Image = global::PuttVis3D.Properties.Resources.fb_32;
            this.buttonFacebook.Name = "buttonFacebook";
            this.buttonFacebook.Size = new System.Drawing.Size(40, 28);
            this.buttonFacebook.TabIndex = 3;
            this.buttonFacebook.UseVisualStyleBackColor = true;
            this.buttonFacebook.Click += new System.EventHandler(this.buttonFacebook_Click);
            // 
            // SaveScreenshotDlg
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(464, 426);
            this.Controls.Add(this.groupBoxPicture);
            this.Controls.Add(this.labelQuality);
            this.Controls.Add(this.trackBarQuality);
            this.Controls.Add(this.labelQualityValue);
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.textBoxFolder);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.flowLayoutPanelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveScreenshotDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MITARIX 3D-Putt - Save Screenshot";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SaveScreenshotDlg_FormClosed);
            this.groupBoxPicture.ResumeLayout(false);
            this.groupBoxPicture.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarQuality)).EndInit();
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBoxPicture;
        private System.Windows.Forms.RadioButton radioWholeWindow;
        private System.Windows.Forms.RadioButton radio3DOnly;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.Label labelQuality;
        private System.Windows.Forms.TrackBar trackBarQuality;
        private System.Windows.Forms.Label labelQualityValue;
        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.TextBox textBoxFolder;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonTwitter;
        private System.Windows.Forms.Button buttonFacebook;
    }
}
