using System.Collections.Generic;

using Mogre;

namespace PuttVis3D
{
    /// <summary>
    /// Objects keyed by time: each one shows once CurrentTime has reached its time, so they appear
    /// one after another as a stroke plays; AlwaysInvisible hides them all.
    /// </summary>
    internal class VisibilityAnimation
    {
        private readonly List<KeyValuePair<float, MovableObject>> _keyFrames = new List<KeyValuePair<float, MovableObject>>();
        private float _currentTime;
        private bool _alwaysInvisible;

        public float CurrentTime
        {
            get { return _currentTime; }
            set
            {
                _currentTime = value;
                UpdateVisibility();
            }
        }

        public bool AlwaysInvisible
        {
            get { return _alwaysInvisible; }
            set
            {
                _alwaysInvisible = value;
                UpdateVisibility();
            }
        }

        public void AddKeyFrame(float time, MovableObject obj)
        {
            _keyFrames.Add(new KeyValuePair<float, MovableObject>(time, obj));
            obj.Visible = IsVisibleAt(time);
        }

        /// <summary>
        /// Forgets the objects; destroying them is left to their owner.
        /// </summary>
        public void ClearListOfKeyFrames()
        {
            _keyFrames.Clear();
        }

        private bool IsVisibleAt(float time)
        {
            return !_alwaysInvisible && time <= _currentTime;
        }

        private void UpdateVisibility()
        {
            foreach (var keyFrame in _keyFrames)
                keyFrame.Value.Visible = IsVisibleAt(keyFrame.Key);
        }
    }
}
