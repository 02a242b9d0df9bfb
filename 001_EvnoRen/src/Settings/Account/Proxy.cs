/*
 * Proxy options stored as XML elements: whether the option is shown, whether the system default is
 * used, whether it is on, and the address, port and credentials.
 */
using System.Xml.Serialization;

namespace EvnoRen.Settings.Account
{
    [XmlRoot(ElementName = "Proxy")]
    public class Proxy
    {
        [XmlElement("ShowProxy")]
        public bool ShowProxy { get; set; }
        [XmlElement("UseDefault")]
        public bool UseDefault { get; set; }
        [XmlElement("Enabled")]
        public bool Enabled { get; set; }
        [XmlElement("Address")]
        public string Address { get; set; }
        [XmlElement("Port")]
        public int Port { get; set; }
        [XmlElement("Username")]
        public string Username { get; set; }
        [XmlElement("Password")]
        public string Password { get; set; }
    }
}
