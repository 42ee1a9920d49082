/*
 * Models the golf ball: a solid or ghost mesh hung under one scene node that is keyed to roll
 * forward from the impact point once the stroke's impact sample is reached. The two meshes sit on
 * detached nodes and TranslucentMode swaps which one is that node's child, while Visible adds or
 * removes the node from the scene root. The roll path is written once into the caller's Animation,
 * so the per-sample update is empty.
 */
using Mogre;

namespace PuttVis3D
{
    class GolfBall : BaseSceneObject, IAnimableObject
    {
        /// <summary>
        /// 42.67 is 1.68 inch expressed in millimetres.
        /// </summary>
        public const float Diameter = 42.67f; //1.68 inch
        public const float Radius = Diameter/2;

        private readonly SceneNode _sceneNode;
        
        private readonly SceneNode _golfball, _ghostball;
        private bool _translucentMode;
        private bool _visible = true;

        public GolfBall(SceneManager sm, bool comparison)
        {
            _sceneNode = sm.RootSceneNode.CreateChildSceneNode();

            Entity golfball = sm.CreateEntity("golfball.mesh");
            golfball.SetMaterialName(comparison ? "golfball2" : "golfball");
            _golfball = sm.CreateSceneNode();
            _golfball.AttachObject(golfball);
            // Scaling by Radius over the mesh's bounding radius makes the bounding sphere exactly
            // one ball radius; the ghost reuses the same factor since it loads the same mesh.
            _golfball.Scale(new Vector3(Radius / golfball.BoundingRadius));

            _ghostball = sm.CreateSceneNode();
            Entity ghostball = sm.CreateEntity("golfball.mesh");
            ghostball.SetMaterialName("golfballGhost");
            _ghostball.AttachObject(ghostball);
            _ghostball.Scale(new Vector3(Radius / golfball.BoundingRadius));

            TranslucentMode = false;
        }

        public void InitializeAnimation(Stroke stroke, Animation animation, GetTrackHandle trackHandle)
        {
            var animationTrack = animation.CreateNodeTrack(trackHandle(), _sceneNode);
            animationTrack.UseShortestRotationPath = false;
            // The ball centre starts one radius above the floor and one radius behind the origin
            // along X.
            var positionImpact = new Vector3(-Radius, 0, Radius);
            var impactSample = stroke.FindMarkedSample(MarkerType.Impact);
            if (impactSample == null)
            {
                return; // Impact impossible to find
            }
            
            var animationLength = animation.Length;
            var ballOnlyAnimationLength = animationLength - impactSample.Time;
            var clubSpeed = stroke.Header.ImpactData.ClubSpeed;
            var directionVector = Vector3.NEGATIVE_UNIT_X;
            directionVector = new Quaternion(new Radian(new Degree(stroke.Header.BallDirection)),
                Vector3.NEGATIVE_UNIT_Z)*directionVector;
            // The direction is first turned by BallDirection degrees away from -X, then set to
            // length twice the club speed, so the ball covers 2 × ClubSpeed units per second of
            // animation after impact.
            directionVector *= clubSpeed*(2f/directionVector.Length);
            var endPosition = positionImpact + directionVector * ballOnlyAnimationLength;
            
            var keyframeStart = animationTrack.CreateNodeKeyFrame(impactSample.Time);
            keyframeStart.Translate = positionImpact;
            keyframeStart.Rotation = Quaternion.IDENTITY;

            // Ten turns per second of roll about Y, keyed every quarter turn up to the end, since a
            // rotation key holds less than one whole turn.
            var quarterTurns = System.Math.Max(1, (int)System.Math.Ceiling(ballOnlyAnimationLength*40));
            // Example: 1.5 s after impact gives 60 keys 0.025 s apart; key i sits i/60 of the way
            // to the end and is turned i quarter turns, 15 whole turns in all. With no time left
            // after impact one key is still made.
            for (var i = 1; i <= quarterTurns; ++i)
            {
                var keyframe = animationTrack.CreateNodeKeyFrame(impactSample.Time + ballOnlyAnimationLength*i/quarterTurns);
                keyframe.Translate = positionImpact + (endPosition - positionImpact)*((float) i/quarterTurns);
                keyframe.Rotation = new Quaternion(new Radian(2*Math.PI*ballOnlyAnimationLength*10*i/quarterTurns), Vector3.UNIT_Y);
            }
        }

        public void UpdateAnimation(Sample sample)
        {
        }

        public bool TranslucentMode
        {
            get { return _translucentMode; }
            set
            {
                // Only one ball mesh is ever the child, so switching removes the other first.
                _sceneNode.RemoveAllChildren();
                _sceneNode.AddChild(value ? _ghostball : _golfball);
                _translucentMode = value;
            }
        }

        public override bool Visible
        {
            get { return _visible; }
            set
            {
                // Acts only on an actual change, so the node is never added to the root twice or
                // removed when already gone.
                if (!_visible && value)
                {
                    _sceneNode.Creator.RootSceneNode.AddChild(_sceneNode);
                }
                else if (_visible && !value)
                {
                    _sceneNode.Creator.RootSceneNode.RemoveChild(_sceneNode);
                }
                _visible = value;
            }
        }
    }

}
