/*
 * Root of the XML settings document. It holds the default account and preset server URL strings,
 * the proxy settings and the stored accounts. The constructor sets every property, so a new
 * Settings has empty strings and new Proxy and Accounts objects rather than nulls.
 */
using System;
using System.Xml.Serialization;

namespace EvnoRen.Settings
{
    [XmlRoot(ElementName = "Settings")]
    public class Settings
    {
        public Settings()
        {
            this.DefaultAccount = string.Empty;
            this.PresetServerUrl = String.Empty;

            this.Proxy = new Proxy();
            this.Accounts = new Accounts();
        }

        [XmlElement("DefaultAccount")]
        public string DefaultAccount { get; set; }

        [XmlElement("PresetServerUrl")]
        public string PresetServerUrl { get; set; }

        /// <summary>
        /// Proxy Object Containing the Proxy Settings
        /// </summary>
        [XmlElement("Proxy")]
        public Proxy Proxy { get; set; }

        [XmlElement("Accounts")]
        public Accounts Accounts { get; set; }
    }
}
