using System.Xml;
using System.Xml.Serialization;

namespace LanroMex.OAuth
{
    /// <summary>
    /// OAuth Token basic implementation
    /// </summary>
    [XmlRoot]
    public abstract class Token
    {
        #region Properties
        /// <summary>
        /// Token key
        /// </summary>
        [XmlElement( ElementName = "Key" )]
        public string Key { get; set; }
        /// <summary>
        /// Token secret
        /// </summary>
        [XmlElement( ElementName = "Secret" )]
        public string Secret { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Protected Constructor to prevent default insantiation
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secret"></param>
        protected Token( string key, string secret )
        {
            // The key and secret are stored as given, with no checks.
            Key = key;
            Secret = secret;
        }
        #endregion
    }
}
