/*
 * Animates one float from a start value to an end value over a fixed duration.
 */
namespace PuttVis3D.Transitions
{
    internal class FloatTransition : BaseTransition
    {
        private float _start;
        private float _end;

        public FloatTransition(float duration, float start, float end)
            : base(duration)
        {
            _start = start;
            _end = end;
        }

        public float CurrentValue
        {
            // Elapsed time over duration runs from 0 to 1 because of the base clamp. For example,
            // 0.5 seconds of a 2-second transition gives 0.25.
            get { return Utility.Blend(_start, _end, _currentTime / _duration); }
        }
    }
}
