/*
 * Loads named display profiles from XML files and applies one at a time to the main scene, its
 * camera and the animation controller. The scene state is saved when a profile is applied while
 * none is current, and UnloadProfile puts it back. Switching from one profile to another therefore
 * keeps the state from before the first. Profiles are looked up by name in a dictionary filled
 * once in the constructor.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Mogre;


namespace PuttVis3D
{
    internal class ProfileController
    {
        public const string ProfilesDirectory = "profiles";

        private readonly MainScene _mainScene;
        private readonly AnimationController _animationController;
        /// <summary>
        /// Keyed by each profile's Name, not by its file name.
        /// </summary>
        private readonly Dictionary<string, Profile> _profileDictionary = new Dictionary<string, Profile>(5);

        private Profile _currentProfile;
        /// <summary>
        /// Scene state from before any profile was applied; it is meaningful only while
        /// _currentProfile is not null.
        /// </summary>
        private MainSceneState _mainSceneStateBackup;

        public ProfileController(MainScene mainScene, Utility.ShowErrorMessage profileErrorMessage)
        {
            _mainScene = mainScene;
            _animationController = mainScene.AnimationController1;

            InitializeProfiles(profileErrorMessage);
        }

        /// <summary>
        /// Load all profiles from the "Profiles" directory.
        /// </summary>
        private void InitializeProfiles(Utility.ShowErrorMessage profileErrorMessage)
        {
            _profileDictionary.Clear();

            // The directory is resolved against the current working directory, and a missing
            // directory throws out of the constructor.
            var fileArray = Directory.GetFiles(ProfilesDirectory, "*.xml");
            var xmlSerializer = new XmlSerializer(typeof(Profile));

            foreach (var profileFile in fileArray)
            {
                try
                {
                    // DTDs are refused and no external resources are resolved while reading.
                    using (System.IO.TextReader textReader = new System.IO.StreamReader(profileFile))
                    using (var xmlReader = XmlReader.Create(textReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                    {
                        var xmlProfile = (Profile)xmlSerializer.Deserialize(xmlReader);
                        // A second file with the same profile name throws ArgumentException here,
                        // and is ignored with a message like a broken one.
                        _profileDictionary.Add(xmlProfile.Name, xmlProfile);
                    }
                }
                catch (System.Exception e) when (e is System.InvalidOperationException || e is System.ArgumentException)
                {
                    // XmlSerializer reports malformed content as InvalidOperationException; other
                    // exceptions, such as I/O errors, are not caught and stop the loading.
                    profileErrorMessage(string.Format("Ignoring profile, because there is a problem with it: {0}\n\nDetails: {1}", profileFile, e.Message));
                }
            }
        }

        private void ApplyProfile(Profile profile, bool comparisonMode)
        {
            if (profile == null)
            {
                return;
            }

            // Profiles are compared by reference, so applying the same profile again keeps the
            // current time and camera unless ResetViewForEachStroke is set.
            bool isNewProfile = _currentProfile != profile;

            if (_currentProfile == null)
            {
                _mainSceneStateBackup = _mainScene.State;
            }

            _mainScene.MovementPathVisible = profile.MovementPathVisible;
            _mainScene.FaceAnglesVisible = profile.FaceAnglesVisible;
            _mainScene.PlaneXZVisible = profile.XzPlaneVisible;
            _mainScene.PlaneYZVisible = profile.YzPlaneVisible;
            _mainScene.SwingPlaneVisible = profile.SwingPlaneVisible;
            _mainScene.ImpactSpotVisible = profile.ImpactSpotVisible;
            _mainScene.ShaftLinesVisible = profile.ShaftLinesVisible;
            _mainScene.GolfBallTranslucentMode = profile.TranslucentGolfBall;

            // Outside comparison mode the second path and ball are left as they are.
            if (comparisonMode)
            {
                _mainScene.MovementPath2Visible = profile.MovementPathVisible;
                _mainScene.GolfBall2TranslucentMode = profile.TranslucentGolfBall;
            }

            _animationController.SetSelection(profile.SelectionStart, profile.SelectionEnd);

            // Other marks a profile that sets no start time.
            if (isNewProfile && profile.DefaultTime != MarkerType.Other)
            {
                _animationController.GoToMarker(profile.DefaultTime);
            }

            // Pauses
            _animationController.ClearPauses();
            // Pauses are replaced rather than added to, so applying a profile twice does not
            // double them.
            foreach (var pause in profile.ListOfPauses)
            {
                _animationController.AddPause(pause.Start, pause.Length);
            }

            // Camera rules: an Unknown direction uses the stored spherical position and centre
            // point; a named direction uses the stored distance when it is above zero, and
            // otherwise only the direction is passed.
            if (isNewProfile || profile.ResetViewForEachStroke)
            {
                if (profile.ViewDirection == ViewFrom.Unknown)
                {
                    _mainScene.CameraController.SetView(new SphericalCoordinates(profile.DistanceFromOrigin, profile.HorizontalAngle, profile.VerticalAngle),
                        new Vector3(profile.ViewCenterPointX, profile.ViewCenterPointY, profile.ViewCenterPointZ), profile.PatchIfLeftHanded);
                }
                else if (profile.DistanceFromOrigin > 0)
                {
                    _mainScene.CameraController.SetView(profile.ViewDirection, profile.DistanceFromOrigin, true);
                }
                else
                {
                    _mainScene.CameraController.SetView(profile.ViewDirection);
                }
            }

            _currentProfile = profile;
        }

        public void ApplyProfile(string name, bool comparisonMode)
        {
            Profile profile = null;
            // An unknown name does nothing and leaves the current profile in place.
            if (_profileDictionary.TryGetValue(name, out profile))
            {
                ApplyProfile(profile, comparisonMode);
            }
        }

        public void UnloadProfile()
        {
            if (_currentProfile != null)
            {
                // The backup is restored once; later calls do nothing until another profile is
                // applied.
                _mainScene.State = _mainSceneStateBackup;
                _animationController.ClearPauses();

                _currentProfile = null;
            }
        }

        /// <summary>
        /// A live view of the dictionary keys, in no set order.
        /// </summary>
        public IEnumerable<string> ListOfProfileNames { get { return _profileDictionary.Keys; } }
    }
}
