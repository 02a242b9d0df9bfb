/*
 * Root type for a settings XML document whose root is also named Settings. It holds a CurrentUser
 * block, a server URL string and boolean flags. The constructor sets nothing, so any flag element
 * absent from the XML reads as false.
 */
using System.Xml.Serialization;

namespace EvnoRen.Settings.Old
{
    [XmlRoot(ElementName = "Settings")]
    public class OldSettings
    {
        public OldSettings() { }

        [XmlElement("CurrentUser")]
        public OldCurrentUser CurrentUser { get; set; }

        /// <summary>
        /// The property name and the XML name differ: DefaultAccount is filled from the
        /// PresetServerUrl element.
        /// </summary>
        [XmlElement("PresetServerUrl")]
        public string DefaultAccount { get; set; }

        [XmlElement("AutoLaunch")]
        public bool AutoLaunch { get; set; }

        [XmlElement("AutoLogin")]
        public bool AutoLogin { get; set; }

        [XmlElement("AllowLogout")]
        public bool AllowLogout { get; set; }

        [XmlElement("StartMin")]
        public bool StartMin { get; set; }

        [XmlElement("OpenFrog")]
        public bool OpenFrog { get; set; }

        [XmlElement("AllowClose")]
        public bool AllowClose { get; set; }

        [XmlElement("ShowProxy")]
        public bool ShowProxy { get; set; }

        [XmlElement("ShowInfoNotifications")]
        public bool ShowInfoNotifications { get; set; }

        [XmlElement("NotifyNotClose")]
        public bool NotifyNotClose { get; set; }
    }
}
