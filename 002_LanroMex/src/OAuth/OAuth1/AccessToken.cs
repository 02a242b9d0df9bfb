using System.Xml.Serialization;

namespace LanroMex.OAuth.OAuth1
{
    /// <summary>
    /// AccessToken Class
    /// </summary>
    [XmlRoot( ElementName = "AccessToken" )]
    public class AccessToken: Token
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public AccessToken() : this( string.Empty, string.Empty ) { }
        /// <summary>
        /// Constructor that sets the key and secret
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secret"></param>
        public AccessToken( string key, string secret )
            : base( key, secret ) { }
    }
}
