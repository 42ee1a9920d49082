/*
 * Places a putter model in the scene and moves it along the stroke samples. An edge node carries
 * the animation track, and the head and shaft meshes sit on two child nodes of it. The head is
 * tilted by the lie angle, and the shaft is shifted by the model's translation, turned by the same
 * angle. Assigning PutterModel replaces both meshes. Setting LieAngle re-orients the head and
 * moves the shaft, so it needs a model already set. A ghost putter uses one separate material for
 * both meshes.
 */
using System;
using System.Linq;

using Mogre;

using PuttVis3D.Data;


namespace PuttVis3D
{
    internal class Putter : IAnimableObject, ISceneObject
    {
        #region definitions
        private readonly SceneManager _sceneManager;

        /// <summary>
        /// Child of the root that the node track animates; the head and shaft nodes follow it.
        /// </summary>
        private SceneNode _putterEdge;
        private SceneNode _putterHead;
        private SceneNode _putterShaft;

        private float _lieAngle;

        private readonly bool _ghost;

        private Entity _headMesh;
        private Entity _shaftMesh;

        /// <summary>
        /// Half turn about Z, given to the shaft for negative lie angles.
        /// </summary>
        private static readonly Quaternion RotateZ180 = new Quaternion(new Radian((float)System.Math.PI), Vector3.UNIT_Z);
        private PutterModel _putterModel;
        #endregion

        public PutterModel PutterModel
        {
            get
            {
                return _putterModel;
            }
            set
            {
                if (null != _headMesh)
                {
                    // remove the entity and destroy it - loading another putter model can result in a bad_alloc, otherwise
                    _putterHead.DetachObject(_headMesh);
                    _sceneManager.DestroyEntity(_headMesh);
                    _headMesh = null;
                }

                _headMesh = _sceneManager.CreateEntity(Utility.UniqueString, value.HeadFileName, value.FolderName);
                _putterHead.AttachObject(_headMesh);

                if (null != _shaftMesh)
                {
                    // remove the entity and destroy it - loading another putter model can result in a bad_alloc, otherwise
                    _putterShaft.DetachObject(_shaftMesh);
                    _sceneManager.DestroyEntity(_shaftMesh);
                    _shaftMesh = null;
                }

                _shaftMesh = _sceneManager.CreateEntity(Utility.UniqueString, value.ShaftAndGripFileName, value.FolderName);
                _putterShaft.AttachObject(_shaftMesh);

                if (_ghost)
                {
                    // Specify dark black with transparency as material
                    _headMesh.SetMaterialName("putter2");
                    _shaftMesh.SetMaterialName("putter2");
                }

                // Uses the current lie angle, which is 0 during the constructor, so until LieAngle
                // is set the head has no lie orientation and the shaft uses the value for 0.
                UpdatePutterShaft(_putterShaft, value.ShaftTranslationX, value.ShaftTranslationY, value.ShaftTranslationZ, LieAngle);
                _putterModel = value;
            }
        }

        private static void UpdatePutterShaft(SceneNode putterShaft, float shaftTranslationX, float shaftTranslationY, float shaftTranslationZ, float lieAngle)
        {
            var diff = new Vector3(shaftTranslationX, shaftTranslationY, shaftTranslationZ);
            var quaternion = CalculateQuaternionForLieAngle(lieAngle);
            // The translation is turned by the lie quaternion; e.g. lie 70 turns it by -20 degrees
            // about X.
            putterShaft.Position = quaternion * diff;

            putterShaft.Orientation = (lieAngle < 0) ? RotateZ180 : Quaternion.IDENTITY;
        }

        #region PuttVis3D.IAnimableObject
        #region public
        public Putter(SceneManager sm, bool ghost, PutterModel putterModel)
        {
            _sceneManager = sm;
            _ghost = ghost;

            _putterEdge = sm.RootSceneNode.CreateChildSceneNode();
            _putterHead = _putterEdge.CreateChildSceneNode();
            _putterShaft = _putterEdge.CreateChildSceneNode();

            this.PutterModel = putterModel;
        }

