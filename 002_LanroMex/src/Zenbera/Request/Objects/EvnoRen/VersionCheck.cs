/*
 * Version check request: CurrentVersion must be non-null, and Hostname is sent only when set. An
 * empty string still counts as set for both.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.EvnoRen
{
    public class VersionCheck : Base
    {
        [Parameter("hostname")]
        public string Hostname
        {
            get;
            set;
        }

        [Parameter("current_version", Required = true)]
        public string CurrentVersion
        {
            get;
            set;
        }
    }
}
