/*
 * Animates spherical coordinates using three float transitions of equal duration. They cover
 * distance, horizontal angle and vertical angle, and are reassembled each time CurrentValue is
 * read.
 */
namespace PuttVis3D.Transitions
{
    internal class SphericalCoordinateTransition : CombinedTransition<FloatTransition>
    {
        public SphericalCoordinateTransition(float duration, SphericalCoordinates start, SphericalCoordinates end)
            : base(duration, new FloatTransition(duration, start.Distance, end.Distance), new FloatTransition(duration, start.HorizontalAngle, end.HorizontalAngle), new FloatTransition(duration, start.VerticalAngle, end.VerticalAngle))
        {
        }

        public SphericalCoordinates CurrentValue
        {
            // Indices 0, 1 and 2 follow the constructor order: distance, horizontal angle,
            // vertical angle.
            get { return new SphericalCoordinates(_listOfAnimations[0].CurrentValue, _listOfAnimations[1].CurrentValue, _listOfAnimations[2].CurrentValue); }
        }
    }
}
