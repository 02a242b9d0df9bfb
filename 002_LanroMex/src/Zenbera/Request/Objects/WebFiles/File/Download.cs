/*
 * Holds one file id for a download request, bound to the id parameter by its attribute.
 */
using LanroMex.Api.Request.Attributes;

namespace LanroMex.Zenbera.Request.Objects.WebFiles.File
{
    public class Download : Api.Request.Objects.Base
    {
        /// <summary>
        /// File Id
        /// </summary>
        [Parameter("id")]
        public int Id { get; set; }
    }
}
