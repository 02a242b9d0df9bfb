using System;
using LanroMex.Api.Request.Attributes;

namespace LanroMex.Zenbera.Request.Objects.Users
{
    /// <summary>
    /// Field values for users.update; Id picks the user to change and the remaining properties
    /// carry the new values.
    /// </summary>
    public class Update : Api.Request.Objects.Base
    {
        /// <summary>
        /// User ID to find.
        /// </summary>
        [Parameter("id", Required = true)]
        public int Id { get; set; }

        /// <summary>
        /// Firstname
        /// </summary>
        [Parameter("firstname")]
        public string Firstname { get; set; }

        /// <summary>
        /// Surname
        /// </summary>
        [Parameter("surname")]
        public string Surname { get; set; }

        /// <summary>
        /// Username
        /// </summary>
        [Parameter("username")]
        public string Username { get; set; }

        /// <summary>
        /// Profile Id
        /// </summary>
        [Parameter("profile_id")]
        public string ProfileId { get; set; }

        /// <summary>
        /// Date of birth
        /// </summary>
        [Parameter("dob")]
        public DateTime? Dob { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [Parameter("status")]
        public string Status { get; set; }
    }
}
