/*
 * XML shape of the Default proxy's address, port, username and password. The constructor sets the
 * strings to empty and the port to 0, and a new Proxy starts with these values.
 */
using System;
using System.Xml.Serialization;

namespace EvnoRen.Settings.Proxys
{
    [XmlRoot(ElementName = "Default")]
    public class Default
    {
        public Default()
        {
            this.Address = string.Empty;
            this.Port = 0;
            this.Username = string.Empty;
            this.Password = string.Empty;
        }

        [XmlElement("Address")]
        public string Address { get; set; }

        [XmlElement("Port")]
        public Int32 Port { get; set; }

        [XmlElement("Username")]
        public string Username { get; set; }

        [XmlElement("Password")]
        public string Password { get; set; }
    }
}
