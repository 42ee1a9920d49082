namespace PuttVis3D.GUI.Settings
{
    partial class SettingsDialog2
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
            this.groupBoxPutter = new System.Windows.Forms.GroupBox();
            this.listBoxPutterModels = new System.Windows.Forms.ListBox();
            this.labelHideData = new System.Windows.Forms.Label();
            this.numericHideData = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxPutter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericHideData)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxPutter
            // 
            this.groupBoxPutter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPutter.Controls.Add(this.listBoxPutterModels);
            this.groupBoxPutter.Location = new System.Drawing.Point(12, 12);
            this.groupBoxPutter.Name = "groupBoxPutter";
            this.groupBoxPutter.Padding = new System.Windows.Forms.Padding(8);
            this.groupBoxPutter.Size = new System.Drawing.Size(280, 160);
            this.groupBoxPutter.TabIndex = 0;
            this.groupBoxPutter.TabStop = false;
            this.groupBoxPutter.Text = "Putter model";
            // 
            // listBoxPutterModels
            // 
            this.listBoxPutterModels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxPutterModels.IntegralHeight = false;
            this.listBoxPutterModels.Name = "listBoxPutterModels";
            this.listBoxPutterModels.TabIndex = 0;
            this.listBoxPutterModels.SelectedIndexChanged += new System.EventHandler(this.listBoxPutterModels_SelectedIndexChanged);
            // 
            // labelHideData
            // 
            this.labelHideData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelHideData.AutoSize = true;
            this.labelHideData.Location = new System.Drawing.Point(12, 184);
            this.labelHideData.Name = "labelHideData";
            this.labelHideData.Text = "Hide variable data below speed (m/sec):";
            // 
            // numericHideData
            // 
            this.numericHideData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericHideData.DecimalPlaces = 2;
            this.numericHideData.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericHideData.Location = new System.Drawing.Point(232, 182);
            this.numericHideData.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericHideData.Name = "numericHideData";
            this.numericHideData.Size = new System.Drawing.Size(60, 20);
            this.numericHideData.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(136, 214);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(217, 214);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // SettingsDialog2
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(304, 249);
            this.Controls.Add(this.groupBoxPutter);
            this.Controls.Add(this.labelHideData);
            this.Controls.Add(this.numericHideData);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsDialog2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.groupBoxPutter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericHideData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBoxPutter;
        private System.Windows.Forms.ListBox listBoxPutterModels;
        private System.Windows.Forms.Label labelHideData;
        private System.Windows.Forms.NumericUpDown numericHideData;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
