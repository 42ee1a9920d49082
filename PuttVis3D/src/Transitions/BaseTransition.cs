/*
 * Tracks the elapsed time of a fixed-length animation. OnFrame adds frame time and clamps it at
 * the duration, Finished reports reaching it, and Reset restarts from zero.
 */
namespace PuttVis3D.Transitions
{
    internal class BaseTransition : IFrameListener
    {
        protected float _duration;
        protected float _currentTime;

        public BaseTransition(float duration)
        {
            _duration = duration;
        }

        public bool Finished
        {
            get { return _currentTime == _duration; }
        }

        public virtual void Reset()
        {
            _currentTime = 0;
        }

        public virtual void OnFrame(float secondsSinceLastFrame)
        {
            _currentTime += secondsSinceLastFrame;
            // The clamp makes time land exactly on the duration, which the equality in Finished
            // relies on. For example, duration 1 with 0.4-second frames gives 0.4, 0.8, then 1.
            if (_currentTime > _duration)
                _currentTime = _duration;
        }
    }
}
