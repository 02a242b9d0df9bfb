/*
 * Declares the GET request for webfiles.file.download and leaves parameter building to the base
 * class.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.WebFiles.File
{
	public class Download : Base<Objects.WebFiles.File.Download>
	{
		public override HttpMethod HttpMethod
		{
			get { return HttpMethod.GET; }
		}

	    public override string FrogMethod
		{
			get { return "webfiles.file.download"; }
		}
	}
}
