using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.EvnoRen
{
    /// <summary>
    /// Checks the EvnoRen version through evnoren.versionCheck as a GET.
    /// </summary>
    public class VersionCheck : Base<Objects.EvnoRen.VersionCheck>
    {
        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "evnoren.versionCheck"; } }
    }
}
