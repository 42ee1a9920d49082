namespace PuttVis3D
{
    partial class MainWindow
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.showImpactIndex = new System.Windows.Forms.Button();
            this.mogrePanel = new System.Windows.Forms.Panel();
            this.renderPanel = new System.Windows.Forms.Panel();
            this.sidePanelWrapper = new System.Windows.Forms.Panel();
            this.sidePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxStroke = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPuttInfo1 = new System.Windows.Forms.Button();
            this.selectStroke = new System.Windows.Forms.ComboBox();
            this.buttonListFavoritesPrimary = new System.Windows.Forms.Button();
            this.labelPrimaryName = new System.Windows.Forms.Label();
            this.buttonAddPrimaryToFavorites = new System.Windows.Forms.Button();
            this.groupBoxComparison = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSecondaryName = new System.Windows.Forms.Label();
            this.buttonListFavoritesSecondary = new System.Windows.Forms.Button();
            this.selectStroke2 = new System.Windows.Forms.ComboBox();
            this.buttonUnloadXml2 = new System.Windows.Forms.Button();
            this.groupBoxProfile = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.profilesComboBox = new System.Windows.Forms.ComboBox();
            this.groupBoxViewAngleButtons = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonToToe = new System.Windows.Forms.Button();
            this.buttonToHeel = new System.Windows.Forms.Button();
            this.buttonFromHole = new System.Windows.Forms.Button();
            this.buttonToHole = new System.Windows.Forms.Button();
            this.buttonFromTop = new System.Windows.Forms.Button();
            this.imageListView = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxVisualize = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.showXzPlane = new System.Windows.Forms.CheckBox();
            this.showYzPlane = new System.Windows.Forms.CheckBox();
            this.showSwingPlane = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.showMovementPath = new System.Windows.Forms.CheckBox();
            this.showFaceAngle = new System.Windows.Forms.CheckBox();
            this.showImpactSpot = new System.Windows.Forms.CheckBox();
            this.showShaftLines = new System.Windows.Forms.CheckBox();
            this.labelSecondStroke = new System.Windows.Forms.Label();
            this.showMovementPath2 = new System.Windows.Forms.CheckBox();
            this.showBackswingEndIndex = new System.Windows.Forms.Button();
            this.showStartIndex = new System.Windows.Forms.Button();
            this.playControl = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelGolfParameters = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonSelectParameter = new System.Windows.Forms.Button();
            this.selectedParameter1 = new System.Windows.Forms.Label();
            this.face1 = new System.Windows.Forms.Label();
            this.path1 = new System.Windows.Forms.Label();
            this.face2 = new System.Windows.Forms.Label();
            this.path2 = new System.Windows.Forms.Label();
            this.selectedParameter2 = new System.Windows.Forms.Label();
            this.tableLayoutPanelTimeBar = new System.Windows.Forms.TableLayoutPanel();
            this.currentTime = new System.Windows.Forms.Label();
            this.timeBar = new PuttVis3D.TimeBar();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelMisc = new System.Windows.Forms.FlowLayoutPanel();
            this.screenshot = new System.Windows.Forms.Button();
            this.recordScreen = new System.Windows.Forms.Button();
            this.imageListRecording = new System.Windows.Forms.ImageList(this.components);
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.flowLayoutPanelMarkers = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.showEndIndex = new System.Windows.Forms.Button();
            this.flowLayoutPanelPlay = new System.Windows.Forms.FlowLayoutPanel();
            this.playPause = new System.Windows.Forms.Button();
            this.autoLoop = new System.Windows.Forms.CheckBox();
            this.replaySpeedSlider = new PuttVis3D.ReplaySpeedSlider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStripSelectParameters = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.riseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.faceToPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shaftLoftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shaftLieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.heightOverGroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotationRateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.speedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.animationTimer = new System.Windows.Forms.Timer(this.components);
            this.mogrePanel.SuspendLayout();
            this.sidePanelWrapper.SuspendLayout();
            this.sidePanel.SuspendLayout();
            this.groupBoxStroke.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBoxComparison.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBoxProfile.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.groupBoxViewAngleButtons.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxVisualize.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.playControl.SuspendLayout();
            this.tableLayoutPanelGolfParameters.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanelTimeBar.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.flowLayoutPanelMisc.SuspendLayout();
            this.flowLayoutPanelMarkers.SuspendLayout();
            this.flowLayoutPanelPlay.SuspendLayout();
            this.contextMenuStripSelectParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // showImpactIndex
            // 
            this.showImpactIndex.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.showImpactIndex.AutoSize = true;
            this.showImpactIndex.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.showImpactIndex.Location = new System.Drawing.Point(227, 1);
            this.showImpactIndex.Margin = new System.Windows.Forms.Padding(1);
            this.showImpactIndex.Name = "showImpactIndex";
            this.showImpactIndex.Padding = new System.Windows.Forms.Padding(5);
            this.showImpactIndex.Size = new System.Drawing.Size(64, 35);
            this.showImpactIndex.TabIndex = 1;
            this.showImpactIndex.Text = "Impact";
            this.toolTip1.SetToolTip(this.showImpactIndex, "Jump to impact marker.");
            this.showImpactIndex.UseVisualStyleBackColor = true;
            this.showImpactIndex.Click += new System.EventHandler(this.showImpactIndex_Click);
            // 
            // mogrePanel
            // 
            this.mogrePanel.BackColor = System.Drawing.Color.Transparent;
            this.mogrePanel.Controls.Add(this.renderPanel);
            this.mogrePanel.Controls.Add(this.sidePanelWrapper);
            this.mogrePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mogrePanel.Location = new System.Drawing.Point(0, 0);
            this.mogrePanel.Name = "mogrePanel";
            this.mogrePanel.Size = new System.Drawing.Size(1010, 335);
            this.mogrePanel.TabIndex = 0;
            // 
            // renderPanel
            // 
            this.renderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.renderPanel.Location = new System.Drawing.Point(132, 0);
            this.renderPanel.Name = "renderPanel";
            this.renderPanel.Size = new System.Drawing.Size(878, 335);
            this.renderPanel.TabIndex = 1;
            this.renderPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.renderPanel_MouseDown);
            this.renderPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.renderPanel_MouseMove);
            this.renderPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.renderPanel_MouseUp);
            // 
            // sidePanelWrapper
            // 
            this.sidePanelWrapper.AutoSize = true;
            this.sidePanelWrapper.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sidePanelWrapper.Controls.Add(this.sidePanel);
            this.sidePanelWrapper.Dock = System.Windows.Forms.DockStyle.Left;
            this.sidePanelWrapper.Location = new System.Drawing.Point(0, 0);
            this.sidePanelWrapper.Margin = new System.Windows.Forms.Padding(0);
            this.sidePanelWrapper.Name = "sidePanelWrapper";
            this.sidePanelWrapper.Size = new System.Drawing.Size(132, 335);
            this.sidePanelWrapper.TabIndex = 0;
            this.sidePanelWrapper.Layout += new System.Windows.Forms.LayoutEventHandler(this.sidePanelWrapper_Layout);
            // 
            // sidePanel
            // 
            this.sidePanel.AutoScroll = true;
            this.sidePanel.AutoSize = true;
            this.sidePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.sidePanel.Controls.Add(this.groupBoxStroke);
            this.sidePanel.Controls.Add(this.groupBoxComparison);
            this.sidePanel.Controls.Add(this.groupBoxProfile);
            this.sidePanel.Controls.Add(this.groupBoxViewAngleButtons);
            this.sidePanel.Controls.Add(this.groupBoxVisualize);
            this.sidePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sidePanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.sidePanel.Location = new System.Drawing.Point(0, 0);
            this.sidePanel.Margin = new System.Windows.Forms.Padding(0);
            this.sidePanel.Name = "sidePanel";
            this.sidePanel.Size = new System.Drawing.Size(132, 335);
            this.sidePanel.TabIndex = 1;
            this.sidePanel.WrapContents = false;
            // 
            // groupBoxStroke
            // 
            this.groupBoxStroke.AutoSize = true;
            this.groupBoxStroke.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxStroke.Controls.Add(this.tableLayoutPanel4);
            this.groupBoxStroke.Location = new System.Drawing.Point(3, 3);
            this.groupBoxStroke.Name = "groupBoxStroke";
            this.groupBoxStroke.Size = new System.Drawing.Size(126, 97);
            this.groupBoxStroke.TabIndex = 15;
            this.groupBoxStroke.TabStop = false;
            this.groupBoxStroke.Text = "Measurement:";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.Controls.Add(this.buttonPuttInfo1, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.selectStroke, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.buttonListFavoritesPrimary, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelPrimaryName, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.buttonAddPrimaryToFavorites, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(120, 78);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // buttonPuttInfo1
            // 
            this.buttonPuttInfo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPuttInfo1.Image = global::PuttVis3D.Properties.Resources.info;
            this.buttonPuttInfo1.Location = new System.Drawing.Point(85, 3);
            this.buttonPuttInfo1.Name = "buttonPuttInfo1";
            this.buttonPuttInfo1.Size = new System.Drawing.Size(32, 32);
            this.buttonPuttInfo1.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonPuttInfo1, "Show detailed information about actual data set");
            this.buttonPuttInfo1.UseVisualStyleBackColor = true;
            this.buttonPuttInfo1.Click += new System.EventHandler(this.buttonPuttInfo1_Click);
            // 
            // selectStroke
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.selectStroke, 3);
            this.selectStroke.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectStroke.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectStroke.Enabled = false;
            this.selectStroke.FormattingEnabled = true;
            this.selectStroke.Location = new System.Drawing.Point(3, 54);
            this.selectStroke.Name = "selectStroke";
            this.selectStroke.Size = new System.Drawing.Size(114, 21);
            this.selectStroke.TabIndex = 2;
            this.selectStroke.SelectedIndexChanged += new System.EventHandler(this.selectStroke_SelectedIndexChanged);
            // 
            // buttonListFavoritesPrimary
            // 
            this.buttonListFavoritesPrimary.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonListFavoritesPrimary.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonListFavoritesPrimary.Image = global::PuttVis3D.Properties.Resources.favorites_open;
            this.buttonListFavoritesPrimary.Location = new System.Drawing.Point(2, 3);
            this.buttonListFavoritesPrimary.Margin = new System.Windows.Forms.Padding(2);
            this.buttonListFavoritesPrimary.Name = "buttonListFavoritesPrimary";
            this.buttonListFavoritesPrimary.Size = new System.Drawing.Size(32, 32);
            this.buttonListFavoritesPrimary.TabIndex = 4;
            this.toolTip1.SetToolTip(this.buttonListFavoritesPrimary, "Load data from favorites");
            this.buttonListFavoritesPrimary.UseVisualStyleBackColor = true;
            this.buttonListFavoritesPrimary.Click += new System.EventHandler(this.buttonListFavoritesPrimary_Click);
            // 
            // labelPrimaryName
            // 
            this.labelPrimaryName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPrimaryName.AutoSize = true;
            this.tableLayoutPanel4.SetColumnSpan(this.labelPrimaryName, 3);
            this.labelPrimaryName.Location = new System.Drawing.Point(2, 38);
            this.labelPrimaryName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelPrimaryName.MaximumSize = new System.Drawing.Size(112, 0);
            this.labelPrimaryName.Name = "labelPrimaryName";
            this.labelPrimaryName.Size = new System.Drawing.Size(41, 13);
            this.labelPrimaryName.TabIndex = 5;
            this.labelPrimaryName.Text = "[Name]";
            this.labelPrimaryName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonAddPrimaryToFavorites
            // 
            this.buttonAddPrimaryToFavorites.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonAddPrimaryToFavorites.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonAddPrimaryToFavorites.Image = global::PuttVis3D.Properties.Resources.favorites_add;
            this.buttonAddPrimaryToFavorites.Location = new System.Drawing.Point(37, 3);
            this.buttonAddPrimaryToFavorites.Margin = new System.Windows.Forms.Padding(1);
            this.buttonAddPrimaryToFavorites.Name = "buttonAddPrimaryToFavorites";
            this.buttonAddPrimaryToFavorites.Size = new System.Drawing.Size(32, 32);
            this.buttonAddPrimaryToFavorites.TabIndex = 3;
            this.toolTip1.SetToolTip(this.buttonAddPrimaryToFavorites, "Add actual data to favorites");
            this.buttonAddPrimaryToFavorites.UseVisualStyleBackColor = true;
            this.buttonAddPrimaryToFavorites.Click += new System.EventHandler(this.buttonAddPrimaryToFavorites_Click);
            // 
            // groupBoxComparison
            // 
            this.groupBoxComparison.AutoSize = true;
            this.groupBoxComparison.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxComparison.Controls.Add(this.tableLayoutPanel5);
            this.groupBoxComparison.Location = new System.Drawing.Point(3, 106);
            this.groupBoxComparison.Name = "groupBoxComparison";
            this.groupBoxComparison.Size = new System.Drawing.Size(126, 95);
            this.groupBoxComparison.TabIndex = 16;
            this.groupBoxComparison.TabStop = false;
            this.groupBoxComparison.Text = "Comparison:";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.labelSecondaryName, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.buttonListFavoritesSecondary, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.selectStroke2, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.buttonUnloadXml2, 1, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(120, 76);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // labelSecondaryName
            // 
            this.labelSecondaryName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSecondaryName.AutoSize = true;
            this.tableLayoutPanel5.SetColumnSpan(this.labelSecondaryName, 2);
            this.labelSecondaryName.Location = new System.Drawing.Point(2, 36);
            this.labelSecondaryName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelSecondaryName.MaximumSize = new System.Drawing.Size(112, 0);
            this.labelSecondaryName.Name = "labelSecondaryName";
            this.labelSecondaryName.Size = new System.Drawing.Size(41, 13);
            this.labelSecondaryName.TabIndex = 6;
            this.labelSecondaryName.Text = "[Name]";
            this.labelSecondaryName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonListFavoritesSecondary
            // 
            this.buttonListFavoritesSecondary.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonListFavoritesSecondary.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonListFavoritesSecondary.Image = global::PuttVis3D.Properties.Resources.favorites_open;
            this.buttonListFavoritesSecondary.Location = new System.Drawing.Point(2, 2);
            this.buttonListFavoritesSecondary.Margin = new System.Windows.Forms.Padding(2);
            this.buttonListFavoritesSecondary.Name = "buttonListFavoritesSecondary";
            this.buttonListFavoritesSecondary.Size = new System.Drawing.Size(32, 32);
            this.buttonListFavoritesSecondary.TabIndex = 5;
            this.toolTip1.SetToolTip(this.buttonListFavoritesSecondary, "Load comparison data from favorites");
            this.buttonListFavoritesSecondary.UseVisualStyleBackColor = true;
            this.buttonListFavoritesSecondary.Click += new System.EventHandler(this.buttonListFavoritesSecondary_Click);
            // 
            // selectStroke2
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.selectStroke2, 2);
            this.selectStroke2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectStroke2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectStroke2.FormattingEnabled = true;
            this.selectStroke2.Location = new System.Drawing.Point(3, 52);
            this.selectStroke2.Name = "selectStroke2";
            this.selectStroke2.Size = new System.Drawing.Size(114, 21);
            this.selectStroke2.TabIndex = 3;
            this.selectStroke2.SelectedIndexChanged += new System.EventHandler(this.selectStroke2_SelectedIndexChanged);
            // 
            // buttonUnloadXml2
            // 
            this.buttonUnloadXml2.AutoSize = true;
            this.buttonUnloadXml2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonUnloadXml2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonUnloadXml2.Location = new System.Drawing.Point(39, 3);
            this.buttonUnloadXml2.Name = "buttonUnloadXml2";
            this.buttonUnloadXml2.Size = new System.Drawing.Size(78, 30);
            this.buttonUnloadXml2.TabIndex = 4;
            this.buttonUnloadXml2.Text = "Unload";
            this.toolTip1.SetToolTip(this.buttonUnloadXml2, "Unload comparison data");
            this.buttonUnloadXml2.UseVisualStyleBackColor = true;
            this.buttonUnloadXml2.Click += new System.EventHandler(this.buttonUnloadXml2_Click);
            // 
            // groupBoxProfile
            // 
            this.groupBoxProfile.AutoSize = true;
            this.groupBoxProfile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxProfile.Controls.Add(this.flowLayoutPanel2);
            this.groupBoxProfile.Location = new System.Drawing.Point(3, 207);
            this.groupBoxProfile.Name = "groupBoxProfile";
            this.groupBoxProfile.Size = new System.Drawing.Size(126, 46);
            this.groupBoxProfile.TabIndex = 17;
            this.groupBoxProfile.TabStop = false;
            this.groupBoxProfile.Text = "View profiles:";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.profilesComboBox);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(120, 27);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // profilesComboBox
            // 
            this.profilesComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profilesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.profilesComboBox.FormattingEnabled = true;
            this.profilesComboBox.Location = new System.Drawing.Point(3, 3);
            this.profilesComboBox.MinimumSize = new System.Drawing.Size(114, 0);
            this.profilesComboBox.Name = "profilesComboBox";
            this.profilesComboBox.Size = new System.Drawing.Size(114, 21);
            this.profilesComboBox.TabIndex = 2;
            this.profilesComboBox.SelectedIndexChanged += new System.EventHandler(this.profilesComboBox_SelectedIndexChanged);
            // 
            // groupBoxViewAngleButtons
            // 
            this.groupBoxViewAngleButtons.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxViewAngleButtons.Location = new System.Drawing.Point(3, 259);
            this.groupBoxViewAngleButtons.Name = "groupBoxViewAngleButtons";
            this.groupBoxViewAngleButtons.Size = new System.Drawing.Size(126, 140);
            this.groupBoxViewAngleButtons.TabIndex = 20;
            this.groupBoxViewAngleButtons.TabStop = false;
            this.groupBoxViewAngleButtons.Text = "View:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.4F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel1.Controls.Add(this.buttonToToe, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonToHeel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonFromHole, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonToHole, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonFromTop, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.4F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(120, 121);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // buttonToToe
            // 
            this.buttonToToe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonToToe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToToe.Image = global::PuttVis3D.Properties.Resources.arrow_down;
            this.buttonToToe.Location = new System.Drawing.Point(41, 2);
            this.buttonToToe.Margin = new System.Windows.Forms.Padding(2);
            this.buttonToToe.Name = "buttonToToe";
            this.buttonToToe.Size = new System.Drawing.Size(36, 36);
            this.buttonToToe.TabIndex = 0;
            this.toolTip1.SetToolTip(this.buttonToToe, "side view (front)");
            this.buttonToToe.UseVisualStyleBackColor = true;
            this.buttonToToe.Click += new System.EventHandler(this.buttonToToe_Click);
            // 
            // buttonToHeel
            // 
            this.buttonToHeel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonToHeel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToHeel.Image = global::PuttVis3D.Properties.Resources.arrow_up;
            this.buttonToHeel.Location = new System.Drawing.Point(41, 82);
            this.buttonToHeel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonToHeel.Name = "buttonToHeel";
            this.buttonToHeel.Size = new System.Drawing.Size(36, 37);
            this.buttonToHeel.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonToHeel, "side view (back)");
            this.buttonToHeel.UseVisualStyleBackColor = true;
            this.buttonToHeel.Click += new System.EventHandler(this.buttonToHeel_Click);
            // 
            // buttonFromHole
            // 
            this.buttonFromHole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonFromHole.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFromHole.Image = global::PuttVis3D.Properties.Resources.arrow_right;
            this.buttonFromHole.Location = new System.Drawing.Point(2, 42);
            this.buttonFromHole.Margin = new System.Windows.Forms.Padding(2);
            this.buttonFromHole.Name = "buttonFromHole";
            this.buttonFromHole.Size = new System.Drawing.Size(35, 36);
            this.buttonFromHole.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonFromHole, "view from hole");
            this.buttonFromHole.UseVisualStyleBackColor = true;
            this.buttonFromHole.Click += new System.EventHandler(this.buttonFromHole_Click);
            // 
            // buttonToHole
            // 
            this.buttonToHole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonToHole.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToHole.Image = global::PuttVis3D.Properties.Resources.arrow_left;
            this.buttonToHole.Location = new System.Drawing.Point(81, 42);
            this.buttonToHole.Margin = new System.Windows.Forms.Padding(2);
            this.buttonToHole.Name = "buttonToHole";
            this.buttonToHole.Size = new System.Drawing.Size(37, 36);
            this.buttonToHole.TabIndex = 3;
            this.toolTip1.SetToolTip(this.buttonToHole, "view to hole");
            this.buttonToHole.UseVisualStyleBackColor = true;
            this.buttonToHole.Click += new System.EventHandler(this.buttonToHole_Click);
            // 
            // buttonFromTop
            // 
            this.buttonFromTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonFromTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFromTop.ImageIndex = 0;
            this.buttonFromTop.ImageList = this.imageListView;
            this.buttonFromTop.Location = new System.Drawing.Point(41, 42);
            this.buttonFromTop.Margin = new System.Windows.Forms.Padding(2);
            this.buttonFromTop.Name = "buttonFromTop";
            this.buttonFromTop.Size = new System.Drawing.Size(36, 36);
            this.buttonFromTop.TabIndex = 4;
            this.toolTip1.SetToolTip(this.buttonFromTop, "view from top");
            this.buttonFromTop.UseVisualStyleBackColor = true;
            this.buttonFromTop.Click += new System.EventHandler(this.buttonFromTop_Click);
            // 
            // imageListView
            // 
            this.imageListView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListView.ImageStream")));
            this.imageListView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListView.Images.SetKeyName(0, "putter-top.png");
            this.imageListView.Images.SetKeyName(1, "putter-top-left.png");
            // 
            // groupBoxVisualize
            // 
            this.groupBoxVisualize.AutoSize = true;
            this.groupBoxVisualize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxVisualize.Controls.Add(this.flowLayoutPanel6);
            this.groupBoxVisualize.Location = new System.Drawing.Point(3, 405);
            this.groupBoxVisualize.Name = "groupBoxVisualize";
            this.groupBoxVisualize.Size = new System.Drawing.Size(112, 229);
            this.groupBoxVisualize.TabIndex = 14;
            this.groupBoxVisualize.TabStop = false;
            this.groupBoxVisualize.Text = "View options:";
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.AutoSize = true;
            this.flowLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel6.Controls.Add(this.showXzPlane);
            this.flowLayoutPanel6.Controls.Add(this.showYzPlane);
            this.flowLayoutPanel6.Controls.Add(this.showSwingPlane);
            this.flowLayoutPanel6.Controls.Add(this.label1);
            this.flowLayoutPanel6.Controls.Add(this.showMovementPath);
            this.flowLayoutPanel6.Controls.Add(this.showFaceAngle);
            this.flowLayoutPanel6.Controls.Add(this.showImpactSpot);
            this.flowLayoutPanel6.Controls.Add(this.showShaftLines);
            this.flowLayoutPanel6.Controls.Add(this.labelSecondStroke);
            this.flowLayoutPanel6.Controls.Add(this.showMovementPath2);
            this.flowLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel6.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel6.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Size = new System.Drawing.Size(106, 210);
            this.flowLayoutPanel6.TabIndex = 0;
            this.flowLayoutPanel6.WrapContents = false;
            // 
            // showXzPlane
            // 
            this.showXzPlane.AutoSize = true;
            this.showXzPlane.Location = new System.Drawing.Point(3, 3);
            this.showXzPlane.Name = "showXzPlane";
            this.showXzPlane.Size = new System.Drawing.Size(76, 17);
            this.showXzPlane.TabIndex = 12;
            this.showXzPlane.Text = "Plane (XZ)";
            this.toolTip1.SetToolTip(this.showXzPlane, "Show \"down the line\" plane");
            this.showXzPlane.UseVisualStyleBackColor = true;
            // 
            // showYzPlane
            // 
            this.showYzPlane.AutoSize = true;
            this.showYzPlane.Location = new System.Drawing.Point(3, 26);
            this.showYzPlane.Name = "showYzPlane";
            this.showYzPlane.Size = new System.Drawing.Size(76, 17);
            this.showYzPlane.TabIndex = 13;
            this.showYzPlane.Text = "Plane (YZ)";
            this.toolTip1.SetToolTip(this.showYzPlane, "Show \"zero face angle\" plane");
            this.showYzPlane.UseVisualStyleBackColor = true;
            // 
            // showSwingPlane
            // 
            this.showSwingPlane.AutoSize = true;
            this.showSwingPlane.Location = new System.Drawing.Point(3, 49);
            this.showSwingPlane.Name = "showSwingPlane";
            this.showSwingPlane.Size = new System.Drawing.Size(80, 17);
            this.showSwingPlane.TabIndex = 19;
            this.showSwingPlane.Text = "Shaft plane";
            this.showSwingPlane.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "First stroke:";
            // 
            // showMovementPath
            // 
            this.showMovementPath.AutoSize = true;
            this.showMovementPath.Location = new System.Drawing.Point(3, 85);
            this.showMovementPath.Name = "showMovementPath";
            this.showMovementPath.Size = new System.Drawing.Size(100, 17);
            this.showMovementPath.TabIndex = 11;
            this.showMovementPath.Text = "Movement path";
            this.toolTip1.SetToolTip(this.showMovementPath, "toggle display of putter movement path");
            this.showMovementPath.UseVisualStyleBackColor = true;
            // 
            // showFaceAngle
            // 
            this.showFaceAngle.AutoSize = true;
            this.showFaceAngle.Location = new System.Drawing.Point(3, 108);
            this.showFaceAngle.Name = "showFaceAngle";
            this.showFaceAngle.Size = new System.Drawing.Size(84, 17);
            this.showFaceAngle.TabIndex = 10;
            this.showFaceAngle.Text = "Face angles";
            this.toolTip1.SetToolTip(this.showFaceAngle, "display of face angle lines - color will show if face is open relative to path (bl" +
                    "ue=closed / red=open)");
            this.showFaceAngle.UseVisualStyleBackColor = true;
            // 
            // showImpactSpot
            // 
            this.showImpactSpot.AutoSize = true;
            this.showImpactSpot.Location = new System.Drawing.Point(3, 131);
            this.showImpactSpot.Name = "showImpactSpot";
            this.showImpactSpot.Size = new System.Drawing.Size(81, 17);
            this.showImpactSpot.TabIndex = 14;
            this.showImpactSpot.Text = "Impact spot";
            this.showImpactSpot.UseVisualStyleBackColor = true;
            // 
            // showShaftLines
            // 
            this.showShaftLines.AutoSize = true;
            this.showShaftLines.Location = new System.Drawing.Point(3, 154);
            this.showShaftLines.Name = "showShaftLines";
            this.showShaftLines.Size = new System.Drawing.Size(75, 17);
            this.showShaftLines.TabIndex = 18;
            this.showShaftLines.Text = "Shaft lines";
            this.toolTip1.SetToolTip(this.showShaftLines, "display of virtual shaft lines overlay to see the point of intersection");
            this.showShaftLines.UseVisualStyleBackColor = true;
            // 
            // labelSecondStroke
            // 
            this.labelSecondStroke.AutoSize = true;
            this.labelSecondStroke.Location = new System.Drawing.Point(3, 174);
            this.labelSecondStroke.Name = "labelSecondStroke";
            this.labelSecondStroke.Size = new System.Drawing.Size(79, 13);
            this.labelSecondStroke.TabIndex = 16;
            this.labelSecondStroke.Text = "Second stroke:";
            // 
            // showMovementPath2
            // 
            this.showMovementPath2.AutoSize = true;
            this.showMovementPath2.Location = new System.Drawing.Point(3, 190);
            this.showMovementPath2.Name = "showMovementPath2";
            this.showMovementPath2.Size = new System.Drawing.Size(100, 17);
            this.showMovementPath2.TabIndex = 17;
            this.showMovementPath2.Text = "Movement path";
            this.showMovementPath2.UseVisualStyleBackColor = true;
            // 
            // showBackswingEndIndex
            // 
            this.showBackswingEndIndex.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.showBackswingEndIndex.AutoSize = true;
            this.showBackswingEndIndex.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.showBackswingEndIndex.Location = new System.Drawing.Point(115, 1);
            this.showBackswingEndIndex.Margin = new System.Windows.Forms.Padding(1);
            this.showBackswingEndIndex.Name = "showBackswingEndIndex";
            this.showBackswingEndIndex.Padding = new System.Windows.Forms.Padding(5);
            this.showBackswingEndIndex.Size = new System.Drawing.Size(110, 35);
            this.showBackswingEndIndex.TabIndex = 4;
            this.showBackswingEndIndex.Text = "Backswing end";
            this.toolTip1.SetToolTip(this.showBackswingEndIndex, "Jump to backswing end marker.");
            this.showBackswingEndIndex.UseVisualStyleBackColor = true;
            this.showBackswingEndIndex.Click += new System.EventHandler(this.showBackswingEndIndex_Click);
            // 
            // showStartIndex
            // 
            this.showStartIndex.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.showStartIndex.AutoSize = true;
            this.showStartIndex.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.showStartIndex.Location = new System.Drawing.Point(61, 1);
            this.showStartIndex.Margin = new System.Windows.Forms.Padding(1);
            this.showStartIndex.Name = "showStartIndex";
            this.showStartIndex.Padding = new System.Windows.Forms.Padding(5);
            this.showStartIndex.Size = new System.Drawing.Size(52, 35);
            this.showStartIndex.TabIndex = 3;
            this.showStartIndex.Text = "Start";
            this.toolTip1.SetToolTip(this.showStartIndex, "Jump to start marker.");
            this.showStartIndex.UseVisualStyleBackColor = true;
            this.showStartIndex.Click += new System.EventHandler(this.showStartIndex_Click);
            // 
            // playControl
            // 
            this.playControl.AutoSize = true;
            this.playControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.playControl.ColumnCount = 1;
            this.playControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.playControl.Controls.Add(this.tableLayoutPanelGolfParameters, 0, 0);
            this.playControl.Controls.Add(this.tableLayoutPanelTimeBar, 0, 1);
            this.playControl.Controls.Add(this.tableLayoutPanel6, 0, 2);
            this.playControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.playControl.Location = new System.Drawing.Point(0, 335);
            this.playControl.Name = "playControl";
            this.playControl.RowCount = 3;
            this.playControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.playControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.playControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.playControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.playControl.Size = new System.Drawing.Size(1010, 144);
            this.playControl.TabIndex = 0;
            // 
            // tableLayoutPanelGolfParameters
            // 
            this.tableLayoutPanelGolfParameters.ColumnCount = 6;
            this.tableLayoutPanelGolfParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelGolfParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelGolfParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelGolfParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelGolfParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelGolfParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanelGolfParameters.Controls.Add(this.tableLayoutPanel3, 2, 0);
            this.tableLayoutPanelGolfParameters.Controls.Add(this.face1, 0, 0);
            this.tableLayoutPanelGolfParameters.Controls.Add(this.path1, 1, 0);
            this.tableLayoutPanelGolfParameters.Controls.Add(this.face2, 3, 0);
            this.tableLayoutPanelGolfParameters.Controls.Add(this.path2, 4, 0);
            this.tableLayoutPanelGolfParameters.Controls.Add(this.selectedParameter2, 5, 0);
            this.tableLayoutPanelGolfParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGolfParameters.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelGolfParameters.Name = "tableLayoutPanelGolfParameters";
            this.tableLayoutPanelGolfParameters.RowCount = 1;
            this.tableLayoutPanelGolfParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGolfParameters.Size = new System.Drawing.Size(1004, 26);
            this.tableLayoutPanelGolfParameters.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.buttonSelectParameter, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.selectedParameter1, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(334, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(167, 26);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // buttonSelectParameter
            // 
            this.buttonSelectParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectParameter.AutoSize = true;
            this.buttonSelectParameter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSelectParameter.Location = new System.Drawing.Point(138, 0);
            this.buttonSelectParameter.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.buttonSelectParameter.Name = "buttonSelectParameter";
            this.buttonSelectParameter.Size = new System.Drawing.Size(26, 26);
            this.buttonSelectParameter.TabIndex = 0;
            this.buttonSelectParameter.Text = "...";
            this.buttonSelectParameter.UseVisualStyleBackColor = true;
            this.buttonSelectParameter.Click += new System.EventHandler(this.buttonSelectParameter_Click);
            // 
            // selectedParameter1
            // 
            this.selectedParameter1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectedParameter1.AutoEllipsis = true;
            this.selectedParameter1.BackColor = System.Drawing.Color.White;
            this.selectedParameter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.selectedParameter1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectedParameter1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectedParameter1.ForeColor = System.Drawing.Color.Black;
            this.selectedParameter1.Location = new System.Drawing.Point(3, 0);
            this.selectedParameter1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.selectedParameter1.Name = "selectedParameter1";
            this.selectedParameter1.Size = new System.Drawing.Size(135, 26);
            this.selectedParameter1.TabIndex = 2;
            this.selectedParameter1.Text = "Rise";
            this.selectedParameter1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.selectedParameter1, "Value of selected parameter of main stroke");
            // 
            // face1
            // 
            this.face1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.face1.BackColor = System.Drawing.Color.White;
            this.face1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.face1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.face1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.face1.ForeColor = System.Drawing.Color.Black;
            this.face1.Location = new System.Drawing.Point(3, 0);
            this.face1.Name = "face1";
            this.face1.Size = new System.Drawing.Size(161, 26);
            this.face1.TabIndex = 0;
            this.face1.Text = "Face";
            this.face1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.face1, "Face of main stroke");
            // 
            // path1
            // 
            this.path1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.path1.BackColor = System.Drawing.Color.White;
            this.path1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.path1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.path1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.path1.ForeColor = System.Drawing.Color.Black;
            this.path1.Location = new System.Drawing.Point(170, 0);
            this.path1.Name = "path1";
            this.path1.Size = new System.Drawing.Size(161, 26);
            this.path1.TabIndex = 1;
            this.path1.Text = "Path";
            this.path1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.path1, "Path of main stroke");
            // 
            // face2
            // 
            this.face2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.face2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.face2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.face2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.face2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.face2.ForeColor = System.Drawing.Color.Black;
            this.face2.Location = new System.Drawing.Point(504, 0);
            this.face2.Name = "face2";
            this.face2.Size = new System.Drawing.Size(161, 26);
            this.face2.TabIndex = 3;
            this.face2.Text = "Face";
            this.face2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.face2, "Face of comparison stroke");
            // 
            // path2
            // 
            this.path2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.path2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.path2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.path2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.path2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.path2.ForeColor = System.Drawing.Color.Black;
            this.path2.Location = new System.Drawing.Point(671, 0);
            this.path2.Name = "path2";
            this.path2.Size = new System.Drawing.Size(161, 26);
            this.path2.TabIndex = 4;
            this.path2.Text = "Path";
            this.path2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.path2, "Path of comparison stroke");
            // 
            // selectedParameter2
            // 
            this.selectedParameter2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectedParameter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.selectedParameter2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.selectedParameter2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.selectedParameter2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectedParameter2.ForeColor = System.Drawing.Color.Black;
            this.selectedParameter2.Location = new System.Drawing.Point(838, 0);
            this.selectedParameter2.Name = "selectedParameter2";
            this.selectedParameter2.Size = new System.Drawing.Size(163, 26);
            this.selectedParameter2.TabIndex = 5;
            this.selectedParameter2.Text = "Rise";
            this.selectedParameter2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.selectedParameter2, "Value of selected parameter of comparison stroke");
            // 
            // tableLayoutPanelTimeBar
            // 
            this.tableLayoutPanelTimeBar.AutoSize = true;
            this.tableLayoutPanelTimeBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTimeBar.ColumnCount = 2;
            this.tableLayoutPanelTimeBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTimeBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTimeBar.Controls.Add(this.currentTime, 1, 0);
            this.tableLayoutPanelTimeBar.Controls.Add(this.timeBar, 0, 0);
            this.tableLayoutPanelTimeBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTimeBar.Location = new System.Drawing.Point(3, 35);
            this.tableLayoutPanelTimeBar.Name = "tableLayoutPanelTimeBar";
            this.tableLayoutPanelTimeBar.RowCount = 1;
            this.tableLayoutPanelTimeBar.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTimeBar.Size = new System.Drawing.Size(1004, 48);
            this.tableLayoutPanelTimeBar.TabIndex = 1;
            // 
            // currentTime
            // 
            this.currentTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.currentTime.BackColor = System.Drawing.Color.White;
            this.currentTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.currentTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentTime.Location = new System.Drawing.Point(903, 12);
            this.currentTime.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.currentTime.MinimumSize = new System.Drawing.Size(30, 30);
            this.currentTime.Name = "currentTime";
            this.currentTime.Padding = new System.Windows.Forms.Padding(5);
            this.currentTime.Size = new System.Drawing.Size(98, 36);
            this.currentTime.TabIndex = 15;
            this.currentTime.Text = "Time: +0,00 s";
            this.currentTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timeBar
            // 
            this.timeBar.CurrentTime = 5F;
            this.timeBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeBar.Location = new System.Drawing.Point(0, 0);
            this.timeBar.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.timeBar.MinimumSize = new System.Drawing.Size(48, 48);
            this.timeBar.Name = "timeBar";
            this.timeBar.Size = new System.Drawing.Size(894, 48);
            this.timeBar.TabIndex = 2;
            this.timeBar.TimeOffset = 0F;
            this.timeBar.Scroll += new System.EventHandler(this.timeBar_Scroll);
            this.timeBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.timeBar_Mouse);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.flowLayoutPanelMisc, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.flowLayoutPanelMarkers, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.flowLayoutPanelPlay, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 89);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(1004, 52);
            this.tableLayoutPanel6.TabIndex = 1;
            // 
            // flowLayoutPanelMisc
            // 
            this.flowLayoutPanelMisc.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanelMisc.AutoSize = true;
            this.flowLayoutPanelMisc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelMisc.Controls.Add(this.screenshot);
            this.flowLayoutPanelMisc.Controls.Add(this.recordScreen);
            this.flowLayoutPanelMisc.Controls.Add(this.buttonSettings);
            this.flowLayoutPanelMisc.Controls.Add(this.buttonHelp);
            this.flowLayoutPanelMisc.Location = new System.Drawing.Point(817, 4);
            this.flowLayoutPanelMisc.Name = "flowLayoutPanelMisc";
            this.flowLayoutPanelMisc.Size = new System.Drawing.Size(184, 44);
            this.flowLayoutPanelMisc.TabIndex = 2;
            this.flowLayoutPanelMisc.WrapContents = false;
            // 
            // screenshot
            // 
            this.screenshot.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.screenshot.AutoSize = true;
            this.screenshot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.screenshot.Image = global::PuttVis3D.Properties.Resources.screenshot;
            this.screenshot.Location = new System.Drawing.Point(4, 3);
            this.screenshot.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.screenshot.Name = "screenshot";
            this.screenshot.Size = new System.Drawing.Size(38, 38);
            this.screenshot.TabIndex = 23;
            this.toolTip1.SetToolTip(this.screenshot, "Save screenshot as picture");
            this.screenshot.UseVisualStyleBackColor = true;
            this.screenshot.Click += new System.EventHandler(this.screenshot_Click);
            // 
            // recordScreen
            // 
            this.recordScreen.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.recordScreen.AutoSize = true;
            this.recordScreen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.recordScreen.ImageIndex = 0;
            this.recordScreen.ImageList = this.imageListRecording;
            this.recordScreen.Location = new System.Drawing.Point(50, 3);
            this.recordScreen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.recordScreen.Name = "recordScreen";
            this.recordScreen.Size = new System.Drawing.Size(38, 38);
            this.recordScreen.TabIndex = 21;
            this.toolTip1.SetToolTip(this.recordScreen, "Record / Stop session video");
            this.recordScreen.UseVisualStyleBackColor = true;
            this.recordScreen.Click += new System.EventHandler(this.recordScreen_Click);
            // 
            // imageListRecording
            // 
            this.imageListRecording.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListRecording.ImageStream")));
            this.imageListRecording.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListRecording.Images.SetKeyName(0, "videocam.png");
            this.imageListRecording.Images.SetKeyName(1, "recordIcon.png");
            this.imageListRecording.Images.SetKeyName(2, "stopRecordingIconInvisible.png");
            // 
            // buttonSettings
            // 
            this.buttonSettings.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonSettings.AutoSize = true;
            this.buttonSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonSettings.Image = global::PuttVis3D.Properties.Resources.settingsIcon;
            this.buttonSettings.Location = new System.Drawing.Point(96, 3);
            this.buttonSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(38, 38);
            this.buttonSettings.TabIndex = 22;
            this.toolTip1.SetToolTip(this.buttonSettings, "Open Settings");
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonHelp.AutoSize = true;
            this.buttonHelp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonHelp.Image = global::PuttVis3D.Properties.Resources.helpIcon;
            this.buttonHelp.Location = new System.Drawing.Point(142, 3);
            this.buttonHelp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(38, 38);
            this.buttonHelp.TabIndex = 24;
            this.toolTip1.SetToolTip(this.buttonHelp, "Open Help [F1]");
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // flowLayoutPanelMarkers
            // 
            this.flowLayoutPanelMarkers.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanelMarkers.AutoSize = true;
            this.flowLayoutPanelMarkers.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelMarkers.Controls.Add(this.label3);
            this.flowLayoutPanelMarkers.Controls.Add(this.showStartIndex);
            this.flowLayoutPanelMarkers.Controls.Add(this.showBackswingEndIndex);
            this.flowLayoutPanelMarkers.Controls.Add(this.showImpactIndex);
            this.flowLayoutPanelMarkers.Controls.Add(this.showEndIndex);
            this.flowLayoutPanelMarkers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flowLayoutPanelMarkers.Location = new System.Drawing.Point(336, 7);
            this.flowLayoutPanelMarkers.Name = "flowLayoutPanelMarkers";
            this.flowLayoutPanelMarkers.Size = new System.Drawing.Size(343, 37);
            this.flowLayoutPanelMarkers.TabIndex = 2;
            this.flowLayoutPanelMarkers.WrapContents = false;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 15);
            this.label3.TabIndex = 19;
            this.label3.Text = "Jump to:";
            // 
            // showEndIndex
            // 
            this.showEndIndex.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.showEndIndex.AutoSize = true;
            this.showEndIndex.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.showEndIndex.Location = new System.Drawing.Point(293, 1);
            this.showEndIndex.Margin = new System.Windows.Forms.Padding(1);
            this.showEndIndex.Name = "showEndIndex";
            this.showEndIndex.Padding = new System.Windows.Forms.Padding(5);
            this.showEndIndex.Size = new System.Drawing.Size(49, 35);
            this.showEndIndex.TabIndex = 11;
            this.showEndIndex.Text = "End";
            this.toolTip1.SetToolTip(this.showEndIndex, "Jump to end marker.");
            this.showEndIndex.UseVisualStyleBackColor = true;
            this.showEndIndex.Click += new System.EventHandler(this.showEndIndex_Click);
            // 
            // flowLayoutPanelPlay
            // 
            this.flowLayoutPanelPlay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.flowLayoutPanelPlay.AutoSize = true;
            this.flowLayoutPanelPlay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelPlay.Controls.Add(this.playPause);
            this.flowLayoutPanelPlay.Controls.Add(this.autoLoop);
            this.flowLayoutPanelPlay.Controls.Add(this.replaySpeedSlider);
            this.flowLayoutPanelPlay.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelPlay.Name = "flowLayoutPanelPlay";
            this.flowLayoutPanelPlay.Size = new System.Drawing.Size(196, 46);
            this.flowLayoutPanelPlay.TabIndex = 2;
            this.flowLayoutPanelPlay.WrapContents = false;
            // 
            // playPause
            // 
            this.playPause.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.playPause.AutoSize = true;
            this.playPause.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.playPause.Image = global::PuttVis3D.Properties.Resources.playIcon;
            this.playPause.Location = new System.Drawing.Point(3, 4);
            this.playPause.Name = "playPause";
            this.playPause.Size = new System.Drawing.Size(38, 38);
            this.playPause.TabIndex = 17;
            this.toolTip1.SetToolTip(this.playPause, "Play / Pause");
            this.playPause.UseVisualStyleBackColor = true;
            this.playPause.Click += new System.EventHandler(this.playPause_Click);
            // 
            // autoLoop
            // 
            this.autoLoop.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.autoLoop.Appearance = System.Windows.Forms.Appearance.Button;
            this.autoLoop.AutoSize = true;
            this.autoLoop.Image = global::PuttVis3D.Properties.Resources.auto_loop;
            this.autoLoop.Location = new System.Drawing.Point(47, 4);
            this.autoLoop.Name = "autoLoop";
            this.autoLoop.Size = new System.Drawing.Size(38, 38);
            this.autoLoop.TabIndex = 14;
            this.toolTip1.SetToolTip(this.autoLoop, "Playback loop");
            this.autoLoop.UseVisualStyleBackColor = true;
            // 
            // replaySpeedSlider
            // 
            this.replaySpeedSlider.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.replaySpeedSlider.CurrentPercentage = 25;
            this.replaySpeedSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.replaySpeedSlider.Location = new System.Drawing.Point(92, 4);
            this.replaySpeedSlider.Margin = new System.Windows.Forms.Padding(4);
            this.replaySpeedSlider.Name = "replaySpeedSlider";
            this.replaySpeedSlider.Size = new System.Drawing.Size(100, 38);
            this.replaySpeedSlider.TabIndex = 16;
            this.replaySpeedSlider.CurrentPercentageChanged += new System.EventHandler(this.replaySpeedSlider_CurrentPercentageChanged);
            // 
            // contextMenuStripSelectParameters
            // 
            this.contextMenuStripSelectParameters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.riseToolStripMenuItem,
            this.faceToPathToolStripMenuItem,
            this.shaftLoftToolStripMenuItem,
            this.shaftLieToolStripMenuItem,
            this.heightOverGroundToolStripMenuItem,
            this.rotationRateToolStripMenuItem,
            this.speedToolStripMenuItem});
            this.contextMenuStripSelectParameters.Name = "contextMenuStripSelectParameters";
            this.contextMenuStripSelectParameters.Size = new System.Drawing.Size(143, 158);
            // 
            // riseToolStripMenuItem
            // 
            this.riseToolStripMenuItem.Name = "riseToolStripMenuItem";
            this.riseToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.riseToolStripMenuItem.Text = "Rise";
            this.riseToolStripMenuItem.Click += new System.EventHandler(this.selectedParameterToolStripMenuItem_Click);
            // 
            // faceToPathToolStripMenuItem
            // 
            this.faceToPathToolStripMenuItem.Name = "faceToPathToolStripMenuItem";
            this.faceToPathToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.faceToPathToolStripMenuItem.Text = "Face To Path";
            this.faceToPathToolStripMenuItem.Click += new System.EventHandler(this.selectedParameterToolStripMenuItem_Click);
            // 
            // shaftLoftToolStripMenuItem
            // 
            this.shaftLoftToolStripMenuItem.Name = "shaftLoftToolStripMenuItem";
            this.shaftLoftToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.shaftLoftToolStripMenuItem.Text = "Shaft loft";
            this.shaftLoftToolStripMenuItem.Click += new System.EventHandler(this.selectedParameterToolStripMenuItem_Click);
            // 
            // shaftLieToolStripMenuItem
            // 
            this.shaftLieToolStripMenuItem.Name = "shaftLieToolStripMenuItem";
            this.shaftLieToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.shaftLieToolStripMenuItem.Text = "Shaft lie";
            this.shaftLieToolStripMenuItem.Click += new System.EventHandler(this.selectedParameterToolStripMenuItem_Click);
            // 
            // heightOverGroundToolStripMenuItem
            // 
            this.heightOverGroundToolStripMenuItem.Name = "heightOverGroundToolStripMenuItem";
            this.heightOverGroundToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.heightOverGroundToolStripMenuItem.Text = "Height";
            this.heightOverGroundToolStripMenuItem.Click += new System.EventHandler(this.selectedParameterToolStripMenuItem_Click);
            // 
            // rotationRateToolStripMenuItem
            // 
            this.rotationRateToolStripMenuItem.Name = "rotationRateToolStripMenuItem";
            this.rotationRateToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.rotationRateToolStripMenuItem.Text = "Rotation rate";
            this.rotationRateToolStripMenuItem.Click += new System.EventHandler(this.selectedParameterToolStripMenuItem_Click);
            // 
            // speedToolStripMenuItem
            // 
            this.speedToolStripMenuItem.Name = "speedToolStripMenuItem";
            this.speedToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.speedToolStripMenuItem.Text = "Speed";
            this.speedToolStripMenuItem.Click += new System.EventHandler(this.selectedParameterToolStripMenuItem_Click);
            // 
            // animationTimer
            // 
            this.animationTimer.Interval = 750;
            this.animationTimer.Tick += new System.EventHandler(this.animationTimer_Tick);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1010, 479);
            this.Controls.Add(this.mogrePanel);
            this.Controls.Add(this.playControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(738, 474);
            this.Name = "MainWindow";
            this.Text = "MITARIX 3D-Putt";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.ResizeBegin += new System.EventHandler(this.MainWindow_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.MainWindow_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainWindow_KeyDown);
            this.Resize += new System.EventHandler(this.MainWindow_Resize);
            this.mogrePanel.ResumeLayout(false);
            this.mogrePanel.PerformLayout();
            this.sidePanelWrapper.ResumeLayout(false);
            this.sidePanelWrapper.PerformLayout();
            this.sidePanel.ResumeLayout(false);
            this.sidePanel.PerformLayout();
            this.groupBoxStroke.ResumeLayout(false);
            this.groupBoxStroke.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBoxComparison.ResumeLayout(false);
            this.groupBoxComparison.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.groupBoxProfile.ResumeLayout(false);
            this.groupBoxProfile.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.groupBoxViewAngleButtons.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxVisualize.ResumeLayout(false);
            this.groupBoxVisualize.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.playControl.ResumeLayout(false);
            this.playControl.PerformLayout();
            this.tableLayoutPanelGolfParameters.ResumeLayout(false);
            this.tableLayoutPanelGolfParameters.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanelTimeBar.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.flowLayoutPanelMisc.ResumeLayout(false);
            this.flowLayoutPanelMisc.PerformLayout();
            this.flowLayoutPanelMarkers.ResumeLayout(false);
            this.flowLayoutPanelMarkers.PerformLayout();
            this.flowLayoutPanelPlay.ResumeLayout(false);
            this.flowLayoutPanelPlay.PerformLayout();
            this.contextMenuStripSelectParameters.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Button showImpactIndex;
        private System.Windows.Forms.Panel mogrePanel;
        private System.Windows.Forms.Button showBackswingEndIndex;
        private System.Windows.Forms.Button showStartIndex;
        private System.Windows.Forms.TableLayoutPanel playControl;
        private System.Windows.Forms.Button showEndIndex;
        private System.Windows.Forms.CheckBox autoLoop;
        private TimeBar timeBar;
        private System.Windows.Forms.Label currentTime;
        private PuttVis3D.ReplaySpeedSlider replaySpeedSlider;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button playPause;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGolfParameters;
        private System.Windows.Forms.Label face1;
        private System.Windows.Forms.Label path1;
        private System.Windows.Forms.Label selectedParameter1;
        private System.Windows.Forms.Label face2;
        private System.Windows.Forms.Label path2;
        private System.Windows.Forms.Label selectedParameter2;
        private System.Windows.Forms.Button recordScreen;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button buttonSelectParameter;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSelectParameters;
        private System.Windows.Forms.ToolStripMenuItem riseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem faceToPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shaftLoftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shaftLieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem heightOverGroundToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotationRateToolStripMenuItem;
        private System.Windows.Forms.Panel sidePanelWrapper;
        private System.Windows.Forms.GroupBox groupBoxVisualize;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.CheckBox showXzPlane;
        private System.Windows.Forms.CheckBox showYzPlane;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox showMovementPath;
        private System.Windows.Forms.CheckBox showFaceAngle;
        private System.Windows.Forms.CheckBox showImpactSpot;
        private System.Windows.Forms.CheckBox showShaftLines;
        private System.Windows.Forms.Label labelSecondStroke;
        private System.Windows.Forms.CheckBox showMovementPath2;
        private System.Windows.Forms.GroupBox groupBoxProfile;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.ComboBox profilesComboBox;
        private System.Windows.Forms.GroupBox groupBoxComparison;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label labelSecondaryName;
        private System.Windows.Forms.Button buttonListFavoritesSecondary;
        private System.Windows.Forms.Button buttonUnloadXml2;
        private System.Windows.Forms.ComboBox selectStroke2;
        private System.Windows.Forms.GroupBox groupBoxStroke;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button buttonAddPrimaryToFavorites;
        private System.Windows.Forms.Button buttonListFavoritesPrimary;
        private System.Windows.Forms.FlowLayoutPanel sidePanel;
        private System.Windows.Forms.Timer animationTimer;
        private System.Windows.Forms.ImageList imageListRecording;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTimeBar;
        private System.Windows.Forms.ToolStripMenuItem speedToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMisc;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMarkers;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPlay;
        private System.Windows.Forms.ComboBox selectStroke;
        private System.Windows.Forms.Label labelPrimaryName;
        private System.Windows.Forms.Button screenshot;
        private System.Windows.Forms.Panel renderPanel;
        private System.Windows.Forms.GroupBox groupBoxViewAngleButtons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonToToe;
        private System.Windows.Forms.Button buttonToHeel;
        private System.Windows.Forms.Button buttonFromHole;
        private System.Windows.Forms.Button buttonToHole;
        private System.Windows.Forms.Button buttonFromTop;
        private System.Windows.Forms.ImageList imageListView;
        private System.Windows.Forms.Button buttonPuttInfo1;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.CheckBox showSwingPlane;
    }
}
