/*
 * Reports the end of an MIS extract through mis.completeExtract over POST, with parameters built
 * by hand.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Imports.MIS
{
    public class CompleteExtract : Base<Objects.Imports.MIS.CompleteExtract>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "mis.completeExtract"; } }

        /// <summary>
        /// Emits extract_uuid, success and message in that order, copied straight from Data with no
        /// conversion here.
        /// </summary>
        public override Parameters GenerateParameters()
        {
            Parameters parameters = new Parameters();
            parameters.AddParameter(new Parameter("extract_uuid", Data.ExtractUuid));
            parameters.AddParameter(new Parameter("success", Data.Success));
            parameters.AddParameter(new Parameter("message", Data.Message));
            return parameters;
        }
    }
}
