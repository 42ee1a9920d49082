/*
 * Builds and owns the 3D putting scene: the camera with a point light on its node, ambient light,
 * sky dome, ground, work planes, and two copies of putter, golf ball and movement path for two
 * strokes. The constructor registers the animated objects with two AnimationControllers, the
 * second set as Slave of the first; face angle planes, impact spot, shaft lines and swing plane go
 * only to the first controller. Visibility properties forward to single scene objects and raise
 * matching changed events, and State snapshots or restores them together with the camera state.
 * Swapping PutterModel unloads the old model, loads the new one and pushes it to the shared object
 * list.
 */
using System;
using System.Collections.Generic;
using Mogre;
using PuttVis3D.Data;

namespace PuttVis3D
{
    /// <summary>
    /// As a frame listener it only advances the camera controller; animation timing is left to the
    /// two AnimationControllers.
    /// </summary>
    internal class MainScene : IFrameListener
    {
        /// <summary>
        /// Shared loader; the constructor loads the initial model through it and the PutterModel
        /// setter pairs each unload with a load.
        /// </summary>
        private readonly PutterModelLoader _putterModelLoader;
        private PutterModel _putterModel;
        public AnimationController AnimationController1 { get; private set; }
        public AnimationController AnimationController2 { get; private set; }
        public SphericalCameraController CameraController { get; private set; }
        private SceneManager _sceneMgr;
        private Camera _camera;
        private SceneNode _cameraNode;
        private Bottom _bottom;
        private WorkPlaneXz _workPlaneXz;
        private WorkPlaneYz _workPlaneYz;
        private SwingPlane _swingPlane;
        private Putter _putter;
        private Putter _putter2;
        private GolfBall _golfBall;
        private GolfBall _golfBall2;
        private FaceAnglePlanes _faceAnglePlanes;
        private MovementPath _movementPath;
        private MovementPath _movementPath2;
        private ImpactSpot _impactSpot;
        private ShaftLines _shaftLines;
        /// <summary>
        /// Objects that receive the putter model on every model change; _bottom is not in this
        /// list, so it never sees the model.
        /// </summary>
        private IEnumerable<ISceneObject> _sceneObjects;

        public PutterModel PutterModel
        {
            get { return _putterModel; }
            // Unload runs before the field is replaced, so it gets the outgoing model. Assigning
            // the current model again still runs both unload and load.
            set
            {
                // discard old model
                _putterModelLoader.UnloadPutterModel(_putterModel);
                // activate new model
                _putterModelLoader.LoadPutterModel(value);
                // Every listed object, including both putters and the impact spot, switches to the
                // same model instance.
                foreach (ISceneObject i in _sceneObjects)
                    i.PutterModel = value;
                _putterModel = value;
            }
        }

        /// <summary>
        /// Values are cast to byte and passed to Bottom and, as the renderQueue argument, to
        /// FaceAnglePlanes; Ogre renders lower render queue ids before higher ones.
        /// </summary>
        private enum ZOrder : byte
        {
            Grid = 10,
            Grass = 11,
            YAxis = 12,
            XAxis = 13,
            Arrow = 14,
            ArrowText = 15,
            FaceAnglePlane = 16
        }

        internal Putter Putter1
        {
            get { return _putter; }
        }

        /// <summary>
        /// Polygon mode is set on the camera, so it applies to everything this camera renders, not
        /// to one object.
        /// </summary>
        internal bool WireframeMode
        {
            get { return _camera.PolygonMode == PolygonMode.PM_WIREFRAME; }
            set { _camera.PolygonMode = value ? PolygonMode.PM_WIREFRAME : PolygonMode.PM_SOLID; }
        }

