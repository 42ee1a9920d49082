/*
 * Enumerates marker kinds, and the XmlEnum attributes fix the names they take when serialised to
 * XML.
 */
using System.Xml.Serialization;

namespace PuttVis3D
{
    public enum MarkerType { [XmlEnum("other")]Other, [XmlEnum("start")]Start, [XmlEnum("backswingEnd")]BackswingEnd, [XmlEnum("impact")]Impact, [XmlEnum("end")]End }
}
