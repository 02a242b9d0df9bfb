/*
 * Reads a field's own node content as its name string.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Field : Api.Response.Objects.Base
    {
        [Node]
        public string Name { get; set; }
    }
}
