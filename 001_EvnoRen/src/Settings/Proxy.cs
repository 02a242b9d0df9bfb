/*
 * Holds the Preset and Default proxy settings as XML elements, and the constructor creates both,
 * so a new Proxy has neither null.
 */
using System.Xml.Serialization;
using EvnoRen.Settings.Proxys;

namespace EvnoRen.Settings {
    public class Proxy
    {
        public Proxy()
        {
            this.Preset = new Preset();
            this.Default = new Default();
        }

        [XmlElement("Preset")]
        public Preset Preset { get; set; }

        [XmlElement("Default")]
        public Default Default { get; set; }
    }
}
