/*
 * Friend list request: UserId is required, while details and status are optional lists sent as
 * lowercased comma-separated values when they have items.
 */
using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Enums;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Friends
{
    public class GetFriends : Base
    {
        /// <summary>
        /// The lists are created here and have private setters, so callers add items rather than
        /// assign new lists.
        /// </summary>
        public GetFriends()
        {
            Details = new List<UserDetails>();
            Status = new List<FriendStatus>();
        }

        [Parameter("user_id", Required = true)]
        public int UserId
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

        [Parameter("status")]
        public List<FriendStatus> Status
        {
            get;
            private set;
        }
    }
}
