/*
 * Friend info request for one user and a list of friends. UserId must be non-zero, and friend_id
 * and details are each sent as one comma-separated string, so ids 4 and 9 give "4,9".
 */
using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Enums;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Friends
{
    /// <summary>
    /// Lists start empty, so FriendIds throws as required until an id is added.
    /// </summary>
    public class GetInfo : Base
    {
        public GetInfo()
        {
            FriendIds = new List<int>();
            Details = new List<UserDetails>();
        }

        [Parameter("user_id", Required = true)]
        public int UserId
        {
            get;
            set;
        }

        [Parameter("friend_id", Required = true)]
        public List<int> FriendIds
        {
            get;
            private set;
        }

        /// <summary>
        /// Optional: an empty Details list is simply left out.
        /// </summary>
        [Parameter("details")]
        public List<UserDetails> Details
        {
            get;
            private set;
        }
    }
}
