/*
 * Uploads one MIS XML file through mis.postfile over POST, with no other fields.
 */
using System;
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Imports.MIS
{
    public class PostFile : Base<Objects.Imports.MIS.PostFile>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "mis.postfile"; } }

        public override Parameters GenerateParameters()
        {
            Parameters parameters = new Parameters();
            // The file part is named files[] and gets a fresh GUID plus .xml as its name on every
            // call.
            parameters.AddParameter(new FileParameter("files[]", Guid.NewGuid().ToString() + ".xml", Data.File.Mime, Data.File.Path));
            return parameters;
        }
    }
}
