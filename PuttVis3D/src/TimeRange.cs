namespace PuttVis3D
{
    /// <summary>
    /// An immutable span of stroke time in seconds, from FirstTime to LastTime; compared by value.
    /// </summary>
    public struct TimeRange
    {
        public TimeRange(float firstTime, float lastTime)
            : this()
        {
            FirstTime = firstTime;
            LastTime = lastTime;
        }

        public float FirstTime { get; private set; }

        public float LastTime { get; private set; }

        /// <summary>
        /// The nearest time inside the range: 3 in 0..2 gives 2.
        /// </summary>
        public float ClampTime(float time)
        {
            return Utility.Clamp(time, FirstTime, LastTime);
        }

        /// <summary>
        /// This range with both ends moved inside other: 1..5 clamped to 0..3 gives 1..3.
        /// </summary>
        public TimeRange ClampTo(TimeRange other)
        {
            return new TimeRange(other.ClampTime(FirstTime), other.ClampTime(LastTime));
        }

        public bool Equals(TimeRange other)
        {
            return FirstTime == other.FirstTime && LastTime == other.LastTime;
        }

        public override bool Equals(object obj)
        {
            return obj is TimeRange && Equals((TimeRange)obj);
        }

        public override int GetHashCode()
        {
            return FirstTime.GetHashCode() * 397 ^ LastTime.GetHashCode();
        }

        public static bool operator ==(TimeRange a, TimeRange b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(TimeRange a, TimeRange b)
        {
            return !a.Equals(b);
        }
    }
}
