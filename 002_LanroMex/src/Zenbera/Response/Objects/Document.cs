/*
 * Maps one document element onto string properties, including its dates, view count and status, so
 * no parsing or validation of those values happens here.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
    public class Document : Api.Response.Objects.Base
    {
        [Node("uuid")]
        public string Uuid { get; set; }

        [Node("user_uuid")]
        public string UserUuid { get; set; }

        [Node("filename")]
        public string Filename { get; set; }

        [Node("external_id")]
        public string ExternalId { get; set; }

        /// <summary>
        /// The external creation date is kept as raw text, in whatever format the node holds.
        /// </summary>
        [Node("external_created_date")]
        public string ExternalCreatedDate { get; set; }

        [Node("category_uuid")]
        public string CategoryUuid { get; set; }

        [Node("last_updated")]
        public string LastUpdated { get; set; }

        [Node("last_viewed")]
        public string LastViewed { get; set; }

        /// <summary>
        /// The view count is kept as text and must be converted before any arithmetic.
        /// </summary>
        [Node("view_count")]
        public string ViewCount { get; set; }

        [Node("description")]
        public string Description { get; set; }

        [Node("download_path")]
        public string DownloadPath { get; set; }

        [Node("status")]
        public string Status { get; set; }

        [Node("type")]
        public string Type { get; set; }
    }
}
