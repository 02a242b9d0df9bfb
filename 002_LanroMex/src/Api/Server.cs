/*
 * Abstract client base that signs API calls with OAuth 1 through a Provider built from the base
 * URL and three token endpoint paths. The token flow runs in order: GetOAuthRequestToken stores a
 * request token, GetOAuthAuthorizationUri turns it into the address where the user authorizes it,
 * and GetOAuthAccessToken trades it with the verifier for the AccessToken that later calls are
 * signed with. API calls pass from MakeRequest<T> to MakeRequestXml, then MakeRequestString, then
 * the general MakeRequest, which builds the URL and asks Provider for a string or a stream.
 * Subclasses supply ValidateOAuth.
 */
using System;
using System.Globalization;
using System.Net;
using System.Xml;
using LanroMex.Api.Response.Exceptions;
using LanroMex.Api.Response.Responses;
using LanroMex.OAuth;
using LanroMex.OAuth.OAuth1;

namespace LanroMex.Api
{
   public abstract class Server
   {
      public enum RequestFormat
      {
         Xml,
         Json,
         Raw
      }

      protected enum ReturnType
      {
         String,
         Stream
      }

      /// <summary>
      /// Path placed between BaseUrl and the query string in every API request URL.
      /// </summary>
      private string apiPath;

      public abstract Api.Response.ResponseStatus ValidateOAuth();

      protected Server(string baseUrl, WebProxy proxy, string apiPath, string requestTokenUri, string userAuthorizationUri, string accessTokenUri, Consumer consumer, AccessToken accessToken)
      {
         requestTokenUri = string.Format(CultureInfo.InvariantCulture, "{0}{1}", baseUrl, requestTokenUri);
         userAuthorizationUri = string.Format(CultureInfo.InvariantCulture, "{0}{1}", baseUrl, userAuthorizationUri);
         accessTokenUri = string.Format(CultureInfo.InvariantCulture, "{0}{1}", baseUrl, accessTokenUri);

         Provider = new Provider(proxy, requestTokenUri, userAuthorizationUri, accessTokenUri);
         BaseUrl = baseUrl;
         this.apiPath = apiPath;
         Consumer = consumer;
         AccessToken = accessToken;
      }

      public AccessToken AccessToken { get; protected set; }
      public WebProxy Proxy { get { return Provider.Proxy; } }
      public string BaseUrl { get; protected set; }

      protected Provider Provider { get; set; }
      protected Consumer Consumer { get; set; }
      /// <summary>
      /// Set only by GetOAuthRequestToken and read by the authorization and access token steps, so
      /// that call has to come first.
      /// </summary>
      private RequestToken RequestToken { get; set; }


      public void GetOAuthRequestToken()
      {
         // "oob" is the OAuth 1.0a out-of-band callback value, used when the client has no
         // callback URL.
         GetOAuthRequestToken("oob");
      }

      public void GetOAuthRequestToken(string callback)
      {
         var oauthParameters = new OAuth.Parameters();
         oauthParameters.AddParameter(new OAuth.Parameter("oauth_callback", callback));
         oauthParameters.AddParameter(new OAuth.Parameter("oauth_realm", BaseUrl));
         RequestToken = Provider.GetRequestToken(Consumer, oauthParameters);
      }

      public string GetOAuthAuthorizationUri()
      {
         return Provider.AuthorizeRequestToken(RequestToken);
      }

      public AccessToken GetOAuthAccessToken(string oauthVerifier)
      {
         // The result replaces AccessToken, so every later request made through this instance is
         // signed with the new token.
         AccessToken = Provider.GetAccessToken(Consumer, RequestToken, oauthVerifier, OAuthLocation.Get);
         return AccessToken;
      }

      public void ResetOAuthAccessToken()
      {
         AccessToken = new AccessToken(); // load fresh
      }

      protected string GetOAuthLoginUrl(Uri oauthLoginUri)
      {
         var oauthParameters = new OAuth.Parameters();
         // Every '+' in the signed URL becomes %2B, so a query parser does not read it back as a
         // space.
         return Provider.MakeSecureRequestString(HttpMethod.GET, oauthLoginUri, Consumer, AccessToken, oauthParameters,
                                                 OAuthLocation.Get, true).Replace("+", "%2B");
      }

