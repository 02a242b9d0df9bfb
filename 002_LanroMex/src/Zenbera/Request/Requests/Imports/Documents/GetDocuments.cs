/*
 * Binds the Objects.Imports.Documents.GetDocuments parameters to the remote method
 * imports.documents.getDocuments and declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Imports.Documents
{
    public class GetDocuments : Base<Objects.Imports.Documents.GetDocuments>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "imports.documents.getDocuments"; } }
    }
}
