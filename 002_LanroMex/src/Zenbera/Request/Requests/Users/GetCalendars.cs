/*
 * Binds the Objects.Users.GetCalendars parameters to the remote method users.getCalendars and
 * declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.Users
{
    public class GetCalendars : Base<Objects.Users.GetCalendars>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "users.getCalendars"; } }
    }
}
