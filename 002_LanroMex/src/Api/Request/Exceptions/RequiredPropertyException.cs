/*
 * Exception thrown by the request mapping code when a property marked Required has no usable
 * value.
 */
using System;

namespace LanroMex.Api.Request.Exceptions
{
    public class RequiredPropertyException : Exception
    {
        public RequiredPropertyException()
        {
        }

        public RequiredPropertyException(string message) 
            : base(message)
        {
            
        }
    }
}
