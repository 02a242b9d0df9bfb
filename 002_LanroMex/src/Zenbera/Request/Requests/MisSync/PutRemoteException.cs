/*
 * Binds the Objects.MisSync.PutRemoteException parameters to the remote method
 * misSync.putRemoteException and declares HTTP GET for the call.
 */
using LanroMex.Api.Request.Requests;
using LanroMex.OAuth;

namespace LanroMex.Zenbera.Request.Requests.MisSync
{
    public class PutRemoteException : Base<Objects.MisSync.PutRemoteException>
    {

        public override LanroMex.OAuth.HttpMethod HttpMethod { get { return LanroMex.OAuth.HttpMethod.GET; } }
        public override string FrogMethod { get { return "misSync.putRemoteException"; } }
    }
}
