/*
 * File upload request carrying a file type, an extract id and a File. All three are required, and
 * the File is created up front so it never starts null.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Imports.MIS
{
    public class PostFastFile : Base
    {
        public PostFastFile()
        {
            this.File = new File();
        }

        [Parameter("file_type", Required = true)]
        public string FileType
        {
            get;
            set;
        }

        [Parameter("extract_uuid", Required = true)]
        public string ExtractUuid
        {
            get;
            set;
        }

        [Parameter("files[]", Required = true)]
        public File File
        {
            get;
            set;
        }
    }
}
