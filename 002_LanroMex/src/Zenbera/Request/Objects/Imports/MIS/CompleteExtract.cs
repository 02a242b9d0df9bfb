/*
 * Completion report for an extract. All three values are required strings, so each must be
 * non-null, though an empty string still passes.
 */
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Imports.MIS
{
    public class CompleteExtract : Base
    {
        public CompleteExtract()
        {
        }

        [Parameter("extract_uuid", Required = true)]
        public string ExtractUuid
        {
            get;
            set;
        }

        /// <summary>
        /// Success is a string, so the caller chooses its textual form.
        /// </summary>
        [Parameter("success", Required = true)]
        public string Success
        {
            get;
            set;
        }

        [Parameter("message", Required = true)]
        public string Message
        {
            get;
            set;
        }
    }
}
