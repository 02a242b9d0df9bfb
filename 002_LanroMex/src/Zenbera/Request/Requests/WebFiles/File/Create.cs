/*
 * Builds the POST request that uploads a new file into a folder. GenerateParameters turns the Data
 * object into form fields plus a file part built from its mime type and local path.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.WebFiles.File
{
    public class Create : Base<Objects.WebFiles.File.Create>
    {
        public override HttpMethod HttpMethod
        {
            get { return HttpMethod.POST; }
        }

        public override string FrogMethod
        {
            get { return "webfiles.file.Create"; }
        }

        public override Parameters GenerateParameters()
        {
            var parameters = new Parameters();
            parameters.AddParameter(new Parameter("folder_id", this.Data.FolderId.ToString()));
            parameters.AddParameter(new Parameter("name", this.Data.Name));
            parameters.AddParameter(new Parameter("description", this.Data.Description));
            // The upload part takes its filename from Data.Name, not from the local path.
            parameters.AddParameter(new FileParameter("file", this.Data.Name, this.Data.File.Mime, this.Data.File.Path));
            return parameters;
        }
    }
}
