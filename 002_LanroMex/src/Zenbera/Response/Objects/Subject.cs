/*
 * Maps the subject_id and subject_name nodes onto the plainer Id and Name properties.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Subject : Api.Response.Objects.Base
    {
        [Node("subject_id")]
        public int Id { get; set; }

        [Node("subject_name")]
        public string Name { get; set; }
    }
}
