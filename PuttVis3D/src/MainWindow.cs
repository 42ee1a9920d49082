/*
 * The main form loads stroke data sets into a 3D scene and keeps the UI in one of five modes. Data
 * arrives from the file dialog, the favorites dialogs or named-pipe messages. Every path ends in
 * the Load...Strokes methods, which refill the BindingLists behind the two stroke combo boxes and
 * call EnterMode. The combo selection events then pass the chosen stroke to the scene's animation
 * controllers. Run must follow construction: it builds the renderer, scene, bindings and pipe
 * server, enters NoStroke, and blocks in the rendering loop. Playback reaches the labels through
 * data bindings and AnimationProgressChanged; screen recording encodes to a temp file that is
 * moved on stop.
 */
using Microsoft.Expression.Encoder.Devices;
using Microsoft.Expression.Encoder.Live;
using Microsoft.Expression.Encoder.Profiles;
using Mogre;
using PuttVis3D.Data;
using PuttVis3D.Data.Persistence;
using PuttVis3D.GUI;
using PuttVis3D.GUI.Dialogs;
using PuttVis3D.GUI.Settings;
using PuttVis3D.RemoteControl;
using PuttVis3D.RemoteControl.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace PuttVis3D
{
    using StrokeListType = IList<MainWindow.StrokeListItem>;

    public partial class MainWindow : Form
    {
        // -----------------------------------------------DEMO Version------------------------------
        public bool _IsDemo = false;
             
        /// <summary>
        /// Read for thresholds and dialog defaults, and updated on close with window bounds and
        /// replay speed. Nothing in this class writes it to a file.
        /// </summary>
        private readonly Persistence.SettingsFileType settings_;
        /// <summary>
        /// Starting point for NextView. NextView and SelectViewByIndex treat it as an int from 1 to
        /// 5, and each view button overwrites it.
        /// </summary>
        private ViewFrom _currentView = ViewFrom.Top;
        /// <summary>
        /// Only EnterMode assigns this, after its switch has finished, so code run during a mode
        /// change still sees the old mode.
        /// </summary>
        private MainWindow.Mode _currentMode = Mode.NoStroke;

        /// <summary>
        /// Built once by CreateBindings. The same Binding objects are added and removed each time,
        /// so DataBindings.Remove finds exactly what Add inserted.
        /// </summary>
        private Tuple<Control, Binding>[] _listOfControlBindings;
        /// <summary>
        /// Non-null only between MouseDown and MouseUp on the render panel; it is the reference
        /// point for drag deltas.
        /// </summary>
        private Point? _lastMousePoint;

        /// <summary>
        /// These four are created in Run and stay null before it. Any handler that touches _scene
        /// assumes Run has passed this point.
        /// </summary>
        private MogreManager _mogreMgr;
        private MainScene _scene;
        private ProfileController _profileController;
        private OverlayController _overlayController;

        private PuttLabXmlFile firstFile_;
        public PuttLabXmlFile FirstFile
        {
            get { return firstFile_; }
            set
            {
                firstFile_ = value;
                // SetFavoritePrimary also sets this button and the label. Callers therefore set a
                // favorite after assigning FirstFile, so the favorite's state is what remains.
                buttonAddPrimaryToFavorites.Enabled = value != null;
                labelPrimaryName.Text = value == null ? "" : value.DisplayName;
                // The player appears in the title only when the name has at least two characters;
                // a one-letter name gives the plain title.
                if((firstFile_ != null) && (firstFile_.Player != null) && (firstFile_.Player.Length>1 ))
                {
                    if(_IsDemo==true)
                    this.Text = "MITARIX 3D-Putt - Player: " + firstFile_.Player + " (DEMO)";
                    else 
                    this.Text = "MITARIX 3D-Putt - Player: " + firstFile_.Player;    
                }
                else
                {
                    if (_IsDemo == true)
                        this.Text = "MITARIX 3D-Putt (DEMO)";
                    else
                    this.Text = "MITARIX 3D-Putt";
                }
            }
        }

        private PuttLabXmlFile secondFile_;
        /// <summary>
        /// Unlike FirstFile, this setter updates only the name label. Enabling the comparison
        /// controls is left to EnterMode.
        /// </summary>
        public PuttLabXmlFile SecondFile
        {
            get { return secondFile_; }
            set
            {
                secondFile_ = value;
                labelSecondaryName.Text = value == null ? "" : value.DisplayName;
            }
        }
        
        private string _currentProfileName;
        private IEnumerable<PutterModel> _putterModels;
        private PutterModel _selectedPutterModel;

        /// <summary>
        /// These lists are the DataSource of selectStroke and selectStroke2. Clearing or refilling
        /// one can change the combo's selection and raise SelectedIndexChanged.
        /// </summary>
        private readonly StrokeListType _strokeList = new BindingList<StrokeListItem>();
        private readonly StrokeListType _strokeList2 = new BindingList<StrokeListItem>();
        private readonly Favorites favoritesManager_;
        /// <summary>
        /// The item most recently given to AnimationController1. LoadFirstStroke and LoadProfile
        /// store the controller's SelectedRange back into its Selection before switching.
        /// </summary>
        private StrokeListItem _selectedStroke1;
        private StrokeListItem _selectedStroke2;

        /// <summary>
        /// Stays null in demo mode or when creating the server failed. FormClosing checks for null
        /// before unsubscribing.
        /// </summary>
        private Server remoteControlServer_;

        /// <summary>
        /// Non-null only while a recording runs, and recordingWholeScreen_ is non-null over the
        /// same span. UpdateScreenCaptureArea acts only when that flag is false.
        /// </summary>
        private LiveJob screenRecordingJob_;
        private bool? recordingWholeScreen_ = null;
        /// <summary>
        /// A single instance, hidden and shown again by buttonPuttInfo1_Click. LoadPrimaryStrokes
        /// refreshes it through SetPuttInfo.
        /// </summary>
        private PuttVis3D.GUI.Dialogs.PuttInfoDialog _puttInfoDlg = new PuttInfoDialog();   //New Dialog Window "Putt Info"

        /// <summary>
        /// Non-null when the primary data came from, or was just added to, favorites. While it is
        /// set, the add-to-favorites button is disabled.
        /// </summary>
        private Data.Favorite favoritePrimary_;
        private string lastFavoritePrimaryName_;
        /// <summary>
        /// Copied from settings_ when recording starts. Stopping therefore uses the path the job
        /// actually writes to, even if the setting changed in between.
        /// </summary>
        private string screenRecordingTempFilePath_;

        /// <summary>
        /// Makes EnableBindings and DisableBindings idempotent. Adding a second Binding for the
        /// same control property makes DataBindings.Add throw ArgumentException.
        /// </summary>
        private bool _bindingsEnabled;

        /// <summary>
        /// Chosen from the context menu behind buttonSelectParameter. It drives the text of
        /// selectedParameter1 and selectedParameter2.
        /// </summary>
        private GolfParameter selectedParameter_ = GolfParameter.Rise;

        /// <summary>
        /// Only stores its dependencies and builds the controls. The scene, bindings and modes are
        /// set up later in Run.
        /// </summary>
        public MainWindow(Persistence.SettingsFileType settings, Favorites favoritesManager)
        {
            settings_ = settings;
            favoritesManager_ = favoritesManager;
            InitializeComponent();
        }


        /// <summary>
        /// Marshalled with BeginInvoke because the server raises this handler outside the form's
        /// message loop. Setting SelectedIndex raises selectStroke_SelectedIndexChanged, which
        /// loads the stroke.
        /// </summary>
        private void server_OnMessageSelectFromPrimary(SelectFromPrimary message)
        {
            this.BeginInvoke(new Action(() =>
            {
                if (message.PrimaryStrokeIndex < selectStroke.Items.Count)
                {
                    selectStroke.SelectedIndex = message.PrimaryStrokeIndex;
                }
                else
                {
                    MessageBox.Show("Error selecting primary stroke as requested by PuttLab main application!",
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }));
        }

        private void server_OnMessageSwapAndLoadPrimary(SwapAndLoadPrimary message)
        {
            PuttLabXmlFile primaryFile = null;
            // The XML is parsed on the calling thread, and only the UI update is posted to the
            // form. A null result from ParseText is reported as a parse error.
            using (var stringReader = new System.IO.StringReader(message.PrimaryStrokesXml))
            {
                primaryFile = PuttLabXmlFile.ParseText(stringReader);
            }
            this.BeginInvoke(new Action(() =>
            {
                if (primaryFile != null)
                {
                    this.MovePrimaryToSecondaryAndLoadPrimaryStrokes(primaryFile);
                    Activate();
                }
                else
                {
                    MessageBox.Show("Error parsing stroke data sent by PuttLab main application!",
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }));
        }

        private void server_OnMessageLoadPrimaryAndSecondary(LoadPrimaryAndSecondary message)
        {
            PuttLabXmlFile primaryFile = null;
            using (var stringReader = new System.IO.StringReader(message.PrimaryStrokesXml))
            {
                primaryFile = PuttLabXmlFile.ParseText(stringReader);
            }
            PuttLabXmlFile secondaryFile = null;
            using (var stringReader = new System.IO.StringReader(message.SecondaryStrokesXml))
            {
                secondaryFile = PuttLabXmlFile.ParseText(stringReader);
            }
            this.BeginInvoke(new Action(() =>
            {
                // Both documents must parse. If either fails, nothing is loaded and the current
                // data stays.
                if ((primaryFile != null) && (secondaryFile != null))
                {
                    this.LoadPrimaryAndSecondaryStrokes(primaryFile, secondaryFile);
                    Activate();
                }
                else
                {
                    MessageBox.Show("Error parsing stroke data sent by PuttLab main application!",
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }));
        }

        private void server_OnMessageLoadSecondary(LoadSecondary message)
        {
            // Same pattern as the primary handlers: parse here, apply on the UI thread.
            // LoadSecondaryStrokes runs only on a successful parse.
            PuttLabXmlFile secondaryFile = null;
            using (var stringReader = new System.IO.StringReader(message.SecondaryStrokesXml))
            {
                secondaryFile = PuttLabXmlFile.ParseText(stringReader);
            }
            this.BeginInvoke(new Action(() =>
            {
                if (secondaryFile != null)
                {
                    this.LoadSecondaryStrokes(secondaryFile);
                    Activate();
                }
                else
                {
                    MessageBox.Show("Error parsing stroke data sent by PuttLab main application!",
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }));
        }

        private void server_OnMessageLoadPrimary(LoadPrimary message)
        {
            // Parse failure shows an error box on the UI thread and leaves the current primary
            // data loaded.
            PuttLabXmlFile primaryFile = null;
            using (var stringReader = new System.IO.StringReader(message.PrimaryStrokesXml))
            {
                primaryFile = PuttLabXmlFile.ParseText(stringReader);
            }
            this.BeginInvoke(new Action(() =>
            {
                if (primaryFile != null)
                {
                    this.LoadPrimaryStrokes(primaryFile);
                    Activate();
                }
                else
                {
                    MessageBox.Show("Error parsing stroke data sent by PuttLab main application!",
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }));
        }

        /// <summary>
        /// Pairs controls with scene and animation-controller properties.
        /// DataSourceUpdateMode.OnPropertyChanged pushes a control change to the source
        /// immediately. Formatting is off, so values pass through unconverted. Requires _scene, so
        /// this must run after Run creates the scene.
        /// </summary>
        private void CreateBindings()
        {
            _listOfControlBindings = new[]
            {
                new Tuple<Control, Binding>(timeBar,            new Binding("VisibleTimeRange", _scene.AnimationController1, "AnimationRange", false, DataSourceUpdateMode.OnPropertyChanged )),
                new Tuple<Control, Binding>(timeBar,            new Binding("SelectedRange", _scene.AnimationController1, "SelectedRange", false, DataSourceUpdateMode.OnPropertyChanged )),
                new Tuple<Control, Binding>(timeBar,            new Binding("CurrentTime", _scene.AnimationController1, "AnimationProgress", false, DataSourceUpdateMode.OnPropertyChanged )),
                new Tuple<Control, Binding>(autoLoop,           new Binding("Checked", _scene.AnimationController1, "AutoLoop", false, DataSourceUpdateMode.OnPropertyChanged )),
                new Tuple<Control, Binding>(showFaceAngle,      new Binding("Checked", _scene, "FaceAnglesVisible", false ,DataSourceUpdateMode.OnPropertyChanged)),
                new Tuple<Control, Binding>(showMovementPath,   new Binding("Checked", _scene, "MovementPathVisible", false ,DataSourceUpdateMode.OnPropertyChanged)),
                new Tuple<Control, Binding>(showMovementPath2,  new Binding("Checked", _scene, "MovementPath2Visible", false ,DataSourceUpdateMode.OnPropertyChanged)),
                new Tuple<Control, Binding>(showXzPlane,        new Binding("Checked", _scene, "PlaneXZVisible", false ,DataSourceUpdateMode.OnPropertyChanged)),
                new Tuple<Control, Binding>(showYzPlane,        new Binding("Checked", _scene, "PlaneYZVisible", false ,DataSourceUpdateMode.OnPropertyChanged)),
                new Tuple<Control, Binding>(showSwingPlane,     new Binding("Checked", _scene, "SwingPlaneVisible", false ,DataSourceUpdateMode.OnPropertyChanged)),
                new Tuple<Control, Binding>(showImpactSpot,     new Binding("Checked", _scene, "ImpactSpotVisible", false ,DataSourceUpdateMode.OnPropertyChanged)),
                new Tuple<Control, Binding>(showShaftLines,     new Binding("Checked", _scene, "ShaftLinesVisible", false ,DataSourceUpdateMode.OnPropertyChanged)),
            };
        }

        /// <summary>
        /// Besides attaching the bindings, this hooks the mouse wheel and both AnimationController1
        /// events. In NoStroke none of them are active, so wheel and progress updates do nothing.
        /// </summary>
        private void EnableBindings()
        {
            if (!_bindingsEnabled)
            {
                foreach (var controlBinding in _listOfControlBindings)
                {
                    controlBinding.Item1.DataBindings.Add(controlBinding.Item2);
                }
                renderPanel.MouseWheel += renderPanel_MouseWheel;
                _scene.AnimationController1.AnimationProgressChanged += AnimationController1_AnimationProgressChanged;
                _scene.AnimationController1.PlayChanged += AnimationController1_PlayChanged;
                _bindingsEnabled = true;
            }
        }

        /// <summary>
        /// Mirrors EnableBindings exactly, so switching modes repeatedly never stacks handlers or
        /// bindings.
        /// </summary>
        private void DisableBindings()
        {
            if (_bindingsEnabled)
            {
                foreach (var controlBinding in _listOfControlBindings)
                {
                    controlBinding.Item1.DataBindings.Remove(controlBinding.Item2);
                }
                renderPanel.MouseWheel -= renderPanel_MouseWheel;
                _scene.AnimationController1.AnimationProgressChanged -= AnimationController1_AnimationProgressChanged;
                _scene.AnimationController1.PlayChanged -= AnimationController1_PlayChanged;
                _bindingsEnabled = false;
            }
        }

        /// <summary>
        /// NaN gives "Name: n/a". A negative value is shown as its magnitude only when a negative
        /// suffix exists. Example: ("Path", -2.46, "°", " right", " left") gives "Path: 2.5° left".
        /// Zero gets no suffix. Without suffixes the sign stays, so Height -3 gives "Height: -3.0
        /// mm". The decimal separator follows the current culture.
        /// </summary>
        private static string FormatValue(string name, float value, string unit, string suffixPositive = null, string suffixNegative = null)
        {
            if (float.IsNaN(value))
            {
                return name + ": n/a";
            }
            var absValue = value < 0 && suffixNegative != null ? -value : value;
            var suffix = value < 0 && suffixNegative != null ? suffixNegative : value > 0 && suffixPositive != null ? suffixPositive : "";
            return string.Format("{0}: {1:0.0}{2}{3}", name, absValue, unit, suffix);
        }

        private static string FormatValue(Sample sample, GolfParameter parameter, float hideDataWhenSpeedBelow, bool leftHanded)
        {
            // Below the speed threshold, path, rise, face-to-path and rotation rate become NaN and
            // so read "n/a". Face, shaft loft, shaft lie, height and speed are always shown. For
            // left-handed data only the face suffixes swap.
            bool hideVariableData = sample.Speed < hideDataWhenSpeedBelow;
            switch (parameter)
            {
                case GolfParameter.Face:
                    return FormatValue("Face", sample.FaceAngle, "°", leftHanded ? " closed" : " open", leftHanded ? " open" : " closed");
                case GolfParameter.Path:
                    return FormatValue("Path", hideVariableData ? float.NaN : sample.PathAngle, "°", " right", " left");
                case GolfParameter.Rise:
                    return FormatValue("Rise", hideVariableData ? float.NaN : sample.RiseAngle, "°", " up", " down");
                case GolfParameter.FaceToPath:
                    return FormatValue("Face To Path", hideVariableData ? float.NaN : sample.FaceToPath, "°", " open", " closed");
                case GolfParameter.ShaftLoft:
                    return FormatValue("Shaft loft", sample.ShaftLoft, "°", " deloft", " addloft");
                case GolfParameter.ShaftLie:
                    return FormatValue("Shaft lie", sample.ShaftLie, "°", " toe up", " toe down");
                case GolfParameter.HeightOverGround:
                    return FormatValue("Height", sample.Z1, " mm");
                case GolfParameter.RotationRate:
                    return FormatValue("Rotation rate", hideVariableData ? float.NaN : sample.RotationRate, "°/sec");
                case GolfParameter.Speed:
                    return FormatValue("Speed", sample.Speed, " m/sec");
            }
            // Each of the nine GolfParameter values has a case above, so this is reached only for
            // a value outside the enum.
            return "";
        }

        /** Time display. */
        const string _currentTimeStringStart = "Time: ";
        /// <summary>
        /// Reused on every frame. The fixed prefix stays, and only the part after it is rewritten.
        /// </summary>
        StringBuilder _currentTimeStringBuilder = new StringBuilder(_currentTimeStringStart, 30);

        private void AnimationController1_AnimationProgressChanged(object sender, EventArgs e)
        {
            // Drops everything after "Time: " before appending the new value.
            _currentTimeStringBuilder.Remove(_currentTimeStringStart.Length, 
                                             _currentTimeStringBuilder.Length - _currentTimeStringStart.Length);
            // TimeOffset is minus the impact time (set in LoadFirstStroke), so the display counts
            // from impact. Example: progress 1.00 with offset -1.35 gives "Time: -0.35 s", and
            // progress 2.00 gives "+0.65 s". Exactly zero shows no sign.
            var displayTime = (_scene.AnimationController1.AnimationProgress + timeBar.TimeOffset);
            _currentTimeStringBuilder.AppendFormat("{0}{1:0.00} s", displayTime > 0 ? "+" : "", displayTime);
            currentTime.Text = _currentTimeStringBuilder.ToString();

            Sample sample1 = _scene.AnimationController1.CurrentSample;
            if (sample1 != null)
            {
                // FirstFile is dereferenced here. This is safe only because the handler is
                // attached outside NoStroke, and the menu path that calls it directly sits in a
                // panel disabled in NoStroke.
                face1.Text = FormatValue(sample1, GolfParameter.Face, settings_.HideDataWhenSpeedBelow, FirstFile.LeftHanded);
                path1.Text = FormatValue(sample1, GolfParameter.Path, settings_.HideDataWhenSpeedBelow, FirstFile.LeftHanded);
                selectedParameter1.Text = FormatValue(sample1, selectedParameter_, settings_.HideDataWhenSpeedBelow, FirstFile.LeftHanded);
            }
            // Second-stroke labels update only in the two compare modes; elsewhere EnterMode hides
            // them.
            if (_currentMode == Mode.Compare || _currentMode == Mode.CompareWithProfile)
            {
                Sample sample2 = _scene.AnimationController2.CurrentSample;
                if (sample2 != null)
                {
                    face2.Text = FormatValue(sample2, GolfParameter.Face, settings_.HideDataWhenSpeedBelow, SecondFile.LeftHanded);
                    path2.Text = FormatValue(sample2, GolfParameter.Path, settings_.HideDataWhenSpeedBelow, SecondFile.LeftHanded);
                    selectedParameter2.Text = FormatValue(sample2, selectedParameter_, settings_.HideDataWhenSpeedBelow, SecondFile.LeftHanded);    
                }
            }
           
        }

        bool _showingPlayIcon = true;
        private void AnimationController1_PlayChanged(object sender, EventArgs e)
        {
           
            // The icon follows the controller's Play state, whether it was changed by the button,
            // the Space key or the controller itself.
            _showingPlayIcon = !(_scene.AnimationController1.Play);
            playPause.Image = _showingPlayIcon ? Properties.Resources.playIcon : Properties.Resources.pauseIcon;
        }

        private void playPause_Click(object sender, EventArgs e)
        {
            // The button image is not changed here; AnimationController1_PlayChanged updates it.
            _scene.AnimationController1.Play = !_scene.AnimationController1.Play;
        }

        /// <summary>
        /// Bound to Ctrl+O. A cancelled dialog does nothing. A parse failure shows an error and
        /// leaves the current data.
        /// </summary>
        private void LoadFirstFile()
        {
            var file = SelectXmlFile();
            if (file != null)
            {
                var parsedXml = PuttLabXmlFile.ParseFile(file);
                if (parsedXml == null)
                {
                    MessageBox.Show("Error parsing xml file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                LoadPrimaryStrokes(parsedXml);
            }
        }

        private void LoadSecondFile()
        {
            // Required: the transition table in LoadSecondaryStrokes has no NoStroke entry, so
            // without this return the lookup would throw KeyNotFoundException.
            if (_currentMode == Mode.NoStroke)
            {
                return;
            }
            var file = SelectXmlFile();
            if (file != null)
            {
                var parsedXml = PuttLabXmlFile.ParseFile(file);
                if (parsedXml == null)
                {
                    MessageBox.Show("Error parsing xml file!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                LoadSecondaryStrokes(parsedXml);
            }
        }

        private void LoadPrimaryStrokes(PuttLabXmlFile strokes)
        {
            // Compares against the loaded secondary data. On a handedness mismatch the new file is
            // rejected and nothing changes.
            if (!CheckLeftRightHandComparison(strokes, SecondFile))
            {
                return;
            }

            // Clears the favorite mark first. The FirstFile setter then sets the label to the
            // file's DisplayName and enables the add button.
            SetFavoritePrimary(null);
            FirstFile = strokes;

            // Index 1 of imageListView is the left-handed top-view image and index 0 the
            // right-handed one.
            if (strokes.LeftHanded==true)
            buttonFromTop.ImageIndex = 1;               //left-handed hand
            else
            buttonFromTop.ImageIndex = 0;               //right-handed hand

            _puttInfoDlg.SetPuttInfo(strokes);                  // updates data for Dialog Window "Putt Info #1"
            InitializeListOfStrokes(_strokeList, strokes.ListOfStrokes);
            // Only the first load leaves NoStroke. Other modes are kept, so a loaded comparison or
            // profile stays active.
            if (_currentMode == Mode.NoStroke)
            {
                EnterMode(Mode.Default);
            }
            // Going through -1 forces SelectedIndexChanged even when MainStrokeIndex equals the
            // old index, so LoadFirstStroke always receives an item from the new list.
            this.selectStroke.SelectedIndex = -1;
            this.selectStroke.SelectedIndex = (int)strokes.MainStrokeIndex;
        }

        private void LoadSecondaryStrokes(PuttLabXmlFile strokes)
        {
            // Every mode with a primary moves to its compare counterpart. NoStroke has no entry,
            // so callers must already have primary data loaded.
            var transition = new Dictionary<Mode, Mode> 
            { 
                {Mode.Default, Mode.Compare},
                {Mode.Compare, Mode.Compare},
                {Mode.Profile, Mode.CompareWithProfile},
                {Mode.CompareWithProfile, Mode.CompareWithProfile}
            };
            if (!CheckLeftRightHandComparison(FirstFile, strokes))
            {
                return;
            }

            SecondFile = strokes;
            // The list is filled before EnterMode, because the compare modes enable selectStroke2
            // but do not fill it.
            InitializeListOfStrokes(_strokeList2, strokes.ListOfStrokes);
            EnterMode(transition[_currentMode]);
            this.selectStroke2.SelectedIndex = -1;
            this.selectStroke2.SelectedIndex = (int)strokes.MainStrokeIndex;
        }

        private void LoadPrimaryAndSecondaryStrokes(PuttLabXmlFile primaryStrokes, PuttLabXmlFile secondaryStrokes)
        {
            // Unlike LoadSecondaryStrokes this table includes NoStroke, so both sets can be loaded
            // from an empty window.
            var transition = new Dictionary<Mode, Mode> 
            { 
                {Mode.NoStroke, Mode.Compare},
                {Mode.Default, Mode.Compare},
                {Mode.Compare, Mode.Compare},
                {Mode.Profile, Mode.CompareWithProfile},
                {Mode.CompareWithProfile, Mode.CompareWithProfile}
            };
            if (!CheckLeftRightHandComparison(primaryStrokes, secondaryStrokes))
            {
                return;
            }

            SetFavoritePrimary(null);
            FirstFile = primaryStrokes;
            SecondFile = secondaryStrokes;
            InitializeListOfStrokes(_strokeList, primaryStrokes.ListOfStrokes);
            InitializeListOfStrokes(_strokeList2, secondaryStrokes.ListOfStrokes);
            EnterMode(transition[_currentMode]);
            // Both files must hold at least one stroke, because item 0 of each list is loaded
            // directly instead of MainStrokeIndex or a combo selection.
            this.LoadFirstStroke(_strokeList[0]);
            this.LoadSecondStroke(_strokeList2[0]);
        }

        private void MovePrimaryToSecondaryAndLoadPrimaryStrokes(PuttLabXmlFile primaryStrokes)
        {
            // With nothing loaded there is no primary to move, so this becomes a plain primary
            // load.
            if (_currentMode == Mode.NoStroke)
            {
                this.LoadPrimaryStrokes(primaryStrokes);
                return;
            }
            var transition = new Dictionary<Mode, Mode> 
            { 
                {Mode.Default, Mode.Compare},
                {Mode.Profile, Mode.CompareWithProfile},
                {Mode.Compare, Mode.Compare},
                {Mode.CompareWithProfile, Mode.CompareWithProfile}
            };
            // The current primary becomes the comparison, so handedness is checked between it and
            // the new data rather than against SecondFile.
            if (!CheckLeftRightHandComparison(FirstFile, primaryStrokes))
            {
                return;
            }

            // Captured before the lists change, so the old primary's selected stroke can be
            // reselected in selectStroke2.
            var selected = _selectedStroke1;
            SecondFile = FirstFile;
            SetFavoritePrimary(null);
            FirstFile = primaryStrokes;
            // The same StrokeListItem objects move to list 2, keeping their Index and saved
            // Selection.
            _strokeList2.Clear();
            foreach (var s in _strokeList)
            {
                _strokeList2.Add(s);
            }
            InitializeListOfStrokes(_strokeList, primaryStrokes.ListOfStrokes);
            EnterMode(transition[_currentMode]);
            // The mode is already Compare here, so LoadFirstStroke saves the current SelectedRange
            // into the previous item, which now sits in list 2.
            this.LoadFirstStroke(_strokeList[0]);
            selectStroke2.SelectedIndex = selected.Index;
        }

        /// <summary>
        /// Compare falls back to Default and CompareWithProfile to Profile; EnterMode clears list 2
        /// and SecondFile. In any other mode nothing happens.
        /// </summary>
        private void UnloadSecondFile()
        {
            switch (_currentMode)
            {
                case Mode.Compare:
                    EnterMode(Mode.Default);
                    break;
                case Mode.CompareWithProfile:
                    EnterMode(Mode.Profile);
                    break;
            }
        }

        /// <summary>
        /// A null name is ignored. The current range is saved only from non-profile modes, so
        /// switching between profiles never overwrites the range saved before the first profile.
        /// UnloadProfile restores that range.
        /// </summary>
        private void LoadProfile(string profileName)
        {
            if (profileName == null)
            {
                return;
            }

            if (_currentMode == Mode.Default || _currentMode == Mode.Compare)
            {
                this._selectedStroke1.Selection = _scene.AnimationController1.SelectedRange;
            }

            switch (_currentMode)
            {
                case Mode.Default:
                case Mode.Profile:
                    _currentProfileName = profileName;
                    EnterMode(Mode.Profile);
                    break;
                case Mode.Compare:
                case Mode.CompareWithProfile:
                    _currentProfileName = profileName;
                    EnterMode(Mode.CompareWithProfile);
                    break;
            }
        }

        /// <summary>
        /// Only the two profile modes change mode. The stroke's saved selection is restored in
        /// every case, so _selectedStroke1 must be non-null.
        /// </summary>
        private void UnloadProfile()
        {
            switch (_currentMode)
            {
                case Mode.Profile:
                    _currentProfileName = null;
                    EnterMode(Mode.Default);
                    break;
                case Mode.CompareWithProfile:
                    _currentProfileName = null;
                    EnterMode(Mode.Compare);
                    break;
            }

            _scene.AnimationController1.SelectedRange = _selectedStroke1.Selection;
        }

        /// <summary>
        /// True only inside EnterMode. profilesComboBox_SelectedIndexChanged ignores the index
        /// resets EnterMode makes, so they do not recurse into CheckProfile.
        /// </summary>
        bool _changingMode = false;
        
        /// <summary>
        /// In non-profile modes this first saves the outgoing stroke's selection, then loads the
        /// new stroke into the scene and AnimationController1, restoring its selection or
        /// reapplying the active profile.
        /// </summary>
        private void LoadFirstStroke(StrokeListItem strokeItem)
        {
            if (_currentMode == Mode.Default || _currentMode == Mode.Compare)
            {
                if (this._selectedStroke1 != null)
                {
                    this._selectedStroke1.Selection = _scene.AnimationController1.SelectedRange;
                }
            }

            // True when the new stroke's handedness differs from the previous primary stroke.
            // Successive primary files are not checked against each other, so this can happen.
            var directionReversed = _selectedStroke1 != null && _selectedStroke1.Stroke.Parent.LeftHanded != strokeItem.Stroke.Parent.LeftHanded;
            _selectedStroke1 = strokeItem;
            _scene.CurrentStroke = strokeItem.Stroke;
            // Makes the impact sample read as time 0 in the time display. Example: impact at 1.35
            // s gives TimeOffset -1.35.
            timeBar.TimeOffset = -(from sample in strokeItem.Stroke.FindMarkedSample(MarkerType.Impact).ToEnumerable()
                                   select sample.Time).SingleOrDefault();
            var ac = _scene.AnimationController1;
            ac.CurrentStroke = strokeItem.Stroke;
            // Default and Compare restore the stroke's saved range. The profile modes call
            // CheckProfile, which reapplies the selected profile to the new stroke through
            // LoadProfile and EnterMode.
            if (_currentMode == Mode.Default || _currentMode == Mode.Compare)
            {
                ac.SelectedRange = strokeItem.Selection;
            }
            else if (_currentMode == Mode.Profile || _currentMode == Mode.CompareWithProfile)
            {
                CheckProfile();
            }
            // Mirrors the camera for the other hand. The horizontal angle turns by pi, the sphere
            // center's x and y are negated and z is kept, so (10, 5, 2) becomes (-10, -5, 2).
            if (directionReversed)
            {
                var state = _scene.CameraController.State;
                _scene.CameraController.State = new SphericalCameraController.CameraState
                {
                    SphericalCoordinates = new SphericalCoordinates(state.SphericalCoordinates.Distance,
                                                                    state.SphericalCoordinates.HorizontalAngle + (float)System.Math.PI,
                                                                    state.SphericalCoordinates.VerticalAngle),
                    CenterOfSphere = new Vector3(-state.CenterOfSphere.x, -state.CenterOfSphere.y, state.CenterOfSphere.z)
                };
            }
        }

        private void LoadSecondStroke(StrokeListItem strokeItem)
        {
            // No selection is saved or restored for the comparison stroke; only the stroke itself
            // is handed to AnimationController2.
            _selectedStroke2 = strokeItem;
            _scene.AnimationController2.CurrentStroke = strokeItem.Stroke;
        }

        /// <summary>
        /// Each case sets the full set of enabled and visible states, so the result does not depend
        /// on the previous mode. _changingMode suppresses profile combo events while the cases
        /// reset it.
        /// </summary>
        private void EnterMode(Mode mode)
        {
            _changingMode = true;
            switch (mode)
            {
                case Mode.NoStroke:
                    // Detached first, so the bound controls and progress handlers stop responding
                    // before the lists, files and animations are cleared.
                    this.DisableBindings();
                    timeBar.VisibleTimeRange = new TimeRange(0, 0);
                    _strokeList.Clear();
                    _strokeList2.Clear();
                    selectStroke.Enabled = false;
                    FirstFile = null;
                    SecondFile = null;
                    _scene.AnimationController2.UnInitializeAnimation();
                    _scene.AnimationController1.UnInitializeAnimation();
                    // Resets the profile combo to "None" at index 0. _changingMode keeps this from
                    // triggering CheckProfile.
                    profilesComboBox.SelectedIndex = 0;
                    _profileController.UnloadProfile();
                    _overlayController.BlackScreen = true;
                    tableLayoutPanelGolfParameters.Enabled = false;
                    tableLayoutPanelTimeBar.Enabled = false;
                    flowLayoutPanelMarkers.Enabled = false;
                    flowLayoutPanelPlay.Enabled = false;
                    groupBoxComparison.Enabled = false;
                    buttonUnloadXml2.Enabled = false;
                    groupBoxVisualize.Enabled = false;
                    groupBoxViewAngleButtons.Enabled = false;
                    groupBoxProfile.Enabled = false;
                    _scene.SecondStrokeVisible = false;
                    labelSecondStroke.Enabled = false;
                    _scene.MovementPath2Visible = false;
                    showMovementPath2.Enabled = false;
                    face1.Visible = true;
                    path1.Visible = true;
                    selectedParameter1.Visible = true;
                    face2.Visible = true;
                    path2.Visible = true;
                    selectedParameter2.Visible = true;
                    break;
                case Mode.Default:
                    this.EnableBindings();
                    _overlayController.BlackScreen = false;
                    selectStroke.Enabled = true;
                    // Leaving a compare mode drops the comparison data. This case also serves
                    // UnloadSecondFile.
                    _strokeList2.Clear();
                    selectStroke2.Enabled = false;
                    SecondFile = null;
                    _scene.AnimationController2.UnInitializeAnimation();
                    profilesComboBox.SelectedIndex = 0;
                    _profileController.UnloadProfile();
                    tableLayoutPanelGolfParameters.Enabled = true;
                    tableLayoutPanelTimeBar.Enabled = true;
                    flowLayoutPanelMarkers.Enabled = true;
                    flowLayoutPanelPlay.Enabled = true;
                    groupBoxComparison.Enabled = true;
                    buttonUnloadXml2.Enabled = false;
                    groupBoxVisualize.Enabled = true;
                    groupBoxViewAngleButtons.Enabled = true;
                    groupBoxProfile.Enabled = true;
                    _scene.SecondStrokeVisible = false;
                    labelSecondStroke.Enabled = false;
                    _scene.MovementPath2Visible = false;
                    showMovementPath2.Enabled = false;
                    face1.Visible = true;
                    path1.Visible = true;
                    selectedParameter1.Visible = true;
                    face2.Visible = false;
                    path2.Visible = false;
                    selectedParameter2.Visible = false;
                    break;
                case Mode.Profile:
                    this.EnableBindings();
                    _overlayController.BlackScreen = false;
                    selectStroke.Enabled = true;
                    _strokeList2.Clear();
                    selectStroke2.Enabled = false;
                    SecondFile = null;
                    _scene.AnimationController2.UnInitializeAnimation();
                    // Reapplies the profile named in _currentProfileName, which LoadProfile sets
                    // before entering this mode.
                    this._profileController.ApplyProfile(_currentProfileName, false);
                    tableLayoutPanelGolfParameters.Enabled = true;
                    tableLayoutPanelTimeBar.Enabled = true;
                    flowLayoutPanelMarkers.Enabled = true;
                    flowLayoutPanelPlay.Enabled = true;
                    groupBoxComparison.Enabled = true;
                    buttonUnloadXml2.Enabled = false;
                    groupBoxVisualize.Enabled = true;
                    groupBoxViewAngleButtons.Enabled = true;
                    groupBoxProfile.Enabled = true;
                    _scene.SecondStrokeVisible = false;
                    labelSecondStroke.Enabled = false;
                    _scene.MovementPath2Visible = false;
                    showMovementPath2.Enabled = false;
                    face1.Visible = true;
                    path1.Visible = true;
                    selectedParameter1.Visible = true;
                    face2.Visible = false;
                    path2.Visible = false;
                    selectedParameter2.Visible = false;
                    break;
                case Mode.Compare:
                    this.EnableBindings();
                    _overlayController.BlackScreen = false;
                    selectStroke.Enabled = true;
                    // The compare modes do not touch list 2 or SecondFile; callers fill them
                    // before entering.
                    selectStroke2.Enabled = true;
                    profilesComboBox.SelectedIndex = 0;
                    _profileController.UnloadProfile();
                    tableLayoutPanelGolfParameters.Enabled = true;
                    tableLayoutPanelTimeBar.Enabled = true;
                    flowLayoutPanelMarkers.Enabled = true;
                    flowLayoutPanelPlay.Enabled = true;
                    groupBoxComparison.Enabled = true;
                    buttonUnloadXml2.Enabled = true;
                    groupBoxVisualize.Enabled = true;
                    groupBoxViewAngleButtons.Enabled = true;
                    groupBoxProfile.Enabled = true;
                    // Compare only enables showMovementPath2. The path's visibility then follows
                    // that checkbox through its binding, while the modes without comparison force
                    // it off.
                    _scene.SecondStrokeVisible = true;
                    labelSecondStroke.Enabled = true;
                    showMovementPath2.Enabled = true;
                    face1.Visible = true;
                    path1.Visible = true;
                    selectedParameter1.Visible = true;
                    face2.Visible = true;
                    path2.Visible = true;
                    selectedParameter2.Visible = true;
                    break;
                case Mode.CompareWithProfile:
                    this.EnableBindings();
                    _overlayController.BlackScreen = false;
                    selectStroke.Enabled = true;
                    selectStroke2.Enabled = true;
                    this._profileController.ApplyProfile(_currentProfileName, true);
                    tableLayoutPanelGolfParameters.Enabled = true;
                    tableLayoutPanelTimeBar.Enabled = true;
                    flowLayoutPanelMarkers.Enabled = true;
                    flowLayoutPanelPlay.Enabled = true;
                    groupBoxComparison.Enabled = true;
                    buttonUnloadXml2.Enabled = true;
                    groupBoxVisualize.Enabled = true;
                    groupBoxViewAngleButtons.Enabled = true;
                    groupBoxProfile.Enabled = true;
                    _scene.SecondStrokeVisible = true;
                    labelSecondStroke.Enabled = true;
                    showMovementPath2.Enabled = true;
                    face1.Visible = true;
                    path1.Visible = true;
                    selectedParameter1.Visible = true;
                    face2.Visible = true;
                    path2.Visible = true;
                    selectedParameter2.Visible = true;
                    break;
            }
            // Assigned last, so code run by the switch, including handlers raised by it, still
            // sees the previous mode.
            _currentMode = mode;
            _changingMode = false;
        }

        #region Message boxes
        /// <summary>
        /// Passed to ProfileController as its warning callback in Run.
        /// </summary>
        private void ShowWarningMessage(string message)
        {
            MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ShowErrorMessage(string message)
        {
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion


        /// <summary>
        /// The order matters: renderer, then scene and profile controller, then bindings, combo
        /// sources and the NoStroke mode. Window restore, pipe server and update check follow. Run
        /// returns only after the rendering loop ends.
        /// </summary>
        public void Run(PutterModelLoader putterModelLoader, LoadingScreen loadingScreen)
        {
            _putterModels = putterModelLoader.PutterModels;
            // First throws InvalidOperationException if no loaded putter model matches the saved
            // folder name.
            _selectedPutterModel = putterModelLoader.PutterModels.First(pm => pm.FolderName == settings_.SelectedPutterModelFolderName);
            try
            {
                // The renderer draws into renderPanel through its window handle. A
                // ResourceException closes the loading screen, reports the error and returns
                // before the window is shown.
                _mogreMgr = new MogreManager(renderPanel.Handle.ToString());
            }
            catch (ResourceException e)
            {
                loadingScreen.Close();

                ShowErrorMessage("Resources failed to load! Please reinstall the application!\n\nDetails: " + (e.Message));

                return;
            }
            _overlayController = new OverlayController();
            _scene = new MainScene(_mogreMgr.SceneManager, _mogreMgr.Camera, _selectedPutterModel, putterModelLoader);
            _profileController = new ProfileController(_scene, ShowWarningMessage);

            // Needs _scene, which exists only from the line above.
            this.CreateBindings();

            // Rebuilds the time bar bookmarks whenever AnimationController1 gets a new stroke.
            _scene.AnimationController1.CurrentStrokeChanged += InitializeTimeBarBookmarks;

            // "None" occupies index 0. CheckProfile and SelectProfileByIndex treat index 0 as "no
            // profile", and the profile names start at 1.
            profilesComboBox.Items.Add("None");
            profilesComboBox.SelectedIndex = 0;
            foreach (var profileName in _profileController.ListOfProfileNames)
            {
                profilesComboBox.Items.Add(profileName);
            }

            this.selectStroke.DataSource = this._strokeList;
            this.selectStroke2.DataSource = this._strokeList2;

            // Requires the overlay and profile controllers created above, since NoStroke calls
            // into both.
            this.EnterMode(Mode.NoStroke);

            // Setting the slider raises CurrentPercentageChanged, which also applies the speed to
            // AnimationController1.
            if (settings_.ReplaySpeedInPercent.HasValue)
            {
                replaySpeedSlider.CurrentPercentage = settings_.ReplaySpeedInPercent.Value;
            }

            this.Show();

            #region Window properties

            if (settings_.WindowLocation.HasValue)
            {
                if (settings_.WindowSize.HasValue)
                {
                    var windowBounds = new Rectangle(settings_.WindowLocation.Value, settings_.WindowSize.Value);
                    // Saved bounds are used only if the rectangle overlaps a current screen. A
                    // window saved on a monitor that is no longer connected keeps its default
                    // position.
                    if (Screen.AllScreens.Any(screen => !Rectangle.Intersect(screen.Bounds, windowBounds).IsEmpty))
                    {
                        // The window intersects with a screen.
                        Bounds = windowBounds;
                    }
                }
            }

            if (settings_.WindowState.HasValue)
            {
                this.WindowState = settings_.WindowState.Value;
            }
            #endregion

            // Initial Position "Putt Info #1"
            _puttInfoDlg.Left = this.Left+this.sidePanel.Width;
            _puttInfoDlg.Top = this.Top + SystemInformation.CaptionHeight;
            


            this._mogreMgr.Frame += OnFrame;
            if (_IsDemo==false)
            {
                try
                {
                    // Local named pipe. The handlers are attached before Listen, so no early
                    // message is missed. A failure is reported, and the program runs on without
                    // remote control.
                    remoteControlServer_ = new Server(@"\\.\pipe\MitaRix_PuttVis3D");
                    remoteControlServer_.OnMessageLoadPrimary += this.server_OnMessageLoadPrimary;
                    remoteControlServer_.OnMessageLoadSecondary += this.server_OnMessageLoadSecondary;
                    remoteControlServer_.OnMessageLoadPrimaryAndSecondary += this.server_OnMessageLoadPrimaryAndSecondary;
                    remoteControlServer_.OnMessageSwapAndLoadPrimary += this.server_OnMessageSwapAndLoadPrimary;
                    remoteControlServer_.OnMessageSelectFromPrimary += this.server_OnMessageSelectFromPrimary;
                    remoteControlServer_.Listen();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Failed to initialize remote control server: " + ex.Message);
                }
            }
            loadingScreen.Close();
            loadingScreen.Dispose();

            if (_IsDemo == false)
            {
                // Whole days since the same epoch LastUpdateCheckDays uses. A gap over 30 days
                // opens the update dialog. With the default 0 it opens on first start.
                System.TimeSpan lSpan = DateTime.UtcNow - new DateTime(1970, 1, 1);
                int since1970 = lSpan.Days;
                if (since1970 > settings_.LastUpdateCheckDays + 30)
                {
                    var updateForm = new UpdateCheckDialog(settings_.LastUpdateCheckDays, (since1970 - settings_.LastUpdateCheckDays), PathManager.SharedProgramData.FullName);

                    DialogResult res = updateForm.ShowDialog(this);
                    updateForm.Dispose();  // here, not by the finalizer while the owner closes

                    // Yes records the check and closes the window. OK records it. Cancel records
                    // it only when the dialog's skip flag is set, so otherwise the dialog appears
                    // again next start.
                    if (res == DialogResult.Yes)
                    {
                        settings_.LastUpdateCheckDays = since1970;
                        this.Close();           //if user wants an update -> close app
                        return;     //nothing important should follow
                    }
                    if (res == DialogResult.OK)
                    {
                        settings_.LastUpdateCheckDays = since1970;
                    }
                    else if (res == DialogResult.Cancel)
                    {
                        if(updateForm.skipFlag==true)
                            settings_.LastUpdateCheckDays = since1970;
                    }
                }
            }
            Activate();

            // Everything window-related must be set up before this call. ClearScene runs only once
            // RenderingLoop has returned.
            _mogreMgr.RenderingLoop();
            
            _mogreMgr.SceneManager.ClearScene();
        }

        /// <summary>
        /// AnimationController1 advances only while a stroke is loaded. The scene itself is updated
        /// on every frame.
        /// </summary>
        private void OnFrame(float secondsSinceLastFrame)
        {
            if (_currentMode != Mode.NoStroke)
            {
                _scene.AnimationController1.OnFrame(secondsSinceLastFrame);
            }
            _scene.OnFrame(secondsSinceLastFrame);
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An active recording is stopped through the same handler as the button, so the save
            // dialog still runs before the window goes.
            if (screenRecordingJob_ != null)
            {
                if (screenRecordingJob_.IsCapturing)
                {
                    this.recordScreen_Click(this, EventArgs.Empty);
                }
            }

            // RestoreBounds holds the normal-size bounds when the window is maximized or
            // minimized. Minimized is saved as Normal, so the next start is never minimized.
            var nonMinimizedBounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            settings_.WindowLocation = nonMinimizedBounds.Location;
            settings_.WindowSize = nonMinimizedBounds.Size;
            settings_.WindowState = this.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : this.WindowState;

            settings_.ReplaySpeedInPercent = replaySpeedSlider.CurrentPercentage;

            // Ends the rendering loop Run is blocked in. The server handlers are then detached and
            // the server disposed.
            _mogreMgr.QuitRendering();
            if (remoteControlServer_ != null)
            {
                remoteControlServer_.OnMessageLoadPrimary -= this.server_OnMessageLoadPrimary;
                remoteControlServer_.OnMessageLoadSecondary -= this.server_OnMessageLoadSecondary;
                remoteControlServer_.OnMessageLoadPrimaryAndSecondary -= this.server_OnMessageLoadPrimaryAndSecondary;
                remoteControlServer_.OnMessageSwapAndLoadPrimary -= this.server_OnMessageSwapAndLoadPrimary;
                remoteControlServer_.Dispose();
            }
        }

        /// <summary>
        /// Focusing the panel sends later wheel events to renderPanel_MouseWheel and starts a drag.
        /// </summary>
        private void renderPanel_MouseDown(object sender, MouseEventArgs e)
        {
            renderPanel.Focus();
            _lastMousePoint = e.Location;
        }

        private void renderPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (_lastMousePoint != null)
            {
                // Rotation.
                var deltaX = e.Location.X - _lastMousePoint.Value.X;
                var deltaY = e.Location.Y - _lastMousePoint.Value.Y;
                _lastMousePoint = e.Location;

                switch (e.Button)
                {
                    case MouseButtons.Left:
                        // Left drag rotates: 10 px to the right gives Move(Left, 2.0), and 10 px
                        // down gives Move(Up, 1.5). Right drag pans by half the pixel delta, with
                        // x negated. Other buttons only update the reference point.
                        _scene.CameraController.Move(MovementDirection.Left, deltaX * 0.2f);
                        _scene.CameraController.Move(MovementDirection.Up, deltaY * 0.15f);
                        break;
                    case MouseButtons.Right:
                        // Movement.
                        _scene.CameraController.MoveSphereCenterRelativeToView(-deltaX * 0.5f, deltaY * 0.5f);
                        break;
                }
            }
        }

        private void renderPanel_MouseUp(object sender, MouseEventArgs e)
        {
            _lastMousePoint = null;
        }

        /// <summary>
        /// Returns null when the dialog is cancelled. ClearEventTimes runs after the modal dialog
        /// closes, whatever the result.
        /// </summary>
        private string SelectXmlFile()
        {
            string ret = null;
            var dialog = new OpenFileDialog();
            dialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                ret = dialog.FileName;
            }
            _mogreMgr.ClearEventTimes();
            return ret;
        }

        /// <summary>
        /// Builds one item per stroke with its default selection: Start to End marker times. A
        /// missing Start falls back to 0 and a missing End to AnimationLength, so a stroke without
        /// markers is selected whole.
        /// </summary>
        private static void InitializeListOfStrokes(IList<StrokeListItem> list, Stroke[] strokes)
        {
            list.Clear();
            for (int i = 0; i < strokes.Length; ++i)
            {
                var stroke = strokes[i];
                var startSample = stroke.FindMarkedSample(MarkerType.Start);
                var endSample = stroke.FindMarkedSample(MarkerType.End);
                var selectionStart = startSample == null ? 0f : startSample.Time;
                var selectionEnd = endSample == null ? stroke.AnimationLength : endSample.Time;
                list.Add(new StrokeListItem
                {
                    Index = i,
                    Stroke = stroke,
                    Selection = new TimeRange(selectionStart, selectionEnd)
                });
            }
        }

        /// <summary>
        /// Passes if either file is null. Otherwise a left-handed and a right-handed file are
        /// rejected with an error box.
        /// </summary>
        private static bool CheckLeftRightHandComparison(PuttLabXmlFile file1, PuttLabXmlFile file2)
        {
            if (file1 != null && file2 != null && file1.LeftHanded != file2.LeftHanded)
            {
                MessageBox.Show("Can not compare a left handed player to a right handed player!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #region Event handlers
        private void buttonUnloadXml2_Click(object sender, EventArgs e)
        {
            this.UnloadSecondFile();
        }

        private void showStartIndex_Click(object sender, EventArgs e)
        {
            showMarker(MarkerType.Start);
        }

        private void showBackswingEndIndex_Click(object sender, EventArgs e)
        {
            showMarker(MarkerType.BackswingEnd);
        }

        private void showImpactIndex_Click(object sender, EventArgs e)
        {
            showMarker(MarkerType.Impact);
        }

        private void showEndIndex_Click(object sender, EventArgs e)
        {
            showMarker(MarkerType.End);
        }

        /// <summary>
        /// Ignored in NoStroke, where AnimationController1 has no stroke.
        /// </summary>
        private void showMarker(MarkerType marker)
        {
            if (_currentMode != Mode.NoStroke)
            {
                _scene.AnimationController1.GoToMarker(marker);
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control. KeyData must match a
        /// map key exactly, modifiers included, which keeps Shift+P apart from P. Unmapped keys are
        /// passed on.
        /// </summary>
        private void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            Action<MainWindow> func;
            if (InputMap.TryGetValue(e.KeyData, out func))
            {
                func(this);
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void renderPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            // 120 is one standard wheel notch, so one notch forward accelerates by 1.0 and one
            // notch back by -1.0.
            _scene.CameraController.Accelerate(MovementDirection.Forward, e.Delta / 120.0f);
        }

        private void openMainHelp()
        {
            // The help page is looked up relative to the application's base directory. A missing
            // file gives a warning instead of an empty viewer.
            var str = AppDomain.CurrentDomain.BaseDirectory;
            str = str + "Help\\Main\\index.html";
            if (System.IO.File.Exists(str) == false)
            {
                MessageBox.Show("The HELP text could not be loaded - sorry, help topic is not available!", "Error:",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            GUI.HTMLViewer form = new GUI.HTMLViewer(str);

            form.Text = "Main application help";
            form.Height = 600;      //suitable for 1024x768
            form.Width = 650;
            form.Show(this);
        }

        /// <summary>
        /// Attached to CurrentStrokeChanged in Run; a null stroke leaves the existing bookmarks in
        /// place.
        /// </summary>
        private void InitializeTimeBarBookmarks(object sender, EventArgs e)
        {
            var stroke = _scene.AnimationController1.CurrentStroke;
            if (stroke == null)
            {
                return;
            }

            timeBar.Bookmarks.Clear();
            // Walks marker values from Start up to End inclusive. Markers the stroke lacks add no
            // bookmark. Bookmarks are rebuilt each time the stroke changes.
            for(MarkerType marker = MarkerType.Start; marker <= MarkerType.End; ++marker)
            {
                var s = stroke.FindMarkedSample(marker);
                if(s != null)
                {
                    timeBar.Bookmarks.Add(s.Time);
                }
            }
        }

        /// <summary>
        /// Wraps in both directions and needs at least two strokes. Example: 5 items, index 1,
        /// delta -7: -(7 % 5) = -2, then (1 - 2 + 5) % 5 = 4.
        /// </summary>
        private void StepPrimaryStroke(int stepDelta)
        {
            int itemCount = selectStroke.Items.Count;
            if (itemCount >= 2)
            {
                stepDelta = stepDelta < 0 ? -(-stepDelta % itemCount) : stepDelta % itemCount;
                selectStroke.SelectedIndex = (selectStroke.SelectedIndex + stepDelta + itemCount) % itemCount;
            }
        }
        
        private void SelectPrimaryStrokeByIndex(int index)
        {
            // Disabled in NoStroke, and out-of-range digits such as 7 with five strokes are
            // ignored.
            if (!selectStroke.Enabled || index < 0 || index >= selectStroke.Items.Count)
            {
                return;
            }
            selectStroke.SelectedIndex = index;
        }
        #endregion

        #region Event handlers
        private void selectStroke_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null while the index is -1, as during the reset in
            // LoadPrimaryStrokes, and that case loads nothing.
            var item = (StrokeListItem)(selectStroke.SelectedItem);
            if (item != null)
            {
                this.LoadFirstStroke(item);
            }
        }

        private void selectStroke2_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = (StrokeListItem)(selectStroke2.SelectedItem);
            if (item != null)
            {
                this.LoadSecondStroke(item);
            }
        }

        private void timeBar_Mouse(object sender, MouseEventArgs e)
        {
            renderPanel.Focus();
        }

        private void timeBar_Scroll(object sender, EventArgs e)
        {
            // Dragging the time bar pauses playback, so the animation does not run against the
            // user's scrub.
            this._scene.AnimationController1.Play = false;
        }

        private void replaySpeedSlider_CurrentPercentageChanged(object sender, EventArgs e)
        {
            // The slider's percentage becomes the time scale, e.g. 25 gives 0.25.
            _scene.AnimationController1.TimeScale = replaySpeedSlider.CurrentPercentage / 100.0f;
        }
        #endregion

        private void NextProfile(bool reverse)
        {
            if (!profilesComboBox.Enabled)
            {
                return;
            }
            if (profilesComboBox.Items.Count < 1)
            {
                return;
            }
            // Wraps through "None". Example: 4 items at index 0 with reverse: (0 + 4 - 1) % 4 = 3.
            profilesComboBox.SelectedIndex = (profilesComboBox.SelectedIndex + profilesComboBox.Items.Count + (reverse ? -1 : 1)) % profilesComboBox.Items.Count;
        }

        private void SelectProfileByIndex(int index)
        {
            if (profilesComboBox.Items.Count < 1)
            {
                return;
            }
            // Index 0 selects "None", which unloads the profile through the combo's change
            // handler.
            if (!profilesComboBox.Enabled || index >= profilesComboBox.Items.Count)
            {
                return;
            }
            profilesComboBox.SelectedIndex = index;
        }

        private void NextView(bool reverse)
        {
            // Cycles views 1 to 5, backwards when reverse, and wraps from 5 to 1 and from 1 to 5.
            int i = (int)_currentView;
            i += reverse ? -1 : 1;
            if (i > 5) i = 1;
            if (i < 1) i = 5;
            // Relies on ViewFrom having values 1 to 5 for the cycled views.
            _currentView = (ViewFrom)i;
            _scene.CameraController.SetView(_currentView);
            renderPanel.Focus();
        }

        private void SelectViewByIndex(int index)
        {
            // InputMap passes 1 to 9, and 6 to 9 are dropped here.
            if (index < 1 || index > 5) return;
            _currentView = (ViewFrom)index;
            _scene.CameraController.SetView(_currentView);
            renderPanel.Focus();
        }

        private void profilesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored without a stroke and during EnterMode, which resets the combo itself.
            if (_currentMode != Mode.NoStroke && !_changingMode)
            {
                CheckProfile();
            }
        }

        private void CheckProfile()
        {
            // A real profile loads by its text; "None" (index 0) or no selection unloads.
            if (profilesComboBox.SelectedIndex > 0 && profilesComboBox.SelectedIndex < profilesComboBox.Items.Count)
            {
                this.LoadProfile(profilesComboBox.Text);
            }
            else
            {
                this.UnloadProfile();
            }
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            var dlg = new SettingsDialog2(_putterModels.ToList(), _selectedPutterModel, settings_);

            // Only the putter model is taken from the dialog here. It is stored as a folder name
            // in settings_ and applied to the scene.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _selectedPutterModel = dlg.SelectedPutterModel;
                settings_.SelectedPutterModelFolderName = _selectedPutterModel.FolderName;

                _scene.PutterModel = _selectedPutterModel;
            }
        }

        private static System.Drawing.Rectangle CoerceRecordingRectangle(System.Drawing.Rectangle source)
        {
            // Keeps the position and passes width and height through Clamp(0, 2560).
            return new System.Drawing.Rectangle(source.X, source.Y,
                                                source.Width.Clamp(0, 2560),
                                                source.Height.Clamp(0, 2560));
        }

        private static BitmapSource ToBitmapSource(System.Drawing.Bitmap bitmap)
        {
            // GetHbitmap creates a GDI bitmap the caller must release. The finally block deletes
            // it even if conversion throws.
            var hBitmap = bitmap.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(hBitmap,
                                                             IntPtr.Zero,
                                                             System.Windows.Int32Rect.Empty,
                                                             System.Windows.Media.Imaging.BitmapSizeOptions.FromWidthAndHeight(bitmap.Width, bitmap.Height));
            }
            finally
            {
                Utility.DeleteObject(hBitmap);
            }
        }

        private static System.Drawing.Bitmap TakeScreenshot(Control control)
        {
            // Copies the control's client area from the screen, so anything drawn over it at that
            // moment appears in the image. The caller owns and disposes the bitmap.
            var rect = control.RectangleToScreen(control.ClientRectangle);
            var bmp = new System.Drawing.Bitmap(rect.Width, rect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (var g = System.Drawing.Graphics.FromImage(bmp))
                g.CopyFromScreen(rect.Location, System.Drawing.Point.Empty, rect.Size);
            return bmp;
        }

        private void screenshot_Click(object sender, EventArgs e)
        {
            if (_IsDemo == true)
            {
                MessageBox.Show("The 'Screenshot' feature is not available in the DEMO version of MITARIX 3D-Putt.", "DEMO Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Both the whole window and the 3D panel are captured. The dialog decides which one to
            // save, and both bitmaps are disposed when it closes.
            using (var window = TakeScreenshot(this))
            using (var viewport = TakeScreenshot(renderPanel))
            {

                string tempFileFolder = Path.GetDirectoryName(settings_.ScreenRecordingTempFilePath);

                var saveScreenshotDlg = new SaveScreenshotDlg(window,
                                                         viewport,
                                                         settings_.Screenshot3DOnly,
                                                         settings_.ScreenshotJpegQuality,
                                                         settings_.LastContentSavePath,
                                                         tempFileFolder);
                if (saveScreenshotDlg.ShowDialog() == DialogResult.OK)
                {
                    settings_.Screenshot3DOnly = saveScreenshotDlg.Only3D;
                    // The folder is remembered only if it exists.
                    if (Directory.Exists(saveScreenshotDlg.OutputFolder))
                    {
                        settings_.LastContentSavePath = saveScreenshotDlg.OutputFolder;
                    }
                }
            }
        }

        private void recordScreen_Click(object sender, EventArgs e)
        {
            if (_IsDemo == true)
            {
                MessageBox.Show("The 'Screen Recording' feature is not available in the DEMO version of MITARIX 3D-Putt.", "DEMO Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A second click stops and finalizes the running job; otherwise a new job may be
            // started.
            if (screenRecordingJob_ != null && screenRecordingJob_.IsCapturing)
            {
                // The timer is disabled first. Taking and releasing the lock then waits for a tick
                // already inside animationTimer_Tick to finish before the icon is reset.
                animationTimer.Enabled = false;
                lock (animationTimerLock_)
                {
                }
                screenRecordingJob_.StopEncoding();
                recordScreen.ImageIndex = 0;
                screenRecordingJob_.PublishFormats.Clear();
                screenRecordingJob_.Dispose();
                screenRecordingJob_ = null;
                recordingWholeScreen_ = null;

                var finalizeDialog = new FinalizeScreenCapture(screenRecordingTempFilePath_, settings_.LastContentSavePath);
                if (finalizeDialog.ShowDialog() == DialogResult.OK)
                {
                    // An existing file at the target is deleted so File.Move can succeed. If the
                    // move fails, the temp recording is removed.
                    if (File.Exists(finalizeDialog.OutputFileName))
                    {
                        File.Delete(finalizeDialog.OutputFileName);
                    }
                    try
                    { 
                        File.Move(screenRecordingTempFilePath_, finalizeDialog.OutputFileName);
                        MessageBox.Show("Video file was successfully saved to:\n" + finalizeDialog.OutputFileName,
                                    "File saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        settings_.LastContentSavePath = Path.GetDirectoryName(finalizeDialog.OutputFileName);
                        
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Video file could not be saved.\nError:\n" + ex.Message, "File save error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (File.Exists(screenRecordingTempFilePath_))
                        {
                            File.Delete(screenRecordingTempFilePath_);
                        }
                    }
                }
                else
                {
                    if (File.Exists(screenRecordingTempFilePath_))
                    {
                        File.Delete(screenRecordingTempFilePath_);
                    }
                }
                screenRecordingTempFilePath_ = null;
            }
            else
            {
                if (screenRecordingJob_ == null)
                {
                    // Screen capture is found by device name. Without it, recording cannot start.
                    var screenCaptureDevice = EncoderDevices.FindDevices(EncoderDeviceType.Video)
                                                            .FirstOrDefault(ed => string.Equals(ed.Name, "Screen Capture Source"));
                    if (screenCaptureDevice == null)
                    {
                        MessageBox.Show(this,
                                        "The installed version of Microsoft Expression Encoder is too old. Version 4 with Service Pack 2 is required. You can download it from http://www.microsoft.com/en-us/download/details.aspx?id=27870",
                                        "Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The list starts with a wrapper around null, which stands for recording
                    // without audio.
                    IEnumerable<DeviceWrapper> audioCaptureDevices = new DeviceWrapper(null).ToEnumerable();

                    // With no playback device only the no-audio entry is offered, and a warning
                    // explains why.
                    if (Utility.waveOutGetNumDevs() < 1)
                    {
                        MessageBox.Show(this,
                                        "Due to a bug in Microsoft Expression (which is a required component for screen capturing), audio CAPTURE devices can not be listed when there is no audio PLAYBACK device connected to this computer or when all audio PLAYBACK devices are disabled. This bug will never be fixed because Microsoft stopped development of Expression. Please connect and enable a speaker or headphone if you want to capture audio.",
                                        "Warning",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        audioCaptureDevices = audioCaptureDevices.Concat(
                            from dev in EncoderDevices.FindDevices(EncoderDeviceType.Audio)
                            where dev.Category == EncoderDeviceCategory.Capture
                            select new DeviceWrapper(dev)
                        );
                    }

                    // Candidate capture areas are the screen holding the form and the form's
                    // client area, each with its size passed through CoerceRecordingRectangle.
                    var conservativeScreenBounds = CoerceRecordingRectangle(Screen.FromControl(this).Bounds);
                    var conservativeViewportBounds = CoerceRecordingRectangle(RectangleToScreen(ClientRectangle));
                    var startCapture = new StartScreenRecording(
                        settings_.StartScreenRecordingDialogState,
                        audioCaptureDevices.ToList(),
                        conservativeScreenBounds.Size,
                        conservativeViewportBounds.Size);
                    if (startCapture.ShowDialog() == DialogResult.OK)
                    {
                        settings_.StartScreenRecordingDialogState.RecordMouseCursor = startCapture.RecordMouseCursor;
                        settings_.StartScreenRecordingDialogState.EnlargeMouseCursor = startCapture.EnlargeMouseCursor;
                        settings_.StartScreenRecordingDialogState.RecordWholeScreen = startCapture.RecordWholeScreen.Value;

                        screenRecordingJob_ = new LiveJob();
                        var selectedAudioDevice = startCapture.SelectedAudioDevice.EncoderDevice;
                        var screenCaptureSource = screenRecordingJob_.AddDeviceSource(screenCaptureDevice, selectedAudioDevice);
                        // The choice is remembered in recordingWholeScreen_, so
                        // UpdateScreenCaptureArea follows the window only in client-area mode.
                        var captureBounds = startCapture.RecordWholeScreen.Value ? conservativeScreenBounds : conservativeViewportBounds;
                        recordingWholeScreen_ = startCapture.RecordWholeScreen.Value;
                        // 30 is the frame rate, the same position UpdateScreenCaptureArea reads
                        // back as FrameRate. The enlarged cursor is requested only when the cursor
                        // is recorded at all.
                        screenCaptureSource.ScreenCaptureSourceProperties = new ScreenCaptureSourceProperties
                        (
                            captureBounds.Left,
                            captureBounds.Top,
                            captureBounds.Width,
                            captureBounds.Height,
                            30,
                            startCapture.RecordMouseCursor,
                            startCapture.RecordMouseCursor && startCapture.EnlargeMouseCursor,
                            true
                        );
                        screenRecordingJob_.ActivateSource(screenCaptureSource);

                        screenRecordingTempFilePath_ = settings_.ScreenRecordingTempFilePath;
                        // Any old temp file is removed. Otherwise its parent folder is created,
                        // which does nothing if it already exists.
                        if (File.Exists(screenRecordingTempFilePath_))
                        {
                            File.Delete(screenRecordingTempFilePath_);
                        }
                        else
                        {
                            Directory.GetParent(screenRecordingTempFilePath_).Create();
                        }
                        screenRecordingJob_.PublishFormats.Clear();
                        screenRecordingJob_.PublishFormats.Add(new FileArchivePublishFormat(screenRecordingTempFilePath_));
                        // Audio is encoded only when a real device was chosen, not the no-audio
                        // entry.
                        ConfigureLiveJob(screenRecordingJob_, startCapture.VideoResolution.Value, selectedAudioDevice != null);

                        screenRecordingJob_.StartEncoding();
                        // Index 2 shows the stop icon. The 750 ms timer then alternates it with
                        // index 1 until recording stops.
                        recordScreen.ImageIndex = 2;
                        animationTimer.Enabled = true;
                    }
                }
            }
        }

        private static int CoerceResolution(int resolution, int min, int max, int divisor)
        {
            // Rounds the clamped value up to a multiple of divisor. Example: for a value Clamp
            // returns as 1366 with divisor 4, (1366 + 3) / 4 * 4 = 1368.
            return ((resolution.Clamp(min, max) + (divisor - 1))
                    / divisor) * divisor;
        }

        private static int CalculateBitrate(Size videoResolution)
        {
            // The pixel count times 0.01 gives the constant video bitrate, e.g. 1280 x 720 =
            // 921600 gives 9216. Long arithmetic avoids overflow before Clamp(4, 135000).
            long pixelVideoResolution = (long)videoResolution.Width * (long)videoResolution.Height;
            int minimumBitrate = 4;
            int maximumBitrate = 135 * 1000;
            int bitrateKbPerSecond = Convert.ToInt32(pixelVideoResolution * 0.01);

            return bitrateKbPerSecond.Clamp(minimumBitrate, maximumBitrate);
        }

        private static void ConfigureLiveJob(LiveJob liveJob, Size resolution, bool enableAudio)
        {
            // Each dimension goes through CoerceResolution with a range of 64 to 4096 and a step
            // of 4, so 1366 x 768 becomes 1368 x 768.
            var videoSize = new Size(CoerceResolution(resolution.Width, 64, 4096, 4),
                                     CoerceResolution(resolution.Height, 64, 4096, 4));

            var wmaProfile = new WmaAudioProfile
            {
                Codec = AudioCodec.WindowsMediaV2,
                Channels = 1,
                BitsPerSample = 16,
                SamplesPerSecond = 44100,
                Bitrate = new ConstantBitrate(48, false, TimeSpan.Zero)
            };

            var vc1Profile = new AdvancedVC1VideoProfile
                {
                    DifferentialQuantization = DifferentialQuantization.Off,
                    InLoopFilter = false,
                    MotionSearchRange = MotionSearchRange.Unlimited,
                    BFrameCount = 0,
                    SmoothStreaming = false,
                    AdaptiveDeadZone = AdaptiveDeadZone.Off,
                    AdaptiveGop = true,
                    ClosedGop = false,
                    DenoiseFilter = false,
                    KeyFrameDistance = TimeSpan.FromSeconds(5.0),
                    MotionChromaSearch = MotionChromaSearch.Partial,
                    MotionMatchMethod = MotionMatchMethod.Gradient,
                    NoiseEdgeRemovalFilter = false,
                    OptimizeForAnimation = false,
                    OutputMode = VC1OutputMode.Progressive,
                    OverlapSmoothingFilter = false,
                    MotionVectorCost = MotionVectorCost.Medium,
                    Complexity = Microsoft.Expression.Encoder.VideoComplexity.Fastest,
                    AutoFit = true,
                    Force16Pixels = false,
                    FrameRate = 0.0,
                    SeparateFilesPerStream = true,
                    NumberOfEncoderThreads = 0
                };

            // Replaces the profile's default streams with one constant-bitrate stream at the
            // coerced size.
            vc1Profile.Streams.Clear();
            vc1Profile.Streams.Add(new ConstantBitrate(CalculateBitrate(videoSize), false, TimeSpan.FromSeconds(3.0)),
                                   videoSize);

            liveJob.ResizeQuality = Microsoft.Expression.Encoder.ResizeQuality.High;
            liveJob.DeinterlaceMode = Microsoft.Expression.Encoder.DeinterlaceMode.ProgressiveSourceProgressiveOutput;
            liveJob.AudioGainLevel = 1.0;
            liveJob.NormalizeAudio = false;
            liveJob.SrsAudio = false;

            // Without a selected audio device the audio profile is null, so only video is written.
            liveJob.OutputFormat = new Microsoft.Expression.Encoder.WindowsMediaOutputFormat
            {
                AudioProfile = enableAudio ? wmaProfile : null,
                VideoProfile = vc1Profile
            };
        }

        #region Favorites
        private void buttonSelectParameter_Click(object sender, EventArgs e)
        {
            // Opens the parameter menu anchored at the button's top-left corner and expanding
            // above and to the left.
            contextMenuStripSelectParameters.Show(buttonSelectParameter, new Point(0, 0), ToolStripDropDownDirection.AboveLeft);
        }

        /// <summary>
        /// One handler serves all seven menu items and identifies the item by sender. Calling the
        /// progress handler directly refreshes the labels without waiting for the next progress
        /// change.
        /// </summary>
        private void selectedParameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender == riseToolStripMenuItem)
            {
                selectedParameter_ = GolfParameter.Rise;
            } 
            else if (sender == faceToPathToolStripMenuItem)
            {
                selectedParameter_ = GolfParameter.FaceToPath;
            }
            else if (sender == shaftLoftToolStripMenuItem)
            {
                selectedParameter_ = GolfParameter.ShaftLoft;
            } 
            else if (sender == shaftLieToolStripMenuItem)
            {
                selectedParameter_ = GolfParameter.ShaftLie;
            } 
            else if (sender == heightOverGroundToolStripMenuItem)
            {
                selectedParameter_ = GolfParameter.HeightOverGround;
            } 
            else if (sender == rotationRateToolStripMenuItem)
            {
                selectedParameter_ = GolfParameter.RotationRate;
            }
            else if (sender == speedToolStripMenuItem)
            {
                selectedParameter_ = GolfParameter.Speed;
            }
            this.AnimationController1_AnimationProgressChanged(this, EventArgs.Empty);
        }

        private void buttonListFavoritesPrimary_Click(object sender, EventArgs e)
        {
            var dlg = new ManageFavorites2(favoritesManager_);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // LoadPrimaryStrokes clears the favorite mark, so it is set again afterwards.
                this.LoadPrimaryStrokes(dlg.SelectedFavorite.Content);
                this.SetFavoritePrimary(dlg.SelectedFavorite);
            }
            else
            {
                // After a cancel, a favorite that is no longer in the manager's list is unmarked,
                // so the loaded data can be added again.
                if (firstFile_ != null && !(favoritePrimary_ != null && favoritesManager_.AllFavorites.Contains(favoritePrimary_)))
                {
                    SetFavoritePrimary(null);
                }
            }
        }

        private void buttonListFavoritesSecondary_Click(object sender, EventArgs e)
        {
            var dlg = new ManageFavorites2(favoritesManager_);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.LoadSecondaryStrokes(dlg.SelectedFavorite.Content);
            }
        }

        /// <summary>
        /// A null favorite only clears the mark and enables the add button; it leaves the label
        /// text alone.
        /// </summary>
        private void SetFavoritePrimary(Data.Favorite favorite)
        {
            this.favoritePrimary_ = favorite;
            if (favorite != null)
            {
                this.lastFavoritePrimaryName_ = favorite.Name;
            }
            this.buttonAddPrimaryToFavorites.Enabled = favorite == null;
            if (favorite != null)
            {
                this.labelPrimaryName.Text = favorite.Name;
            }
        }

        private void buttonAddPrimaryToFavorites_Click(object sender, EventArgs e)
        {
            if (favoritePrimary_ != null)
            {
                return;
            }
            string defaultName = "";
            // The suggested name is "Player - DisplayName", with the player part only when the
            // name has at least two characters.
            if ((FirstFile.Player != null) && (FirstFile.Player.Length > 1))
            {
                defaultName = FirstFile.Player + " - ";
            }
            defaultName += FirstFile.DisplayName;
            var dlg = new InputBox2(favoritesManager_, defaultName);
            if (dlg.ShowDialog() == DialogResult.OK && dlg.Response != null)
            {
                // The favorite holds the loaded FirstFile object itself, so the two lines below
                // also change the loaded file. The constructor sanitizes the name but DisplayName
                // keeps the raw text: "a/b" gives favorite name "a_b" while DisplayName stays
                // "a/b".
                var fav = new Data.Favorite(dlg.Response, this.FirstFile);
                // Stores the current stroke as the favorite's main stroke, with no selection (-1)
                // stored as 0.
                fav.Content.MainStrokeIndex = (uint)System.Math.Max(0, this.selectStroke.SelectedIndex);
                this.FirstFile.DisplayName = dlg.Response;
                SetFavoritePrimary(fav);
                favoritesManager_.Add(fav);
            }
        }

        #endregion

        private void sidePanelWrapper_Layout(object sender, LayoutEventArgs e)
        {
            // When the side panel is taller than its wrapper, the wrapper reserves the vertical
            // scrollbar's width next to the panel's preferred width. Otherwise Size.Empty lets it
            // shrink back.
            sidePanelWrapper.MinimumSize = sidePanel.PreferredSize.Height > sidePanelWrapper.Height ?
                new Size(sidePanel.PreferredSize.Width + SystemInformation.VerticalScrollBarWidth, 0) : Size.Empty;
        }

        /// <summary>
        /// Shared by the tick handler and the stop branch of recordScreen_Click.
        /// </summary>
        readonly object animationTimerLock_ = new object();

        private void animationTimer_Tick(object sender, EventArgs e)
        {
            lock (animationTimerLock_)
            {
                // Alternates between image indices 1 and 2 on every 750 ms tick, making the record
                // button blink while recording.
                recordScreen.ImageIndex = (recordScreen.ImageIndex == 2) ? 1 : 2;
            }
        }


        void EnableViewButtons(bool bEnable)    //enable/disable all view buttons
        {
            buttonFromHole.Enabled = bEnable;
            buttonToToe.Enabled = bEnable;
            buttonToHole.Enabled = bEnable;
            buttonFromTop.Enabled = bEnable;
            buttonToHeel.Enabled = bEnable;

        }
        
        /// <summary>
        /// Each view button also sets _currentView, so V and Shift+V continue cycling from the
        /// chosen view.
        /// </summary>
        private void buttonToToe_Click(object sender, EventArgs e)
        {
            _currentView = ViewFrom.ToToe;
            _scene.CameraController.SetView(ViewFrom.ToToe);
            renderPanel.Focus();
        }

        private void buttonFromHole_Click(object sender, EventArgs e)
        {
            _currentView = ViewFrom.FromHole;
            if (FirstFile.LeftHanded == true)
                _scene.CameraController.SetView(ViewFrom.FromHole);
            else
                _scene.CameraController.SetView(ViewFrom.FromHole);
            renderPanel.Focus();
        }

        private void buttonToHole_Click(object sender, EventArgs e)
        {
            _currentView = ViewFrom.ToHole;
            if (FirstFile.LeftHanded == true)
                _scene.CameraController.SetView(ViewFrom.ToHole);
            else
                _scene.CameraController.SetView(ViewFrom.ToHole);
            renderPanel.Focus();
        }

        private void buttonFromTop_Click(object sender, EventArgs e)
        {
            _currentView = ViewFrom.Top;
            _scene.CameraController.SetView(ViewFrom.Top);
            renderPanel.Focus();
        }

        private void buttonToHeel_Click(object sender, EventArgs e)
        {
            _currentView = ViewFrom.ToHeel;
            _scene.CameraController.SetView(ViewFrom.ToHeel);
            renderPanel.Focus();
        }

        void buttonPuttInfo1_Click(object sender, System.EventArgs e)
        {
            if (_puttInfoDlg.Visible == true)
                _puttInfoDlg.Hide();
            else
            {
                // An owned form stays in front of its owner and minimizes with it. The same
                // instance is reused each time.
                _puttInfoDlg.Owner = this;          //give the Putt Info Window the focus (same as MainWindow)
                _puttInfoDlg.Show();

            }
        }
        
        void buttonHelp_Click(object sender, System.EventArgs e)
        {
            openMainHelp();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                // Rounds the client size to the nearest multiple of 4; + binds before the shifts.
                // Example: width 1009: 1011 >> 2 = 252, << 2 = 1008. Width 1010 becomes 1012. The
                // resulting resize finds the size already matching and stops.
                var clientSizeRequired = new Size(((this.ClientSize.Width) + 2 >> 2) << 2,
                                                  ((this.ClientSize.Height) + 2 >> 2) << 2);
                if (this.ClientSize != clientSizeRequired)
                {
                    this.ClientSize = clientSizeRequired;
                }
            }
            base.OnSizeChanged(e);
        }

        void UpdateScreenCaptureArea()
        {
            if (screenRecordingJob_ != null)
            {
                if (screenRecordingJob_.IsCapturing)
                {
                    // Only client-area recordings follow the window; a null flag (no recording) or
                    // whole-screen recording are skipped.
                    if (recordingWholeScreen_ == false)
                    {
                        // The single source added when recording started.
                        var source = screenRecordingJob_.DeviceSources[0];
                        var clientRectScreen = CoerceRecordingRectangle(RectangleToScreen(ClientRectangle));
                        if (source.ScreenCaptureSourceProperties.Left != clientRectScreen.Left ||
                            source.ScreenCaptureSourceProperties.Top != clientRectScreen.Top ||
                            source.ScreenCaptureSourceProperties.Width != clientRectScreen.Width ||
                            source.ScreenCaptureSourceProperties.Height != clientRectScreen.Height)
                        {
                            // Only position and size change. The other capture properties are
                            // copied from the current source before it is activated again.
                            source.ScreenCaptureSourceProperties = new ScreenCaptureSourceProperties
                            (
                                clientRectScreen.Left,
                                clientRectScreen.Top,
                                clientRectScreen.Width,
                                    clientRectScreen.Height,
                                    source.ScreenCaptureSourceProperties.FrameRate,
                                    source.ScreenCaptureSourceProperties.CaptureCursor,
                                    source.ScreenCaptureSourceProperties.CaptureLargeCursor,
                                    source.ScreenCaptureSourceProperties.CaptureLayeredWindow
                            );
                            screenRecordingJob_.ActivateSource(source);
                        }
                    }
                }
            }
        }

        private void MainWindow_ResizeBegin(object sender, EventArgs e)
        {
            // Layout is suspended during an interactive resize. The capture area is updated once
            // at the end rather than on every move.
            this.SuspendLayout();
        }

        private void MainWindow_ResizeEnd(object sender, EventArgs e)
        {
            this.ResumeLayout();
            UpdateScreenCaptureArea();
        }

        FormWindowState? previousWindowState_ = null;
        private void MainWindow_Resize(object sender, EventArgs e)
        {
            var currentWindowState = this.WindowState;
            // Maximize and restore do not raise ResizeBegin or ResizeEnd, so window state changes
            // update the capture area here.
            if (currentWindowState != previousWindowState_)
            {
                if (currentWindowState == FormWindowState.Normal || currentWindowState == FormWindowState.Maximized)
                {
                    UpdateScreenCaptureArea();
                }
                previousWindowState_ = currentWindowState;
            }
        }

        /// <summary>
        /// Keys are matched against KeyData. Plain digits pick strokes, and 0 picks the tenth
        /// stroke. Shift plus a digit picks a profile, with Shift+0 meaning "None". Ctrl plus a
        /// digit picks a view, and SelectViewByIndex drops 6 to 9. Camera entries run in every mode
        /// once _scene exists.
        /// </summary>
        private static readonly Dictionary<Keys, Action<MainWindow>> InputMap = new Dictionary<Keys, Action<MainWindow>>
        {
            { Keys.W, wnd => wnd._scene.CameraController.Accelerate(MovementDirection.Up) },
            { Keys.S, wnd => wnd._scene.CameraController.Accelerate(MovementDirection.Down) },
            { Keys.A, wnd => wnd._scene.CameraController.Accelerate(MovementDirection.Right) },
            { Keys.D, wnd => wnd._scene.CameraController.Accelerate(MovementDirection.Left) },
            { Keys.H, wnd => wnd._scene.CameraController.AlignToYZ() },
            { Keys.PageDown, wnd => wnd.StepPrimaryStroke(1) },
            { Keys.PageUp, wnd => wnd.StepPrimaryStroke(-1) },
            { Keys.D1, wnd => wnd.SelectPrimaryStrokeByIndex(0) },
            { Keys.D2, wnd => wnd.SelectPrimaryStrokeByIndex(1) },
            { Keys.D3, wnd => wnd.SelectPrimaryStrokeByIndex(2) },
            { Keys.D4, wnd => wnd.SelectPrimaryStrokeByIndex(3) },
            { Keys.D5, wnd => wnd.SelectPrimaryStrokeByIndex(4) },
            { Keys.D6, wnd => wnd.SelectPrimaryStrokeByIndex(5) },
            { Keys.D7, wnd => wnd.SelectPrimaryStrokeByIndex(6) },
            { Keys.D8, wnd => wnd.SelectPrimaryStrokeByIndex(7) },
            { Keys.D9, wnd => wnd.SelectPrimaryStrokeByIndex(8) },
            { Keys.D0, wnd => wnd.SelectPrimaryStrokeByIndex(9) },
            { Keys.Up, wnd => wnd._scene.CameraController.Accelerate(MovementDirection.Forward) },
            { Keys.Add, wnd => wnd._scene.CameraController.Accelerate(MovementDirection.Forward) },
            { Keys.Q, wnd => wnd._scene.CameraController.Accelerate(MovementDirection.Forward) },
            { Keys.Down, wnd => wnd._scene.CameraController.Accelerate(MovementDirection.Backward) },
            { Keys.Subtract, wnd => wnd._scene.CameraController.Accelerate(MovementDirection.Backward) },
            { Keys.E, wnd => wnd._scene.CameraController.Accelerate(MovementDirection.Backward) },
            { Keys.Left, wnd => wnd._scene.AnimationController1.Step(false) },
            { Keys.Right, wnd => wnd._scene.AnimationController1.Step(true) },
            { Keys.Tab, wnd => wnd._scene.AnimationController1.NavigateMarkers(true) },
            { Keys.Tab | Keys.Shift, wnd => wnd._scene.AnimationController1.NavigateMarkers(false) },
            { Keys.Space, wnd => wnd._scene.AnimationController1.Play = !wnd._scene.AnimationController1.Play },
            { Keys.P, wnd => wnd.NextProfile(false) },
            { Keys.P | Keys.Shift, wnd => wnd.NextProfile(true) },
            { Keys.D0 | Keys.Shift, wnd => wnd.SelectProfileByIndex(0) },
            { Keys.D1 | Keys.Shift, wnd => wnd.SelectProfileByIndex(1) },
            { Keys.D2 | Keys.Shift, wnd => wnd.SelectProfileByIndex(2) },
            { Keys.D3 | Keys.Shift, wnd => wnd.SelectProfileByIndex(3) },
            { Keys.D4 | Keys.Shift, wnd => wnd.SelectProfileByIndex(4) },
            { Keys.D5 | Keys.Shift, wnd => wnd.SelectProfileByIndex(5) },
            { Keys.D6 | Keys.Shift, wnd => wnd.SelectProfileByIndex(6) },
            { Keys.D7 | Keys.Shift, wnd => wnd.SelectProfileByIndex(7) },
            { Keys.D8 | Keys.Shift, wnd => wnd.SelectProfileByIndex(8) },
            { Keys.D9 | Keys.Shift, wnd => wnd.SelectProfileByIndex(9) },
            { Keys.V, wnd => wnd.NextView(false) },
            { Keys.V | Keys.Shift, wnd => wnd.NextView(true) },
            { Keys.D1 | Keys.Control, wnd => wnd.SelectViewByIndex(1) },
            { Keys.D2 | Keys.Control, wnd => wnd.SelectViewByIndex(2) },
            { Keys.D3 | Keys.Control, wnd => wnd.SelectViewByIndex(3) },
            { Keys.D4 | Keys.Control, wnd => wnd.SelectViewByIndex(4) },
            { Keys.D5 | Keys.Control, wnd => wnd.SelectViewByIndex(5) },
            { Keys.D6 | Keys.Control, wnd => wnd.SelectViewByIndex(6) },
            { Keys.D7 | Keys.Control, wnd => wnd.SelectViewByIndex(7) },
            { Keys.D8 | Keys.Control, wnd => wnd.SelectViewByIndex(8) },
            { Keys.D9 | Keys.Control, wnd => wnd.SelectViewByIndex(9) },
            { Keys.O | Keys.Control, wnd => wnd.LoadFirstFile() },
            { Keys.O | Keys.Control | Keys.Alt, wnd => wnd.LoadSecondFile() },
            { Keys.F1, wnd => wnd.openMainHelp() },
        };

        /// <summary>
        /// One combo entry per stroke. ToString shows the zero-based Index as one-based, e.g.
        /// "Stroke #1" for Index 0. Selection holds the time range saved for this stroke.
        /// </summary>
        public class StrokeListItem
        {
            public int Index { get; set; }
            public Stroke Stroke { get; set; }
            public TimeRange Selection { get; set; }

            public override string ToString()
            {
                return string.Format("Stroke #{0}", 1 + Index);
            }
        }

        /// <summary>
        /// Parameters FormatValue can render. Face and Path always fill their own labels, and the
        /// others can be chosen for the third label.
        /// </summary>
        private enum GolfParameter
        {
            Face,
            Path,
            Rise,
            FaceToPath,
            ShaftLoft,
            ShaftLie,
            HeightOverGround,
            RotationRate,
            Speed
        }

        /// <summary>
        /// Window states handled by EnterMode: nothing loaded, one data set, one data set with a
        /// profile, and the two compare variants.
        /// </summary>
        public enum Mode
        {
            NoStroke,
            Default,
            Profile,
            Compare,
            CompareWithProfile
        }
    }
}
