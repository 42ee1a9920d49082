/*
 * Reads and writes putting-stroke recordings as XML through one XmlSerializer, using the element
 * and attribute names given on each property. A file object holds strokes, and each stroke holds a
 * header with impact data and an array of samples. Assigning a stroke's samples indexes them by
 * marker and takes the largest sample time as the animation length. Parsing deserializes the file,
 * flips face angles for left-handed recordings and links each stroke back to its file, while
 * writing flips the angles around the serializer call. Cloning copies the tree down to the samples
 * and relinks the copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Mogre;
using PuttVis3D.Data;

namespace PuttVis3D
{
    [Serializable(),
    XmlType("PL3D")]
    public class PuttLabXmlFile : ICloneable<PuttLabXmlFile>
    {
        [XmlElement("formatversion")]
        public string Version { get; set; }

        [XmlElement("name")]
        public string DisplayName { get; set; }

        [XmlElement("date")]
        public string Date { get; set; }

        [XmlElement("project")]
        public string Project { get; set; }

        [XmlElement("player")]
        public string Player { get; set; }

        [XmlElement("session")]
        public string Session { get; set; }

        [XmlElement("record")]
        public string Record { get; set; }

        [XmlElement("putts")]
        public string Putts { get; set; }

        [XmlIgnore()]
        public bool LeftHanded { get; set; }

        /// <summary>
        /// Serialized in place of LeftHanded: any nonzero number reads as left-handed, so a stored
        /// 2 becomes true and is written back as 1.
        /// </summary>
        [XmlElement("leftHand")]
        public int LeftHandedInteger
        {
            get { return LeftHanded ? 1 : 0; }
            set { LeftHanded = (value != 0); }
        }

        [XmlElement("mainStrokeIndex")]
        public uint MainStrokeIndex { get; set; }

        [XmlElement("Stroke")]
        public Stroke[] ListOfStrokes { get; set; }

        /// <summary>
        /// Left-handed recordings have face angles mirrored, so they are flipped on reading and
        /// flipped again around writing.
        /// </summary>
        private void InvertFaceAngles()
        {
            // Negates each sample's face angle in place, so 5 becomes -5 and a second call brings
            // it back to 5; right-handed recordings are left as they are.
            if (LeftHanded)
                foreach (var stroke in ListOfStrokes)
                    foreach (var sample in stroke.ListOfSamples)
                        sample.FaceAngle *= -1;
        }

        public void Serialize(Stream destination)
        {
            // Flipped back before writing so the file keeps its stored sign, then again so this
            // object stays as it was in memory.
            InvertFaceAngles();
            serializer_.Serialize(destination, this);
            InvertFaceAngles();
        }

        public static PuttLabXmlFile ParseFile(string filename)
        {
            try
            {
                using (var input = new StreamReader(filename))
                {
                    var result = ParseText(input);
                    // For putt1.xml the name becomes putt1. A name shorter than four characters
                    // makes Remove throw, and a null from ParseText fails on this assignment; the
                    // catch turns both into a null result.
                    var fi = new FileInfo(filename);
                    // The display name is the file name without its last four characters, such as
                    // ".xml".
                    result.DisplayName = fi.Name.Remove(fi.Name.Length - 4);
                    // An index outside the strokes falls back to the first stroke.
                    if (result.MainStrokeIndex < 0 || result.MainStrokeIndex >= result.ListOfStrokes.Length)
                        result.MainStrokeIndex = 0;
                    return result;
                }
            }
            catch
            {
                return null;
            }
        }

        public static PuttLabXmlFile ParseText(TextReader textReader)
        {
            try
            {
                // Any exception while reading is caught below and gives null, including a
                // duplicate marker that makes a stroke's sample assignment throw.
                var result = (PuttLabXmlFile)serializer_.Deserialize(textReader);
                result.InvertFaceAngles();
                // Parent is not serialized, so each stroke's back reference has to be set after
                // reading.
                foreach (var stroke in result.ListOfStrokes)
                    stroke.Parent = result;
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// One serializer for this type, built once and shared by parsing and writing.
        /// </summary>
        private static XmlSerializer serializer_ = new XmlSerializer(typeof(PuttLabXmlFile));

        public PuttLabXmlFile Clone()
        {
            // MemberwiseClone copies the string fields and the ListOfStrokes reference, so the
            // array must be replaced before the copy can change independently of the original.
            var clone = (PuttLabXmlFile)MemberwiseClone();
            // Strokes are copied too, and their back references point at the copy.
            clone.ListOfStrokes = clone.ListOfStrokes.Select(stroke => stroke.Clone()).ToArray();
            foreach (var stroke in clone.ListOfStrokes)
                stroke.Parent = clone;
            return clone;
        }
    }

    public class Stroke : ICloneable<Stroke>
    {
        [XmlIgnore]
        public PuttLabXmlFile Parent { get; set; }

        [XmlElement("DataHeader")]
        public StrokeHeader Header { get; set; }

        private Sample[] _listOfSamples;
        [XmlElement("data")]
        public Sample[] ListOfSamples
        {
            get { return _listOfSamples; }
            // The marker table and length are rebuilt each time samples are assigned, including
            // during XML reading.
            set { _listOfSamples = value; DigestSamples(); }
        }

        private void DigestSamples()
        {
            // Starting at 0 means negative times never lower the length; sample times 0.0, 0.4 and
            // 1.2 give a length of 1.2.
            var length = 0f;
            _markerToSample.Clear();
            foreach (var sample in _listOfSamples)
            {
                if (sample.Time > length)
                    length = sample.Time;
                // A second sample with the same non-Other marker makes Add throw, which fails the
                // whole assignment.
                if (sample.Marker != MarkerType.Other)
                    _markerToSample.Add(sample.Marker, sample);
            }

            // Length is the largest sample time, or 0 when there are no samples.
            AnimationLength = length;
        }

        [XmlIgnore]
        public float AnimationLength { get; private set; }

        private Dictionary<MarkerType, Sample> _markerToSample = new Dictionary<MarkerType, Sample>(4);
        public Sample FindMarkedSample(MarkerType marker)
        {
            Sample result;
            // When no sample carries the marker, TryGetValue leaves result at null, and that null
            // is returned.
            _markerToSample.TryGetValue(marker, out result);
            return result;
        }


        public Stroke Clone()
        {
            var clone = (Stroke)MemberwiseClone();
            // Given its own table before samples are assigned, so the copy does not refill the
            // original's shared dictionary.
            clone._markerToSample = new Dictionary<MarkerType, Sample>(4);
            clone.Header = clone.Header.Clone();
            // Assigning through the property rebuilds the copy's marker table from the copied
            // samples, so its lookups return the copy's own samples.
            clone.ListOfSamples = clone.ListOfSamples.Select(sample => sample.Clone()).ToArray();
            return clone;
        }
    }

    public class StrokeHeader : ICloneable<StrokeHeader>
    {
        [XmlElement("frequency")]
        public float Frequency { get; set; }

        [XmlElement("lieAngle")]
        public float LieAngle { get; set; }

        [XmlElement("loftAngle")]
        public float LoftAngle { get; set; }

        [XmlElement("ballDir")]
        public float BallDirection { get; set; }

        [XmlElement("impactData")]
        public ImpactData ImpactData { get; set; }

        public StrokeHeader Clone()
        {
            var clone = (StrokeHeader)MemberwiseClone();
            // ImpactData is copied as well, so changing the copy's club speed or spot leaves the
            // original unchanged.
            clone.ImpactData = clone.ImpactData.Clone();
            return clone;
        }
    }

    public class ImpactData : ICloneable<ImpactData>
    {
        [XmlAttribute("spotY")]
        public float ImpactSpotOffsetY { get; set; }

        [XmlAttribute("spotZ")]
        public float ImpactSpotOffsetZ { get; set; }

        [XmlIgnore]
        public Vector3 ImpactSpotOffset { get { return new Vector3(0f, -ImpactSpotOffsetY, ImpactSpotOffsetZ); } }

        [XmlAttribute("cs")]
        public float ClubSpeed { get; set; }

        public ImpactData Clone()
        {
            return (ImpactData)MemberwiseClone();
        }
    }
}