      /// <summary>
      /// Builds a T, fills it from the parsed XML reply, and turns XML and web errors into
      /// ResponseException that carries only the original message.
      /// </summary>
      protected T MakeRequest<T>(HttpMethod httpMethod, string frogMethod, OAuth.Parameters parameters) where T : IBase, new()
      {
         var response = new T();
         try
         {
            response.LoadXml(MakeRequestXml(httpMethod, frogMethod, parameters));
         }
         catch (XmlException ex)
         {
            throw new ResponseException(ex.Message);
         }
         catch (WebException ex)
         {
            throw new ResponseException(ex.Message);
         }

         return response;
      }

      protected string MakeRequestString(HttpMethod httpMethod, string frogMethod, OAuth.Parameters parameters,
                                         RequestFormat format)
      {
         return (string) MakeRequest(ReturnType.String, httpMethod, frogMethod, parameters, format);
      }

      protected System.IO.Stream MakeRequestStream(HttpMethod httpMethod, string frogMethod,
                                                   OAuth.Parameters parameters, RequestFormat format)
      {
         return (System.IO.Stream) MakeRequest(ReturnType.Stream, httpMethod, frogMethod, parameters, format);
      }

      protected object MakeRequest(ReturnType returnType, HttpMethod httpMethod, string frogMethod,
                                  OAuth.Parameters parameters, RequestFormat format)
      {
         var genericParameters = new OAuth.Parameters();
         // The enum name is sent as is, e.g. RequestFormat.Xml gives fmt=Xml; the caller's
         // parameters go to Provider separately instead of into this query.
         genericParameters.AddParameter(new OAuth.Parameter("fmt", format.ToString()));
         genericParameters.AddParameter(new OAuth.Parameter("method", frogMethod));

         // Shaped as BaseUrl + apiPath + "?" + the query built from fmt and method.
         var apiUri = new Uri(string.Format("{0}{1}?{2}", BaseUrl, apiPath, genericParameters.CreateQueryString()));

         // GET carries the OAuth values in the query and POST in a header; any other HttpMethod
         // keeps the Header default.
         var transferMethod = OAuthLocation.Header;
         switch (httpMethod)
         {
            case HttpMethod.GET:
               transferMethod = OAuthLocation.Get;
               break;
            case HttpMethod.POST:
               transferMethod = OAuthLocation.Header;
               break;
         }

         switch (returnType)
         {
            case ReturnType.Stream:
               return Provider.MakeSecureRequestStream(httpMethod, apiUri, Consumer, AccessToken, parameters,
                                                       transferMethod);
            case ReturnType.String:
               return Provider.MakeSecureRequestString(httpMethod, apiUri, Consumer, AccessToken, parameters,
                                                       transferMethod);
         }

         // Reached only when returnType is neither of its two named values.
         throw new Exception();
      }

      protected XmlDocument MakeRequestXml(HttpMethod httpMethod, string frogMethod, OAuth.Parameters parameters)
      {
         string xmlString = MakeRequestString(httpMethod, frogMethod, parameters, RequestFormat.Xml);

         var document = new XmlDocument();
         try
         {
            document.LoadXml(xmlString);
         }
         catch (XmlException)
         {
            // A failed parse is retried from the exact declaration onward, dropping any text that
            // comes before it.
            Int32 offset = xmlString.IndexOf("<?xml version=\"1.0\"?>", StringComparison.Ordinal);

            // without an xml declaration the response is rejected
            if (offset == -1)
            {
               // The message holds the text up to the first CRLF, or at most the first 100
               // characters when there is none; a 250-character reply without CRLF shows 100
               // characters, and the full reply goes under Data["response"].
               Int32 end = xmlString.IndexOf("\r\n", StringComparison.Ordinal);
               if (end == -1) end = 100 > xmlString.Length ? xmlString.Length : 100;
               var someOfTheString = xmlString.Substring(0, end);
               var exc = new XmlException("Not an XML response:\r\n" + someOfTheString);
               exc.Data.Add("response", xmlString);
               throw exc;
            }
            // If this second parse also fails, its XmlException propagates to the caller.
            document.LoadXml(xmlString.Substring(offset));
         }
         return document;
      }
   }
}
