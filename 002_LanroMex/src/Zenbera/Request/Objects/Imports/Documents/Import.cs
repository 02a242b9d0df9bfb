/*
 * Import request holding a Document and a File, both required and created in the constructor so
 * that neither starts null.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Imports.Documents
{
    public class Import : Base
    {
        public Import()
        {
            this.Document = new Document();
            this.File = new File();
        }

        /// <summary>
        /// Both properties fall to the ToString() branch of GenerateParameters.
        /// </summary>
        [Parameter("document", Required = true)]
        public Document Document
        {
            get;
            set;
        }

        [Parameter("file", Required = true)]
        public File File
        {
            get;
            set;
        }
    }
}
