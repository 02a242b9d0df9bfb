using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.EvnoRen
{
    /// <summary>
    /// Reads the EvnoRen settings through evnoren.getSettings as a GET.
    /// </summary>
    public class GetSettings : Base<Objects.EvnoRen.GetSettings>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "evnoren.getSettings"; } }
    }
}
