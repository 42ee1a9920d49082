using System;

using Mogre;

using PuttVis3D.Transitions;

namespace PuttVis3D
{
    /// <summary>
    /// Keeps the camera node on a sphere round a centre, looking at the centre with Z up. Preset
    /// views and AlignToYZ glide there through the Transitions classes; Move and panning jump;
    /// Accelerate gives a speed that OnFrame applies and lets die away. Presets are laid out for a
    /// right-handed stroke (hole toward -X, player on the -Y side) and turned half round Z for a
    /// left-handed one, as MainWindow.LoadFirstStroke turns the camera when handedness changes.
    /// </summary>
    public class SphericalCameraController : IFrameListener
    {
        /// <summary>
        /// Where the camera is now; setting it ends a running transition there. MainWindow's
        /// LoadFirstStroke mirrors this after a profile has started gliding to its view (already
        /// patched for the new hand), so mirroring the target instead would undo the patch.
        /// </summary>
        public class CameraState
        {
            public SphericalCoordinates SphericalCoordinates { get; set; }
            public Vector3 CenterOfSphere { get; set; }
        }

        private const float HalfPi = (float)(System.Math.PI / 2);
        private const float TransitionDuration = 0.8f;
        private const float DefaultDistance = 1000f;
        private const float MinimumDistance = 100f;
        private const float MaximumDistance = 5000f;
        /// <summary>
        /// Views from the side look slightly down, so the ground stays in sight.
        /// </summary>
        private const float SideViewElevation = 10f * HalfPi / 90f;
        /// <summary>
        /// Panning moves the centre by this fraction of the distance per unit, so with a 45 degree
        /// view the grabbed point roughly follows a mouse moving half a unit per pixel.
        /// </summary>
        private const float PanFactor = 0.0025f;
        /// <summary>
        /// Accelerate adds this speed per unit: degrees per second for turning, percent of the
        /// distance per second for Forward and Backward.
        /// </summary>
        private const float AngularAcceleration = 20f;
        private const float ZoomAcceleration = 25f;
        private const float MaximumAngularSpeed = 120f;
        private const float MaximumZoomSpeed = 100f;
        /// <summary>
        /// Speeds fall by e every 1/Damping seconds, so one unit of Accelerate moves a total of
        /// 5 degrees or 6.25 percent.
        /// </summary>
        private const float Damping = 4f;
        private const float StopSpeed = 0.01f;

        private readonly SceneNode _cameraNode;
        private SphericalCoordinates _coordinates;
        private Vector3 _center;
        /// <summary>
        /// Indexed by MovementDirection.
        /// </summary>
        private readonly float[] _speeds = new float[Enum.GetValues(typeof(MovementDirection)).Length];

        private CombinedTransition<BaseTransition> _transition;
        private SphericalCoordinateTransition _coordinateTransition;
        private Vector3Transition _centerTransition;

        private Stroke _currentStroke;

        public SphericalCameraController(SceneNode cameraNode)
        {
            _cameraNode = cameraNode;
            _coordinates = PresetCoordinates(ViewFrom.Top, DefaultDistance);
            _center = Vector3.ZERO;
            UpdateCameraNode();
        }

        /// <summary>
        /// The stroke the presets are laid out for. Only the first stroke turns the camera for
        /// its handedness; later changes are left to MainWindow.LoadFirstStroke.
        /// </summary>
        public Stroke CurrentStroke
        {
            get { return _currentStroke; }
            set
            {
                var turn = _currentStroke == null && value != null && value.Parent.LeftHanded;
                _currentStroke = value;
                if (turn)
                    State = TurnedHalfRound(State);
            }
        }

        public CameraState State
        {
            get
            {
                return new CameraState { SphericalCoordinates = _coordinates, CenterOfSphere = _center };
            }
            set
            {
                StopTransition();
                Array.Clear(_speeds, 0, _speeds.Length);
                _coordinates = Limited(value.SphericalCoordinates);
                _center = value.CenterOfSphere;
                UpdateCameraNode();
            }
        }

        private bool LeftHanded
        {
            get { return _currentStroke != null && _currentStroke.Parent.LeftHanded; }
        }

        public void SetView(ViewFrom view)
        {
            SetView(view, DefaultDistance, true);
        }

        /// <summary>
        /// Glides to a preset view round the origin; with patchIfLeftHanded a left-handed stroke
        /// gets the preset turned half round Z. AlongSwingPlane follows the drawn swing plane
        /// itself, so it is never turned.
        /// </summary>
        public void SetView(ViewFrom view, float distance, bool patchIfLeftHanded)
        {
            SetView(PresetCoordinates(view, distance), Vector3.ZERO, patchIfLeftHanded && view != ViewFrom.AlongSwingPlane);
        }

