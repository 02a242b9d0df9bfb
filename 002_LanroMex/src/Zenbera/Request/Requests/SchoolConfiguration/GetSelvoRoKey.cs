using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.SchoolConfiguration
{
    /// <summary>
    /// Fetches the SelvoRo key from schoolconfiguration.getSelvoRoKey as a GET.
    /// </summary>
    public class GetSelvoRoKey : Base<Objects.SchoolConfiguration.GetSelvoRoKey>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "schoolconfiguration.getSelvoRoKey"; } }
    }
}
