/*
 * Calendar lookup by user ids, usernames or both. Each optional list is sent as one
 * comma-separated value, with usernames lowercased, and left out while it is empty.
 */
using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Users
{
    public class GetCalendars : Base
    {
        public GetCalendars()
        {
            UserIds = new List<int>();
            Usernames = new List<string>();
        }

        [Parameter("id")]
        public List<int> UserIds
        {
            get;
            private set;
        }

        [Parameter("username")]
        public List<string> Usernames
        {
            get;
            private set;
        }
    }
}
