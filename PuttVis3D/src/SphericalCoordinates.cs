namespace PuttVis3D
{
    /// <summary>
    /// A point on a sphere round a centre, in a world where Z is up: Distance from the centre,
    /// HorizontalAngle about Z from +X toward +Y, and VerticalAngle of elevation above the XY
    /// plane (a half pi is straight above the centre). Angles are in radians.
    /// </summary>
    public class SphericalCoordinates
    {
        public SphericalCoordinates(float distance, float horizontalAngle, float verticalAngle)
        {
            Distance = distance;
            HorizontalAngle = horizontalAngle;
            VerticalAngle = verticalAngle;
        }

        public float Distance { get; private set; }

        public float HorizontalAngle { get; private set; }

        public float VerticalAngle { get; private set; }
    }
}
