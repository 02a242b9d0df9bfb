/*
 * Server for the version 2 API. It fixes the API path and the OAuth 1 endpoint paths relative to
 * the base URL, and sends calendar event requests through the inherited generic MakeRequest. It
 * also builds the login URL from the base URL and rejects token validation.
 */
using System;
using System.Net;
using LanroMex.OAuth.OAuth1;
using Responses = LanroMex.Fos.Response.Responses;

namespace LanroMex.Fos
{
    /// <summary>
    /// Concrete Server class
    /// </summary>
    public class Server : LanroMex.Api.Server
    {
        #region Constructor(s)
        /// <summary>
        /// Passes a new WebProxy with no address to the proxy overload.
        /// </summary>
        public Server( string baseUrl,
                        Consumer consumer, AccessToken accessToken )
            : this( baseUrl, new WebProxy(), consumer, accessToken ) { }
        /// <summary>
        /// The base takes the API path, request-token path, login path and access-token path in
        /// this order, followed by the consumer and the token.
        /// </summary>
        public Server( string baseUrl, WebProxy proxy,
                        Consumer consumer, AccessToken accessToken )
            : base( baseUrl, proxy,
                "/api/2/", "/api/2/oauth1.php/request-token", "/app/login/",
                "/api/2/oauth1.php/access-token", consumer, accessToken ) { }
        #endregion

        #region Request Methods

        #region Calendar
        /// <summary>
        /// MakeRequest
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.EventsForCalendars MakeRequest(
            Zenbera.Request.Requests.Calendar.GetEvents request )
        {
            // The request type is the Zenbera calendar GetEvents, parsed into the Fos
            // EventsForCalendars response.
            return MakeRequest<Responses.EventsForCalendars>(
                request.HttpMethod, request.FrogMethod,
                request.GenerateParameters() );
        }
        #endregion

        #endregion

        #region OAuth[1][2] Specific Methods

        public string GetOAuthLoginUrl()
        {
            // new Uri throws if BaseUrl is not an absolute URI.
            return GetOAuthLoginUrl( new Uri( BaseUrl ) );
        }

        /// <summary>
        /// Not supported
        /// </summary>
        /// <returns></returns>
        /// <see cref="Api.Server.ValidateOAuth"/>
        public override LanroMex.Api.Response.ResponseStatus ValidateOAuth()
        {
            // Throws on every call, so code holding this server cannot use it to check a token.
            throw new NotSupportedException();
        }

        #endregion

    }
}
