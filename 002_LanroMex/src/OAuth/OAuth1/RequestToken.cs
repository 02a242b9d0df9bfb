using System;

namespace LanroMex.OAuth.OAuth1
{
    /// <summary>
    /// OAuth 1.0 implementation
    /// </summary>
    public class RequestToken : Token
    {
        /// <summary>
        /// OAuth 1.0 Constructor
        /// </summary>
        public RequestToken()
            : this(String.Empty, String.Empty)
        {
        }

        /// <summary>
        /// OAuth 1.0 Constructor
        /// </summary>
        /// <param name="key">The request token key</param>
        /// <param name="secret">The request token secret</param>
        public RequestToken(string key, string secret)
            : base(key, secret)
        {
        }
    }
}
