/*
 * Reads a response's own node content as a single string.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class String : Api.Response.Objects.Base
    {
        [Node]
        public string Content { get; set; }
    }
}
