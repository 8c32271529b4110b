// Stand-in for the base types of the MultiSpeak 3.0 web service proxy that the tree's MultiSpeak classes derive
// from or hold: written from the uses in this tree, which name the types and call none of their members.
using System;
using System.Xml.Serialization;

namespace SelvoRix.MultiSpeak
{
    [Serializable]
    [XmlType(Namespace = "http://www.multispeak.org/Version_3.0")]
    public class mspPointObject
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.multispeak.org/Version_3.0")]
    public class mspPolygonObject
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.multispeak.org/Version_3.0")]
    public class mspMotorGenerator
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.multispeak.org/Version_3.0")]
    public class GPS
    {
    }

    [Serializable]
    [XmlType(Namespace = "http://www.multispeak.org/Version_3.0")]
    public enum scadaPointType
    {
    }
}
