using LanroMex.Api.Request.Attributes;

namespace LanroMex.Zenbera.Request.Objects.WebFiles.File
{
    /// <summary>
    /// Request data for updating an existing web file.
    /// </summary>
    public class Update : Api.Request.Objects.Base
    {
        public Update()
        {
            // File starts as an empty object rather than null, so callers can set its members
            // straight away.
            this.File = new Zenbera.Request.Objects.File();
        }

        /// <summary>
        /// File ID of the file to updaate.
        /// </summary>
        [Parameter("id")]
        public int Id { get; set; }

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
        /// The previous modified date of the file.
        /// </summary>
        [Parameter("previous_modified_date", Required = true)]
        public string PreviousModifiedDate { get; set; }

        /// <summary>
        /// Whether to overwrite the image even if the remote version has a more recent modified date.
        /// </summary>
        [Parameter("overwrite", Required = true)]
        public bool Overwrite { get; set; }

        /// <summary>
        /// File.
        /// </summary>
        [Parameter("file")]
        public Zenbera.Request.Objects.File File { get; set; }
    }
}
