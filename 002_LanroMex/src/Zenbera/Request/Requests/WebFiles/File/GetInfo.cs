/*
 * Declares the GET request for webfiles.file.getInfo, typed by its Data object, and leaves
 * parameter building to the base class.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.WebFiles.File
{
    public class GetInfo : Base<Objects.WebFiles.File.GetInfo>
    {
        public override HttpMethod HttpMethod
        {
            get { return HttpMethod.GET; }
        }

        public override string FrogMethod
        {
            get { return "webfiles.file.getInfo"; }
        }
    }
}
