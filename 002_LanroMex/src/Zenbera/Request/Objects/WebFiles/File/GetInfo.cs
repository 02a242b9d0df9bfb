using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Enums;

namespace LanroMex.Zenbera.Request.Objects.WebFiles.File
{
    /// <summary>
    /// Asks for information on one or more files; FileIds is required and Details picks which
    /// fields come back per file.
    /// </summary>
    public class GetInfo : Api.Request.Objects.Base
    {
        public GetInfo()
        {
            // Both lists exist from construction, and their private setters mean callers add to
            // them in place.
            FileIds = new List<int>();
            Details = new List<FileDetails>();
        }

        /// <summary>
        /// File IDs to find.
        /// </summary>
        [Parameter("id", Required = true)]
        public List<int> FileIds { get; private set; }

        /// <summary>
        /// Determine the detail to return per file.
        /// </summary>
        [Parameter("details")]
        public List<FileDetails> Details { get; private set; }
    }
}
