/*
 * Pairs a user id with the children node, which is parsed as a Users collection.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Child : Api.Response.Objects.Base
    {
        [Node("user_id")]
        public int UserId { get; set; }

        [Node("children")]
        public Users Children { get; set; }
    }
}
