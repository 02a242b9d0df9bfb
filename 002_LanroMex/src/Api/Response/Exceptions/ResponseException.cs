/*
 * Plain Exception subclass whose single constructor takes and forwards a message.
 */
using System;

namespace LanroMex.Api.Response.Exceptions
{
    public class ResponseException : Exception
    {
        public ResponseException(string message) : base(message)
        {
        }
    }
}