        public static Quaternion CalculatePutterOrientation(Vector3 a, Vector3 b, Radian faceAngle)
        {
            // Turns local Z onto the direction from a to b, then rolls by minus the face angle
            // about that new Z, because the roll is multiplied on the right.
            Quaternion quaternion = Vector3.UNIT_Z.GetRotationTo(b - a);
            Quaternion newQuaternion = quaternion * new Quaternion(-faceAngle, Vector3.UNIT_Z);
            newQuaternion.Normalise();

            return newQuaternion;
        }

        public static Quaternion CalculatePutterHeadOrientation(Vector3 a, Vector3 b, Radian faceAngle, Radian lieAngle)
        {
            // The tilt is the lie angle plus or minus Utility.RightAngle, by the same sign rule as
            // CalculateQuaternionForLieAngle.
            var lieAngleOffset = lieAngle < new Radian(0f) ? Utility.RightAngle : -Utility.RightAngle;
            Quaternion quaternion = Vector3.UNIT_Z.GetRotationTo(b - a);
            Quaternion newQuaternion = quaternion * new Quaternion(-faceAngle, Vector3.UNIT_Z);
            // The tilt is about the X axis of the frame already aimed and rolled, and it is
            // multiplied on the left of that frame.
            newQuaternion = new Quaternion(lieAngle + lieAngleOffset, newQuaternion.XAxis) * newQuaternion;
            newQuaternion.Normalise();

            return newQuaternion;
        }

        private static Quaternion CalculateQuaternionForLieAngle(float lieAngle)
        {
            // Lie 70 gives 70 - 90 = -20 degrees about X; lie -70 gives -70 + 90 = 20 degrees.
            var rightAngleSign = (lieAngle < 0.0f) ? 90 : -90;
            return new Quaternion(new Radian(new Degree(lieAngle + rightAngleSign)), Vector3.UNIT_X);
        }
        #endregion

        #region internal
        internal float LieAngle
        {
            get { return _lieAngle; }
            set
            {
                // Reads PutterModel below, so setting LieAngle before a model exists would throw.
                _putterHead.Orientation = CalculateQuaternionForLieAngle(value);
                _lieAngle = value;

                UpdatePutterShaft(_putterShaft, PutterModel.ShaftTranslationX, PutterModel.ShaftTranslationY, PutterModel.ShaftTranslationZ, value);
            }
        }
        #endregion

        #region IAnimableObject Members
        public void InitializeAnimation(Stroke stroke, Animation animation, GetTrackHandle trackHandle)
        {
            // Key frames hold only position, aim and face angle; the lie angle is applied once
            // through LieAngle on the child nodes, not per frame.
            var track = animation.CreateNodeTrack(trackHandle(), _putterEdge);

            foreach (var s in stroke.ListOfSamples)
            {
                var pos = s.A;
                var lookAt = s.B;
                var rad = new Radian(new Degree(s.FaceAngle));

                var frame = track.CreateNodeKeyFrame(s.Time);
                frame.Translate = pos;
                frame.Rotation = CalculatePutterOrientation(pos, lookAt, rad);
            }

            LieAngle = stroke.Header.LieAngle;
        }
        #endregion

        #region IAnimableObject Members
        /// <summary>
        /// Nothing is needed per sample, because the node track built in InitializeAnimation moves
        /// _putterEdge.
        /// </summary>
        public void UpdateAnimation(Sample sample)
        {
            // Dummy -> well natimated.
        }
        #endregion
        #endregion

        private bool _visible = true;

        /// <summary>
        /// Hiding detaches the edge node from the root, and showing attaches it again; the flag
        /// checks stop the node from being added or removed twice.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                // add to scene if the putter was invisible till now
                if (!_visible && value)
                {
                    _putterEdge.Creator.RootSceneNode.AddChild(_putterEdge);
                }
                // remove from scene, if putter was previously visible
                else if (Visible && !value)
                {
                    _putterEdge.Creator.RootSceneNode.RemoveChild(_putterEdge);
                }

                _visible = value;
            }
        }
    }
}
