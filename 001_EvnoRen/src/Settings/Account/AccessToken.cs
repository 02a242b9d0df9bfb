/*
 * Holds the OAuth token key pair that Account stores in its XML settings and uses to build its API
 * server.
 */
using System.Xml.Serialization;

namespace EvnoRen.Settings.Account
{
    [XmlRoot(ElementName = "AccessToken")]
    public class AccessToken
    {
        #region Constructors
        public AccessToken ()
        {
        }
        #endregion

        #region Properties
        public string PublicKey { get; set; }
        public string SecretKey { get; set; }
        #endregion
    }
}
