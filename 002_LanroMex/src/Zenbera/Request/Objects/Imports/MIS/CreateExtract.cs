/*
 * Extract creation request made entirely of string parameters. machine_name and machine_ip are
 * optional and omitted when null, and the other six must be non-null or GenerateParameters throws
 * RequiredPropertyException.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Imports.MIS
{
    public class CreateExtract : Base
    {
        public CreateExtract()
        {
        }

        [Parameter("school_guid", Required = true)]
        public string SchoolGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Required = false is the same as leaving the setting out.
        /// </summary>
        [Parameter("machine_name", Required = false)]
        public string MachineName
        {
            get;
            set;
        }

        [Parameter("machine_ip", Required = false)]
        public string MachineIP
        {
            get;
            set;
        }

        [Parameter("ssl", Required = true)]
        public string SSL
        {
            get;
            set;
        }

        [Parameter("mis", Required = true)]
        public string MIS
        {
            get;
            set;
        }

        /// <summary>
        /// The version is sent as three separate required string parameters: major, minor and
        /// build.
        /// </summary>
        [Parameter("version_major", Required = true)]
        public string VersionMajor
        {
            get;
            set;
        }

        [Parameter("version_minor", Required = true)]
        public string VersionMinor
        {
            get;
            set;
        }

        [Parameter("version_build", Required = true)]
        public string VersionBuild
        {
            get;
            set;
        }
    }
}