        /// <summary>
        /// The caller supplies an already created scene manager and camera; the initial putterModel
        /// is loaded here before any object that takes it is built.
        /// </summary>
        public MainScene(SceneManager sceneManager, Camera camera, PutterModel putterModel, PutterModelLoader putterModelLoader)
        {
            _sceneMgr = sceneManager;
            _camera = camera;
            _putterModel = putterModel;
            _putterModelLoader = putterModelLoader;

            AnimationController1 = new AnimationController(sceneManager);
            AnimationController2 = new AnimationController(sceneManager);
            // Only the slave link is set here; both controllers still get their own objects below.
            AnimationController1.Slave = AnimationController2;
            
            // Near 10 and far 10000 give a 1:1000 depth range; the sky dome distance of 2000 lies
            // inside it.
            _camera.NearClipDistance = 10f;
            _camera.FarClipDistance = 10000f;

            // The camera sits on its own child node so the spherical controller can move the node,
            // and the light attached to the same node moves with the view.
            _cameraNode = _sceneMgr.RootSceneNode.CreateChildSceneNode();
            _cameraNode.AttachObject(_camera);
            CameraController = new SphericalCameraController(_cameraNode);
            
            // Half-grey ambient plus a white point light at the camera keeps surfaces facing away
            // from the viewer from going black.
            _sceneMgr.AmbientLight = new ColourValue(0.5f, 0.5f, 0.5f);
            Light cameraLight = _sceneMgr.CreateLight();
            cameraLight.Type = Light.LightTypes.LT_POINT;
            cameraLight.DiffuseColour = new ColourValue(1.0f, 1.0f, 1.0f);
            cameraLight.SpecularColour = new ColourValue(1.0f, 1.0f, 1.0f);
            _cameraNode.AttachObject(cameraLight);

            // Arguments are enable, material, curvature 5, tiling 8, distance 2000, draw first,
            // and an orientation rotated 90 degrees about the X axis.
            _sceneMgr.SetSkyDome(true, "CloudySky",
                                 5, 8, 2000, true, new Quaternion(new Radian(new Degree(90.0f)), Vector3.UNIT_X)
                );

            _bottom = new Bottom(_sceneMgr,
                                 gridZOrder: (byte)ZOrder.Grid,
                                 grassZOrder: (byte)ZOrder.Grass,
                                 yAxisZOrder: (byte)ZOrder.YAxis,
                                 xAxisZOrder: (byte)ZOrder.XAxis,
                                 arrowZOrder: (byte)ZOrder.Arrow,
                                 arrowTextZOrder: (byte)ZOrder.ArrowText);
            _workPlaneXz = new WorkPlaneXz(_sceneMgr.RootSceneNode);
            _workPlaneYz = new WorkPlaneYz(_sceneMgr.RootSceneNode);
            _swingPlane = new SwingPlane(_sceneMgr.RootSceneNode);
            _putterModelLoader.LoadPutterModel(putterModel);
            // The boolean argument is false for objects registered with AnimationController1 and
            // true for those registered with AnimationController2.
            _putter = new Putter(_sceneMgr, false, putterModel);
            AnimationController1.AddAnimableObject(_putter);
            _putter2 = new Putter(_sceneMgr, true, putterModel);
            AnimationController2.AddAnimableObject(_putter2);
            _golfBall = new GolfBall(_sceneMgr, false);
            AnimationController1.AddAnimableObject(_golfBall);
            _golfBall2 = new GolfBall(_sceneMgr, true);
            AnimationController2.AddAnimableObject(_golfBall2);
            _faceAnglePlanes = new FaceAnglePlanes(_sceneMgr,renderQueue: (byte)ZOrder.FaceAnglePlane);
            AnimationController1.AddAnimableObject(_faceAnglePlanes);
            _movementPath = new MovementPath(_sceneMgr, false);
            AnimationController1.AddAnimableObject(_movementPath);
            _movementPath2 = new MovementPath(_sceneMgr, true);
            AnimationController2.AddAnimableObject(_movementPath2);
            _impactSpot = new ImpactSpot(_sceneMgr, putterModel);
            AnimationController1.AddAnimableObject(_impactSpot);
            _shaftLines = new ShaftLines(_sceneMgr.RootSceneNode, 1625.6f);
            AnimationController1.AddAnimableObject(_shaftLines);
            AnimationController1.AddAnimableObject(_swingPlane);

            // Hides only the second putter and second ball at start; the second movement path
            // keeps its own visibility flag.
            SecondStrokeVisible = false;

            // initialize access to all important scene objects
            _sceneObjects = new ISceneObject[]
            {
                _workPlaneXz, _workPlaneYz, _swingPlane, 
                _putter, _putter2, 
                _golfBall, _golfBall2,
                _faceAnglePlanes,
                _movementPath, _movementPath2,
                _impactSpot,
                _shaftLines
            };
        }


