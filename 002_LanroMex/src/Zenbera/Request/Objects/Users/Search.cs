using System;
using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Enums;

namespace LanroMex.Zenbera.Request.Objects.Users
{
    /// <summary>
    /// Search criteria for users.search; only Type is marked required, and the name, username and
    /// group fields narrow the match.
    /// </summary>
    public class Search : Api.Request.Objects.Base
    {
        public Search()
        {
            // Both lists are created up front and have private setters, so callers fill them in
            // place and they are never null.
            GroupIds = new List<int>();
            Details = new List<UserDetails>();
        }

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
        /// Group Id
        /// </summary>
        [Parameter("group")]
        public List<int> GroupIds { get; private set; }

        /// <summary>
        /// Return users matching this searchType.
        /// </summary>
        [Parameter("type", Required = true)]
        public SearchType Type { get; set; }

        /// <summary>
        /// Limit the number of results.
        /// </summary>
        [Parameter("limit")]
        public int Limit { get; set; }

        /// <summary>
        /// Optional, specify which detail to return.
        /// </summary>
        [Parameter("details")]
        public List<UserDetails> Details { get; private set; }
    }
}
