/*
 * Shows debugging markers for a stroke: two small spheres that follow each sample's A and B
 * points, and a hit-plane node keyed to the putter-head orientation at A. All motion comes from
 * node tracks written once into the caller's Animation, so the per-sample update has nothing to
 * do.
 */
using Mogre;
using MovableObject = Mogre.MovableObject;

namespace PuttVis3D
{
    class DebugObjects : BaseSceneObject, IAnimableObject
    {
        /// <summary>
        /// Shrinks the prefab sphere on the child node that carries each sphere entity, leaving the
        /// outer node free for the animation track to move.
        /// </summary>
        private static readonly Vector3 _sphereScale = new Vector3(0.05f);
        private const bool ShowPlane = false;
        private SceneNode _sphereA;
        private SceneNode _sphereB;
        private SceneNode _hitPlane;

        public DebugObjects(SceneManager sm)
        {
            Entity sphereAEntity = sm.CreateEntity(SceneManager.PrefabType.PT_SPHERE);
            Entity sphereBEntity = sm.CreateEntity(SceneManager.PrefabType.PT_SPHERE);
            Entity planeEntity = sm.CreateEntity(SceneManager.PrefabType.PT_PLANE);
            sphereAEntity.SetMaterialName("debugObject");
            sphereBEntity.SetMaterialName("debugObject");
            planeEntity.SetMaterialName("debugObject");

            _sphereA = sm.RootSceneNode.CreateChildSceneNode();
            _sphereB = sm.RootSceneNode.CreateChildSceneNode();
            _hitPlane = sm.RootSceneNode.CreateChildSceneNode();
            Utility.CreateChildSceneNode(_sphereA, _sphereScale, sphereAEntity);
            Utility.CreateChildSceneNode(_sphereB, _sphereScale, sphereBEntity);
        }

        public void InitializeAnimation(Stroke stroke, Animation animation, GetTrackHandle trackHandle)
        {
            // Each track asks the delegate for its own handle, so three handles are taken per
            // call.
            var animationTrackA = animation.CreateNodeTrack(trackHandle(), _sphereA);
            var animationTrackB = animation.CreateNodeTrack(trackHandle(), _sphereB);
            var animationTrackPlane = animation.CreateNodeTrack(trackHandle(), _hitPlane);

            // The lie angle belongs to the whole stroke, so it is converted from degrees once; the
            // face angle is converted per sample.
            var lieAngleOfTheStroke = new Radian(new Degree(stroke.Header.LieAngle));
            foreach (var sample in stroke.ListOfSamples)
            {
                var a = sample.A;
                var b = sample.B;
                var time = sample.Time;

                animationTrackA.CreateNodeKeyFrame(time).Translate = a;
                animationTrackB.CreateNodeKeyFrame(time).Translate = b;

                // The plane rides at point A and is turned by the same orientation the putter head
                // uses, built from A, B, the face angle and the lie angle.
                var nodeKeyFrame = animationTrackPlane.CreateNodeKeyFrame(time);
                nodeKeyFrame.Translate = a;
                nodeKeyFrame.Rotation = Putter.CalculatePutterHeadOrientation(a, b, new Radian(new Degree(sample.FaceAngle)), lieAngleOfTheStroke);
            }
        }

        public void UpdateAnimation(Sample sample)
        {
        }

        public override bool Visible
        {
            set
            {
                // SetVisible also reaches the child nodes that hold the sphere entities; the
                // hit-plane node is not touched here.
                _sphereA.SetVisible(value);
                _sphereB.SetVisible(value);
            }

            // Reports only sphere A's entity, on the child node that scales it, since both spheres
            // are always set together.
            get { return ((SceneNode)_sphereA.GetChild(0)).GetAttachedObject(0).Visible; }
        }
    }
}
