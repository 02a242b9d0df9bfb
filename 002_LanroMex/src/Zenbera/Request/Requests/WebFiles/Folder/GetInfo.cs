/*
 * Declares the GET request for webfiles.folder.getInfo, typed by its Data object, and leaves
 * parameter building to the base class.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.WebFiles.Folder
{
    public class GetInfo : Base<Objects.WebFiles.Folder.GetInfo>
    {
        public override HttpMethod HttpMethod
        {
            get { return HttpMethod.GET; }
        }

        public override string FrogMethod
        {
            get { return "webfiles.folder.getInfo"; }
        }
    }
}
