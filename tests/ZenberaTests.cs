/*
 * Drives each API area through the fixture's signed-in Zenbera.Server. A test writes a canned
 * reply for a method with standIn.Write, builds the matching request, sends it with MakeRequest,
 * and checks either the parsed Data or the echoed Parameters. Canned replies are files in the
 * shared data folder, so a reply written in one test stays in place for later tests until that
 * method is written again. Some calls get no canned reply, and only their echoed parameters or
 * status are checked. The file tests use real temp files and the StandIn files folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using LanroMex;
using LanroMex.Api.Request.Enums;
using FriendStatus = LanroMex.Api.Response.Enums.FriendStatus;
using Xunit;
using Requests = LanroMex.Zenbera.Request.Requests;
using Responses = LanroMex.Zenbera.Response.Responses;

namespace Tests
{
    /// <summary>
    /// Each API area through Zenbera.Server, signed and sent to the stand-in.
    /// </summary>
    public class ZenberaTests : IClassFixture<SignedIn>
    {
        /// <summary>
        /// A user's fields as bare elements, spliced into several canned replies so that each one
        /// parses as user 7, jsmith.
        /// </summary>
        private const string Jo = "<id>7</id><username>jsmith</username><firstname>Jo</firstname><surname>Smith</surname>";
        private readonly StandIn standIn;
        private readonly LanroMex.Zenbera.Server api;

        /// <summary>
        /// Both fields come from the one SignedIn that xUnit shares across this class, so every
        /// test sends with the same token.
        /// </summary>
        public ZenberaTests(SignedIn signedIn)
        {
            standIn = signedIn.StandIn;
            api = signedIn.Api;
        }

        [Fact]
        public void Users()
        {
            // Two data elements: user 7, and user 8 with nested profile and company and two
            // repeated groups elements.
            standIn.Write("users.getInfo", "<data>" + Jo + "</data><data><id>8</id><username>bjones</username>" +
                "<profile><id>2</id><name>Teacher</name></profile><company><id>3</id><name>Frog School</name></company>" +
                "<groups><id>1</id><name>7A</name></groups><groups><id>4</id><name>Staff</name></groups></data>");
            standIn.Write("users.search", "<data>" + Jo + "</data><data><id>8</id></data>");
            // The user_id element is read into UserId, which is checked on the getChildren entries
            // below.
            standIn.Write("users.getCalendars", "<data><id>7</id><user_id>7</user_id><calendars><id>c1</id><name>Homework</name></calendars></data>");
            standIn.Write("users.getParents", "<data><id>7</id><user_id>7</user_id><parents><id>9</id><username>mum</username></parents></data>");
            standIn.Write("users.getChildren", "<data><id>42</id><user_id>42</user_id><children>" + Jo + "</children></data>" +
                "<data><id>43</id><user_id>43</user_id><children><id>5</id><username>ajones</username></children></data>");

            var getInfo = new Requests.Users.GetInfo();
            getInfo.Data.Id = 8;
            // Data is a single user, and the assertions expect the entry whose id is 8.
            var user = api.MakeRequest(getInfo).Data;
            Assert.Equal("bjones", user.Username);
            Assert.Equal("Teacher", user.Profile.Name);
            Assert.Equal("Frog School", user.Company.Name);
            Assert.Equal(new[] { "7A", "Staff" }, user.Groups.ToList().Select(g => g.Name));

            var search = new Requests.Users.Search();
            search.Data.Type = SearchType.Regular;
            // Search is expected to return both canned entries, giving a Count of 2.
            Assert.Equal(2, api.MakeRequest(search).Data.Count);

            var calendars = new Requests.Users.GetCalendars();
            calendars.Data.UserIds.Add(7);
            // Each result entry carries its own calendars list, and the first calendar of the
            // first entry is read.
            Assert.Equal("Homework", api.MakeRequest(calendars).Data.ToList()[0].Calendars.ToList()[0].Name);

            var parents = new Requests.Users.GetParents();
            parents.Data.ChildIds.Add(7);
            Assert.Equal("mum", api.MakeRequest(parents).Data.ToList()[0].Parents.ToList()[0].Username);

            var children = new Requests.Users.GetChildren();
            children.Data.ParentIds.Add(42);
            children.Data.ParentIds.Add(43);
            // Two parent ids give two entries in canned order, each with its own children list: 42
            // has jsmith and 43 has ajones.
            var entries = api.MakeRequest(children).Data.ToList();
            Assert.Equal(new[] { 42, 43 }, entries.Select(e => e.UserId));
            Assert.Equal(new[] { "jsmith", "ajones" }, entries.Select(e => e.Children.ToList()[0].Username));
        }

        [Fact]
        public void FormValueWithReservedCharactersComesBackWhole()
        {
            // A plain POST form body, signed in the Authorization header.
            var update = new Requests.Users.Update();
            update.Data.Id = 7;
            // &, =, + and % each have a meaning in a form body, so this value only comes back
            // whole if it is encoded when sent and decoded on arrival.
            update.Data.Firstname = "Ben & Jerry = 1+1 100%";
            var updated = api.MakeRequest(update);
            Assert.Equal(0, updated.Status.Code);
            Assert.Equal("Ben & Jerry = 1+1 100%", updated.Data.Firstname);
        }

        [Fact]
        public void FriendsAndGroups()
        {
            // Jo's fields plus a friend_status element make one confirmed friend entry.
            standIn.Write("friends.getFriends", "<data>" + Jo + "<friend_status>confirmed</friend_status></data>");
            standIn.Write("friends.add", "<data><friend_status>requested</friend_status></data>");
            standIn.Write("groups.getAll", "<data><id>1</id><name>7A</name><entry_count>28</entry_count></data>");

            var friends = new Requests.Friends.GetFriends();
            friends.Data.UserId = 8;
            // The text "confirmed" maps to FriendStatus.Confirmed.
            Assert.Equal(FriendStatus.Confirmed, api.MakeRequest(friends).Data.ToList()[0].FriendStatus);

            var add = new Requests.Friends.Add();
            add.Data.UserId = 8;
            add.Data.FriendId = 7;
            // Add's Data is one object whose Status is read from friend_status.
            Assert.Equal(FriendStatus.Requested, api.MakeRequest(add).Data.Status);

            var remove = new Requests.Friends.Remove();
            remove.Data.UserId = 8;
            remove.Data.FriendId = 7;
            // friends.remove has no canned reply, so only the echoed parameter is checked, and
            // FriendId is sent as friend_id.
            Assert.Equal("7", api.MakeRequest(remove).Parameters["friend_id"]);

            var info = new Requests.Friends.GetInfo();
            info.Data.UserId = 8;
            info.Data.FriendIds.Add(7);
            info.Data.FriendIds.Add(9);
            // The FriendIds list goes out as one comma-joined friend_id, so 7 and 9 give "7,9".
            Assert.Equal("7,9", api.MakeRequest(info).Parameters["friend_id"]);

            // entry_count fills EntryCount on each group.
            Assert.Equal(28, api.MakeRequest(new Requests.Groups.GetAll()).Data.ToList()[0].EntryCount);
            var members = new Requests.Groups.GetMembers();
            members.Data.GroupId = 1;
            // GroupId is sent under the name id.
            Assert.Equal("1", api.MakeRequest(members).Parameters["id"]);
        }

        [Fact]
        public void Imports()
        {
            // The file requests read the content they send from File.Path, so a real temp file
            // holding "<extract/>" is written first.
            string extract = Path.GetTempFileName();
            File.WriteAllText(extract, "<extract/>");
            standIn.Write("mis.postfile", "<data><file><mime>text/xml</mime><size>10</size></file></data>");
            standIn.Write("imports.documents.getDocuments", "<data><count>1</count><documents><uuid>d1</uuid><filename>a.pdf</filename></documents></data>");

            var postFile = new Requests.Imports.MIS.PostFile();
            postFile.Data.File.Mime = "text/xml";
            postFile.Data.File.Path = extract;
            // Size is read from the file element nested in the canned data.
            Assert.Equal(10, api.MakeRequest(postFile).Data.File.Size);

            var postFastFile = new Requests.Imports.MIS.PostFastFile();
            postFastFile.Data.File.Mime = "text/xml";
            postFastFile.Data.File.Path = extract;
            // ExtractUuid and FileType go along with the file, and the uuid is echoed as
            // extract_uuid.
            postFastFile.Data.ExtractUuid = "e1";
            postFastFile.Data.FileType = "students";
            Assert.Equal("e1", api.MakeRequest(postFastFile).Parameters["extract_uuid"]);

            var create = new Requests.Imports.MIS.CreateExtract();
            create.Data.SchoolGuid = "school-1";
            create.Data.VersionMajor = "1";
            create.Data.VersionMinor = "2";
            create.Data.VersionBuild = "3";
            create.Data.SSL = "0";
            create.Data.MIS = "sims";
            // All six extract values are set before sending, and the reply's SchoolGuid is
            // expected to match the one sent.
            Assert.Equal("school-1", api.MakeRequest(create).Data.SchoolGuid);

            var complete = new Requests.Imports.MIS.CompleteExtract();
            complete.Data.ExtractUuid = "e1";
            complete.Data.Success = "1";
            complete.Data.Message = "done";
            Assert.Equal("done", api.MakeRequest(complete).Parameters["message"]);

            var import = new Requests.Imports.Documents.Import();
            import.Data.Document.Name = "report.pdf";
            import.Data.Document.ExternalCreatedDate = new DateTime(1970, 1, 2);
            import.Data.File.Mime = "application/pdf";
            import.Data.File.Path = extract;
            // ExternalCreatedDate is sent as Unix seconds under creation_date: one day after the
            // epoch is 24 × 3600 = 86400.
            Assert.Equal("86400", api.MakeRequest(import).Parameters["creation_date"]);

            // count and documents fill Count and a list of documents.
            var documents = api.MakeRequest(new Requests.Imports.Documents.GetDocuments()).Data;
            Assert.Equal(1, documents.Count);
            Assert.Equal("a.pdf", documents.Documents.ToList()[0].Filename);
        }

        [Fact]
        public void AuthAndStats()
        {
            standIn.Write("auth.whoAmI", "<data>" + Jo + "</data>");
            // Each data element becomes one role whose Name is the element's text.
            standIn.Write("auth.getRoles", "<data>admin</data><data>teacher</data>");
            standIn.Write("statsserver.time", "<data>1700000000</data>");
            standIn.Write("statssite.totalUsers", "<data>420</data>");
            standIn.Write("statssite.activeUsers", "<data>42</data>");
            standIn.Write("statssite.pageViews", "<data>4200</data>");

            Assert.Equal("Jo", api.MakeRequest(new Requests.Auth.WhoAmI()).Data.Firstname);
            Assert.Equal(new[] { "admin", "teacher" }, api.MakeRequest(new Requests.Auth.GetRoles()).Data.ToList().Select(r => r.Name));
            // The fixture's token is expected to validate with status code 0.
            Assert.Equal(0, api.ValidateOAuth().Code);
            // A bare number under data loads as the TimeStamp.
            Assert.Equal(1700000000, api.MakeRequest(new Requests.StatsServer.Time()).Data.TimeStamp);
            // Each stats count loads as Number from the plain data text.
            Assert.Equal(420, api.MakeRequest(new Requests.StatsSite.TotalUsers()).Data.Number);
            Assert.Equal(42, api.MakeRequest(new Requests.StatsSite.ActiveUsers()).Data.Number);
            var pageViews = new Requests.StatsSite.PageViews();
            pageViews.Data.ProfileName = "student";
            Assert.Equal(4200, api.MakeRequest(pageViews).Data.Number);
        }

        [Fact]
        public void WebFiles()
        {
            // Notes.txt holding "first" goes under files/31, and its path is kept so the stored
            // content can be read after the update.
            string path = standIn.AddFile(31, "Notes.txt", "first");
            standIn.Write("webfiles.folder.getInfo", "<data><id>4</id><name>Homework</name><searchable>1</searchable></data>");
            standIn.Write("webfiles.folder.getContents", "<data><id>4</id><folder><id>5</id><name>Maths</name></folder>" +
                "<file><id>31</id><name>Notes</name></file><parent><id>1</id><name>Root</name></parent></data>");

            var getInfo = new Requests.WebFiles.File.GetInfo();
            getInfo.Data.FileIds.Add(31);
            getInfo.Data.Details.Add(FileDetails.All);
            // With FileDetails.All the reply is expected to split Notes.txt into name and txt
            // extension, give Size 5 (the length of "first") and list three permissions.
            var info = api.MakeRequest(getInfo).Data.ToList()[0];
            Assert.Equal("Notes", info.Name);
            Assert.Equal("txt", info.Extension);
            Assert.Equal(5, info.Size);
            Assert.Equal(3, info.Permissions.Count);

            string local = Path.GetTempFileName();
            File.WriteAllText(local, "second version");
            var update = new Requests.WebFiles.File.Update();
            update.Data.Id = 31;
            update.Data.Name = "Notes.txt";
            // The modified date from GetInfo is sent back as Unix seconds in text form.
            update.Data.PreviousModifiedDate = info.ModifiedDate.TimeStamp.ToString();
            update.Data.File.Mime = "text/plain";
            update.Data.File.Path = local;
            var updated = api.MakeRequest(update);
            Assert.Equal(0, updated.Status.Code);
            // "second version" is 14 characters, so Size 14 together with the stored file now
            // holding that text shows the upload replaced the file under files/31.
            Assert.Equal(14, updated.Data.Size);
            Assert.Equal("second version", File.ReadAllText(path));

            var create = new Requests.WebFiles.File.Create();
            create.Data.FolderId = 4;
            create.Data.Name = "New.txt";
            create.Data.File.Mime = "text/plain";
            create.Data.File.Path = local;
            // Create reuses the same local file and is expected to return the new file's name.
            Assert.Equal("New.txt", api.MakeRequest(create).Data.Name);

            var download = new Requests.WebFiles.File.Download();
            download.Data.Id = 31;
            // Download's Data is expected to point at a local copy that holds the content uploaded
            // above.
            Assert.Equal("second version", File.ReadAllText(api.MakeRequest(download).Data.LocalFilePath));

            var folders = new Requests.WebFiles.Folder.GetInfo();
            folders.Data.FolderIds.Add(4);
            // The searchable element is read as the number 1, not as a bool.
            Assert.Equal(1, api.MakeRequest(folders).Data.ToList()[0].Searchable);
            var contents = new Requests.WebFiles.Folder.GetContents();
            contents.Data.FolderId = 4;
            // folder, file and parent elements fill Folders, Files and Parent.
            var content = api.MakeRequest(contents).Data;
            Assert.Equal("Maths", content.Folders.ToList()[0].Name);
            Assert.Equal("Notes", content.Files.ToList()[0].Name);
            Assert.Equal("Root", content.Parent.Name);
        }

        [Fact]
        public void SchoolTimetableAndForms()
        {
            standIn.Write("schoolconfiguration.getSelvoRoKey", "<data>key-123</data>");
            // subject_id and subject_name inside the nested subject fill its Id and Name.
            standIn.Write("timetable.getClasses", "<data><id>3</id><Name>7A Maths</Name><subject><subject_id>9</subject_id><subject_name>Maths</subject_name></subject></data>");
            // The room and times elements nest inside each lesson, and end reads as the number
            // 1000.
            standIn.Write("timetable.getDayTimetable", "<data><id>3</id><room><room_id>2</room_id><room_name>M1</room_name></room><times><start>900</start><end>1000</end></times></data>");
            standIn.Write("timetable.getSubjects", "<data><subject_id>9</subject_id><subject_name>Maths</subject_name></data>");
            standIn.Write("timetable.getTeachers", "<data>" + Jo + "</data>");
            standIn.Write("forms.getAll", "<data><id>6</id><name>Trip</name><fields>Name</fields><fields>Date</fields></data>");
            standIn.Write("forms.getFormData", "<data><id>6</id><user_id>7</user_id><score>3</score></data>");

            // Plain text under data loads into Content.
            Assert.Equal("key-123", api.MakeRequest(new Requests.SchoolConfiguration.GetSelvoRoKey()).Data.Content);
            Assert.Equal("Maths", api.MakeRequest(new Requests.Timetable.GetClasses()).Data.ToList()[0].Subject.Name);
            var lesson = api.MakeRequest(new Requests.Timetable.GetDayTimetable()).Data.ToList()[0];
            Assert.Equal("M1", lesson.Room.Name);
            Assert.Equal(1000, lesson.Times.End);
            // subject_id fills Id on each subject.
            Assert.Equal(9, api.MakeRequest(new Requests.Timetable.GetSubjects()).Data.ToList()[0].Id);
            Assert.Equal("jsmith", api.MakeRequest(new Requests.Timetable.GetTeachers()).Data.ToList()[0].Username);

            // Each fields element becomes one field whose Name is its text, in document order.
            Assert.Equal(new[] { "Name", "Date" }, api.MakeRequest(new Requests.Forms.GetAll()).Data.ToList()[0].Fields.ToList().Select(f => f.Name));
            var search = new Requests.Forms.Search();
            search.Data.Name = "Trip";
            // forms.search has no canned reply, so only the echoed name is checked.
            Assert.Equal("Trip", api.MakeRequest(search).Parameters["name"]);
            var formData = new Requests.Forms.GetFormData();
            formData.Data.Id = 6;
            Assert.Equal(3, api.MakeRequest(formData).Data.ToList()[0].Score);
        }

        [Fact]
        public void EvnoRenFeedAndGoogle()
        {
            // fl_allow_logout "1" reads as true, and each help_links element gives one link with a
            // name and an address.
            standIn.Write("evnoren.getSettings", "<data><fl_allow_logout>1</fl_allow_logout><help_links><name>Help</name><address>http://help</address></help_links></data>");
            standIn.Write("evnoren.versionCheck", "<data><version>2.1</version></data>");
            standIn.Write("feed.getFeed", "<data><id>1</id></data><data><id>2</id></data>");
            standIn.Write("google.getCurrentMail", "<data><id>1</id></data>");
            standIn.Write("google.getDomain", "<data>school.example</data>");
            standIn.Write("google.getCalendarEvents", "<data><id>5</id></data>");

            var settings = api.MakeRequest(new Requests.EvnoRen.GetSettings()).Data;
            Assert.True(settings.AllowLogout);
            Assert.Equal("http://help", settings.HelpLinks.ToList()[0].Address);
            var versionCheck = new Requests.EvnoRen.VersionCheck();
            versionCheck.Data.CurrentVersion = "2.0";
            // CurrentVersion 2.0 is sent, and the version comes from the canned reply.
            Assert.Equal("2.1", api.MakeRequest(versionCheck).Data.Version);

            // Count matches the number of data elements: two for getFeed, and one each for
            // getCurrentMail and getCalendarEvents.
            Assert.Equal(2, api.MakeRequest(new Requests.Feed.GetFeed()).Data.Count);
            Assert.Equal(1, api.MakeRequest(new Requests.Google.GetCurrentMail()).Data.Count);
            Assert.Equal("school.example", api.MakeRequest(new Requests.Google.GetDomain()).Data.Content);
            var googleEvents = new Requests.Google.GetCalendarEvents();
            googleEvents.Data.Id = 5;
            Assert.Equal(1, api.MakeRequest(googleEvents).Data.Count);
        }

        [Fact]
        public void CalendarEventsAndFields()
        {
            // starttime is written as date text rather than Unix seconds, and the assertion below
            // expects it parsed into a DateTime at 09:00.
            standIn.Write("calendar.getEvents", "<data><id>c1</id><calendar><id>c1</id><name>Homework</name></calendar>" +
                "<events><calendars>c1</calendars><starttime>2026-12-14 09:00:00</starttime></events></data>");
            standIn.Write("calendar.getInfo", "<data><id>c1</id><name>Homework</name></data>");
            standIn.Write("misSync.putRemoteException", "<data>1</data>");

            var createEvent = new Requests.Calendar.CreateEvent();
            createEvent.Data.Id = 1;
            createEvent.Data.Title = "Trip";
            createEvent.Data.Description = "Museum";
            // UnixTime.Parse turns date text into the Unix time used for both the start and the
            // end.
            createEvent.Data.StartTime = UnixTime.Parse("2026-12-14 09:00:00");
            createEvent.Data.EndTime = UnixTime.Parse("2026-12-14 15:00:00");
            var created = api.MakeRequest(createEvent);
            Assert.Equal("Trip", created.Parameters["title"]);
            // The start goes out as whole seconds since UnixTime.UnixEpoch, so the expected text
            // is computed the same way.
            Assert.Equal((new DateTime(2026, 12, 14, 9, 0, 0) - UnixTime.UnixEpoch).TotalSeconds.ToString(), created.Parameters["starttime"]);

            var getEvents = new Requests.Calendar.GetEvents();
            getEvents.Data.Id = "c1";
            var events = api.MakeRequest(getEvents).Data.ToList()[0];
            Assert.Equal("Homework", events.Calendar.Name);
            Assert.Equal(new DateTime(2026, 12, 14, 9, 0, 0), events.Events.ToList()[0].StartTime);
            var calendars = new Requests.Calendar.GetInfo();
            calendars.Data.Ids.Add("c1");
            Assert.Equal("Homework", api.MakeRequest(calendars).Data.ToList()[0].Name);

            // Event.Create is sent with nothing set and has no canned reply, and only a zero
            // status is expected.
            Assert.Equal(0, api.MakeRequest(new Requests.Event.Create()).Status.Code);
            var update = new Requests.Event.Update();
            update.Data.Uuid = "e1";
            update.Data.Title = "Museum trip";
            Assert.Equal("Museum trip", api.MakeRequest(update).Parameters["title"]);
            var delete = new Requests.Event.Delete();
            delete.Data.Uuid = "e1";
            // Uuid is sent under the name id.
            Assert.Equal("e1", api.MakeRequest(delete).Parameters["id"]);

            var setField = new Requests.ExtraFields.Set();
            setField.Data.UserId = 7;
            setField.Data.Name = "Course";
            setField.Data.Value = "[{\"value\":\"1112\"}]";
            // JSON text in Value is expected back unchanged, quotes and brackets included.
            Assert.Equal("[{\"value\":\"1112\"}]", api.MakeRequest(setField).Parameters["value"]);
            var getField = new Requests.ExtraFields.Get();
            getField.Data.UserId = 7;
            // Content is expected to read "7" for user 7.
            Assert.Equal("7", api.MakeRequest(getField).Data.Content);

            var report = new Requests.MisSync.PutRemoteException();
            // Throwing and catching gives the exception a stack trace, which an exception created
            // with new alone does not have.
            try
            {
                throw new InvalidOperationException("Extract failed");
            }
            catch (InvalidOperationException ex)
            {
                report.Data.Exception = ex;
            }
            report.Data.ExtractType = "full";
            // A data value of "1" reads as true in Content.
            Assert.True(api.MakeRequest(report).Data.Content);
        }

        [Fact]
        public void MakeAsyncRequestHandsTheReplyOrTheFailureToItsHandler()
        {
            // Ask blocks until the handler runs or 10000 ms pass, so a handler that never fires
            // fails the assertion instead of hanging the test.
            Responses.User Ask(LanroMex.Zenbera.Server server)
            {
                Responses.User reply = null;
                var done = new ManualResetEvent(false);
                // The handler may run on another thread; reply is set before done.Set, and a true
                // WaitOne makes that value visible here.
                server.MakeAsyncRequest<Requests.Auth.WhoAmI, Responses.User>(new Requests.Auth.WhoAmI(), response =>
                {
                    reply = response;
                    done.Set();
                });
                Assert.True(done.WaitOne(10000));
                return reply;
            }

            // The canned whoAmI reply is written again here, so this test does not depend on one
            // left by another test.
            standIn.Write("auth.whoAmI", "<data>" + Jo + "</data>");
            Assert.Equal("jsmith", Ask(api).Data.Username);

            // A server that cannot be reached: the handler gets the failure in the status.
            var unreachable = new LanroMex.Zenbera.Server("http://127.0.0.1:" + StandIn.FreePort(), new LanroMex.OAuth.OAuth1.Consumer("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET"), new LanroMex.OAuth.OAuth1.AccessToken());
            // A connection failure is expected to reach the handler as a reply with a non-zero
            // status and null Data, rather than being thrown to the caller.
            Responses.User failed = Ask(unreachable);
            Assert.NotEqual(0, failed.Status.Code);
            Assert.Null(failed.Data);
        }
    }
}
