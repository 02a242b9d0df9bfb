using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace LanroMex.OAuth.OAuth1
{
    /// <summary>
    /// Where the OAuth parameters travel: the Authorization header, the query string, or the form
    /// body.
    /// </summary>
    public enum OAuthLocation
    {
        Header,
        Get,
        Post
    }

    /// <summary>
    /// Runs the OAuth 1.0/1.0a token exchange against three fixed endpoints and signs later
    /// requests with HMAC-SHA1.
    /// </summary>
    public class Provider
    {
        private enum ReturnType
        {
            String,
            Stream
        }

        private readonly Uri requestTokenUri; // Request token URI
        private readonly Uri userAuthorizationUri; // Authorisation URL
        private readonly Uri accessTokenUri; // Access token URI
        private readonly WebProxy proxy;

        /// <summary>
        /// An OAuth provider, supporting OAuth 1.0 and 1.0a
        /// </summary>
        /// <param name="proxy">The web proxy to use</param>
        /// <param name="requestTokenUri">The Request Token URI for the provider</param>
        /// <param name="userAuthorizationUri">The Authorisation URI for the provider</param>
        /// <param name="accessTokenUri">The Access Token URI for the provider</param>
        public Provider(WebProxy proxy, Uri requestTokenUri, Uri userAuthorizationUri, Uri accessTokenUri)
        {
            // All four arguments are required. The proxy is assigned to every request, so it
            // cannot be null.
            if (proxy == null || requestTokenUri == null || userAuthorizationUri == null || accessTokenUri == null)
                throw new ArgumentNullException();

            this.proxy = proxy;
            this.requestTokenUri = requestTokenUri;
            this.userAuthorizationUri = userAuthorizationUri;
            this.accessTokenUri = accessTokenUri;
        }

        /// <summary>
        /// An OAuth provider, supporting OAuth 1.0 and 1.0a
        /// </summary>
        /// <param name="proxy">The web proxy to use</param>
        /// <param name="requestTokenUri">The Request Token URI for the provider</param>
        /// <param name="userAuthorizationUri">The Authorisation URI for the provider</param>
        /// <param name="accessTokenUri">The Access Token URI for the provider</param>
        public Provider(WebProxy proxy, string requestTokenUri, string userAuthorizationUri, string accessTokenUri)
            : this(
                proxy,
                new Uri(requestTokenUri),
                new Uri(userAuthorizationUri),
                new Uri(accessTokenUri))
        {
        }

        /// <summary>
        /// The current web proxy
        /// </summary>
        public WebProxy Proxy
        {
            get { return proxy; }
        }

        #region RequestToken Retrieval

        /// <summary>
        /// Generates a request token.
        /// </summary>
        /// <param name="consumer">The consumer</param>
        /// <param name="extraOAuthParameters">Extra OAuth parameters as specified by some providers</param>
        /// <returns>A request token</returns>
        public RequestToken GetRequestToken(Consumer consumer, Parameters extraOAuthParameters)
        {
            // With no post parameters the request token is fetched with GET. Overloads that take
            // postParameters use POST.
            return GetRequestToken(consumer, HttpMethod.GET, extraOAuthParameters, new Parameters(), OAuthLocation.Header);
        }

        /// <summary>
        /// Generates a request token.
        /// </summary>
        /// <param name="consumer">The consumer</param>
        /// <param name="extraOAuthParameters">Extra OAuth parameters as specified by some providers</param>
        /// <param name="oauthLocation">Whether to put the OAuth parameters in the header(default) or in the rest of the parameters</param>
        /// <returns>A request token</returns>
        public RequestToken GetRequestToken(Consumer consumer, Parameters extraOAuthParameters, OAuthLocation oauthLocation)
        {
            return GetRequestToken(consumer, HttpMethod.GET, extraOAuthParameters, new Parameters(), oauthLocation);
        }

        /// <summary>
        /// Generates a request token.
        /// </summary>
        /// <param name="consumer">The consumer</param>
        /// <param name="extraOAuthParameters">Extra OAuth parameters as specified by some providers</param>
        /// <param name="postParameters">The parameters to submit via post</param>
        /// <returns>A request token</returns>
        public RequestToken GetRequestToken(Consumer consumer, Parameters extraOAuthParameters, Parameters postParameters)
        {
            return GetRequestToken(consumer, HttpMethod.POST, extraOAuthParameters, postParameters, OAuthLocation.Header);
        }

        /// <summary>
        /// Generates a request token.
        /// </summary>
        /// <param name="consumer">The consumer</param>
        /// <param name="extraOAuthParameters">Extra OAuth parameters as specified by some providers</param>
        /// <param name="postParameters">The parameters to submit via post</param>
        /// <param name="oauthLocation">Whether to put the OAuth parameters in the header(default) or in the post parameters</param>
        /// <returns>A request token</returns>
        public RequestToken GetRequestToken(Consumer consumer, Parameters extraOAuthParameters, Parameters postParameters, OAuthLocation oauthLocation)
        {
            return GetRequestToken(consumer, HttpMethod.POST, extraOAuthParameters, postParameters, oauthLocation);
        }

        #endregion

        /// <summary>
        /// Authorizes the request token
        /// </summary>
        /// <param name="requestToken">The request token to authorise</param>
        /// <returns>The URL that the user needs to visit to authorise the token</returns>
        public string AuthorizeRequestToken(RequestToken requestToken)
        {
            if (requestToken == null)
                throw new AuthorisationException("You have not yet retrieved a request token.");

            // Appends the token key to the authorisation URI unencoded. This assumes the URI has
            // no query string of its own.
            return new Uri(userAuthorizationUri + "?oauth_token=" + requestToken.Key).ToString();
        }

        #region AccessToken Retrieval

        /// <summary>
        /// Gets an access token.
        /// </summary>
        /// <param name="consumer">The consumer</param>
        /// <param name="requestToken">The request token</param>
        /// <param name="oauthVerifier">The verification code obtained for the request token</param>
        /// <returns>An access token</returns>
        public AccessToken GetAccessToken(Consumer consumer, RequestToken requestToken, string oauthVerifier)
        {
            return GetAccessToken(consumer, requestToken, HttpMethod.GET, new Parameters(), OAuthLocation.Header, oauthVerifier);
        }

        /// <summary>
        /// Gets an access token.
        /// </summary>
        /// <param name="consumer">The consumer</param>
        /// <param name="requestToken">The request token</param>
        /// <param name="oauthVerifier">The verification code obtained for the request token</param>
        /// <param name="oauthLocation">Whether to put the OAuth parameters in the header(default) or in the rest of the parameters</param>
        /// <returns>An access token</returns>
        public AccessToken GetAccessToken(Consumer consumer, RequestToken requestToken, string oauthVerifier, OAuthLocation oauthLocation)
        {
            return GetAccessToken(consumer, requestToken, HttpMethod.GET, new Parameters(), oauthLocation, oauthVerifier);
        }

        /// <summary>
        /// Gets an access token.
        /// </summary>
        /// <param name="consumer">The consumer</param>
        /// <param name="requestToken">The request token</param>
        /// <param name="oauthVerifier">The verification code obtained for the request token</param>
        /// <param name="postParameters">The parameters to submit via post</param>
        /// <returns>An access token</returns>
        public AccessToken GetAccessToken(Consumer consumer, RequestToken requestToken, string oauthVerifier, Parameters postParameters)
        {
            return GetAccessToken(consumer, requestToken, HttpMethod.POST, postParameters, OAuthLocation.Header, oauthVerifier);
        }

        /// <summary>
        /// Gets an access token.
        /// </summary>
        /// <param name="consumer">The consumer</param>
        /// <param name="requestToken">The request token.</param>
        /// <param name="oauthVerifier">The verification code obtained for the request token</param>
        /// <param name="postParameters">The parameters to submit via post</param>
        /// <param name="oauthLocation">Whether to put the OAuth parameters in the header(default) or in the post parameters</param>
        /// <returns>An access token</returns>
        public AccessToken GetAccessToken(Consumer consumer, RequestToken requestToken, string oauthVerifier, Parameters postParameters, OAuthLocation oauthLocation)
        {
            return GetAccessToken(consumer, requestToken, HttpMethod.POST, postParameters, oauthLocation, oauthVerifier);
        }

        #endregion

        /// <summary>
        /// Example method, use the below method for a more filled out version.
        /// </summary>
        /// <param name="httpMethod">Specify HttpMethod(POST/GET). Default: GET</param>
        /// <param name="uri">The URI to target</param>
        /// <param name="consumer">The consumer</param>
        /// <param name="accessToken">The access token</param>
        /// <param name="parameters">Parameters to write the oauth data to</param>
        /// <param name="oauthLocation">Specify OAuthLocation(Get, Post, Header)</param>
        /// <returns>The data</returns>
        public string MakeSecureRequestString(HttpMethod httpMethod,
            Uri uri,
            Consumer consumer,
            AccessToken accessToken,
            Parameters parameters,
            OAuthLocation oauthLocation)
        {
            return MakeSecureRequestString(httpMethod, uri, consumer, accessToken, parameters, oauthLocation, false);
        }

        /// <summary>
        /// Example method, use the below method for a more filled out version.
        /// </summary>
        /// <param name="httpMethod">Specify HttpMethod(POST/GET). Default: GET</param>
        /// <param name="uri">The URI to target</param>
        /// <param name="consumer">The consumer</param>
        /// <param name="accessToken">The access token</param>
        /// <param name="parameters">Parameters to write the oauth data to</param>
        /// <param name="oauthLocation">Specify OAuthLocation(Get, Post, Header)</param>
        /// <returns>The stream</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Dispose called externally")]
        public Stream MakeSecureRequestStream(HttpMethod httpMethod,
            Uri uri,
            Consumer consumer,
            AccessToken accessToken,
            Parameters parameters,
            OAuthLocation oauthLocation)
        {
            return MakeSecureRequestStream(httpMethod, uri, consumer, accessToken, parameters, oauthLocation, false);
        }

        /// <summary>
        /// Makes a secure OAuth 1.0 request to a service provider, using the supplied consumer and access token, returning a string.
        /// </summary>
        /// <param name="httpMethod">Specify HttpMethod(POST/GET). Default: GET</param>
        /// <param name="uri">The URI to target</param>
        /// <param name="consumer">The consumer</param>
        /// <param name="accessToken">The access token</param>
        /// <param name="parameters">Parameters to write the oauth data to</param>
        /// <param name="oauthLocation">Specify OAuthLocation(Get, Post, Header)</param>
        /// <param name="generateGetString">If true, will just return the URL along with the OAuth parameters</param>
        /// <returns>The data</returns>
        public string MakeSecureRequestString(HttpMethod httpMethod,
            Uri uri,
            Consumer consumer,
            AccessToken accessToken,
            Parameters parameters,
            OAuthLocation oauthLocation,
            bool generateGetString)
        {
            return (string)MakeSecureRequest(ReturnType.String, httpMethod, uri, consumer, accessToken, parameters, oauthLocation, generateGetString);
        }

        /// <summary>
        /// Makes a secure OAuth 1.0 request to a service provider, using the supplied consumer and access token, returning a stream.
        /// </summary>
        /// <param name="httpMethod">Specify HttpMethod(POST/GET). Default: GET</param>
        /// <param name="uri">The URI to target</param>
        /// <param name="consumer">The consumer</param>
        /// <param name="accessToken">The access token</param>
        /// <param name="parameters">Parameters to write the oauth data to</param>
        /// <param name="oauthLocation">Specify OAuthLocation(Get, Post, Header)</param>
        /// <param name="generateGetString">If true, will just return the URL along with the OAuth parameters</param>
        /// <returns>The stream</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Dispose called externally")]
        public Stream MakeSecureRequestStream(HttpMethod httpMethod,
            Uri uri,
            Consumer consumer,
            AccessToken accessToken,
            Parameters parameters,
            OAuthLocation oauthLocation,
            bool generateGetString)
        {
            return (Stream)MakeSecureRequest(ReturnType.Stream, httpMethod, uri, consumer, accessToken, parameters, oauthLocation, generateGetString);
        }

        private static string NOnce()
        {
            // A GUID without hyphens gives a 32-character hex nonce that is unique for each
            // request.
            return Guid.NewGuid().ToString().Replace("-", string.Empty);
        }

        private static string GenerateBaseString(string method, Uri uri, Parameters parameters)
        {
            // The base string uses scheme, host and path only. Query parameters are signed through
            // the parameter list instead.
            var url = uri.GetLeftPart(UriPartial.Path);

            // Method, URL and the sorted, already-encoded parameter string are each
            // percent-encoded again and joined with '&'.
            return string.Format(CultureInfo.InvariantCulture, "{0}&{1}&{2}",
                method.EncodeRfc3986(),
                url.EncodeRfc3986(),
                parameters.CreateQueryString(true).EncodeRfc3986());
        }

        private static string GetEncryptionKey(Consumer consumer, Token token)
        {
            // The key is "consumerSecret&tokenSecret". With an empty token secret it still ends in
            // '&', e.g. "cs&".
            return string.Format(CultureInfo.InvariantCulture,
                "{0}&{1}",
                consumer.Secret.EncodeRfc3986(),
                token.Secret.EncodeRfc3986());
        }

        private static string ComputeSignatureHmacSha1(Consumer consumer, Token token, string baseString)
        {
            var hmacsha1 = new HMACSHA1(Encoding.UTF8.GetBytes(GetEncryptionKey(consumer, token)));
            var dataBuffer = Encoding.UTF8.GetBytes(baseString);
            var hashBytes = hmacsha1.ComputeHash(dataBuffer);

            // The Base64 signature is percent-encoded here, so it is placed into the header or
            // query without further encoding.
            return Convert.ToBase64String(hashBytes).EncodeRfc3986();
        }

        private static Parameters GenerateOAuthParameters(string consumerKey)
        {
            var oauthParameters = new Parameters();
            oauthParameters.AddParameter(new Parameter("oauth_consumer_key", consumerKey));
            oauthParameters.AddParameter(new Parameter("oauth_signature_method", "HMAC-SHA1"));
            // Seconds since the Unix epoch in UTC. The server compares this against its own clock.
            oauthParameters.AddParameter(new Parameter("oauth_timestamp", DateTime.UtcNow.ToUnixTimeStamp().ToString(CultureInfo.InvariantCulture)));
            oauthParameters.AddParameter(new Parameter("oauth_nonce", NOnce()));
            oauthParameters.AddParameter(new Parameter("oauth_version", "1.0"));
            return oauthParameters;
        }

        private object MakeSecureRequest(ReturnType returnType,
            HttpMethod httpMethod,
            Uri uri,
            Consumer consumer,
            AccessToken accessToken,
            Parameters parameters,
            OAuthLocation oauthLocation,
            bool generateGetString)
        {
            // The consumer's standard oauth_* set plus the access token key. The signature is
            // added later, once the base string is built.
            var oauthParameters = GenerateOAuthParameters(consumer.Key);
            oauthParameters.AddParameter(new Parameter("oauth_token", accessToken.Key));

            var queryParameters = new Parameters();
            // Parameters already in the target URI are kept and signed along with the others.
            queryParameters.AddParameters(Parameters.Parse(uri.Query));
            var postParameters = new Parameters();

            // Caller parameters go in the query for GET and in the body for POST, so either way
            // they are covered by the signature.
            switch (httpMethod)
            {
                case HttpMethod.GET:
                    queryParameters.AddParameters(parameters);
                    break;
                case HttpMethod.POST:
                    postParameters.AddParameters(parameters);
                    break;
            }

            switch (returnType)
            {
                case ReturnType.Stream:
                    return MakeRequestStream(uri,
                        consumer,
                        accessToken,
                        httpMethod,
                        oauthParameters,
                        queryParameters,
                        postParameters,
                        oauthLocation,
                        generateGetString);
                case ReturnType.String:
                    return MakeRequestString(uri,
                        consumer,
                        accessToken,
                        httpMethod,
                        oauthParameters,
                        queryParameters,
                        postParameters,
                        oauthLocation,
                        generateGetString);
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Makes an OAuth request with the given data, returning a response as a string.
        /// </summary>
        /// <param name="uri">The URI to call</param>
        /// <param name="consumer">Your consumer</param>
        /// <param name="token">A request token or an access token</param>
        /// <param name="method">The HTTP method POST/GET</param>
        /// <param name="generateGetString">If true, will just return the URL along with the OAuth parameters</param>
        /// <returns>The response from the provider</returns>
        private string MakeRequestString(Uri uri,
            Consumer consumer,
            Token token,
            HttpMethod method,
            Parameters oauthParameters,
            Parameters queryParameters,
            Parameters postParameters,
            OAuthLocation oauthLocation,
            bool generateGetString)
        {
            try
            {
                // Any response body is returned as text, including error bodies. Only a failure
                // with no response is rethrown.
                using (var reader = new StreamReader(MakeRequestStream(uri, consumer, token, method, oauthParameters, queryParameters, postParameters, oauthLocation, generateGetString)))
                    return reader.ReadToEnd();
            }
            catch (WebException webException)
            {
                if (webException.Response != null)
                {
                    using (var response = (HttpWebResponse)webException.Response)
                    using (var reader = new StreamReader(response.GetResponseStream()))
                        return reader.ReadToEnd();
                }

                throw;
            }
        }

        /// <summary>
        /// Makes an OAuth request with the given data returning a response as a stream.
        /// </summary>
        /// <param name="uri">The URI to call</param>
        /// <param name="consumer">Your consumer</param>
        /// <param name="token">A request token or an access token</param>
        /// <param name="method">The HTTP method POST/GET</param>
        /// <param name="generateGetString">If true, will just return the URL along with the OAuth parameters</param>
        /// <returns>The response from the provider as a stream</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Dispose called externally")]
        private Stream MakeRequestStream(Uri uri,
            Consumer consumer,
            Token token,
            HttpMethod method,
            Parameters oauthParameters,
            Parameters queryParameters,
            Parameters postParameters,
            OAuthLocation oauthLocation,
            bool generateGetString)
        {
            var parametersForBaseString = new Parameters();

            // Clones are encoded for signing, so the originals keep their raw values for sending.
            parametersForBaseString.AddParameters(oauthParameters.Clone());
            parametersForBaseString.AddParameters(queryParameters.Clone());
            parametersForBaseString.AddParameters(postParameters.Clone());
            parametersForBaseString.EncodeRfc3986();

            var sigBaseString = GenerateBaseString(method.ToString(), uri, parametersForBaseString);
            // Must come after the base string is built, since oauth_signature itself is never part
            // of what is signed.
            oauthParameters.AddParameter(new Parameter("oauth_signature", ComputeSignatureHmacSha1(consumer, token, sigBaseString)));

            var authHeaderValue = string.Empty;

            // A form body's own values are encoded once, before any OAuth fields join them.
            // Multipart bodies carry their values as they are.
            if (!postParameters.RequiresMultiPartEncoding)
                postParameters.EncodeRfc3986();

            switch (oauthLocation)
            {
                case OAuthLocation.Get:
                    // Query values are encoded only on this path. oauthParameters are added
                    // unencoded and the signature is already encoded.
                    queryParameters.EncodeRfc3986();
                    queryParameters.AddParameters(oauthParameters);
                    // Rebuilds the URI from its path, because queryParameters already holds the
                    // original query values.
                    uri = new Uri(uri.GetLeftPart(UriPartial.Path) + "?" + queryParameters.CreateQueryString());
                    break;
                case OAuthLocation.Post:
                    postParameters.AddParameters(oauthParameters);
                    break;
                case OAuthLocation.Header:
                    // Produces a single "Authorization: OAuth k=\"v\",..." line, which Headers.Add
                    // splits on the colon.
                    authHeaderValue = string.Format(CultureInfo.InvariantCulture, "Authorization: OAuth {0}", oauthParameters.CreateQueryString(',', "\""));
                    break;
            }

            // Returns the signed URL as a stream without sending anything, and only for GET with
            // OAuth parameters in the query.
            if (generateGetString)
            {
                if (oauthLocation != OAuthLocation.Get)
                    throw new Exception("Cannot generate GET string if oauthLocation parameter is not OAuthLocation.Get");

                if (method != HttpMethod.GET)
                    throw new Exception("Cannot generate GET string if method parameter is not HttpMethod.GET");

                if (postParameters.Count > 0)
                    throw new Exception("Cannot generate GET string if postParameters parameter doesn't have 0 parameters");

                return new MemoryStream(Encoding.ASCII.GetBytes(uri.ToString()));
            }

            var request = (HttpWebRequest)WebRequest.Create(uri);

            request.Proxy = proxy;
            request.Method = method.ToString();

            if (!string.IsNullOrEmpty(authHeaderValue))
                request.Headers.Add(authHeaderValue);

            switch (method)
            {
                case HttpMethod.GET:
                    // A GET carries no body, so the content length is set to zero.
                    request.ContentLength = 0;
                    break;
                case HttpMethod.POST:
                    // A new GUID serves as the multipart boundary, so it does not clash with the
                    // body content.
                    string boundary = Guid.NewGuid().ToString();
                    if (postParameters.RequiresMultiPartEncoding)
                    {
                        request.ContentType = String.Format(CultureInfo.InvariantCulture, "multipart/form-data; boundary={0}", boundary);
                        request.CookieContainer = new CookieContainer();
                    }
                    else
                        request.ContentType = "application/x-www-form-urlencoded";

                    // The body has to be fully written and closed before GetResponse is called.
                    var requestStream = request.GetRequestStream();
                    postParameters.WriteToPostStream(boundary, requestStream);
                    requestStream.Flush();
                    requestStream.Close();

                    break;
            }

            Stream responseStream = null;
            try
            {
                var response = (HttpWebResponse)request.GetResponse();
                responseStream = response.GetResponseStream();
            }
            catch (WebException webException)
            {
                // HTTP error statuses that carry a response still return their body, so the caller
                // can read provider error text.
                if (webException.Response != null)
                {
                    var response = (HttpWebResponse)webException.Response;
                    responseStream = response.GetResponseStream();
                }
                else
                    throw;
            }

            return responseStream;
        }

        #region Retrieval methods

        private RequestToken GetRequestToken(Consumer consumer, HttpMethod method, Parameters extraOAuthParameters, Parameters postParameters, OAuthLocation oauthLocation)
        {
            var parameters = new Parameters();
            parameters.AddParameters(Parameters.Parse(requestTokenUri.Query));

            var oauthParameters = GenerateOAuthParameters(consumer.Key);
            oauthParameters.AddParameters(extraOAuthParameters);
            // Request-token calls use an empty token, so the signing key is just
            // "consumerSecret&".
            var token = new AccessToken();
            var returnedParameters = Parameters.Parse(MakeRequestString(
                requestTokenUri,
                consumer,
                token,
                method,
                oauthParameters,
                parameters,
                postParameters,
                oauthLocation, false));

            if (returnedParameters.Has("oauth_token") && returnedParameters.Has("oauth_token_secret"))
            {
                var requestToken = new RequestToken(returnedParameters["oauth_token"].Value.DecodeRfc3986(), returnedParameters["oauth_token_secret"].Value.DecodeRfc3986());
                // A 1.0 provider sends no oauth_callback_confirmed; a 1.0a provider sends it as
                // "true", and any other value rejects the token.
                if (returnedParameters.Has("oauth_callback_confirmed") && returnedParameters["oauth_callback_confirmed"].Value != "true")
                {
                    throw new AuthorisationException("oauth_callback_confirmed is not true in response.");
                }

                return requestToken;
            }

            var message = "Failed to get request token.";

            if (returnedParameters.Has("error_description"))
                message += " " + returnedParameters["error_description"].Value.DecodeRfc3986();

            throw new AuthorisationException(message);
        }

        private AccessToken GetAccessToken(Consumer consumer, RequestToken requestToken, HttpMethod method, Parameters postParameters, OAuthLocation oauthLocation, string oauthVerifier)
        {
            var oauthParameters = GenerateOAuthParameters(consumer.Key);
            // The access-token call is signed with the request token's secret and includes the
            // verifier.
            oauthParameters.AddParameter(new Parameter("oauth_token", requestToken.Key));
            oauthParameters.AddParameter(new Parameter("oauth_verifier", oauthVerifier));

            var parameters = new Parameters();
            parameters.AddParameters(Parameters.Parse(accessTokenUri.Query));

            var returnedParameters = Parameters.Parse(MakeRequestString(accessTokenUri, consumer, requestToken, method, oauthParameters, parameters, postParameters, oauthLocation, false));

            if (!returnedParameters.Has("oauth_token") || !returnedParameters.Has("oauth_token_secret"))
            {
                var message = "Could not get access token.";
                if (returnedParameters.Has("error_description"))
                    message += string.Format(CultureInfo.InvariantCulture, " ({0})", returnedParameters["error_description"].Value);

                throw new AuthorisationException(message);
            }

            return new AccessToken(returnedParameters["oauth_token"].Value.DecodeRfc3986(), returnedParameters["oauth_token_secret"].Value.DecodeRfc3986());
        }

        #endregion
    }
}
