// A stand-in for the Mogre (Ogre 3D) node animation, for running here: node tracks keep their
// keyframes, and an enabled animation state interpolates them at its time position and applies the
// transform to the nodes.
using System.Collections.Generic;

namespace Mogre
{
    public partial class Animation
    {
        public enum InterpolationMode { IM_LINEAR, IM_SPLINE }
        public enum RotationInterpolationMode { RIM_LINEAR, RIM_SPHERICAL }

        public static InterpolationMode DefaultInterpolationMode { get; set; } = InterpolationMode.IM_LINEAR;
        public static RotationInterpolationMode DefaultRotationInterpolationMode { get; set; } = RotationInterpolationMode.RIM_LINEAR;

        private readonly SortedDictionary<ushort, NodeAnimationTrack> _nodeTracks = new SortedDictionary<ushort, NodeAnimationTrack>();
        private InterpolationMode _interpolationMode = DefaultInterpolationMode;
        private RotationInterpolationMode _rotationInterpolationMode = DefaultRotationInterpolationMode;

        public string Name { get; }
        public float Length { get; set; }

        internal Animation(string name, float length) { Name = name; Length = length; }

        public void SetInterpolationMode(InterpolationMode im) => _interpolationMode = im;
        public InterpolationMode GetInterpolationMode() => _interpolationMode;
        public void SetRotationInterpolationMode(RotationInterpolationMode im) => _rotationInterpolationMode = im;
        public RotationInterpolationMode GetRotationInterpolationMode() => _rotationInterpolationMode;

        public NodeAnimationTrack CreateNodeTrack(ushort handle, Node node)
        {
            var track = new NodeAnimationTrack(this, handle, node);
            _nodeTracks.Add(handle, track);
            return track;
        }

        public ushort NumNodeTracks => (ushort)_nodeTracks.Count;
        // Only node tracks can be made here, so there are never numeric or vertex tracks.
        public ushort NumNumericTracks => 0;
        public ushort NumVertexTracks => 0;
        public void DestroyAllTracks() => _nodeTracks.Clear();

        public void Apply(float timePos)
        {
            foreach (var track in _nodeTracks.Values) track.Apply(timePos);
        }
    }

    public partial class TransformKeyFrame
    {
        public float Time { get; }
        public Vector3 Translate { get; set; } = Vector3.ZERO;
        public Quaternion Rotation { get; set; } = Quaternion.IDENTITY;
        public Vector3 Scale { get; set; } = Vector3.UNIT_SCALE;

        internal TransformKeyFrame(float time) { Time = time; }
    }

    public partial class NodeAnimationTrack
    {
        private readonly List<TransformKeyFrame> _keyFrames = new List<TransformKeyFrame>();

        public Animation Parent { get; }
        public ushort Handle { get; }
        public Node AssociatedNode { get; set; }
        public bool UseShortestRotationPath { get; set; } = true;

        internal NodeAnimationTrack(Animation parent, ushort handle, Node node)
        {
            Parent = parent;
            Handle = handle;
            AssociatedNode = node;
        }

        /// <summary>Inserted in time order.</summary>
        public TransformKeyFrame CreateNodeKeyFrame(float timePos)
        {
            var frame = new TransformKeyFrame(timePos);
            int i = _keyFrames.FindLastIndex(k => k.Time <= timePos) + 1;
            _keyFrames.Insert(i, frame);
            return frame;
        }

        /// <summary>
        /// Sets the node to the keyframes interpolated at timePos (held at the first and last
        /// keyframe outside them): linear or Catmull-Rom translation and scale, normalised linear or
        /// spherical rotation.
        /// </summary>
        public void Apply(float timePos)
        {
            int n = _keyFrames.Count;
            if (n == 0 || AssociatedNode == null) return;
            int i = System.Math.Max(0, _keyFrames.FindLastIndex(k => k.Time <= timePos));
            var k1 = _keyFrames[i];
            var k2 = _keyFrames[System.Math.Min(i + 1, n - 1)];
            float t = k2.Time > k1.Time ? System.Math.Max(0, System.Math.Min(1, (timePos - k1.Time) / (k2.Time - k1.Time))) : 0;
            bool spline = Parent.GetInterpolationMode() == Animation.InterpolationMode.IM_SPLINE;
            Vector3 Point(int j, System.Func<TransformKeyFrame, Vector3> f) => f(_keyFrames[System.Math.Max(0, System.Math.Min(n - 1, j))]);
            Vector3 Interpolate(System.Func<TransformKeyFrame, Vector3> f)
            {
                Vector3 p1 = f(k1), p2 = f(k2);
                if (!spline) return p1 + (p2 - p1) * t;
                Vector3 m1 = (p2 - Point(i - 1, f)) * 0.5f, m2 = (Point(i + 2, f) - p1) * 0.5f;
                float t2 = t * t, t3 = t2 * t;
                return (2 * t3 - 3 * t2 + 1) * p1 + (t3 - 2 * t2 + t) * m1 + (-2 * t3 + 3 * t2) * p2 + (t3 - t2) * m2;
            }
            AssociatedNode.Position = Interpolate(k => k.Translate);
            AssociatedNode.SetScale(Interpolate(k => k.Scale));
            AssociatedNode.Orientation = Parent.GetRotationInterpolationMode() == Animation.RotationInterpolationMode.RIM_SPHERICAL
                ? Quaternion.Slerp(t, k1.Rotation, k2.Rotation, UseShortestRotationPath)
                : Quaternion.Nlerp(t, k1.Rotation, k2.Rotation, UseShortestRotationPath);
        }
    }

    /// <summary>Playback position of one animation; while enabled, setting it applies the animation.</summary>
    public partial class AnimationState
    {
        private readonly Animation _animation;
        private float _timePos;

        public string AnimationName => _animation.Name;
        private float Length => _animation.Length;
        public bool Enabled { get; set; }
        public bool Loop { get; set; } = true;

        internal AnimationState(Animation animation) { _animation = animation; }

        /// <summary>Wrapped into the length when looping, else clamped to it.</summary>
        public float TimePosition
        {
            get { return _timePos; }
            set
            {
                _timePos = value;
                if (Loop && Length > 0)
                {
                    _timePos %= Length;
                    if (_timePos < 0) _timePos += Length;
                }
                else _timePos = System.Math.Max(0, System.Math.Min(Length, _timePos));
                // This stub applies the animation to its nodes as soon as the position is set,
                // unlike Ogre, where setting the time position only marks the animation dirty and
                // the transforms are applied later during the scene update.
                if (Enabled) _animation.Apply(_timePos);
            }
        }

        public void AddTime(float offset) => TimePosition += offset;
    }
}
