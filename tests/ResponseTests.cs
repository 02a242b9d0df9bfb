/*
 * Checks how response classes read XML with no server involved. Load wraps a data fragment in a
 * full response document whose status is code 0 with message OK and whose params hold id 7. It
 * then calls LoadXml on a new instance. The tests fix how nested objects, repeated elements,
 * enums, booleans, dates and unparseable text end up in Data. They also check that a missing node
 * leaves its property at its default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LanroMex.Api.Response.Enums;
using Xunit;
using Responses = LanroMex.Zenbera.Response.Responses;

namespace Tests
{
    public class ResponseTests
    {
        /// <summary>
        /// Because the status and params are fixed here, each case supplies only its data elements,
        /// which become siblings of params inside response.
        /// </summary>
        private static T Load<T>(string data) where T : LanroMex.Api.Response.Responses.IBase, new()
        {
            var document = new XmlDocument();
            document.LoadXml("<?xml version=\"1.0\"?><response><status><code>0</code><message>OK</message></status>" +
                "<params><id>7</id></params>" + data + "</response>");
            var response = new T();
            response.LoadXml(document);
            return response;
        }

        [Fact]
        public void ReplyLoadsStatusParamsAndNestedObjects()
        {
            var user = Load<Responses.User>("<data><id>7</id><username>jsmith</username><status>active</status>" +
                "<profile><id>2</id><name>Student</name></profile>" +
                "<groups><id>1</id><name>7A</name><linkType>generic</linkType></groups><groups><id>2</id><name>Chess</name></groups>" +
                "<dob>2001-02-03</dob></data>");

            Assert.Equal(0, user.Status.Code);
            Assert.Equal("OK", user.Status.Message);
            // Parameters holds text, so id 7 reads back as "7".
            Assert.Equal("7", user.Parameters["id"]);
            Assert.Equal("active", user.Data.Status);
            Assert.Equal("Student", user.Data.Profile.Name);
            // Each repeated groups element becomes one list entry, in document order, and a group
            // with no linkType is still read.
            Assert.Equal(new[] { "7A", "Chess" }, user.Data.Groups.ToList().Select(g => g.Name));
            Assert.Equal(GroupLinkType.Generic, user.Data.Groups.ToList()[0].LinkType);
            // A dob in year-month-day form becomes a DateTime at midnight.
            Assert.Equal(new DateTime(2001, 2, 3), user.Data.DateOfBirth);
            // A node that is missing leaves its property untouched.
            Assert.Null(user.Data.Company);
            Assert.Null(user.Data.Email);

            // An empty data element is expected to give null Data rather than an empty User.
            Assert.Null(Load<Responses.User>("<data/>").Data);
        }

        [Fact]
        public void ReplyParsesEnumListsBoolsAndBadText()
        {
            // Two data elements give two list entries, each read on its own.
            var files = Load<Responses.FolderFiles>(
                "<data><id>5</id><size>many</size><modified_date>100</modified_date><permissions>edit</permissions><permissions>Write</permissions></data>" +
                "<data><id>6</id><size>12</size></data>");
            var first = files.Data.ToList()[0];
            Assert.Equal(2, files.Data.Count);
            // Enum names match regardless of case, so "edit" and "Write" both parse.
            Assert.Equal(new List<Permission> { Permission.Edit, Permission.Write }, first.Permissions);
            // "many" fails to parse, so Size stays 0 without throwing.
            Assert.Equal(0, first.Size);
            Assert.Equal(100, first.ModifiedDate.TimeStamp);
            // When an entry has no permissions elements, the result is an empty list rather than
            // null.
            Assert.Empty(files.Data.ToList()[1].Permissions);

            var settings = Load<Responses.Settings>(
                "<data><fl_allow_logout>1</fl_allow_logout><fl_allow_close>true</fl_allow_close><fl_start_min_change>0</fl_start_min_change><fl_rem_SSL_default>maybe</fl_rem_SSL_default></data>");
            Assert.True(settings.Data.AllowLogout);
            Assert.True(settings.Data.AllowClose);
            Assert.False(settings.Data.StartMinChange);
            Assert.False(settings.Data.SSLDefault);

            // Bad id and dob text leave Id at 0 and DateOfBirth null instead of throwing.
            var user = Load<Responses.User>("<data><id>x</id><dob>not a date</dob></data>");
            Assert.Equal(0, user.Data.Id);
            Assert.Null(user.Data.DateOfBirth);
        }
    }
}
