/*
 * Uploads one MIS XML file through mis.postfastfile over POST, tagged with the extract it belongs
 * to and its file type.
 */
using System;
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Imports.MIS
{
    public class PostFastFile : Base<Objects.Imports.MIS.PostFastFile>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "mis.postfastfile"; } }

        public override Parameters GenerateParameters()
        {
            Parameters parameters = new Parameters();
            // A new GUID is drawn on each call, so calling GenerateParameters twice yields two
            // different upload names; mime and local path come from Data.File.
            parameters.AddParameter(new FileParameter("files[]", Guid.NewGuid().ToString() + ".xml", Data.File.Mime, Data.File.Path));
            parameters.AddParameter(new Parameter("extract_uuid", Data.ExtractUuid));
            parameters.AddParameter(new Parameter("file_type", Data.FileType));
            return parameters;
        }
    }
}
