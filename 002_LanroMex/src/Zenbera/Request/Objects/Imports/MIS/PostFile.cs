/*
 * Holds one required File under the key "files[]", created in the constructor so it starts
 * non-null.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Imports.MIS
{
    public class PostFile : Base
    {
        public PostFile()
        {
            this.File = new File();
        }

        [Parameter("files[]", Required = true)]
        public File File
        {
            get;
            set;
        }
    }
}
