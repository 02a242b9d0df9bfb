using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Enums;

namespace LanroMex.Zenbera.Request.Objects.WebFiles.Folder
{
    /// <summary>
    /// Request data for folder information; FolderIds is optional, unlike FolderId in GetContents.
    /// </summary>
    public class GetInfo : Api.Request.Objects.Base
    {
        public GetInfo()
        {
            // Both lists exist from construction and are filled in place through their private
            // setters.
            FolderIds = new List<int>();
            Details = new List<FileDetails>();
        }

        /// <summary>
        /// Contains IDs or identifier (for 'user' and 'sharedWithMe').
        /// The identifier needs to be listed in this field
        /// ("id": ["user"]), but any other way the field is used is ignored;
        /// you should supply id in this case, otherwise the request will return
        /// 'odd results'.
        /// Where 'id' or 'user' are used, section information and shared data
        /// will not be returned.
        /// The root folder can be listed with an ID of 0, if an ID isn't supplied.
        /// </summary>
        [Parameter("id", Required = false)]
        public List<int> FolderIds { get; private set; }

        /// <summary>
        /// ID of user to find file IDs for.
        /// </summary>
        [Parameter("user_id")]
        public int UserId { get; set; }

        /// <summary>
        /// Determine the detail to return per file.
        /// </summary>
        [Parameter("details")]
        public List<FileDetails> Details { get; private set; }
    }
}