        /// <summary>
        /// Switches the camera between perspective and orthographic projection; the getter reports
        /// true only for perspective.
        /// </summary>
        public bool UsePerspectiveProjection
        {
            get { return _camera.ProjectionType == ProjectionType.PT_PERSPECTIVE; }
            set { _camera.ProjectionType = value ? ProjectionType.PT_PERSPECTIVE : ProjectionType.PT_ORTHOGRAPHIC; }
        }

        /// <summary>
        /// Starts null; the setter never stores null, so once set it always holds a stroke.
        /// </summary>
        private Stroke _currentStroke;


        public Stroke CurrentStroke
        {
            get { return _currentStroke; }
            set
            {
                // Null and the already current stroke are ignored, so the ground and camera are
                // updated only when a different stroke arrives.
                if (value != null && _currentStroke != value)
                {
                    _currentStroke = value;

                    // update lefthandedness
                    _bottom.SetLeftHanded(value.Parent.LeftHanded);

                    // update the camera to stare at that stroke
                    CameraController.CurrentStroke = value;
                }
            }
        }

        /// <summary>
        /// Setters of this and the following visibility properties raise their event on every
        /// assignment, even when the value does not change.
        /// </summary>
        public bool FaceAnglesVisible
        {
            get { return _faceAnglePlanes.Visible; }
            set
            {
                _faceAnglePlanes.Visible = value;
                OnFaceAnglesVisibleChanged();
            }
        }

        public event EventHandler FaceAnglesVisibleChanged;

        /// <summary>
        /// The handler is copied to a local first so that an unsubscribe between the null check and
        /// the call cannot turn the call into a null invocation.
        /// </summary>
        protected void OnFaceAnglesVisibleChanged()
        {
            var handler = FaceAnglesVisibleChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }


        /// <summary>
        /// Controls only the first movement path; the second one has its own property and event
        /// below.
        /// </summary>
        public bool MovementPathVisible
        {
            get { return _movementPath.Visible; }
            set
            {
                _movementPath.Visible = value;
                OnMovementPathVisibleChanged();
            }
        }

        public event EventHandler MovementPathVisibleChanged;

