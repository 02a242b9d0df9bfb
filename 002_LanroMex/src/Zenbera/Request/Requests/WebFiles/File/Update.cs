/*
 * Builds the POST request that updates a file. GenerateParameters sends the id, the new name and
 * description, the previous modified date, the overwrite flag and a file part built from the mime
 * type and local path.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.WebFiles.File
{
    public class Update : Base<Objects.WebFiles.File.Update>
    {
        public override HttpMethod HttpMethod
        {
            get { return HttpMethod.POST; }
        }

        public override string FrogMethod
        {
            get { return "webfiles.file.Update"; }
        }

        public override Parameters GenerateParameters()
        {
            var parameters = new Parameters();
            parameters.AddParameter(new Parameter("id", this.Data.Id.ToString()));
            parameters.AddParameter(new Parameter("name", this.Data.Name));
            parameters.AddParameter(new Parameter("description", this.Data.Description));
            parameters.AddParameter(new Parameter("previous_modified_date", this.Data.PreviousModifiedDate));
            parameters.AddParameter(new Parameter("overwrite", this.Data.Overwrite.ToString()));
            // As in Create, the file part is named after Data.Name rather than after the local
            // file.
            parameters.AddParameter(new FileParameter("file", this.Data.Name, this.Data.File.Mime, this.Data.File.Path));
            return parameters;
        }
    }
}
