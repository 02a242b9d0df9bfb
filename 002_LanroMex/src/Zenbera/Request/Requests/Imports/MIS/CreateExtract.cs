/*
 * Opens an MIS extract through mis.createExtract over POST, describing the school, the client
 * version and the machine.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Imports.MIS
{
    public class CreateExtract : Base<Objects.Imports.MIS.CreateExtract>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "mis.createExtract"; } }

        /// <summary>
        /// Copies eight Data fields into parameters in a fixed order; SSL goes out as use_ssl and
        /// MIS as mis, so those wire names differ from the property names.
        /// </summary>
        public override Parameters GenerateParameters()
        {
            Parameters parameters = new Parameters();
            parameters.AddParameter(new Parameter("school_guid", Data.SchoolGuid));
            parameters.AddParameter(new Parameter("version_major", Data.VersionMajor));
            parameters.AddParameter(new Parameter("version_minor", Data.VersionMinor));
            parameters.AddParameter(new Parameter("version_build", Data.VersionBuild));
            parameters.AddParameter(new Parameter("use_ssl", Data.SSL));
            parameters.AddParameter(new Parameter("mis", Data.MIS));
            parameters.AddParameter(new Parameter("machine_name", Data.MachineName));
            parameters.AddParameter(new Parameter("machine_ip", Data.MachineIP));
            return parameters;
        }
    }
}
