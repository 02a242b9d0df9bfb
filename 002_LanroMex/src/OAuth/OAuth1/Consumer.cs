using System.Xml.Serialization;

namespace LanroMex.OAuth.OAuth1
{
    /// <summary>
    /// Consumer Class, anonymous by default
    /// </summary>
    [XmlRoot( ElementName = "ConsumerToken" )]
    public class Consumer : Token
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Consumer() : this( "anonymous", "anonymous" ) { }
        /// <summary>
        /// Constructor that sets the key and secret
        /// </summary>
        /// <param name="key"></param>
        /// <param name="secret"></param>
        public Consumer( string key, string secret )
            : base( key, secret ) { }
    }
}