        public void SetView(SphericalCoordinates sphericalCoordinates, Vector3 centerOfSphere, bool patchIfLeftHanded)
        {
            var target = new CameraState { SphericalCoordinates = Limited(sphericalCoordinates), CenterOfSphere = centerOfSphere };
            if (patchIfLeftHanded && LeftHanded)
                target = TurnedHalfRound(target);
            StartTransition(target);
        }

        /// <summary>
        /// Glides to a level view along the X axis, from whichever end is nearer, so the view
        /// faces the YZ plane squarely.
        /// </summary>
        public void AlignToYZ()
        {
            var current = State;
            var horizontalAngle = System.Math.Cos(_coordinates.HorizontalAngle) >= 0 ? 0f : 2 * HalfPi;
            StartTransition(new CameraState
            {
                SphericalCoordinates = new SphericalCoordinates(current.SphericalCoordinates.Distance, horizontalAngle, 0f),
                CenterOfSphere = current.CenterOfSphere
            });
        }

        /// <summary>
        /// Moves the camera at once: Left/Right/Up/Down turn it round the centre by amount
        /// degrees, Forward/Backward bring it closer or farther by about amount percent.
        /// </summary>
        public void Move(MovementDirection direction, float amount)
        {
            StopTransition();
            ApplyMove(direction, amount);
            UpdateCameraNode();
        }

        /// <summary>
        /// Adds speed in a direction, amount units of it (a wheel notch or a key press is one).
        /// </summary>
        public void Accelerate(MovementDirection direction, float amount = 1f)
        {
            StopTransition();
            var turning = direction != MovementDirection.Forward && direction != MovementDirection.Backward;
            var maximum = turning ? MaximumAngularSpeed : MaximumZoomSpeed;
            var speed = _speeds[(int)direction] + amount * (turning ? AngularAcceleration : ZoomAcceleration);
            _speeds[(int)direction] = Utility.Clamp(speed, -maximum, maximum);
        }

        /// <summary>
        /// Pans: moves the centre, and the camera with it, by x to the view's right and y to its
        /// up, in units of PanFactor times the distance.
        /// </summary>
        public void MoveSphereCenterRelativeToView(float x, float y)
        {
            StopTransition();
            float h = _coordinates.HorizontalAngle, v = _coordinates.VerticalAngle;
            var right = new Vector3(-(float)System.Math.Sin(h), (float)System.Math.Cos(h), 0f);
            var up = new Vector3(-(float)(System.Math.Sin(v) * System.Math.Cos(h)),
                                 -(float)(System.Math.Sin(v) * System.Math.Sin(h)),
                                 (float)System.Math.Cos(v));
            _center = _center + (right * x + up * y) * (PanFactor * _coordinates.Distance);
            UpdateCameraNode();
        }

        public void OnFrame(float secondsSinceLastFrame)
        {
            if (_transition != null)
            {
                _transition.OnFrame(secondsSinceLastFrame);
                _coordinates = _coordinateTransition.CurrentValue;
                _center = _centerTransition.CurrentValue;
                if (_transition.Finished)
                    StopTransition();
            }

            var decay = (float)System.Math.Exp(-Damping * secondsSinceLastFrame);
            for (int i = 0; i < _speeds.Length; ++i)
            {
                if (_speeds[i] == 0f)
                    continue;
                ApplyMove((MovementDirection)i, _speeds[i] * secondsSinceLastFrame);
                _speeds[i] *= decay;
                if (System.Math.Abs(_speeds[i]) < StopSpeed)
                    _speeds[i] = 0f;
            }

            UpdateCameraNode();
        }

        private SphericalCoordinates PresetCoordinates(ViewFrom view, float distance)
        {
            switch (view)
            {
                case ViewFrom.Top:
                    // Player at the bottom of the screen, hole to the left.
                    return new SphericalCoordinates(distance, -HalfPi, HalfPi);
                // As MainWindow's view buttons lie round the top view: ToToe ("side view (front)")
                // from the toe side across from the player, ToHeel ("back") from behind the player.
                case ViewFrom.ToHeel:
                    return new SphericalCoordinates(distance, -HalfPi, SideViewElevation);
                case ViewFrom.FromHole:
                    return new SphericalCoordinates(distance, 2 * HalfPi, SideViewElevation);
                case ViewFrom.ToToe:
                    return new SphericalCoordinates(distance, HalfPi, SideViewElevation);
                case ViewFrom.ToHole:
                    return new SphericalCoordinates(distance, 0f, SideViewElevation);
                case ViewFrom.AlongSwingPlane:
                    {
                        // SwingPlane tilts the XZ plane about X toward (0, y2, z2) of the Start
                        // sample; the camera sits on that direction and looks down the plane.
                        var start = _currentStroke == null ? null : _currentStroke.FindMarkedSample(MarkerType.Start);
                        float y = 0f, z = 1f;
                        if (start != null && start.Z2 != 0f)
                        {
                            y = start.Z2 > 0 ? start.Y2 : -start.Y2;
                            z = System.Math.Abs(start.Z2);
                        }
                        return new SphericalCoordinates(distance, y > 0 ? HalfPi : -HalfPi, (float)System.Math.Atan2(z, System.Math.Abs(y)));
                    }
                default:
                    throw new ArgumentOutOfRangeException("view", view, "No preset for this view.");
            }
        }

