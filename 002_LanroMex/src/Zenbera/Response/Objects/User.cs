/*
 * Maps a user element: a numeric id, identity and contact fields as strings, nested profile and
 * company objects, an optional date of birth, and the user's groups as a UserGroups collection.
 */
using System;
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class User : Api.Response.Objects.Base
    {
        [Node("id")]
        public int Id { get; set; }

        [Node("uuid")]
        public string Uuid { get; set; }

        [Node("username")]
        public string Username { get; set; }

        [Node("firstname")]
        public string Firstname { get; set; }

        [Node("surname")]
        public string Surname { get; set; }

        [Node("profile")]
        public Profile Profile { get; set; }

        [Node("company")]
        public Company Company { get; set; }

        [Node("email")]
        public string Email { get; set; }

        [Node("upn")]
        public string Upn { get; set; }

        /// <summary>
        /// The type is nullable, so it can hold no value when no date of birth is set.
        /// </summary>
        [Node("dob")]
        public DateTime? DateOfBirth { get; set; }

        [Node("image")]
        public string Image { get; set; }

        [Node("status")]
        public string Status { get; set; }

        [Node("groups")]
        public UserGroups Groups { get; set; }
    }
}
