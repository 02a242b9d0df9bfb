/*
 * XML shape of a saved user: access token, proxy and server URL, held under OldSettings'
 * CurrentUser element.
 */
using System.Xml.Serialization;

namespace EvnoRen.Settings.Old
{
    public class OldCurrentUser
    {
        public OldCurrentUser() { }

        [XmlElement]
        public OldAccessToken AccessToken { get; set; }

        [XmlElement]
        public OldProxy Proxy { get; set; }

        [XmlElement]
        public string ServerUrl { get; set; }
    }
}