        protected void OnMovementPathVisibleChanged()
        {
            var handler = MovementPathVisibleChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public bool MovementPath2Visible
        {
            get { return _movementPath2.Visible; }
            set
            {
                _movementPath2.Visible = value;
                OnMovementPath2VisibleChanged();
            }
        }

        public event EventHandler MovementPath2VisibleChanged;

        protected void OnMovementPath2VisibleChanged()
        {
            var handler = MovementPath2VisibleChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public bool PlaneXZVisible
        {
            get { return _workPlaneXz.Visible; }
            set
            {
                _workPlaneXz.Visible = value;
                OnPlaneXZVisibleChanged();
            }
        }

        public event EventHandler PlaneXZVisibleChanged;

        protected void OnPlaneXZVisibleChanged()
        {
            var handler = PlaneXZVisibleChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public bool PlaneYZVisible
        {
            get { return _workPlaneYz.Visible; }
            set
            {
                _workPlaneYz.Visible = value;
                OnPlaneYZVisibleChanged();
            }
        }

        public event EventHandler PlaneYZVisibleChanged;

        protected void OnPlaneYZVisibleChanged()
        {
            var handler = PlaneYZVisibleChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public bool SwingPlaneVisible
        {
            get { return _swingPlane.Visible; }
            set
            {
                _swingPlane.Visible = value;
                OnSwingPlaneVisibleChanged();
            }
        }
        public event EventHandler SwingPlaneVisibleChanged;

        protected void OnSwingPlaneVisibleChanged()
        {
            var handler = SwingPlaneVisibleChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }


        public bool ImpactSpotVisible
        {
            get { return _impactSpot.Visible; }
            set
            {
                _impactSpot.Visible = value;
                OnImpactSpotVisibleChanged();
            }
        }

        public event EventHandler ImpactSpotVisibleChanged;

        protected void OnImpactSpotVisibleChanged()
        {
            var handler = ImpactSpotVisibleChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }


        public bool ShaftLinesVisible
        {
            get { return _shaftLines.Visible; }
            set
            {
                _shaftLines.Visible = value;
                OnShaftLinesVisibleChanged();
            }
        }

        public event EventHandler ShaftLinesVisibleChanged;

        protected void OnShaftLinesVisibleChanged()
        {
            var handler = ShaftLinesVisibleChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }


        /// <summary>
        /// Unlike the visibility properties, the translucency setters raise no change event.
        /// </summary>
        public bool GolfBallTranslucentMode
        {
            get { return _golfBall.TranslucentMode; }
            set { _golfBall.TranslucentMode = value; }
        }

        public bool GolfBall2TranslucentMode
        {
            get { return _golfBall2.TranslucentMode; }
            set { _golfBall2.TranslucentMode = value; }
        }

        /// <summary>
        /// The getter reads only the second putter, assuming the ball is always set alongside it by
        /// this setter.
        /// </summary>
        public bool SecondStrokeVisible
        {
            get { return _putter2.Visible; }
            set
            {
                _putter2.Visible = value;
                _golfBall2.Visible = value;
            }
        }

        /// <summary>
        /// Snapshot of toggles plus camera state; second stroke visibility, wireframe mode,
        /// projection type and the current stroke are not included.
        /// </summary>
        public MainSceneState State
        {
            get
            {
                return new MainSceneState
                    {
                        MovementPathVisible = MovementPathVisible,
                        MovementPath2Visible = MovementPath2Visible,
                        FaceAnglesVisible = FaceAnglesVisible,
                        XzPlaneVisible = PlaneXZVisible,
                        YzPlaneVisible = PlaneYZVisible,
                        SwingPlaneVisible = SwingPlaneVisible,
                        ImpactSpotVisible = ImpactSpotVisible,
                        ShaftLinesVisible = ShaftLinesVisible,
                        TranslucentGolfBall = GolfBallTranslucentMode,
                        TranslucentGolfBall2 = GolfBall2TranslucentMode,
                        CameraState = CameraController.State
                    };
            }
            // Each value is applied through the public properties, so restoring a state raises
            // every visibility changed event once; a null value throws on the first access.
            set
            {
                MovementPathVisible = value.MovementPathVisible;
                MovementPath2Visible = value.MovementPath2Visible;
                FaceAnglesVisible = value.FaceAnglesVisible;
                PlaneXZVisible = value.XzPlaneVisible;
                PlaneYZVisible = value.YzPlaneVisible;
                SwingPlaneVisible = value.SwingPlaneVisible;
                ImpactSpotVisible = value.ImpactSpotVisible;
                ShaftLinesVisible = value.ShaftLinesVisible;
                GolfBallTranslucentMode = value.TranslucentGolfBall;
                GolfBall2TranslucentMode = value.TranslucentGolfBall2;
                CameraController.State = value.CameraState;
            }
        }

        public void OnFrame(float secondsSinceLastFrame)
        {
            CameraController.OnFrame(secondsSinceLastFrame);
        }
    }


    /// <summary>
    /// Plain data carrier for MainScene.State, holding the toggles and the camera controller's
    /// state.
    /// </summary>
    public class MainSceneState
    {
        public bool MovementPathVisible, MovementPath2Visible, FaceAnglesVisible, XzPlaneVisible, YzPlaneVisible, SwingPlaneVisible, ImpactSpotVisible, ShaftLinesVisible, TranslucentGolfBall, TranslucentGolfBall2;
        public SphericalCameraController.CameraState CameraState;
    }
}
