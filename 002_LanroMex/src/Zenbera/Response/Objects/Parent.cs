/*
 * Pairs a user id with the parents node, which is parsed as a Users collection.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Parent : Api.Response.Objects.Base
    {
        [Node("user_id")]
        public int UserId { get; set; }

        [Node("parents")]
        public Users Parents { get; set; }
    }
}
