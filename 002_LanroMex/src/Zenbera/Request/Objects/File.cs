/*
 * Holds a file's MIME type and path; neither property is marked, so the reflection mapping ignores
 * both.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects
{
    public class File : Base
    {
        public string Mime
        {
            get;
            set;
        }

        public string Path
        {
            get;
            set;
        }
    }
}