        private static CameraState TurnedHalfRound(CameraState state)
        {
            var c = state.SphericalCoordinates;
            return new CameraState
            {
                SphericalCoordinates = new SphericalCoordinates(c.Distance, c.HorizontalAngle + 2 * HalfPi, c.VerticalAngle),
                CenterOfSphere = new Vector3(-state.CenterOfSphere.x, -state.CenterOfSphere.y, state.CenterOfSphere.z)
            };
        }

        /// <summary>
        /// Keeps the camera between the distance limits, and from level with the centre to straight
        /// above it.
        /// </summary>
        private static SphericalCoordinates Limited(SphericalCoordinates c)
        {
            return new SphericalCoordinates(Utility.Clamp(c.Distance, MinimumDistance, MaximumDistance),
                                            c.HorizontalAngle,
                                            Utility.Clamp(c.VerticalAngle, 0f, HalfPi));
        }

        private void StartTransition(CameraState target)
        {
            Array.Clear(_speeds, 0, _speeds.Length);
            // The angles blend linearly, so the target angle is shifted by whole turns to lie
            // within half a turn of the current one, and the camera takes the short way round.
            var c = target.SphericalCoordinates;
            var turns = System.Math.Round((_coordinates.HorizontalAngle - c.HorizontalAngle) / (4 * HalfPi));
            var end = new SphericalCoordinates(c.Distance, c.HorizontalAngle + (float)(turns * 4 * HalfPi), c.VerticalAngle);

            _coordinateTransition = new SphericalCoordinateTransition(TransitionDuration, _coordinates, end);
            _centerTransition = new Vector3Transition(TransitionDuration, _center, target.CenterOfSphere);
            _transition = new CombinedTransition<BaseTransition>(TransitionDuration, _coordinateTransition, _centerTransition);
        }

        /// <summary>
        /// Leaves the camera where the transition has brought it so far.
        /// </summary>
        private void StopTransition()
        {
            _transition = null;
            _coordinateTransition = null;
            _centerTransition = null;
        }

        private void ApplyMove(MovementDirection direction, float amount)
        {
            var c = _coordinates;
            var radians = amount * HalfPi / 90f;
            switch (direction)
            {
                case MovementDirection.Left:
                    c = new SphericalCoordinates(c.Distance, c.HorizontalAngle - radians, c.VerticalAngle);
                    break;
                case MovementDirection.Right:
                    c = new SphericalCoordinates(c.Distance, c.HorizontalAngle + radians, c.VerticalAngle);
                    break;
                case MovementDirection.Up:
                    c = new SphericalCoordinates(c.Distance, c.HorizontalAngle, c.VerticalAngle + radians);
                    break;
                case MovementDirection.Down:
                    c = new SphericalCoordinates(c.Distance, c.HorizontalAngle, c.VerticalAngle - radians);
                    break;
                case MovementDirection.Forward:
                    c = new SphericalCoordinates(c.Distance * (float)System.Math.Exp(-amount / 100f), c.HorizontalAngle, c.VerticalAngle);
                    break;
                case MovementDirection.Backward:
                    c = new SphericalCoordinates(c.Distance * (float)System.Math.Exp(amount / 100f), c.HorizontalAngle, c.VerticalAngle);
                    break;
            }
            _coordinates = Limited(c);
        }

        /// <summary>
        /// Places the node on the sphere and turns it to look at the centre: the camera's local
        /// -Z points at the centre and its local Y leans toward world Z (straight above, toward
        /// the side the camera came from).
        /// </summary>
        private void UpdateCameraNode()
        {
            float d = _coordinates.Distance, h = _coordinates.HorizontalAngle, v = _coordinates.VerticalAngle;
            _cameraNode.Position = _center + new Vector3((float)(d * System.Math.Cos(v) * System.Math.Cos(h)),
                                                         (float)(d * System.Math.Cos(v) * System.Math.Sin(h)),
                                                         (float)(d * System.Math.Sin(v)));
            // Tipping the default camera (looking down -Z, Y up) about X by a quarter turn less
            // the elevation, then turning it about Z, leaves it looking back toward the centre.
            _cameraNode.Orientation = new Quaternion(new Radian(h + HalfPi), Vector3.UNIT_Z) * new Quaternion(new Radian(HalfPi - v), Vector3.UNIT_X);
        }
    }
}
