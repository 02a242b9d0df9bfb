/*
 * Maps the room_id and room_name nodes onto the plainer Id and Name properties.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Room : Api.Response.Objects.Base
    {
        [Node("room_id")]
        public int Id { get; set; }

        [Node("room_name")]
        public string Name { get; set; }
    }
}
