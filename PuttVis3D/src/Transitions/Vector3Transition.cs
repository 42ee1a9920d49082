/*
 * Animates a Mogre Vector3 by blending x, y and z with three float transitions of equal duration,
 * rebuilding the vector on each CurrentValue read.
 */
using Mogre;

namespace PuttVis3D.Transitions
{
    internal class Vector3Transition : CombinedTransition<FloatTransition>
    {
        public Vector3Transition(float duration, Vector3 start, Vector3 end)
            : base(duration, new FloatTransition(duration, start.x, end.x), new FloatTransition(duration, start.y, end.y), new FloatTransition(duration, start.z, end.z))
        {
        }

        public Vector3 CurrentValue
        {
            // Indices 0, 1 and 2 hold x, y and z in the order the constructor created them.
            get { return new Vector3(_listOfAnimations[0].CurrentValue, _listOfAnimations[1].CurrentValue, _listOfAnimations[2].CurrentValue); }
        }
    }
}
