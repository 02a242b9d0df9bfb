using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using LanroMex.OAuth.OAuth1;
using Requests = LanroMex.Zenbera.Request.Requests;
using Responses = LanroMex.Zenbera.Response.Responses;


namespace LanroMex.Zenbera
{
    /// <summary>
    /// Server
    /// </summary>
    public class Server : LanroMex.Api.Server
    {

        /// <summary>
        /// Signature for callbacks that receive a parsed response from MakeAsyncRequest; the
        /// handler runs on the worker thread, not on the caller's thread.
        /// </summary>
        public delegate void AsyncResponseDelegate<T>(T response)
            where T : LanroMex.Api.Response.Responses.IBase;

        #region Constructor(s)
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <param name="consumer"></param>
        /// <param name="accessToken"></param>
        public Server( string baseUrl, Consumer consumer, AccessToken accessToken )
            : this( baseUrl, new WebProxy(), consumer, accessToken ) { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <param name="proxy"></param>
        /// <param name="consumer"></param>
        /// <param name="accessToken"></param>
        public Server( string baseUrl, WebProxy proxy,
                        Consumer consumer, AccessToken accessToken )
            : this( baseUrl, proxy, consumer, accessToken,
                "/api/1/", "/api/1/oauth1.php/request-token", "/app/login/",
                "/api/1/oauth1.php/access-token" ) { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <param name="proxy"></param>
        /// <param name="consumer"></param>
        /// <param name="accessToken"></param>
        /// <param name="apiPath"></param>
        /// <param name="requestTokenUri"></param>
        /// <param name="userAuthorizationUri"></param>
        /// <param name="accessTokenUri"></param>
        public Server( string baseUrl, WebProxy proxy,
                        Consumer consumer, AccessToken accessToken,
                        string apiPath, string requestTokenUri,
                        string userAuthorizationUri, string accessTokenUri )
                            : base( baseUrl, proxy, apiPath, requestTokenUri,
                            userAuthorizationUri, accessTokenUri, consumer,
                            accessToken ) { }
        #endregion

        #region Async
        /// <summary>
        /// MakeRequest
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="U"></typeparam>
        /// <param name="request"></param>
        /// <param name="responseHandler"></param>
        public void MakeAsyncRequest<T, U>( T request,
            AsyncResponseDelegate<U> responseHandler )
            where T : LanroMex.Api.Request.Requests.IBase
            where U : LanroMex.Api.Response.Responses.IBase, new()
        {
            // Each call starts a new foreground thread, so a pending request keeps the process
            // alive until the handler returns. A request that fails reaches the handler as a
            // response whose status has code -1 and the exception's message.
            new Thread(
                () =>
                {
                    U response;
                    try
                    {
                        // The request's parameters are generated on the worker thread. If the caller
                        // changes the request object after this call returns, the change may or may
                        // not be sent.
                        response = MakeRequest<U>( request.HttpMethod,
                            request.FrogMethod, request.GenerateParameters() );
                    }
                    catch ( Exception ex )
                    {
                        response = new U();
                        response.Status = new LanroMex.Api.Response.ResponseStatus( -1, ex.Message );
                    }
                    responseHandler( response );
                } ).Start();
        }
        #endregion
        #region MakeRequest
        #region OAuth + Friends + Groups + Users
        #region Users
        #region GetInfo
        /// <summary>
        /// uses --url /api/1/users.getInfo --get --auth
        /// returns user object. no additional stuff like last login, status, more to be added later?
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.User MakeRequest( Requests.Users.GetInfo request )
        {
            // Every typed overload below follows the same pattern. It passes the request's own
            // HTTP method, API method name and parameters to the generic MakeRequest, and the
            // return type selects how the reply is parsed.
            return MakeRequest<Responses.User>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Search
        /// <summary>
        /// uses --url /api/1/users.search --get --auth
        /// takes ?org_id= and ?q= search queries. returns all users if no parameters are
        /// used. If user is parens or teacher, then the returned list will only containt their children
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Users MakeRequest( Requests.Users.Search request )
        {
            // The response type is Users, a list, unlike GetInfo, which returns a single User.
            return MakeRequest<Responses.Users>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Update
        /// <summary>
        /// uses --url /api/1/users.update --post --auth <br/>
        /// note: this does not have oauth parameters like some of the others as we are not taking any input parameters<br/>
        /// returns user object. new password always returns the string *** (403 has the old pass: yyy adds a
        /// random 3 char string)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.User MakeRequest( Requests.Users.Update request )
        {
            // The request's HttpMethod decides whether parameters go in the query or the body.
            // Here the summary expects a POST.
            return MakeRequest<Responses.User>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region GetCalendars
        /// <summary>
        /// uses --url /api/1/users.getCalendars --get --auth
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.CalendarsForUsers MakeRequest( Requests.Users.GetCalendars request )
        {
            // The reply maps to CalendarsForUsers, which groups calendars per user rather than
            // returning a flat list.
            return MakeRequest<Responses.CalendarsForUsers>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region GetParents
        /// <summary>
        /// uses --url /api/1/users.getParents id=1112--get --auth<br/>
        /// takes ?id=1112 parameter.<br/>
        /// lists guardians for a user<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Parents MakeRequest( Requests.Users.GetParents request )
        {
            // The id of the user whose guardians are listed comes from the request's parameters.
            return MakeRequest<Responses.Parents>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region GetChildren
        /// <summary>
        /// uses --url /api/1/users.getChildren id=10613 --get --auth<br/>
        /// takes ?id=10613 parameter.<br/>
        /// lists children for a user<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Children MakeRequest( Requests.Users.GetChildren request )
        {
            // This mirrors GetParents. Only the request type and the response type differ.
            return MakeRequest<Responses.Children>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region Friends
        #region GetInfo
        /// <summary>
        /// uses --url /api/1/friends.getInfo id=11068
        /// --get --auth<br/>
        /// takes ?id=11068 of friend as a parameter. <br/>
        /// returns user id and additional friendshipstatus<br/>
        /// values: friendshipstatus=<br/>
        /// 0 = not friends with user<br/>
        /// 1 = sent add request<br/>
        /// 2 = received request<br/>
        /// 3 = currently friends with user<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Friends MakeRequest( Requests.Friends.GetInfo request )
        {
            // A single friend lookup is still parsed into the Friends collection type, the same
            // one GetFriends uses.
            return MakeRequest<Responses.Friends>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region GetFriends
        /// <summary>
        /// uses --url /api/1/friends.getFriends --get --auth<br/>
        /// takes ?search= optional search parameter. <br/>
        /// returns user id, email, name, user name, status, is deleted<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Friends MakeRequest( Requests.Friends.GetFriends request )
        {
            // The same response type as friends.getInfo, so callers must handle a list even for a
            // single id.
            return MakeRequest<Responses.Friends>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region GetSuggestions
        /// <summary>
        /// uses --url /api/1/friends.getSuggestions --get --auth<br/>
        /// takes ?search= optional parameter<br/>
        /// returns users that can be added to friend lists user is currently<br/>
        /// not friends with<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Users MakeRequest( Requests.Friends.GetSuggestions request )
        {
            // Suggestions are parsed as plain Users, not Friends, so they carry no friendship
            // status.
            return MakeRequest<Responses.Users>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Add
        /// <summary>
        /// uses --url /api/1/friends.add id=11000 --post --auth<br/>
        /// takes ?id=11000 userid of friend to add as parameter. no additional parameters. <br/>
        /// if you are already friends with another user (possibly pending), it returns a 409 error<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.FriendStatus MakeRequest( Requests.Friends.Add request )
        {
            // The reply is parsed as FriendStatus. Whether a conflict status code reaches the
            // caller as an exception or as a response status depends on the base MakeRequest.
            return MakeRequest<Responses.FriendStatus>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Remove
        /// <summary>
        /// uses --url /api/1/friends.remove userid=11000 --post --auth<br/>
        /// takes ?id=11000 userid of friend to remove as parameter. no additional parameters. <br/>
        /// returns 501? post always succeeds.<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.FriendStatus MakeRequest( Requests.Friends.Remove request )
        {
            // This uses the same FriendStatus response type as Add.
            return MakeRequest<Responses.FriendStatus>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region Groups
        #region GetAll
        /// <summary>
        /// uses --url /api/1/groups.getAll --get --auth<br/>
        /// no input parameters<br/>
        /// returns user id id, group id (groupid), group name (name) list<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Groups MakeRequest( Requests.Groups.GetAll request )
        {
            // There are no input parameters, but the request still supplies GenerateParameters, so
            // it is sent signed.
            return MakeRequest<Responses.Groups>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region GetMembers
        /// <summary>
        /// uses --url /api/1/groups.getMembers --get --auth<br/>
        /// takes ?id=12 group id parameter, must be part of the group, else does not
        /// return anything.<br/>
        /// returns user id, name, email, username, status, is deleted<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Users MakeRequest( Requests.Groups.GetMembers request )
        {
            // The result is Users. Per the summary it is empty when the caller is not a member of
            // the group.
            return MakeRequest<Responses.Users>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #endregion
        #region Imports (external mis fields)

        #region MIS
        #region Post File
        /// <summary>
        /// uses --url /api/1/imports.mis.postFile --auth --post<br/>
        /// takes ?file= and ?mimetype= as parameters, both required<br/>
        /// returns ?id=<import id> for later update manager<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Import MakeRequest( Requests.Imports.MIS.PostFile request )
        {
            // The returned import id is what later calls use to refer to this upload.
            return MakeRequest<Responses.Import>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Post FastFile
        /// <summary>
        /// uses --url /api/1/imports.mis.postFastFile --auth --post<br/>
        /// takes ?file= and ?mimetype= as parameters, both required<br/>
        /// returns ?id=<import id> for later update manager<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Importfast MakeRequest( Requests.Imports.MIS.PostFastFile request )
        {
            // This uses the Importfast response type, distinct from Import, although the endpoint
            // takes the same inputs.
            return MakeRequest<Responses.Importfast>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region CreateExtract
        /// <summary>
        /// uses --url /api/1/imports.mis.createExtract --get --auth<br/>
        /// no parameters<br/>
        /// returns JSON with two file descriptors -> zip (.zip extension) and data
        /// (.xlm extension). download these files with any file download<br/>
        /// function, be sure to keep the filenames as is, and pass them<br/>
        /// into the editMIS.ashx toRemove=zip,xml&format=json call. format=raw
        /// is also supported.<br/>
        /// <br/>
        /// NOTE: do not use the Signing class for this request. Download the file and pass 
        /// the OAuth parameters as Get variables, taken from the request string, as
        /// noted by the .GetOAuthParametersAsString().<br/>
        /// <br/>
        /// EXAMPLE: MakeRequestStream(downloadlib.LanroMex.Zenbera.Request.Requests.Import.MIS.CreateExtract, oAuthParameters);<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Extract MakeRequest( Requests.Imports.MIS.CreateExtract request )
        {
            // This typed call returns only the file descriptors. Fetching the files themselves is
            // a separate step, described in the summary above.
            return MakeRequest<Responses.Extract>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region CompleteExtract
        /// <summary>
        /// uses --url /api/1/imports.mis.completeExtract --post --auth<br/>
        /// requires ?file= and ?filetype= as defined in the createExtract function.<br/>
        /// <br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Extract MakeRequest( Requests.Imports.MIS.CompleteExtract request )
        {
            // The file and filetype values must come from the Extract returned by CreateExtract.
            return MakeRequest<Responses.Extract>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region Documents
        #region Post Documents
        /// <summary>
        /// uses --url /api/1/imports.documents.import --auth --post<br/>
        /// takes ?file= and ?mimetype= as parameters, both required<br/>
        /// returns ?id=<import id> for later update manager<br/>
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public LanroMex.Zenbera.Response.Responses.Import MakeRequest( LanroMex.Zenbera.Request.Requests.Imports.Documents.Import request )
        {
            // These are fully qualified names, equivalent to the Responses and Requests aliases
            // used elsewhere in this file.
            return MakeRequest<LanroMex.Zenbera.Response.Responses.Import>( request.HttpMethod, request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region GetDocuments
        /// <summary>
        /// Return documents from a multipart import file
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public LanroMex.Zenbera.Response.Responses.DocumentsChunk MakeRequest( LanroMex.Zenbera.Request.Requests.Imports.Documents.GetDocuments request )
        {
            // This returns one chunk of documents from a multipart import, so it may need to be
            // called repeatedly.
            return MakeRequest<LanroMex.Zenbera.Response.Responses.DocumentsChunk>( request.HttpMethod, request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #endregion
        #region Auth
        #region Who Am I
        /// <summary>
        /// uses --url /api/1/auth.whoAmI --get --auth
        /// returns my user object
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.User MakeRequest( Requests.Auth.WhoAmI request )
        {
            // ValidateOAuth relies on this call, so a change to it changes how token validity is
            // reported.
            return MakeRequest<Responses.User>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Get Roles
        /// <summary>
        /// uses --url /api/1/auth.getRoles --get --auth
        /// returns my roles
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Roles MakeRequest( Requests.Auth.GetRoles request )
        {
            // CheckRoles reads the result of this call by role name.
            return MakeRequest<Responses.Roles>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region StatsServer
        #region Time
        /// <summary>
        /// uses --url /api/1/stats.server.time --get --auth
        /// returns server time epoch
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Time MakeRequest( Requests.StatsServer.Time request )
        {
            // The server time comes back as an epoch value in a Time response.
            return MakeRequest<Responses.Time>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region StatsSite
        #region TotalUsers
        /// <summary>
        /// uses --url /api/1/stats.site.totalUsers --get --auth
        /// returns num of total users in the org
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Count MakeRequest( Requests.StatsSite.TotalUsers request )
        {
            // TotalUsers, ActiveUsers and PageViews all share the Count response type.
            return MakeRequest<Responses.Count>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region ActiveUsers
        /// <summary>
        /// uses --url /api/1/stats.site.activeUsers --get --auth
        /// returns num of active users (in last 24h) in the org
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Count MakeRequest( Requests.StatsSite.ActiveUsers request )
        {
            // This is the same shape as TotalUsers. Only the server-side method name differs.
            return MakeRequest<Responses.Count>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region PageViews
        /// <summary>
        /// uses --url /api/1/stats.site.pageViews --get --auth
        /// takes starttime and optional endtime parameters which must
        /// be in proper ISO8601 Date and Time format (2008-09-15T15:53:00)
        /// returns num of pageviews in the org or for a certain time span
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Count MakeRequest( Requests.StatsSite.PageViews request )
        {
            // The start and end times must be ISO 8601, for example 2008-09-15T15:53:00, or the
            // server rejects them.
            return MakeRequest<Responses.Count>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region WebFiles
        #region File
        #region Get Info
        /// <summary>
        /// uses --url /api/1/webfiles.file.getInfo --get --auth
        /// optional parameters id (int, file id), current_folder (int, current folder id), repository (string, repository name)
        /// any combination of parameters is supported, with the exception of repository and id which cannot be used at the same time
        /// if no id parameter is specified, will return all files in the current_folder or the repository
        /// if none of the above specified, throws a 400 error because we are not specifing any nesting
        /// returns a FolderFiles object unless id is specified, then returns a single FolderFile object
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.FolderFiles MakeRequest( Requests.WebFiles.File.GetInfo request )
        {
            // The result is always parsed as FolderFiles, even when an id selects a single file.
            return MakeRequest<Responses.FolderFiles>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Create
        /// <summary>
        /// uses --url /api/1/webfiles.file.create --post --auth
        /// required parameters:
        ///  file: file_bytes=byte_string,name=file_name [-> to upload a file]
        ///  text: file_text=contents of the file
        ///  dynamic: nothing
        ///  link: link=http://address of web page
        ///  
        ///  current_folder (int, folder id)
        ///  message (string, any description)
        ///  privacy_level (int, 0: all organisations, 1: all groups, 2: only to uploader, 3: selected number of groups or users)
        ///  preview (bool, whether the file has a preview)
        ///  repository (string, repository name)
        ///  type (text, file, dynamic, link)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.FolderFile MakeRequest( Requests.WebFiles.File.Create request )
        {
            // The type parameter decides which of file_bytes, file_text or link must be present.
            return MakeRequest<Responses.FolderFile>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Update
        /// <summary>
        /// uses --url /api/1/webfiles.file.update --post --auth
        /// required parameters:
        ///  id (int, file id)
        ///  file: file_bytes=byte_string,name=file_name [-> to upload a file]
        ///  text: file_text=contents of the file
        ///  dynamic: nothing
        ///  link: link=http://address of web page
        ///  
        /// other optional parameters
        ///  current_folder (int, folder id)
        ///  message (string, any description)
        ///  privacy_level (int, 0: all organisations, 1: all groups, 2: only to uploader, 3: selected number of groups or users)
        ///  preview (bool, whether the file has a preview)
        ///  repository (string, repository name)
        ///  type (text, file, dynamic, link)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.FolderFile MakeRequest( Requests.WebFiles.File.Update request )
        {
            // The id is required on top of the same content rules as Create.
            return MakeRequest<Responses.FolderFile>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Download
        /// <summary>
        /// Downloads a file stream from Frog.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.FileDownload MakeRequest( Requests.WebFiles.File.Download request )
        {
            // This is the only overload that reads the raw stream instead of parsing a structured
            // response. FileDownload copies that stream to a file, and the stream is closed after.
            using ( System.IO.Stream stream = MakeRequestStream( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters(),
                RequestFormat.Raw ) )
                return new Responses.FileDownload( stream );
        }
        #endregion
        #endregion
        #region Folder
        #region Get Info
        /// <summary>
        /// uses --url /api/1/webfiles.file.getInfo --get --auth
        /// optional parameters id (int, folder id), current_folder (int, current folder id), repository (string, repository name)
        /// any combination of parameters is supported, with the exception of repository and id which cannot be used at the same time
        /// if no id parameter is specified, will return all folders and files in the current_folder or the repository (must be empty to be deleted)
        /// if none of the above specified, throws a 400 error because we are not specifing any nesting
        /// returns a FolderFolders object unless id is specified, then returns a single Folder object
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.FolderFolders MakeRequest( Requests.WebFiles.Folder.GetInfo request )
        {
            // The result is always parsed as FolderFolders, even when an id selects a single
            // folder.
            return MakeRequest<Responses.FolderFolders>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Get Contents
        /// <summary>
        /// uses --url /api/1/webfiles.folder.getContents --get --auth
        /// optional parameters id (int, file id), current_folder (int, current folder id), repository (string, repository name)
        /// any combination of parameters is supported, with the exception of repository and id which cannot be used at the same time
        /// if no id parameter is specified, will return all folders and files in the current_folder or the repository
        /// if none of the above specified, throws a 400 error because we are not specifing any nesting
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.FolderContent MakeRequest( Requests.WebFiles.Folder.GetContents request )
        {
            // The contents mix folders and files, hence the separate FolderContent type.
            return MakeRequest<Responses.FolderContent>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #endregion
        #region SchoolConfiguration
        #region GetSelvoRoKey
        /// <summary>
        /// uses --url /api/1/SchoolConfiguration.getSelvoRoKey --get --auth
        /// returns string key value 
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.String MakeRequest( Requests.SchoolConfiguration.GetSelvoRoKey request )
        {
            // The key comes back wrapped in the generic String response type.
            return MakeRequest<Responses.String>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region Timetable
        #region Get Classes
        /// <summary>
        /// Timetable classes, parsed as Classes.
        /// </summary>
        public Responses.Classes MakeRequest( Requests.Timetable.GetClasses request )
        {
            return MakeRequest<Responses.Classes>(request.HttpMethod, request.FrogMethod,
                                                 request.GenerateParameters());
        }
        #endregion
        #region Get Day Timetable
        /// <summary>
        /// One day's lessons, parsed as Lessons.
        /// </summary>
        public Responses.Lessons MakeRequest(Requests.Timetable.GetDayTimetable request)
        {
            return MakeRequest<Responses.Lessons>(request.HttpMethod, request.FrogMethod,
                                                 request.GenerateParameters());
        }
        #endregion
        #region Get Subjects
        /// <summary>
        /// The subject list, parsed as Subjects.
        /// </summary>
        public Responses.Subjects MakeRequest( Requests.Timetable.GetSubjects request )
        {
            return MakeRequest<Responses.Subjects>(request.HttpMethod, request.FrogMethod,
                                                  request.GenerateParameters());
        }
        #endregion
        #region Get Teachers
        /// <summary>
        /// Teachers come back as the generic Users type, shared with the user search.
        /// </summary>
        public Responses.Users MakeRequest( Requests.Timetable.GetTeachers request )
        {
            return MakeRequest<Responses.Users>(request.HttpMethod, request.FrogMethod,
                                               request.GenerateParameters());
        }
        #endregion
        #endregion
        #region Forms
        #region Get All
        /// <summary>
        /// uses --url /api/1/forms.getAll --get --auth
        /// no input parameters
        /// returns all forms for a user
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Forms MakeRequest( Requests.Forms.GetAll request )
        {
            // The forms available to the current user.
            return MakeRequest<Responses.Forms>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Search
        /// <summary>
        /// uses --url /api/1/forms.search --get --auth
        /// takes ?org_id= and ?q= search queries. returns all forms if no parameters are
        /// used. If user is parens or teacher, then the returned list will only contain their children
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Forms MakeRequest( Requests.Forms.Search request )
        {
            // The filters for this search go in the request's parameters.
            return MakeRequest<Responses.Forms>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Get Form Data
        /// <summary>
        /// uses --url /api/1/forms.getFormData --get --auth
        /// takes ?id= required parameter. Determines which form to return data for
        /// as well as elements names, notes etc
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.FormDatas MakeRequest( Requests.Forms.GetFormData request )
        {
            // The id is required and selects the form whose data and element details are returned.
            return MakeRequest<Responses.FormDatas>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region EvnoRen
        #region Get Settings
        /// <summary>
        /// uses --url /api/1/evnoRen.getSettings --post --auth
        /// <para/>get evnoRen settings
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Settings MakeRequest( Requests.EvnoRen.GetSettings request )
        {
            // The summary expects a POST even though this only reads settings.
            return MakeRequest<Responses.Settings>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Version Check
        /// <summary>
        /// uses --url /api/1/evnoRen.versionCheck --post --auth
        /// takes ?version= required parameter
        /// version= 64 is evnoRen for Mac
        /// version= any other number, returns the evnoRen for Windows
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.VersionInfo MakeRequest( Requests.EvnoRen.VersionCheck request )
        {
            // The version parameter selects which client build the version info is for.
            return MakeRequest<Responses.VersionInfo>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region Feed
        #region Get Feed
        /// <summary>
        /// Feed messages for the current user, parsed as FeedMessages.
        /// </summary>
        public Responses.FeedMessages MakeRequest( Requests.Feed.GetFeed request )
        {
            return MakeRequest<Responses.FeedMessages>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region Google
        #region Get Current Email
        /// <summary>
        /// uses --url /api/1/google.getCurrentMail --get --auth
        /// no input parameters required
        /// returns email info
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.GoogleMails MakeRequest( Requests.Google.GetCurrentMail request )
        {
            // Mail info for the signed-in user.
            return MakeRequest<Responses.GoogleMails>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Get Domain
        /// <summary>
        /// uses --url /api/1/google.getDomain --get --auth
        /// no input parameters required
        /// returns the domain under which the user can have mail access
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.String MakeRequest( Requests.Google.GetDomain request )
        {
            // The mail domain comes back as a String response.
            return MakeRequest<Responses.String>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Get Calendar Events
        /// <summary>
        /// uses --url /api/1/Google.getCalendarEvents --get --auth
        /// takes ?minStartTime and ?maxStartTime ISO8601 format date and time parameters. If no parameters given,
        /// returns all events from the beginning of the semester or a month into the past if no semesters
        /// are defined. If only minStartTime is given, returns all events from minStartTime until the end of the
        /// semester or until a month from minStartTime if no semesters are defined. Using both parameters will
        /// return all events whose StartTime are between the two dates. Result is orde by StartTime.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.GoogleCalendarEvents MakeRequest( Requests.Google.GetCalendarEvents request )
        {
            // If either time bound is omitted, the server picks the range from semester dates or
            // from one month.
            return MakeRequest<Responses.GoogleCalendarEvents>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region Calendar
        #region Create Event
        /// <summary>
        /// uses --url /api/1/calendar.createEvent --post --auth
        /// requires ?id=1, ?start_time, ?end_time as parameters. Additional optional parameters are ?title, ?notes, ?location, ?repeats=,
        /// ?repeat_count, ?repeat_end_time, ?author_mood, ?embed_url, ?video_url and ?image_url
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.CalendarEvent MakeRequest( Requests.Calendar.CreateEvent request )
        {
            // This is the calendar.createEvent endpoint, distinct from event.create below,
            // although both return CalendarEvent.
            return MakeRequest<Responses.CalendarEvent>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Get Events
        /// <summary>
        /// uses --url /api/1/calendar.getEvents --get --auth
        /// requires ?id parameter, and returns all events an no calendar
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.EventsForCalendars MakeRequest( Requests.Calendar.GetEvents request )
        {
            // The id of the calendar comes from the request's parameters.
            return MakeRequest<Responses.EventsForCalendars>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Get Info
        /// <summary>
        /// uses --url /api/1/calendar.getInfo --post --auth
        /// retuns all your calendars
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.Calendars MakeRequest( Requests.Calendar.GetInfo request )
        {
            // This returns all calendars of the current user.
            return MakeRequest<Responses.Calendars>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region Event
        #region Create Event
        /// <summary>
        /// uses --url /api/1/event.create --post --auth
        /// requires ?calendars ?title ?start_time ?end_time as parameters.
        /// Additional optional parameters are:
        ///  - description, location;
        ///  - repeats: 0 No, 1 Yes. If this is 1, then repeat_count and repeat_end_time must be included;
        ///  - embed_url, video_url, image_url and mood respectively be the URL to the embedable object, and
        ///    to the actual video or image. The mood parameter determines the background of the event, can be
        ///    bingo (1), confused (2), cool (3), sad (4), smile (5) or done (6).
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.CalendarEvent MakeRequest( Requests.Event.Create request )
        {
            // If repeats is 1, repeat_count and repeat_end_time must also be set.
            return MakeRequest<Responses.CalendarEvent>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Delete Event
        /// <summary>
        /// uses --url /api/1/event.delete --post --auth
        /// requires ?id=1 as query string parameters, where one is the id of the event to delete.<br/>
        /// To delete multiple events, then send array e.g.
        /// file.php?output=json&method=event.delete&id[]=54295&id[]=54296
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.CalendarEvent MakeRequest( Requests.Event.Delete request )
        {
            // A deletion still parses the reply as a CalendarEvent.
            return MakeRequest<Responses.CalendarEvent>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Update
        /// <summary>
        /// uses --url /api/1/event.update --post --auth
        /// requires at least one field be sent in, in additional to the ?id=1234 which must always
        /// be present. Required field additions have the same name as the text in the std_out argument.
        /// 
        /// title, start_time, end_time, image_url, embed_url, video_url, mood, extra_fields<br/>
        /// <br/>
        /// send ?mood=0 to clear out the current setting and reset to default.<br/>
        /// ?extra_fields takes a serialized array, must be sent in header as eg.
        /// $.post(FroggerAPI, array( "method" => "event.update", "output" => "json","id" => 111, "extra_fields" => array(
        ///  array("name" => "Approved", "value" => "No"),
        /// array("name" => "A Number", "value" => "123")),
        /// authParameters...
        /// </summary>
        /// <returns></returns>
        public Responses.CalendarEvent MakeRequest( Requests.Event.Update request )
        {
            // The id plus at least one field must be present. Sending mood=0 resets the mood to
            // the default.
            return MakeRequest<Responses.CalendarEvent>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region Extra Fields
        #region Get
        /// <summary>
        /// uses --url /api/1/extraFields.get --get --auth
        /// takes ?itemId= required parameter and ?itemType= optional parameter.
        /// Currently supported types are Calendar, Resource and DirectoryEntry.
        /// If no itemType is specified DirectoryEntry (user) is assumed.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.String MakeRequest( Requests.ExtraFields.Get request )
        {
            // When no itemType is given, the server assumes DirectoryEntry.
            return MakeRequest<Responses.String>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #region Set
        /// <summary>
        /// uses --url /api/1/extraFields.set --post --auth
        /// takes ?itemId= required parameter and ?itemType= and ?extraField= arrays.
        /// Currently supported types are Calendar, Resource and DirectoryEntry.
        /// If no itemType is specified DirectoryEntry (user) is assumed.
        /// ?extraField contains array of additional fields with the following structure:
        /// "[{\"name\":\"Course\"}, {\"value\":\"1112\"}].
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Responses.String MakeRequest( Requests.ExtraFields.Set request )
        {
            // extraField values must be serialized JSON arrays of name and value objects.
            return MakeRequest<Responses.String>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #region Mis Sync
        #region Put Remote Exception
        /// <summary>
        /// uses --url /api/1/misSync.putRemoteException --post --auth
        /// takes ?data= and optional http code and message parameters.
        /// Runs regardless of any other settings. Returns either true or false.
        /// If error data contains a string of html, then an email is sent to report an exception from an MIS Updater,
        /// with the http code and http message if any.
        /// </summary>
        /// <returns></returns>
        public Responses.Bool MakeRequest( Requests.MisSync.PutRemoteException request )
        {
            // The reply is a Bool response reporting whether the exception was accepted.
            return MakeRequest<Responses.Bool>( request.HttpMethod,
                request.FrogMethod, request.GenerateParameters() );
        }
        #endregion
        #endregion
        #endregion
        #region OAuth[1][2]LoginURL
        /// <summary>
        /// Builds a login URL from the given query pairs. Values are RFC 3986 encoded; keys are
        /// appended as given.
        /// </summary>
        public string GetOAuthLoginUrl( Dictionary<string, string> getParameters )
        {
            // Every pair adds a trailing '&', so with pairs a=1 and b=2 the suffix is "?a=1&b=2&".
            // With no pairs it ends in a bare "?".
            string postfix = @"/app/oauthlogin?";
            // your token is this url encoded param = value
            foreach ( string param in getParameters.Keys )
            {
                // Dictionary order decides the order of parameters in the URL.
                postfix += String.Format( @"{0}={1}&", param,
                    getParameters[ param ].EncodeRfc3986() );
            }
            // BaseUrl is joined by plain string concatenation. A trailing slash on BaseUrl gives a
            // double slash.
            return GetOAuthLoginUrl( new Uri( BaseUrl + postfix ) );
        }
        #endregion
        #region ValidateOAuth
        /// <summary>
        /// Sends a request to whoAmI to determine the validty of the OAuth token
        /// </summary>
        /// <returns></returns>
        public override LanroMex.Api.Response.ResponseStatus ValidateOAuth()
        {
            //just try a whoami request to determine the validity of the token
            Requests.Auth.WhoAmI request = new Requests.Auth.WhoAmI();
            // A failed call is reported through the response status rather than thrown, as far as
            // the returned Status shows.
            Responses.User whoAmI = MakeRequest( request );
            // Only the status is used. The user data in the response is discarded.
            return whoAmI.Status;
        }
        #endregion
        #region CheckMinimumRequiredOAuth
        /// <summary>
        /// Checks that the current user has the required roles to perform the script.
        /// </summary>
        /// <param name="requiredRoles">List of required roles by name</param>
        private void CheckRoles( string[] requiredRoles )
        {
            //get the current users roles
            Requests.Auth.GetRoles roleRequest = new Requests.Auth.GetRoles();
            // This makes one server round trip per check, with no caching.
            Responses.Roles roleResponse = this.MakeRequest( roleRequest );
            // Roles are only compared when the status code is 0. Any other status throws, since the
            // roles could not be checked.
            if ( roleResponse.Status.Code == 0 )
            {
                //got roles so compare to the required roles
                List<Response.Objects.Role> roles = roleResponse.Data.ToList();
                // Missing roles are collected so that a single exception names all of them.
                string missingRolesError = string.Empty;
                // An empty requiredRoles array always passes.
                foreach ( string role in requiredRoles )
                {
                    // Reset for each required role.
                    bool roleFound = false;
                    //try and find the role the user is required to have
                    foreach ( Response.Objects.Role userRole in roles )
                    {
                        // Names are compared with == on strings, which is an ordinal,
                        // case-sensitive match.
                        if ( userRole.Name == role )
                        {
                            // One match is enough, so duplicates in the user's roles do not
                            // matter.
                            roleFound = true;
                            // Stops scanning once the role is found.
                            break;
                        }
                    }
                    //if the role is not found, add an error to the error list
                    if ( !roleFound )
                    {
                        // Each missing role becomes one line ending in CRLF.
                        missingRolesError += string.Format( "Missing role '{0}'.{1}", role, "\r\n" );
                    }
                }
                //if any missing roles were found then raise an exception
                if ( missingRolesError != string.Empty )
                {
                    // A plain Exception is thrown, so callers cannot catch role failures by a
                    // specific exception type.
                    throw new Exception( missingRolesError );
                }
            }
            else
            {
                throw new Exception( roleResponse.Status.Message );
            }
        }
        #endregion
    }
}
