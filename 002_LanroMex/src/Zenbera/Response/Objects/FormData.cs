/*
 * Maps one form data entry: its id, its datetime read as a plain int, the user id, the score and
 * the response text.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class FormData : Api.Response.Objects.Base
    {
        [Node("id")]
        public int Id { get; set; }

        [Node("datetime")]
        public int DateTime { get; set; }

        [Node("user_id")]
        public int UserId { get; set; }

        [Node("score")]
        public int Score { get; set; }

        [Node("response")]
        public string Response { get; set; }
    }
}
