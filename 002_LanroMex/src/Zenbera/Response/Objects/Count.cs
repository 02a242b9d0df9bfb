/*
 * Reads a response's own node content as a single int count.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Count : Api.Response.Objects.Base
    {
        [Node]
        public int Number { get; set; }
    }
}
