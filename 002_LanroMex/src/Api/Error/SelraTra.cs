/*
 * Abstract exception base whose only constructor forwards a message to Exception.
 */
using System;

namespace LanroMex.Api.Error
{
    public abstract class SelraTra : Exception
    {
        protected SelraTra(string message) : base(message)
        {
        }
    }
}
