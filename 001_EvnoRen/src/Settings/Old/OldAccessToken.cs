/*
 * XML shape of a stored access token, nested under OldCurrentUser as Key and Secret.
 */
using System.Xml.Serialization;

namespace EvnoRen.Settings.Old
{
    public class OldAccessToken
    {
        public OldAccessToken() { }

        [XmlElement("Key")]
        public string Key { get; set; }

        [XmlElement("Secret")]
        public string Secret { get; set; }
    }
}
