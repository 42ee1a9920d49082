/*
 * Holds one measured instant of a stroke and maps it to XML attributes: a time, two 3D points, and
 * a set of angles, speed and rate. The points are also exposed as vectors A and B, two samples can
 * be blended into one at any time, and Clone copies a sample.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Mogre;
using PuttVis3D.Data;

namespace PuttVis3D
{
    public class Sample : ICloneable<Sample>
    {
        /// <summary>
        /// Because of DefaultValue, XmlSerializer writes no marker attribute when the value is
        /// Other.
        /// </summary>
        [XmlAttribute("marker")]
        [DefaultValue(MarkerType.Other)]
        public MarkerType Marker { get; set; }
        /// <summary>
        /// The file stores milliseconds while the code works in seconds: time="250" sets Time to
        /// 0.25, and a Time of 0.25 writes back 250.
        /// </summary>
        [XmlAttribute("time")]
        public float TimeMs { get { return Time * 1000; } set { Time = value / 1000; } }
        [XmlIgnore]
        public float Time { get; set; }

        [XmlAttribute("x1")]
        public float X1 { get; set; }
        [XmlAttribute("y1")]
        public float Y1 { get; set; }
        [XmlAttribute("z1")]
        public float Z1 { get; set; }

        [XmlAttribute("x2")]
        public float X2 { get; set; }
        [XmlAttribute("y2")]
        public float Y2 { get; set; }
        [XmlAttribute("z2")]
        public float Z2 { get; set; }

        [XmlAttribute("face")]
        public float FaceAngle { get; set; }
        [XmlAttribute("dir")]
        public float PathAngle { get; set; }
        [XmlAttribute("rise")]
        public float RiseAngle { get; set; }
        [XmlAttribute("fp")]
        public float FaceToPath { get; set; }
        [XmlAttribute("sloft")]
        public float ShaftLoft { get; set; }
        [XmlAttribute("slie")]
        public float ShaftLie { get; set; }
        [XmlAttribute("rr")]
        public float RotationRate { get; set; }
        [XmlAttribute("sp")]
        public float Speed { get; set; }

        /// <summary>
        /// Ignored by XML because X1, Y1 and Z1 already carry the point; setting it writes all
        /// three coordinates.
        /// </summary>
        [XmlIgnore]
        public Vector3 A
        {
            get
            {
                return new Vector3(X1, Y1, Z1);
            }
            set
            {
                X1 = value.x;
                Y1 = value.y;
                Z1 = value.z;
            }
        }

        [XmlIgnore]
        public Vector3 B
        {
            get
            {
                return new Vector3(X2, Y2, Z2);
            }
            set
            {
                X2 = value.x;
                Y2 = value.y;
                Z2 = value.z;
            }
        }

        public static Sample InterpolateSamples(Sample a, Sample b, float time)
        {
            // Linear blend by the time fraction: with a at 1.0 s, b at 2.0 s and time 1.25, the
            // fraction is 0.25 and each field becomes 0.75 of a plus 0.25 of b. A time outside the
            // two samples extrapolates.
            var interpTime = (time - a.Time) / (b.Time - a.Time);
            var invInterpTime = 1.0f - interpTime;
            // The blended sample is not a marked event, so its Marker is set to Other whatever a
            // and b carry.
            var s = new Sample
            {
                Marker = MarkerType.Other,
                Time = time,
                X1 = invInterpTime * a.X1 + interpTime * b.X1,
                Y1 = invInterpTime * a.Y1 + interpTime * b.Y1,
                Z1 = invInterpTime * a.Z1 + interpTime * b.Z1,
                X2 = invInterpTime * a.X2 + interpTime * b.X2,
                Y2 = invInterpTime * a.Y2 + interpTime * b.Y2,
                Z2 = invInterpTime * a.Z2 + interpTime * b.Z2,
                FaceAngle = invInterpTime * a.FaceAngle + interpTime * b.FaceAngle,
                PathAngle = invInterpTime * a.PathAngle + interpTime * b.PathAngle,
                RiseAngle = invInterpTime * a.RiseAngle + interpTime * b.RiseAngle,
                FaceToPath = invInterpTime * a.FaceToPath + interpTime * b.FaceToPath,
                ShaftLoft = invInterpTime * a.ShaftLoft + interpTime * b.ShaftLoft,
                ShaftLie = invInterpTime * a.ShaftLie + interpTime * b.ShaftLie,
                RotationRate = invInterpTime * a.RotationRate + interpTime * b.RotationRate,
                Speed = invInterpTime * a.Speed + interpTime * b.Speed
            };

            return s;
        }

        public Sample Clone()
        {
            // MemberwiseClone is enough here because every field is a float or an enum, so the
            // copy shares nothing with the source.
            return (Sample)MemberwiseClone();
        }
    }
}
