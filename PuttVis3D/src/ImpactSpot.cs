/*
 * Shows an impact marker and a centre line that follow the putter head from the stroke's impact
 * sample onward. Both hang under one origin node. That node's key frames come only from samples at
 * or after impact, so it carries both along. The origin is shown only when two switches are both
 * true: one set through Visible and one set on each UpdateAnimation call. InitializeAnimation must
 * run before UpdateAnimation, so that the impact time and _initialized belong to the current
 * stroke.
 */
using Mogre;

using PuttVis3D.Data;


namespace PuttVis3D
{
    internal class ImpactSpot : BaseSceneObject, IAnimableObject
    {
        /// <summary>
        /// Parent of the marker and the centre line; it is the node the track animates and the only
        /// node whose visibility is toggled.
        /// </summary>
        readonly SceneNode _putterOrigin;
        readonly SceneNode _impactSpot;
        readonly SceneNode _sweetLine;

        private bool _initialized;

        private float _impactTime;

        private bool _masterVisibilitySwitch;
        private bool _animationVisibilitySwitch;

        /// <summary>
        /// Both switches start false, so the object stays hidden until Visible is set and the
        /// animation reaches impact. PutterModel is assigned after _sweetLine exists because its
        /// setter attaches the line to that node.
        /// </summary>
        public ImpactSpot(SceneManager sm, PutterModel putterModel)
        {
            _putterOrigin = sm.RootSceneNode.CreateChildSceneNode();
            _impactSpot = _putterOrigin.CreateChildSceneNode();
            _impactSpot.AttachObject(sm.CreateEntity("hit.mesh"));

            _sweetLine = _putterOrigin.CreateChildSceneNode();

            PutterModel = putterModel;            

            UpdateVisibility();
        }

        private void UpdateVisibility()
        {
            _putterOrigin.SetVisible(_masterVisibilitySwitch && _animationVisibilitySwitch);
        }

        #region IAnimableObject
        public void InitializeAnimation(Stroke stroke, Animation animation, GetTrackHandle trackHandle)
        {
            _animationVisibilitySwitch = false;
            UpdateVisibility();

            // Without an impact marker no track is created, and UpdateAnimation keeps the object
            // hidden for the whole stroke.
            var impactSample = stroke.FindMarkedSample(MarkerType.Impact);
            if (impactSample != null)
            {
                _impactTime = impactSample.Time;
                _impactSpot.Position = stroke.Header.ImpactData.ImpactSpotOffset;
                _initialized = true;
            }
            else
            {
                _initialized = false;
                return;
            }

            var track = animation.CreateNodeTrack(trackHandle(), _putterOrigin);

            var lieAngle = new Radian(new Degree(stroke.Header.LieAngle));

            foreach (var s in stroke.ListOfSamples)
            {
                // Key frames start at the impact time, so the track is empty before impact, where
                // the object is hidden anyway.
                if (s.Time >= _impactTime)
                {
                    var pos = s.A;
                    var lookAt = s.B;
                    var frame = track.CreateNodeKeyFrame(s.Time);
                    frame.Translate = pos;
                    frame.Rotation = Putter.CalculatePutterHeadOrientation(pos, lookAt, new Radian(new Degree(s.FaceAngle)), lieAngle);
                }
            }
        }

        public void UpdateAnimation(Sample sample)
        {
            // With impact at 0.8 s, a sample at 0.79 s hides the object and one at 0.8 s shows it.
            _animationVisibilitySwitch = _initialized && sample.Time >= _impactTime;
            UpdateVisibility();
        }
        #endregion

        public override bool Visible
        {
            get
            {
                return _masterVisibilitySwitch;
            }
            set
            {
                _masterVisibilitySwitch = value;
                UpdateVisibility();
            }
        }

        public override PutterModel PutterModel
        {
            get
            {
                return base.PutterModel;
            }
            set
            {
                // Only the z extent follows the model, x and y stay 1, and value must not be null
                // because its fields are read at once.
                var scale = new Vector3(1f, 1f, value.CenterLineLength);
                var sweetLine = MeshCreator.CreateColoredCuboid(Utility.UniqueString, "vertexColor", scale.x, scale.y, scale.z, ColourValue.White);
            
                // The former line is destroyed, not only detached, so switching models leaks none.
                var formerSweetLine = _sweetLine.NumAttachedObjects() > 0 ? (ManualObject)_sweetLine.GetAttachedObject(0) : null;
                _sweetLine.DetachAllObjects();
                if (formerSweetLine != null)
                    formerSweetLine.Dispose();
                _sweetLine.AttachObject(sweetLine);
                // The node sits at CenterLineTranslationZ plus half the line's length; e.g. length
                // 120 and translation 10 put it at z = 70.
                _sweetLine.Position = new Vector3(0, 0, value.CenterLineTranslationZ + scale.z / 2f);

                UpdateVisibility();

                base.PutterModel = value;
            }
        }
    }
}
