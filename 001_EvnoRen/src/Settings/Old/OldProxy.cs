/*
 * XML shape of a proxy's URL, username and password, nested under OldCurrentUser's Proxy element.
 */
using System.Xml.Serialization;

namespace EvnoRen.Settings.Old
{
    public class OldProxy
    {
        public OldProxy() { }

        [XmlElement]
        public string Url { get; set; }

        [XmlElement]
        public string Username { get; set; }

        [XmlElement]
        public string Password { get; set; }
    }
}
