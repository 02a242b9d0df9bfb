/*
 * Sends one imported document to imports.documents.import over POST. GenerateParameters builds the
 * set by hand: six text fields from Data.Document, the external creation date as epoch seconds,
 * and the file itself last, read from Data.File.
 */
using System;
using System.Globalization;
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Imports.Documents
{
    public class Import : Base<Objects.Imports.Documents.Import>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.POST; } }
        public override string FrogMethod { get { return "imports.documents.import"; } }

        public override Parameters GenerateParameters()
        {
            Parameters parameters = new Parameters();
            parameters.AddParameter(new Parameter("external_id", Data.Document.ExternalId));
            parameters.AddParameter(new Parameter("name", Data.Document.Name));
            parameters.AddParameter(new Parameter("description", Data.Document.Description));
            parameters.AddParameter(new Parameter("category_name", Data.Document.CategoryName));
            parameters.AddParameter(new Parameter("user_uuid", Data.Document.UserUuid));
            parameters.AddParameter(new Parameter("file_type", Data.Document.Type));
            // Seconds from UnixTime.UnixEpoch to ExternalCreatedDate as a double; a date 90.5
            // seconds after that epoch gives 90.5, and a date before it gives a negative value.
            double secs = (Data.Document.ExternalCreatedDate - UnixTime.UnixEpoch).TotalSeconds;
            // Written with the invariant culture, so a fractional part always takes a dot.
            parameters.AddParameter(new Parameter("creation_date", secs.ToString(CultureInfo.InvariantCulture)));
            // The document's Name serves both as the name field and as the uploaded file's name.
            parameters.AddParameter(new FileParameter("file", Data.Document.Name, Data.File.Mime, Data.File.Path));
            return parameters;
        }
    }
}
