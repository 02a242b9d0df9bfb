using LanroMex.Api.Request.Attributes;

namespace LanroMex.Zenbera.Request.Objects.WebFiles.File
{
    /// <summary>
    /// Request data for creating a web file inside the folder given by FolderId.
    /// </summary>
    public class Create : Api.Request.Objects.Base
    {
        public Create()
        {
            // File starts as an empty object rather than null, so callers can set its members
            // straight away.
            this.File = new Zenbera.Request.Objects.File();
        }

        /// <summary>
        /// Folder to create this file within.
        /// </summary>
        [Parameter("folder_id")]
        public int FolderId { get; set; }

        /// <summary>
        /// File name.
        /// </summary>
        [Parameter("name")]
        public string Name { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [Parameter("description")]
        public string Description { get; set; }

        /// <summary>
        /// File.
        /// </summary>
        [Parameter("file")]
        public Zenbera.Request.Objects.File File { get; set; }
    }
}
