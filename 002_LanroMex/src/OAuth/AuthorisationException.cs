/*
 * Exception for OAuth authorisation failures. Its constructors forward to Exception, and the
 * protected one rebuilds an instance from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace LanroMex.OAuth
{
    /// <summary>
    /// Exception thrown during OAuth Authorisation
    /// </summary>
    public class AuthorisationException : Exception
    {
        public AuthorisationException()
            : base() { }
        public AuthorisationException( string message )
            : base( message ) { }
        public AuthorisationException( string message, Exception innerException )
            : base( message, innerException ) { }
        /// <summary>
        /// Lets a serialized instance of this exception be reconstructed.
        /// </summary>
        protected AuthorisationException( SerializationInfo info,
                                         StreamingContext context )
            : base( info, context ) { }
    }
}
