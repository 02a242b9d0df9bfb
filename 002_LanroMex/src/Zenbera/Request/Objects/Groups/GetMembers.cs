/*
 * Group member request; GroupId is sent under the required "id" key and must be non-zero.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Groups
{
    public class GetMembers : Base
    {
        [Parameter("id", Required = true)]
        public int GroupId
        {
            get;
            set;
        }
    }
}
