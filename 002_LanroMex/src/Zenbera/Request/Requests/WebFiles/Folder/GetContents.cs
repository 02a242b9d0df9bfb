/*
 * Declares the GET request for webfiles.folder.getContents, typed by its Data object, and leaves
 * parameter building to the base class.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.WebFiles.Folder
{
    public class GetContents : Base<Objects.WebFiles.Folder.GetContents>
    {
        public override HttpMethod HttpMethod
        {
            get { return HttpMethod.GET; }
        }

        public override string FrogMethod
        {
            get { return "webfiles.folder.getContents"; }
        }
    }
}
