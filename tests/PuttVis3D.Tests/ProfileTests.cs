/*
 * Tests view profiles loaded from the profiles folder: the combo that lists them, the Shift+digit
 * and P keys, and what applying one does to scene switches, playback position, selection, camera
 * and pauses. Each test passes a step iterator to RunMainWindow. Flags packs eight scene switches
 * into a string of 0s and 1s, so one assert compares a whole visible state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mogre;
using Xunit;
using static PuttVis3D.Tests.CameraTests;
using static PuttVis3D.Tests.Harness;

namespace PuttVis3D.Tests
{
    /// <summary>View profiles from profiles/: listing, applying, switching, unloading.</summary>
    [Collection("Program data")]
    public class ProfileTests
    {
        /// <summary>
        /// Display names of the two shipped profiles as they appear in the combo.
        /// </summary>
        const string Face = "Face angles from top", Shaft = "Shaft from behind";
        static ComboBox Combo(MainWindow w) => Get<ComboBox>(w, "profilesComboBox");
        /// <summary>
        /// Pauses of the primary controller, keyed by stroke time, with each profile's value for
        /// that pause.
        /// </summary>
        static SortedList<float, float> Pauses(MainWindow w) => Get<PauseController>(Scene(w).AnimationController1, "_pauseController").ListOfPauses;
        /// <summary>Face angles, path, XZ, YZ, shaft plane, impact spot, shaft lines, translucent ball.</summary>
        static string Flags(MainScene s) => string.Concat(new[] { s.FaceAnglesVisible, s.MovementPathVisible, s.PlaneXZVisible, s.PlaneYZVisible,
            s.SwingPlaneVisible, s.ImpactSpotVisible, s.ShaftLinesVisible, s.GolfBallTranslucentMode }.Select(b => b ? 1 : 0));

        [Fact]
        public void ShippedProfilesAreListedAfterNoneAndABrokenOneOrASecondOfTheSameNameOnlyWarns()
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "profiles");
            var (broken, twice) = (Path.Combine(folder, "Broken.xml"), Path.Combine(folder, "Top again.xml"));
            // A profile whose ViewDirection value is not accepted, so loading warns and skips it.
            File.WriteAllText(broken, "<Profile><Name>Broken</Name><ViewDirection>Sideways</ViewDirection></Profile>");
            // A copy of a shipped profile under a new file name, so two profiles carry one name.
            File.Copy(Path.Combine(folder, "Top.xml"), twice);
            var messages = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Each tick closes the newest visible message box and records its text, so profile
                // loading can go on past each warning.
                if (!(Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible) is Form box)) return;
                messages.Add(Get<string>(box, "msgbox_text"));
                box.Close();
            };
            timer.Start();
            try { RunMainWindow(ListSteps); }
            finally { timer.Dispose(); File.Delete(broken); File.Delete(twice); }
            Assert.Equal(2, messages.Count);
            Assert.Contains(messages, m => m.StartsWith("Ignoring profile, because there is a problem with it: profiles/Broken.xml"));
            // The duplicate produces the warning that mentions the same key, and neither bad
            // profile adds an entry to the combo.
            Assert.Contains(messages, m => m.Contains("same key"));
        }

        static IEnumerable<object> ListSteps(MainWindow w)
        {
            var items = Combo(w).Items.Cast<string>();
            // None must come first; the rest is sorted before comparing, so their listed order
            // does not matter.
            Assert.Equal(new[] { "None", Face, Shaft }, items.Take(1).Concat(items.Skip(1).OrderBy(n => n)));
            yield break;
        }

        [Fact]
        public void KeysAndComboApplyProfilesAndNoneRestoresSceneAndSelection() => RunMainWindow(ApplySteps);

        static IEnumerable<object> ApplySteps(MainWindow w)
        {
            Load(w, "Anna.xml");
            var (scene, ac) = (Scene(w), Scene(w).AnimationController1);
            // The XZ plane and a custom selection are set first, so that choosing None can be
            // checked to restore them.
            Get<CheckBox>(w, "showXzPlane").Checked = true;
            ac.SelectedRange = new TimeRange(0.2f, 0.6f);
            Key(w, Keys.Control | Keys.D2);
            Glide(w);
            // Shift plus a digit selects the combo entry at that index; the digit is computed from
            // where the face profile sits.
            Key(w, Keys.Shift | (Keys.D0 + Combo(w).Items.IndexOf(Face)));
            // The face profile turns on face angles, path and impact spot, jumps to impact at 0.7
            // and selects 0.1–0.9.
            Assert.Equal(("11000100", 0.7f, new TimeRange(0.1f, 0.9f)), (Flags(scene), ac.AnimationProgress, ac.SelectedRange));
            Combo(w).SelectedItem = Shaft;
            // The shaft profile shows path, swing plane, shaft lines and the translucent ball,
            // goes to 0.1 and selects 0.4–0.9.
            Assert.Equal(("01001011", 0.1f, new TimeRange(0.4f, 0.9f)), (Flags(scene), ac.AnimationProgress, ac.SelectedRange));
            Glide(w);
            Key(w, Keys.Shift | Keys.D0);
            // Shift+0 chooses None and brings back exactly the XZ plane and the user's 0.2–0.6
            // range.
            Assert.Equal(("00100000", new TimeRange(0.2f, 0.6f)), (Flags(scene), ac.SelectedRange));
            Near(new Vector3(0, -985, 174), Pos(w));
            Key(w, Keys.P);
            // P selects the first real profile and enters Profile mode; Shift+P returns to None
            // and Default mode.
            Assert.Equal((1, MainWindow.Mode.Profile), (Combo(w).SelectedIndex, Get<MainWindow.Mode>(w, "_currentMode")));
            Key(w, Keys.Shift | Keys.P);
            Assert.Equal((0, MainWindow.Mode.Default), (Combo(w).SelectedIndex, Get<MainWindow.Mode>(w, "_currentMode")));
            yield break;
        }

        [Fact]
        public void CustomAndPresetViewsPlaceTheCameraAndCompareModeGetsSecondPathAndBall() => RunMainWindow(ViewSteps);

        static IEnumerable<object> ViewSteps(MainWindow w)
        {
            Load(w, "Anna.xml");
            Call(w, "LoadSecondaryStrokes", PuttLabXmlFile.ParseFile(DataFile("Ben.xml")));
            var scene = Scene(w);
            Combo(w).SelectedItem = Shaft;
            // With a comparison loaded, the shaft profile also shows the second path and the
            // second ball translucent.
            Assert.Equal((true, true), (scene.MovementPath2Visible, scene.GolfBall2TranslucentMode));
            Glide(w);
            Near(new Vector3(-1409, 0, 614), Pos(w));
            Near(new Vector3(0, 0, 100), scene.CameraController.State.CenterOfSphere, 0.01f);
            Combo(w).SelectedItem = Face;
            Glide(w);
            Near(new Vector3(0, 0, 1000), Pos(w));
            Combo(w).SelectedIndex = 0;
            // None turns those two off again but leaves the second stroke visible.
            Assert.Equal((false, false, true), (scene.MovementPath2Visible, scene.GolfBall2TranslucentMode, scene.SecondStrokeVisible));
            yield break;
        }

        [Fact]
        public void ProfilePausesReplaceEachOtherHoldPlaybackAndEndWithNone() => RunMainWindow(PauseSteps);

        static IEnumerable<object> PauseSteps(MainWindow w)
        {
            Load(w, "Anna.xml");
            var ac = Scene(w).AnimationController1;
            Combo(w).SelectedItem = Shaft;
            Assert.Equal(new[] { (0.4f, 1f), (0.7f, 1f) }, Pauses(w).Select(p => (p.Key, p.Value)));
            Combo(w).SelectedItem = Face;
            // Choosing another profile replaces the pause list rather than adding to it.
            Assert.Equal(new[] { (0.7f, 1.5f) }, Pauses(w).Select(p => (p.Key, p.Value)));
            ac.TimeScale = 1;
            ac.AnimationProgress = 0.65f;
            ac.Play = true;
            foreach (var x in Wait(w)) yield return x;
            // Playing from 0.65 at scale 1, playback is held at the 0.7 pause.
            Assert.Equal(0.7, ac.AnimationProgress, 4);
            Combo(w).SelectedIndex = 0;
            for (var i = 0; i < 5; i++) yield return null;
            // None clears the pauses, so five frames later playback has moved past 0.7.
            Assert.True(ac.AnimationProgress > 0.7f && Pauses(w).Count == 0);
        }
    }
}
