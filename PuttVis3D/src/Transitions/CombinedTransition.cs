/*
 * Drives several child frame listeners from one shared clock. Each frame advances this
 * transition's own time, and then passes the same elapsed seconds to every child.
 */
namespace PuttVis3D.Transitions
{
    internal class CombinedTransition<T> : BaseTransition where T : IFrameListener
    {
        /// <summary>
        /// Children are kept in constructor order. Subclasses read them by index, so this order
        /// fixes which component each child animates.
        /// </summary>
        protected readonly T[] _listOfAnimations;

        public CombinedTransition(float duration, params T[] ListOfAnimations)
            : base(duration)
        {
            _listOfAnimations = ListOfAnimations;
        }

        /// <summary>
        /// Resets the child transitions too, so a reused transition animates again from its start.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            foreach (var animation in _listOfAnimations)
            {
                // Only children deriving from BaseTransition can be reset; any other
                // IFrameListener keeps its state.
                var transition = animation as BaseTransition;
                if (transition != null)
                    transition.Reset();
            }
        }

        public override void OnFrame(float secondsSinceLastFrame)
        {
            base.OnFrame(secondsSinceLastFrame);

            foreach (var animation in _listOfAnimations)
            {
                // Children receive the raw frame time, not the clamped one, and each clamps
                // against its own duration.
                animation.OnFrame(secondsSinceLastFrame);
            }
        }
    }
}
