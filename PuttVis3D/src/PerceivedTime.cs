/*
 * Maps a time in one recorded stroke to a marker-relative position that can be turned into the
 * matching time in another stroke. FromRecordTime looks among Start, BackswingEnd, Impact and End
 * for the markers around the time. Between two markers it stores the fraction of the way from one
 * to the next. Before the first or after the last it stores a signed offset in seconds from that
 * marker. ToRecordTime looks up the same markers in the target stroke and rebuilds the time,
 * falling back to 0 when a needed marker is missing there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PuttVis3D
{
    public class PerceivedTime
    {
        private readonly PerceivedTimeVariant value_;

        private PerceivedTime(PerceivedTimeVariant value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            this.value_ = value;
        }

        /// <summary>
        /// Refers to a point exactly on the given marker, with zero offset.
        /// </summary>
        public PerceivedTime(MarkerType markerType)
        {
            this.value_ = new RelativeToMarker(markerType, 0.0d);
        }

        private class BetweenMarkers : PerceivedTimeVariant
        {
            public MarkerType FirstMarker { get; private set; }
            public MarkerType SecondMarker { get; private set; }
            public double DistanceFromFirstMarker { get; private set; }

            public BetweenMarkers(MarkerType firstMarker, MarkerType secondMarker, double distanceFromFirstMarker)
            {
                this.FirstMarker = firstMarker;
                this.SecondMarker = secondMarker;
                // Clamping keeps the rebuilt time between the target stroke's two markers.
                // Example: a fraction of 0.25 with markers at 1.0 and 3.0 gives 1.5.
                this.DistanceFromFirstMarker = Utility.Clamp(distanceFromFirstMarker, 0d, 1d);
            }

            public double? ToTime(Stroke stroke)
            {
                var firstMarker = stroke.FindMarkedSample(FirstMarker);
                var secondMarker = stroke.FindMarkedSample(SecondMarker);

                if (firstMarker != null && secondMarker != null)
                {
                    return firstMarker.Time + (secondMarker.Time - firstMarker.Time) * DistanceFromFirstMarker;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The previous and next searches follow the order of markerTypes as if it were time order.
        /// A time equal to a marker matches both searches and takes the equal-times branch, giving
        /// offset 0. Returns null when the stroke has none of the four markers.
        /// </summary>
        public static PerceivedTime FromRecordTime(float timeInSeconds, Stroke stroke)
        {
            var markers = from markerType in markerTypes
                          select new { markerType, sample = stroke.FindMarkedSample(markerType) };

            var previousMarker = (from x in markers
                                  where x.sample != null && x.sample.Time <= timeInSeconds
                                  select new { x.markerType, x.sample }).LastOrDefault();
            var nextMarker = (from x in markers
                              where x.sample != null && x.sample.Time >= timeInSeconds
                              select new { x.markerType, x.sample }).FirstOrDefault();

            if (previousMarker == null && nextMarker != null)
            {
                // First match or before.
                return new PerceivedTime(new RelativeToMarker(nextMarker.markerType, timeInSeconds - nextMarker.sample.Time));
            }
            else if (previousMarker != null && nextMarker == null)
            {
                // Last match or after.
                return new PerceivedTime(new RelativeToMarker(previousMarker.markerType, timeInSeconds - previousMarker.sample.Time));
            }
            else if (previousMarker != null && nextMarker != null)
            {
                if (nextMarker.sample.Time != previousMarker.sample.Time)
                {
                    // Between markers.
                    var distanceFromFirstMarker = (timeInSeconds - previousMarker.sample.Time) / (nextMarker.sample.Time - previousMarker.sample.Time);
                    return new PerceivedTime(new BetweenMarkers(previousMarker.markerType, nextMarker.markerType, distanceFromFirstMarker));
                }
                else
                {
                    return new PerceivedTime(new RelativeToMarker(previousMarker.markerType, 0));
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// FromRecordTime treats this order as the order in which the markers occur in time.
        /// </summary>
        private static readonly MarkerType[] markerTypes = new[] { MarkerType.Start, MarkerType.BackswingEnd, MarkerType.Impact, MarkerType.End };

        private interface PerceivedTimeVariant
        {
            double? ToTime(Stroke stroke);
        }

        /// <summary>
        /// The offset is not clamped: it is negative before the marker and positive after it.
        /// Example: time 0.3 with Start at 0.5 stores -0.2, and a stroke with Start at 0.8 maps it
        /// back to 0.6.
        /// </summary>
        private class RelativeToMarker : PerceivedTimeVariant
        {
            public MarkerType Marker { get; private set; }
            public double DistanceFromMarker { get; private set; }

            public RelativeToMarker(MarkerType marker, double distanceFromMarker)
            {
                this.Marker = marker;
                this.DistanceFromMarker = distanceFromMarker;
            }

            public double? ToTime(Stroke stroke)
            {
                var marker = stroke.FindMarkedSample(Marker);

                if (marker != null)
                {
                    return marker.Time + DistanceFromMarker;
                }
                else
                {
                    return null;
                }
            }
        }

        public float ToRecordTime(Stroke stroke)
        {
            // The double result is narrowed to float. A missing marker in the target stroke gives
            // 0 seconds.
            return Convert.ToSingle(value_.ToTime(stroke).GetValueOrDefault(0d));
        }
    }
}
