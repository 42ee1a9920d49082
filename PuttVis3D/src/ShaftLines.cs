/*
 * Draws one shaft line for each stroke sample from the Start marker up to the End marker. Lines
 * are orange before the backswing end and yellow from it on, and a VisibilityAnimation decides by
 * the current time which of them show. InitializeAnimation rebuilds all lines for the stroke, and
 * UpdateAnimation only passes the time on.
 */
using Mogre;


namespace PuttVis3D
{
    class ShaftLines : BaseSceneObject, IAnimableObject
    {
        private SceneNode _sceneNode;
        private float _shaftLength;

        private VisibilityAnimation _animation = new VisibilityAnimation();

        public ShaftLines(SceneNode parentSceneNode, float shaftLength)
        {
            _sceneNode = parentSceneNode.CreateChildSceneNode();
            _shaftLength = shaftLength;
            Visible = false;
        }

        public void InitializeAnimation(Stroke stroke, Animation animation, GetTrackHandle trackHandle)
        {
            // Attached objects are destroyed before the child nodes are removed, so the meshes are
            // freed and not just detached.
            MogreManager.RecursivelyDetachAndDestroyAttachedObjects(_sceneNode);
            _sceneNode.RemoveAndDestroyAllChildren();

            var offsetVector = new Vector3(0, 0, _shaftLength / 2.0f);

            _animation.ClearListOfKeyFrames();

            bool inStroke = false;
            bool inBackswing = true;

            foreach (var s in stroke.ListOfSamples)
            {
                #region state machine
                // End switches inStroke off before the check below, so the End sample gets no line
                // while the Start sample does.
                switch (s.Marker)
                {
                    case MarkerType.Start:
                        inStroke = true;
                        break;
                    case MarkerType.End:
                        inStroke = false;
                        break;
                }
                #endregion

                if (inStroke)
                {
                    // The flag flips before the line is made, so the BackswingEnd sample itself is
                    // already drawn yellow.
                    if(s.Marker == MarkerType.BackswingEnd)
                    {
                        inBackswing = false;
                    }

                    var rad = new Radian(new Degree(s.FaceAngle));

                    var parent = _sceneNode.CreateChildSceneNode();
                    parent.Position = s.A;
                    parent.Orientation = Putter.CalculatePutterOrientation(s.A, s.B, rad);

                    var child = parent.CreateChildSceneNode();
                    // The line's node is offset by half the shaft length along the aimed Z; e.g.
                    // length 90 gives an offset of 45.
                    child.Position = offsetVector;
                    var shaftLine = MeshCreator.CreateColoredCuboid(Utility.UniqueString, "vertexColor", 1.0f, 1.0f, _shaftLength, inBackswing ? Utility.Orange : Utility.Yellow);
                    child.AttachObject(shaftLine);

                    _animation.AddKeyFrame(s.Time, shaftLine);
                }
            }

            _animation.CurrentTime = 0;
        }

        public void UpdateAnimation(Sample sample)
        {
            _animation.CurrentTime = sample.Time;
        }

        public override bool Visible
        {
            get
            {
                return !_animation.AlwaysInvisible;
            }
            set
            {
                _animation.AlwaysInvisible = !value;
            }
        }
    }
}
