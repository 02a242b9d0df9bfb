/*
 * Calendar event request where Id is required and non-zero, and cachetime is sent only when
 * non-zero.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Google
{
    public class GetCalendarEvents : Base
    {
        [Parameter("id", Required = true)]
        public int Id
        {
            get;
            set;
        }

        [Parameter("cachetime")]
        public int CacheTime
        {
            get;
            set;
        }
    }
}
