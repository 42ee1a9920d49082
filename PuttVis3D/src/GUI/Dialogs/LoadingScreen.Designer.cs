namespace PuttVis3D.GUI.Dialogs
{
    partial class LoadingScreenForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picBoxLogo = new System.Windows.Forms.PictureBox();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.label_start = new System.Windows.Forms.Label();
            this.label_end = new System.Windows.Forms.Label();
            this.chkBoxRefPlayback = new System.Windows.Forms.CheckBox();
            this.pnlPlayback = new System.Windows.Forms.Panel();
            this.gboxRefPlayback = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label_delay = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label_label = new System.Windows.Forms.Label();
            this.label_others = new System.Windows.Forms.Label();
            this.normal = new System.Windows.Forms.RadioButton();
            this.fastforward = new System.Windows.Forms.RadioButton();
            this.slowmotion = new System.Windows.Forms.RadioButton();
            this.textBoxDelay = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cancelCapture = new System.Windows.Forms.Button();
            this.startCapture = new System.Windows.Forms.Button();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.startPlayback = new System.Windows.Forms.Button();
            this.cancelPlayback = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.pnlPlayback.SuspendLayout();
            this.gboxRefPlayback.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBoxLogo
            // 
            this.picBoxLogo.Image = global::PuttVis3D.Properties.Resources.logo;
            this.picBoxLogo.Location = new System.Drawing.Point(3, 3);
            this.picBoxLogo.Name = "picBoxLogo";
            this.picBoxLogo.Size = new System.Drawing.Size(362, 213);
            this.picBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxLogo.TabIndex = 0;
            this.picBoxLogo.TabStop = false;
            // 
            // trackBar1
            // 
            this.trackBar1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.trackBar1.AutoSize = false;
            this.trackBar1.LargeChange = 1000;
            this.trackBar1.Location = new System.Drawing.Point(3, 48);
            this.trackBar1.Maximum = 2000;
            this.trackBar1.Minimum = 0;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(285, 24);
            this.trackBar1.SmallChange = 200;
            this.trackBar1.TabIndex = 2;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Value = 1000;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // label_start
            // 
            this.label_start.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_start.AutoSize = true;
            this.label_start.Location = new System.Drawing.Point(3, 24);
            this.label_start.Name = "label_start";
            this.label_start.Size = new System.Drawing.Size(34, 13);
            this.label_start.TabIndex = 3;
            this.label_start.Text = "Start";
            // 
            // label_end
            // 
            this.label_end.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_end.AutoSize = true;
            this.label_end.Location = new System.Drawing.Point(253, 24);
            this.label_end.Name = "label_end";
            this.label_end.Size = new System.Drawing.Size(29, 13);
            this.label_end.TabIndex = 4;
            this.label_end.Text = "End";
            // 
            // chkBoxRefPlayback
            // 
            this.chkBoxRefPlayback.AutoSize = true;
            this.chkBoxRefPlayback.Location = new System.Drawing.Point(19, 17);
            this.chkBoxRefPlayback.Name = "chkBoxRefPlayback";
            this.chkBoxRefPlayback.Size = new System.Drawing.Size(152, 17);
            this.chkBoxRefPlayback.TabIndex = 7;
            this.chkBoxRefPlayback.Text = "Reference replay in parallel";
            this.chkBoxRefPlayback.UseVisualStyleBackColor = true;
            this.chkBoxRefPlayback.CheckedChanged += new System.EventHandler(this.chkBoxRefPlayback_CheckedChanged);
            // 
            // pnlPlayback
            // 
            this.pnlPlayback.AutoSize = true;
            this.pnlPlayback.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlPlayback.Controls.Add(this.gboxRefPlayback);
            this.pnlPlayback.Controls.Add(this.chkBoxRefPlayback);
            this.pnlPlayback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPlayback.Enabled = false;
            this.pnlPlayback.Location = new System.Drawing.Point(3, 225);
            this.pnlPlayback.Name = "pnlPlayback";
            this.pnlPlayback.Padding = new System.Windows.Forms.Padding(16, 2, 0, 0);
            this.pnlPlayback.Size = new System.Drawing.Size(362, 163);
            this.pnlPlayback.TabIndex = 8;
            // 
            // gboxRefPlayback
            // 
            this.gboxRefPlayback.Controls.Add(this.label8);
            this.gboxRefPlayback.Controls.Add(this.label_delay);
            this.gboxRefPlayback.Controls.Add(this.tableLayoutPanel3);
            this.gboxRefPlayback.Controls.Add(this.textBoxDelay);
            this.gboxRefPlayback.Location = new System.Drawing.Point(19, 22);
            this.gboxRefPlayback.Name = "gboxRefPlayback";
            this.gboxRefPlayback.Size = new System.Drawing.Size(313, 138);
            this.gboxRefPlayback.TabIndex = 15;
            this.gboxRefPlayback.TabStop = false;
            this.gboxRefPlayback.Text = "Options";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(145, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 34);
            this.label8.TabIndex = 12;
            this.label8.Text = "Start delay\r\neven numbers\r\nonly  :(";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_delay
            // 
            this.label_delay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_delay.AutoSize = true;
            this.label_delay.Location = new System.Drawing.Point(235, 68);
            this.label_delay.Name = "label_delay";
            this.label_delay.Size = new System.Drawing.Size(54, 13);
            this.label_delay.TabIndex = 13;
            this.label_delay.Text = "ms (delay)";
            this.label_delay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.Controls.Add(this.label_label, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label_others, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.normal, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.fastforward, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.slowmotion, 0, 2);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(6, 15);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.33333F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 53.33333F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.33333F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(298, 48);
            this.tableLayoutPanel3.TabIndex = 14;
            // 
            // label_label
            // 
            this.label_label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_label.AutoSize = true;
            this.label_label.Location = new System.Drawing.Point(102, 17);
            this.label_label.Name = "label_label";
            this.label_label.Size = new System.Drawing.Size(93, 13);
            this.label_label.TabIndex = 11;
            this.label_label.Text = "Replay mode";
            // 
            // label_others
            // 
            this.label_others.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label_others.AutoSize = true;
            this.label_others.Location = new System.Drawing.Point(100, 30);
            this.label_others.Name = "label_others";
            this.label_others.Size = new System.Drawing.Size(97, 13);
            this.label_others.TabIndex = 14;
            this.label_others.Text = "(affects all videos)";
            // 
            // normal
            // 
            this.normal.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.normal.AutoSize = true;
            this.normal.Checked = true;
            this.normal.Location = new System.Drawing.Point(7, 18);
            this.normal.Name = "normal";
            this.normal.Size = new System.Drawing.Size(60, 17);
            this.normal.TabIndex = 13;
            this.normal.TabStop = true;
            this.normal.Text = "Normal";
            this.normal.UseVisualStyleBackColor = true;
            // 
            // fastforward
            // 
            this.fastforward.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fastforward.AutoSize = true;
            this.fastforward.Location = new System.Drawing.Point(212, 18);
            this.fastforward.Name = "fastforward";
            this.fastforward.Size = new System.Drawing.Size(79, 17);
            this.fastforward.TabIndex = 15;
            this.fastforward.Text = "Fast forward";
            this.fastforward.UseVisualStyleBackColor = true;
            // 
            // slowmotion
            // 
            this.slowmotion.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.slowmotion.AutoSize = true;
            this.slowmotion.Location = new System.Drawing.Point(3, 30);
            this.slowmotion.Name = "slowmotion";
            this.slowmotion.Size = new System.Drawing.Size(91, 17);
            this.slowmotion.TabIndex = 16;
            this.slowmotion.Text = "Slow Motion";
            this.slowmotion.UseVisualStyleBackColor = true;
            // 
            // textBoxDelay
            // 
            this.textBoxDelay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxDelay.Location = new System.Drawing.Point(85, 87);
            this.textBoxDelay.MaxLength = 4;
            this.textBoxDelay.Name = "textBoxDelay";
            this.textBoxDelay.Size = new System.Drawing.Size(54, 20);
            this.textBoxDelay.TabIndex = 15;
            this.textBoxDelay.Text = "1000";
            this.textBoxDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxDelay.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxDelay_Validating);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.cancelCapture, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.startCapture, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 41);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(362, 29);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // cancelCapture
            // 
            this.cancelCapture.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cancelCapture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.cancelCapture.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
            this.cancelCapture.FlatAppearance.BorderSize = 4;
            this.cancelCapture.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cancelCapture.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkRed;
            this.cancelCapture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelCapture.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cancelCapture.ForeColor = System.Drawing.Color.White;
            this.cancelCapture.Location = new System.Drawing.Point(184, 4);
            this.cancelCapture.Name = "cancelCapture";
            this.cancelCapture.Size = new System.Drawing.Size(174, 21);
            this.cancelCapture.TabIndex = 0;
            this.cancelCapture.Text = "Cancel";
            this.cancelCapture.UseVisualStyleBackColor = false;
            this.cancelCapture.Click += new System.EventHandler(this.cancelCapture_Click);
            // 
            // startCapture
            // 
            this.startCapture.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startCapture.BackColor = System.Drawing.Color.SeaGreen;
            this.startCapture.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.startCapture.FlatAppearance.BorderSize = 4;
            this.startCapture.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGreen;
            this.startCapture.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
            this.startCapture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startCapture.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.startCapture.ForeColor = System.Drawing.Color.White;
            this.startCapture.Location = new System.Drawing.Point(4, 4);
            this.startCapture.Name = "startCapture";
            this.startCapture.Size = new System.Drawing.Size(173, 21);
            this.startCapture.TabIndex = 1;
            this.startCapture.Text = "Start Live Capture";
            this.startCapture.UseVisualStyleBackColor = false;
            this.startCapture.Click += new System.EventHandler(this.startCapture_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.startPlayback, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.cancelPlayback, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 394);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(362, 29);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // startPlayback
            // 
            this.startPlayback.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startPlayback.BackColor = System.Drawing.Color.SeaGreen;
            this.startPlayback.FlatAppearance.BorderColor = System.Drawing.Color.DarkGreen;
            this.startPlayback.FlatAppearance.BorderSize = 4;
            this.startPlayback.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGreen;
            this.startPlayback.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
            this.startPlayback.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startPlayback.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.startPlayback.ForeColor = System.Drawing.Color.White;
            this.startPlayback.Location = new System.Drawing.Point(3, 3);
            this.startPlayback.Name = "startPlayback";
            this.startPlayback.Size = new System.Drawing.Size(173, 23);
            this.startPlayback.TabIndex = 2;
            this.startPlayback.Text = "Start Replay";
            this.startPlayback.UseVisualStyleBackColor = false;
            this.startPlayback.Click += new System.EventHandler(this.startPlayback_Click);
            // 
            // cancelPlayback
            // 
            this.cancelPlayback.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cancelPlayback.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.cancelPlayback.FlatAppearance.BorderColor = System.Drawing.Color.Firebrick;
            this.cancelPlayback.FlatAppearance.BorderSize = 4;
            this.cancelPlayback.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cancelPlayback.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkRed;
            this.cancelPlayback.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelPlayback.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cancelPlayback.ForeColor = System.Drawing.Color.White;
            this.cancelPlayback.Location = new System.Drawing.Point(183, 3);
            this.cancelPlayback.Name = "cancelPlayback";
            this.cancelPlayback.Size = new System.Drawing.Size(174, 23);
            this.cancelPlayback.TabIndex = 0;
            this.cancelPlayback.Text = "Cancel";
            this.cancelPlayback.UseVisualStyleBackColor = false;
            this.cancelPlayback.Click += new System.EventHandler(this.cancelPlayback_Click);
            // 
            // LoadingScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 428);
            this.Controls.Add(this.tableLayoutPanel5);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic) 
                | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = global::PuttVis3D.Properties.Resources.SAMlogo;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximumSize = new System.Drawing.Size(384, 600);
            this.MinimumSize = new System.Drawing.Size(384, 440);
            this.Name = "LoadingScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Start a new stroke video play back / capture operation";
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.pnlPlayback.ResumeLayout(false);
            this.pnlPlayback.PerformLayout();
            this.gboxRefPlayback.ResumeLayout(false);
            this.gboxRefPlayback.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picBoxLogo;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label label_start;
        private System.Windows.Forms.Label label_end;
        private System.Windows.Forms.CheckBox chkBoxRefPlayback;
        private System.Windows.Forms.Panel pnlPlayback;
        private System.Windows.Forms.TextBox textBoxDelay;
        private System.Windows.Forms.Label label_delay;
        private System.Windows.Forms.Label label_label;
        private System.Windows.Forms.RadioButton normal;
        private System.Windows.Forms.RadioButton fastforward;
        private System.Windows.Forms.RadioButton slowmotion;
        private System.Windows.Forms.Label label_others;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox gboxRefPlayback;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button cancelCapture;
        private System.Windows.Forms.Button startCapture;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button startPlayback;
        private System.Windows.Forms.Button cancelPlayback;
    }
}
