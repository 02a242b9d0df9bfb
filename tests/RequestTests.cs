/*
 * Exercises request objects with no server involved. GenerateParameters turns the Data values that
 * are set into named parameters. LoadDictionary fills Data from text keyed by property name. The
 * tests fix which values count as unset, how lists and enums are written, and that a missing
 * required value raises RequiredPropertyException on either path.
 */
using System.Collections.Generic;
using System.Linq;
using LanroMex.Api.Request.Enums;
using LanroMex.Api.Request.Exceptions;
using Xunit;
using Requests = LanroMex.Zenbera.Request.Requests;

namespace Tests
{
    public class RequestTests
    {
        [Fact]
        public void GenerateParametersSendsOnlySetValues()
        {
            var search = new Requests.Users.Search();
            search.Data.Firstname = "Jo";
            search.Data.Type = SearchType.Strict;
            search.Data.GroupIds.Add(3);
            search.Data.GroupIds.Add(7);

            // Parameter names are the wire names, such as group for GroupIds, not the property
            // names.
            var parameters = search.GenerateParameters();

            // Surname is null, Limit is 0 and Details is empty: none of them is sent.
            Assert.Equal(new[] { "firstname", "group", "type" }, parameters.Names.OrderBy(n => n));
            // List items are comma-joined in insertion order, so 3 then 7 gives "3,7".
            Assert.Equal("3,7", parameters["group"].Value);
            // A single enum value keeps its member name's case.
            Assert.Equal("Strict", parameters["type"].Value);

            var getInfo = new Requests.WebFiles.File.GetInfo();
            getInfo.Data.FileIds.Add(5);
            getInfo.Data.Details.Add(FileDetails.All);
            getInfo.Data.Details.Add(FileDetails.Permissions);
            // An enum list is lowercased and comma-joined, so All and Permissions give
            // "all,permissions".
            Assert.Equal("all,permissions", getInfo.GenerateParameters()["details"].Value);
        }

        [Fact]
        public void RequiredValueLeftUnsetThrows()
        {
            // An empty required list and a required int of 0 count as unset.
            Assert.Throws<RequiredPropertyException>(() => new Requests.WebFiles.File.GetInfo().GenerateParameters());
            // GetFriends has an id that must be set, and it is still 0 here.
            Assert.Throws<RequiredPropertyException>(() => new Requests.Friends.GetFriends().GenerateParameters());
        }

        [Fact]
        public void LoadDictionaryParsesByPropertyName()
        {
            var search = new Requests.Users.Search();
            // Keys must match property names exactly, so "surname" is skipped and Surname stays
            // null. Enum text parses regardless of case ("loose", "GROUPS"). A number that fails
            // to parse ("ten") leaves Limit at 0.
            search.LoadDictionary(new Dictionary<string, string>
            {
                { "Firstname", "Jo" },
                { "surname", "Smith" },
                { "GroupIds", "3,7" },
                { "Type", "loose" },
                { "Limit", "ten" },
                { "Details", "image,GROUPS" },
            });

            Assert.Equal("Jo", search.Data.Firstname);
            Assert.Null(search.Data.Surname);
            Assert.Equal(new[] { 3, 7 }, search.Data.GroupIds);
            Assert.Equal(SearchType.Loose, search.Data.Type);
            Assert.Equal(0, search.Data.Limit);
            Assert.Equal(new List<UserDetails> { UserDetails.Image, UserDetails.Groups }, search.Data.Details);

            var friends = new Requests.Friends.GetFriends();
            // "abc" does not parse, so the required id stays unset and LoadDictionary itself is
            // expected to throw.
            Assert.Throws<RequiredPropertyException>(() => friends.LoadDictionary(new Dictionary<string, string> { { "UserId", "abc" } }));
        }
    }
}
