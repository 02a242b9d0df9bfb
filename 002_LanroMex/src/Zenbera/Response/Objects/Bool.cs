/*
 * Reads a response's own node content as a single boolean value.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Bool : Api.Response.Objects.Base
    {
        [Node]
        public bool Content { get; set; }
    }
}
