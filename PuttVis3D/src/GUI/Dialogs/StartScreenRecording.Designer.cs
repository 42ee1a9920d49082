namespace PuttVis3D.GUI.Dialogs
{
    partial class StartScreenRecording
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
            this.groupBoxArea = new System.Windows.Forms.GroupBox();
            this.radioWholeScreen = new System.Windows.Forms.RadioButton();
            this.radioViewport = new System.Windows.Forms.RadioButton();
            this.checkBoxCursor = new System.Windows.Forms.CheckBox();
            this.checkBoxLargeCursor = new System.Windows.Forms.CheckBox();
            this.labelAudio = new System.Windows.Forms.Label();
            this.comboBoxAudio = new System.Windows.Forms.ComboBox();
            this.labelResolution = new System.Windows.Forms.Label();
            this.comboBoxResolution = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.groupBoxArea.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxArea
            // 
            this.groupBoxArea.Controls.Add(this.radioWholeScreen);
            this.groupBoxArea.Controls.Add(this.radioViewport);
            this.groupBoxArea.Location = new System.Drawing.Point(12, 12);
            this.groupBoxArea.Name = "groupBoxArea";
            this.groupBoxArea.Size = new System.Drawing.Size(380, 72);
            this.groupBoxArea.TabIndex = 0;
            this.groupBoxArea.TabStop = false;
            this.groupBoxArea.Text = "Record";
            // 
            // radioWholeScreen
            // 
            this.radioWholeScreen.AutoSize = true;
            this.radioWholeScreen.Location = new System.Drawing.Point(12, 20);
            this.radioWholeScreen.Name = "radioWholeScreen";
            this.radioWholeScreen.TabIndex = 0;
            this.radioWholeScreen.Text = "Whole screen";
            this.radioWholeScreen.CheckedChanged += new System.EventHandler(this.radioArea_CheckedChanged);
            // 
            // radioViewport
            // 
            this.radioViewport.AutoSize = true;
            this.radioViewport.Location = new System.Drawing.Point(12, 44);
            this.radioViewport.Name = "radioViewport";
            this.radioViewport.TabIndex = 1;
            this.radioViewport.Text = "Viewport";
            this.radioViewport.CheckedChanged += new System.EventHandler(this.radioArea_CheckedChanged);
            // 
            // checkBoxCursor
            // 
            this.checkBoxCursor.AutoSize = true;
            this.checkBoxCursor.Location = new System.Drawing.Point(24, 94);
            this.checkBoxCursor.Name = "checkBoxCursor";
            this.checkBoxCursor.TabIndex = 1;
            this.checkBoxCursor.Text = "Record mouse cursor";
            this.checkBoxCursor.CheckedChanged += new System.EventHandler(this.checkBoxCursor_CheckedChanged);
            // 
            // checkBoxLargeCursor
            // 
            this.checkBoxLargeCursor.AutoSize = true;
            this.checkBoxLargeCursor.Location = new System.Drawing.Point(200, 94);
            this.checkBoxLargeCursor.Name = "checkBoxLargeCursor";
            this.checkBoxLargeCursor.TabIndex = 2;
            this.checkBoxLargeCursor.Text = "Large cursor";
            // 
            // labelAudio
            // 
            this.labelAudio.AutoSize = true;
            this.labelAudio.Location = new System.Drawing.Point(12, 131);
            this.labelAudio.Name = "labelAudio";
            this.labelAudio.Text = "Audio:";
            // 
            // comboBoxAudio
            // 
            this.comboBoxAudio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudio.Location = new System.Drawing.Point(112, 128);
            this.comboBoxAudio.Name = "comboBoxAudio";
            this.comboBoxAudio.Size = new System.Drawing.Size(280, 21);
            this.comboBoxAudio.TabIndex = 3;
            // 
            // labelResolution
            // 
            this.labelResolution.AutoSize = true;
            this.labelResolution.Location = new System.Drawing.Point(12, 163);
            this.labelResolution.Name = "labelResolution";
            this.labelResolution.Text = "Video resolution:";
            // 
            // comboBoxResolution
            // 
            this.comboBoxResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResolution.Location = new System.Drawing.Point(112, 160);
            this.comboBoxResolution.Name = "comboBoxResolution";
            this.comboBoxResolution.Size = new System.Drawing.Size(280, 21);
            this.comboBoxResolution.TabIndex = 4;
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonStart);
            this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.Location = new System.Drawing.Point(12, 196);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Size = new System.Drawing.Size(380, 36);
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
            // buttonStart
            // 
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(120, 28);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "Start recording";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // StartScreenRecording
            // 
            this.AcceptButton = this.buttonStart;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(404, 244);
            this.Controls.Add(this.groupBoxArea);
            this.Controls.Add(this.checkBoxCursor);
            this.Controls.Add(this.checkBoxLargeCursor);
            this.Controls.Add(this.labelAudio);
            this.Controls.Add(this.comboBoxAudio);
            this.Controls.Add(this.labelResolution);
            this.Controls.Add(this.comboBoxResolution);
            this.Controls.Add(this.flowLayoutPanelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartScreenRecording";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MITARIX 3D-Putt - Start Screen Recording";
            this.groupBoxArea.ResumeLayout(false);
            this.groupBoxArea.PerformLayout();
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBoxArea;
        private System.Windows.Forms.RadioButton radioWholeScreen;
        private System.Windows.Forms.RadioButton radioViewport;
        private System.Windows.Forms.CheckBox checkBoxCursor;
        private System.Windows.Forms.CheckBox checkBoxLargeCursor;
        private System.Windows.Forms.Label labelAudio;
        private System.Windows.Forms.ComboBox comboBoxAudio;
        private System.Windows.Forms.Label labelResolution;
        private System.Windows.Forms.ComboBox comboBoxResolution;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonStart;
    }
}
