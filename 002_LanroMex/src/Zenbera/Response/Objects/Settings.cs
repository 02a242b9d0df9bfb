/*
 * Maps client settings, each read as a bool from a node prefixed fl_, plus a list of help links.
 * Most of the flags come in pairs of a default value and a change flag.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Settings : Api.Response.Objects.Base
    {
        public Settings()
        {
            // HelpLinks starts as an empty collection, so it is non-null before any loading.
            this.HelpLinks = new Links();
        }

        [Node("fl_allow_close")]
        public bool AllowClose { get; set; }

        [Node("fl_auto_launch_change")]
        public bool AutoLaunchChange { get; set; }

        [Node("fl_auto_launch_default")]
        public bool AutoLaunchDefault { get; set; }

        /// <summary>
        /// The signin nodes map to properties named AutoLogin.
        /// </summary>
        [Node("fl_auto_signin_change")]
        public bool AutoLoginChange { get; set; }

        [Node("fl_auto_signin_default")]
        public bool AutoLoginDefault { get; set; }

        [Node("fl_allow_logout")]
        public bool AllowLogout { get; set; }

        [Node("fl_start_min_change")]
        public bool StartMinChange { get; set; }

        [Node("fl_start_min_default")]
        public bool StartMinDefault { get; set; }

        [Node("fl_rem_SSL_default")]
        public bool SSLDefault { get; set; }

        [Node("fl_rem_SSL_change")]
        public bool SSLChange { get; set; }

        [Node("help_links")]
        public Links HelpLinks { get; set; }
    }
}
