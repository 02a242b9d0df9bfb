/*
 * Friend suggestion request: UserId is required, limit is sent only when non-zero, and details and
 * type go out as lowercased comma-separated lists when they contain items.
 */
using System;
using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Enums;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Friends
{
    public class GetSuggestions : Base
    {
        /// <summary>
        /// Both lists exist from construction and can only be filled, not replaced, because their
        /// setters are private.
        /// </summary>
        public GetSuggestions()
        {
            this.Details = new List<UserDetails>();
            this.Type = new List<FriendSuggestionType>();
        }

        [Parameter("user_id", Required = true)]
        public int UserId
        {
            get;
            set;
        }

        [Parameter("limit")]
        public int Limit
        {
            get;
            set;
        }

        [Parameter("details")]
        public List<UserDetails> Details
        {
            get;
            private set;
        }

        [Parameter("type")]
        public List<FriendSuggestionType> Type
        {
            get;
            private set;
        }
    }
}
