/*
 * Draws a row of thin coloured planes along the stroke path, one per sample from the end of the
 * backswing up to the end marker, each turned to that sample's face angle and tinted by face angle
 * minus path angle. The planes are registered with a VisibilityAnimation at their sample times, so
 * playback only moves its current time and the VisibilityAnimation decides which planes show. Each
 * rebuild destroys the previous stroke's planes first.
 */
using Mogre;

namespace PuttVis3D
{
    class FaceAnglePlanes : BaseSceneObject, IAnimableObject
    {
        private SceneManager _sceneMgr;
        private byte _renderQueue;
        private SceneNode _sceneNode;
        private const float _planeWidth = 2.5f;
        private const float _planeHeight = 100f;
        private VisibilityAnimation _animation = new VisibilityAnimation();

        public FaceAnglePlanes(SceneManager sm, byte renderQueue)
        {
            _sceneMgr = sm;
            _renderQueue = renderQueue;
            _sceneNode = sm.RootSceneNode.CreateChildSceneNode();
            // Starts hidden: this sets AlwaysInvisible on the visibility animation.
            Visible = false;
        }

        private static ColourValue MapFaceAngleToColor(float faceAngle)
        {
            // Nine degrees of difference gives full colour: 4.5 gives alpha 0.5 toward red, -12 is
            // clamped to alpha 1 toward blue, and exactly 0 stays black.
            const float fullColourAngle = 9;
            ColourValue closedColor = ColourValue.Red;
            ColourValue openColor = ColourValue.Blue;
            ColourValue squareColor = ColourValue.Black;

            if (faceAngle < 0)
            {
                float alpha = -faceAngle / fullColourAngle;
                if (alpha > 1.0f)
                    alpha = 1f;
                return Utility.BlendColors(squareColor, openColor, alpha);
            }
            else if (faceAngle > 0)
            {
                float alpha = faceAngle / fullColourAngle;
                if (alpha > 1.0f) alpha = 1f;
                return Utility.BlendColors(squareColor, closedColor, alpha);
            }
            else
                return squareColor;
        }

        public void InitializeAnimation(Stroke stroke, Animation animation, GetTrackHandle trackHandle)
        {
            // Old planes and their nodes are destroyed and the keyframe list cleared before
            // rebuilding, so calling this again for a new stroke does not pile up planes.
            MogreManager.RecursivelyDetachAndDestroyAttachedObjects(_sceneNode);
            _sceneNode.RemoveAndDestroyAllChildren();
            _animation.ClearListOfKeyFrames();

            bool visible = false;

            foreach (var s in stroke.ListOfSamples)
            {
                // The marker test runs before the plane is made, so the BackswingEnd sample gets a
                // plane and the End sample does not.
                if (s.Marker == MarkerType.BackswingEnd)
                    visible = true;
                else if (s.Marker == MarkerType.End)
                    visible = false;

                if (visible)
                {
                    Vector3 pos = new Vector3(s.X1, s.Y1, 0);
                    Quaternion orn = new Quaternion(new Radian(new Degree(s.FaceAngle)), Vector3.NEGATIVE_UNIT_Z);

                    float angle = s.FaceAngle - s.PathAngle;
                    // For left-handed strokes the sign is flipped, so a given face-to-path
                    // difference takes the colour of the opposite sign.
                    ColourValue color = MapFaceAngleToColor((stroke.Parent.LeftHanded ? -1 : 1) * angle);

                    ManualObject plane = MeshCreator.CreateColoredPlane(Utility.UniqueString, "vertexColor", _planeWidth,
                        _planeHeight, color);
                    plane.RenderQueueGroup = _renderQueue;
                    Utility.CreateChildSceneNode(_sceneNode, pos, orn, plane);

                    _animation.AddKeyFrame(s.Time, plane);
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
            set { _animation.AlwaysInvisible = !value; }
            get { return !_animation.AlwaysInvisible; }
        }
    }
}
