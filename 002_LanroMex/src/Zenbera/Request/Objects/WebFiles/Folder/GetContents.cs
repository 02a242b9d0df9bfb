using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Enums;

namespace LanroMex.Zenbera.Request.Objects.WebFiles.Folder
{
    /// <summary>
    /// Lists what a single folder holds; FolderId is required and Details limits the file fields
    /// returned.
    /// </summary>
    public class GetContents : Api.Request.Objects.Base
    {
        public GetContents()
        {
            // Details exists from construction and is filled in place, since its setter is
            // private.
            Details = new List<FileDetails>();
        }

        /// <summary>
        /// Folder to retrieve contents of.
        /// </summary>
        [Parameter("id", Required = true)]
        public int FolderId { get; set; }

        /// <summary>
        /// File details to return.
        /// </summary>
        [Parameter("details")]
        public List<FileDetails> Details { get; private set; }
    }
}
