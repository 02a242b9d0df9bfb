/*
 * Parameterless exception that always carries the message "Invalid Permissions".
 */
using System;

namespace EvnoRen.Exceptions
{
    public class InvalidPermissions : Exception
    {
        public InvalidPermissions()
            : base("Invalid Permissions")
        {

        }
    }
}
