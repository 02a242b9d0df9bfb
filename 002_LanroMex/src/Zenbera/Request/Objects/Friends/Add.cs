/*
 * Both ids are required ints, so leaving either at 0 makes GenerateParameters throw
 * RequiredPropertyException naming that property.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Friends
{
    public class Add : Base
    {
        [Parameter("user_id", Required = true)]
        public int UserId
        {
            get;
            set;
        }

        [Parameter("friend_id", Required = true)]
        public int FriendId
        {
            get;
            set;
        }
    }
}
