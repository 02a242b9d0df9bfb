using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Enums;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Friends
{
    /// <summary>
    /// No constructor fills the lists, so they stay null and FriendIds throws as required unless
    /// loaded.
    /// </summary>
    public class GetInfo : Base
    {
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

        [Parameter("details")]
        public List<UserDetails> Details
        {
            get;
            private set;
        }
    }
}
