/*
 * Checks a Fos.Server and how failures show up, using the class-wide SignedIn fixture. The
 * Fos.Server is built from the fixture's URL, consumer and access token, so it signs requests
 * without signing in itself. Replies that go wrong are expected to appear in one of two ways. A
 * non-zero status leaves Data null. A body that is not XML raises ResponseException.
 */
using System;
using System.Linq;
using System.Net;
using LanroMex.Api.Response.Exceptions;
using LanroMex.OAuth.OAuth1;
using Xunit;
using Requests = LanroMex.Zenbera.Request.Requests;

namespace Tests
{
    public class FosAndErrorTests : IClassFixture<SignedIn>
    {
        private readonly StandIn standIn;
        private readonly LanroMex.Zenbera.Server api;

        /// <summary>
        /// xUnit creates one SignedIn for the whole class and passes it to every test instance, so
        /// all tests here share one session and one data folder.
        /// </summary>
        public FosAndErrorTests(SignedIn signedIn)
        {
            standIn = signedIn.StandIn;
            api = signedIn.Api;
        }

        [Fact]
        public void FosServerCallsApiVersionTwo()
        {
            standIn.Write("calendar.getEvents", "<data><id>c1</id><calendar><id>c1</id><name>Homework</name></calendar>" +
                "<events><calendars>c1</calendars><modifiedsince>5</modifiedsince></events></data>");
            // Reusing api.AccessToken lets this server sign with the fixture's token without
            // running OAuth again.
            var fos = new LanroMex.Fos.Server(standIn.Url, new Consumer("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET"), api.AccessToken);
            var getEvents = new Requests.Calendar.GetEvents();
            getEvents.Data.Id = "c1";

            var events = fos.MakeRequest(getEvents).Data.ToList()[0];

            Assert.Equal("Homework", events.Calendar.Name);
            Assert.Equal(5, events.Events.ToList()[0].ModifiedSince);
            // The login URL is expected to sit at the server root and to carry both the token key
            // and a signature.
            string loginUrl = fos.GetOAuthLoginUrl();
            Assert.StartsWith(standIn.Url + "/?", loginUrl);
            Assert.Contains("oauth_token=" + api.AccessToken.Key, loginUrl);
            Assert.Contains("oauth_signature=", loginUrl);
            // A Fos server is expected to reject ValidateOAuth outright.
            Assert.Throws<NotSupportedException>(() => fos.ValidateOAuth());
        }

        [Fact]
        public void NonZeroStatusLeavesDataNull()
        {
            var getInfo = new Requests.WebFiles.File.GetInfo();
            // No canned reply or file exists for id 999, and the assertions expect a 404 status
            // with this message.
            getInfo.Data.FileIds.Add(999);

            var reply = api.MakeRequest(getInfo);

            Assert.Equal(404, reply.Status.Code);
            Assert.Equal("File not found", reply.Status.Message);
            Assert.Null(reply.Data);
        }

        [Fact]
        public void ReplyThatIsNotXmlBecomesResponseException()
        {
            // An API path that answers in plain text: the request-token endpoint refuses the call.
            const string tokenPath = "/api/1/oauth1.php/request-token";
            var elsewhere = new LanroMex.Zenbera.Server(standIn.Url, new WebProxy(), new Consumer("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET"), api.AccessToken,
                tokenPath, tokenPath, "/app/login/", "/api/1/oauth1.php/access-token");

            var ex = Assert.Throws<ResponseException>(() => elsewhere.MakeRequest(new Requests.Auth.WhoAmI()));

            // The message is a fixed prefix, then CRLF, then the raw body, with its
            // percent-encoding left as it arrived.
            Assert.Equal("Not an XML response:\r\nerror_description=Invalid%20consumer%20key%20or%20signature", ex.Message);
        }
    }
}
