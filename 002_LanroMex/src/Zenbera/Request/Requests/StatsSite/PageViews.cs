/*
 * Binds the Objects.StatsSite.PageViews parameters to the remote method statssite.pageViews and
 * declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.StatsSite
{
    public class PageViews : Base<Objects.StatsSite.PageViews>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "statssite.pageViews"; } }
    }
}
