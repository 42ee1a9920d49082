/*
 * Test the camera in two ways: through a running MainWindow, whose step methods yield so the
 * harness can render frames between steps, and on a bare SphericalCameraController driven by
 * OnFrame. The window tests reach private fields and event handlers through Harness.Get and Call.
 * They load strokes, click buttons and send keys and mouse events, then read the camera node's
 * position and the controller's spherical state. Wait and Glide let camera transitions finish
 * before a check, and Near compares positions within a distance rather than exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mogre;
using Xunit;
using static System.Math;
using static PuttVis3D.Tests.Harness;

namespace PuttVis3D.Tests
{
    /// <summary>Camera views, mouse and keys, and the scene check boxes.</summary>
    [Collection("Program data")]
    public class CameraTests
    {
        /// <summary>
        /// Scene and Pos read the window's scene field and the camera controller's node; Load and
        /// Key call the window's own loader and key handler directly, with a constructed
        /// KeyEventArgs.
        /// </summary>
        internal static MainScene Scene(MainWindow w) => Get<MainScene>(w, "_scene");
        internal static Vector3 Pos(MainWindow w) => Get<SceneNode>(Scene(w).CameraController, "_cameraNode").Position;
        internal static void Load(MainWindow w, string file) => Call(w, "LoadPrimaryStrokes", PuttLabXmlFile.ParseFile(DataFile(file)));
        internal static void Key(MainWindow w, Keys k) => Call(w, "MainWindow_KeyDown", w, new KeyEventArgs(k));
        /// <summary>Ends a running transition at once.</summary>
        internal static void Glide(MainWindow w) => Scene(w).CameraController.OnFrame(1f);
        /// <summary>Frames for a second, and on until a transition has ended: transitions and speeds die out.</summary>
        internal static IEnumerable<object> Wait(MainWindow w) { for (var end = DateTime.Now.AddSeconds(1); DateTime.Now < end || Get<object>(Scene(w).CameraController, "_transition") != null;) yield return null; }
        /// <summary>
        /// Passes when the two points are closer than d, 2 units by default, and names both points
        /// in the failure message.
        /// </summary>
        internal static void Near(Vector3 e, Vector3 a, float d = 2) => Assert.True((e - a).Length < d, $"expected ({e.x}, {e.y}, {e.z}), got ({a.x}, {a.y}, {a.z})");
        static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);
        /// <summary>
        /// Indexed by the integer value of ViewFrom. The side presets lie about 1000 units out,
        /// since 985² + 174² ≈ 1000², about 10 degrees up from the XY plane.
        /// </summary>
        static readonly Vector3[] Presets = { V(0, 0, 0), V(0, 0, 1000), V(0, -985, 174), V(-985, 0, 174), V(0, 985, 174), V(985, 0, 174) };
        static SphericalCoordinates Coords(MainWindow w) => Scene(w).CameraController.State.SphericalCoordinates;
        /// <summary>
        /// Sends a mouse event at horizontal position x, with y 0, to the panel handler named after
        /// e, such as renderPanel_MouseMove.
        /// </summary>
        static void Mouse(MainWindow w, string e, MouseButtons b, int x, int delta = 0) => Call(w, "renderPanel_Mouse" + e, w, new MouseEventArgs(b, 0, x, 0, delta));
        /// <summary>
        /// Counts the visible objects attached to a node and, recursively, to all its children.
        /// </summary>
        static int Shown(Node n) => Enumerable.Range(0, ((SceneNode)n).NumAttachedObjects()).Count(i => ((SceneNode)n).GetAttachedObject((ushort)i).Visible) + n.GetChildIterator().Sum(Shown);

        [Fact]
        public void ViewButtonsAndKeysGlideToThePresets() => RunMainWindow(ViewSteps);

        static IEnumerable<object> ViewSteps(MainWindow w)
        {
            Load(w, "Anna.xml");
            foreach (var view in new[] { "ToHeel", "FromHole", "ToToe", "ToHole", "Top" })
            {
                var start = Pos(w);
                // The Top view's button is named buttonFromTop; the other buttons match their
                // ViewFrom names.
                Get<Button>(w, "button" + view.Replace("Top", "FromTop")).PerformClick();
                // Right after the click the camera has not moved: the view changes through a
                // transition over later frames.
                Assert.True(start == Pos(w), view + " glides frame by frame");
                foreach (var x in Wait(w)) yield return x;
                Near(Presets[(int)Enum.Parse(typeof(ViewFrom), view)], Pos(w));
            }
            // Control+3 leads to preset 3, and V from there leads to preset 4.
            Key(w, Keys.Control | Keys.D3);
            Glide(w);
            Near(Presets[3], Pos(w));
            Key(w, Keys.V);
            Glide(w);
            Near(Presets[4], Pos(w));
        }

        [Fact]
        public void LeftHandedStrokeTurnsTheViewsAndChangingHandMirrorsThem() => RunMainWindow(HandSteps);

        static IEnumerable<object> HandSteps(MainWindow w)
        {
            var left = Path.Combine(Path.GetTempPath(), "AnnaLeft.xml");
            // A temporary copy of Anna.xml with its leftHand flag set to 1.
            File.WriteAllText(left, File.ReadAllText(DataFile("Anna.xml")).Replace("<leftHand>0", "<leftHand>1"));
            Load(w, left);
            // For the left-handed stroke the camera's up axis points along world −Y, so the views
            // are turned.
            Near(V(0, -1, 0), Get<SceneNode>(Scene(w).CameraController, "_cameraNode").Orientation * Vector3.UNIT_Y, 0.01f);
            Get<Button>(w, "buttonToHole").PerformClick();
            Glide(w);
            // With the left hand, the to-hole button ends where preset 3 lies.
            Near(Presets[3], Pos(w));
            Load(w, "Anna.xml");
            // Loading the right-handed file mirrors the camera at once, without a glide, to preset
            // 5.
            Near(Presets[5], Pos(w));
            // A profile that resets its view per stroke glides to the view patched for the new
            // hand, which LoadFirstStroke's mirroring must not undo.
            Get<ComboBox>(w, "profilesComboBox").SelectedItem = "Shaft from behind";
            Glide(w);
            Near(V(-1409, 0, 614), Pos(w));
            Load(w, left);
            Glide(w);
            // Loading the left-handed file again mirrors that profile view in x.
            Near(V(1409, 0, 614), Pos(w));
            yield break;
        }

        [Fact]
        public void MouseWheelAndKeysMoveTheCamera() => RunMainWindow(MoveSteps);

        static IEnumerable<object> MoveSteps(MainWindow w)
        {
            Load(w, "Anna.xml");
            Key(w, Keys.Control | Keys.D5);
            foreach (var x in Wait(w)) yield return x;
            Mouse(w, "Down", MouseButtons.Left, 100);
            Mouse(w, "Move", MouseButtons.Left, 150);
            // A 50-pixel left drag turns the camera −10 degrees horizontally, which is 0.2 degrees
            // per pixel.
            Assert.Equal(-10 * PI / 180, Coords(w).HorizontalAngle, 3);
            Mouse(w, "Move", MouseButtons.Right, 170);
            Mouse(w, "Up", MouseButtons.Right, 170);
            // After the right button is released, the move to 300 leaves the centre where the
            // 20-pixel right drag put it: 25 units out along the turned horizontal direction.
            Mouse(w, "Move", MouseButtons.Right, 300);
            var h = Coords(w).HorizontalAngle;
            Near(V((float)Sin(h), -(float)Cos(h), 0) * 25, Scene(w).CameraController.State.CenterOfSphere, 0.1f);
            // Delta 240 is two wheel notches of 120. The distance is still 1000 straight
            // afterwards, because zoom and key turns are carried out over the following frames.
            Call(w, "renderPanel_MouseWheel", w, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 240));
            Key(w, Keys.W);
            Key(w, Keys.A);
            Assert.Equal(1000f, Coords(w).Distance);
            foreach (var x in Wait(w)) yield return x;
            // Two notches take 12.5 % off the distance, a key turns 5 degrees, give or take the frames.
            Assert.InRange(Coords(w).Distance, 870f, 890f);
            // W adds about 5 degrees to the vertical angle, which starts near 10 degrees at preset
            // 5.
            Assert.InRange(Coords(w).VerticalAngle * 180 / PI, 14.7, 15.5);
            Assert.InRange((Coords(w).HorizontalAngle - h) * 180 / PI, 4.7, 5.5);
            // H brings both angles back to 0 once the transition has run.
            Key(w, Keys.H);
            foreach (var x in Wait(w)) yield return x;
            Assert.Equal((0, 0), (Round(Coords(w).VerticalAngle, 4), Round(Coords(w).HorizontalAngle, 4)));
        }

        [Fact]
        public void CheckBoxesShowSceneObjectsAndPlanesAppearOverTime() => RunMainWindow(CheckSteps);

        static IEnumerable<object> CheckSteps(MainWindow w)
        {
            Load(w, "Anna.xml");
            Call(w, "LoadSecondaryStrokes", PuttLabXmlFile.ParseFile(DataFile("Ben.xml")));
            var scene = Scene(w);
            scene.AnimationController1.AnimationProgress = 0.85f;
            var root = Get<MogreManager>(w, "_mogreMgr").SceneManager.RootSceneNode;
            // Each box must set the scene property it is bound to and must show more objects than
            // before it was checked.
            foreach (var box in new[] { "FaceAngle", "MovementPath", "MovementPath2", "XzPlane", "YzPlane", "SwingPlane", "ImpactSpot", "ShaftLines" }.Select(b => Get<CheckBox>(w, "show" + b)))
            {
                var before = Shown(root);
                box.Checked = true;
                Assert.True(Get<bool>(scene, box.DataBindings[0].BindingMemberInfo.BindingMember) && Shown(root) > before, box.Name);
            }
            // Planes from backswing end (0.40 s), lines from start (0.10 s), one per 50 ms sample.
            (int, int) PlanesAndLines() => (Shown(Get<SceneNode>(Get<object>(scene, "_faceAnglePlanes"), "_sceneNode")), Shown(Get<SceneNode>(Get<object>(scene, "_shaftLines"), "_sceneNode")));
            // At 0.85 s, planes from 0.40 to 0.85 s make 10 samples and lines from 0.10 to 0.85 s
            // make 16; at 0.55 s below, the counts are 4 and 10.
            Assert.Equal((10, 16), PlanesAndLines());
            scene.AnimationController1.AnimationProgress = 0.55f;
            Assert.Equal((4, 10), PlanesAndLines());
            // Unchecking both boxes hides every plane and every line.
            Get<CheckBox>(w, "showFaceAngle").Checked = Get<CheckBox>(w, "showShaftLines").Checked = false;
            Assert.Equal((0, 0), PlanesAndLines());
            yield break;
        }

        /// <summary>
        /// Builds a controller on a new child node of a fresh scene's root and hands that node out,
        /// so tests can read where the camera ends.
        /// </summary>
        static SphericalCameraController Controller(out SceneNode node) =>
            new SphericalCameraController(node = new Root("-").CreateSceneManager(SceneType.ST_GENERIC).RootSceneNode.CreateChildSceneNode());

        [Theory]
        [InlineData(ViewFrom.Top)]
        [InlineData(ViewFrom.ToHeel)]
        [InlineData(ViewFrom.FromHole)]
        [InlineData(ViewFrom.ToToe)]
        [InlineData(ViewFrom.ToHole)]
        public void PresetLooksAtTheCentreUprightWithTheHoleLeftFromTop(ViewFrom view)
        {
            var controller = Controller(out var node);
            controller.SetView(view);
            controller.OnFrame(1f);
            Near(Presets[(int)view], node.Position);
            // The camera's forward axis, −Z, must point from its position to the origin.
            Near(-node.Position * (1 / node.Position.Length), node.Orientation * Vector3.NEGATIVE_UNIT_Z, 0.001f);
            // From the top, the camera's X axis is world +X; from the sides, its up axis points
            // almost straight along world +Z.
            Assert.True(view == ViewFrom.Top ? (node.Orientation * Vector3.UNIT_X).x > 0.999 : (node.Orientation * Vector3.UNIT_Y).z > 0.98);
        }

        [Fact]
        public void TransitionGlidesTheShortWayRoundEndsExactlyAndStopsOnMove()
        {
            var controller = Controller(out var node);
            controller.SetView(new SphericalCoordinates(1000, 3f, 0), Vector3.ZERO, false);
            controller.OnFrame(1f);
            // From horizontal angle 3 to −3 radians, the short way crosses π and is 2π − 6 ≈ 0.28
            // radians, not 6 radians back through 0.
            controller.SetView(new SphericalCoordinates(1000, -3f, 0), Vector3.ZERO, false);
            controller.OnFrame(0.4f);
            // Halfway there the camera is near π, at (−1000, 0, 0).
            Near(V(-1000, 0, 0), node.Position);
            controller.OnFrame(0.4f);
            // After 0.8 s in all it stands exactly on the target, within 0.01.
            Near(V((float)Cos(3) * 1000, (float)Sin(3) * -1000, 0), node.Position, 0.01f);
            controller.SetView(ViewFrom.Top);
            controller.OnFrame(0.2f);
            // A move, even one of 0, stops the running transition, so later frames leave the
            // camera where it stopped.
            controller.Move(MovementDirection.Up, 0);
            var stopped = node.Position;
            controller.OnFrame(1f);
            Assert.True(stopped == node.Position);
        }

        [Fact]
        public void ResetTransitionGlidesAgainFromItsStart()
        {
            var transition = new Transitions.Vector3Transition(1f, V(0, 0, 0), V(10, 20, 30));
            transition.OnFrame(1f);
            transition.Reset();
            transition.OnFrame(0.5f);
            // Reset starts the 1 s glide over, so half a second gives half of (10, 20, 30).
            Near(V(5, 10, 15), transition.CurrentValue, 0.001f);
        }
    }
}
