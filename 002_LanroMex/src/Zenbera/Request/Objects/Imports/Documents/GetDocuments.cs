/*
 * Document listing request in which every parameter is optional. user_uuid is sent when non-null,
 * user_id, limit and offset when non-zero, and category as a lowercased comma-separated list when
 * it has items.
 */
using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Imports.Documents
{
    public class GetDocuments : Base
    {
        public GetDocuments()
        {
            Categories = new List<string>();
        }

        [Parameter("user_uuid")]
        public string UserUuid
        {
            get;
            set;
        }

        [Parameter("user_id")]
        public int UserId
        {
            get;
            set;
        }

        [Parameter("category")]
        public List<string> Categories
        {
            get;
            private set;
        }

        [Parameter("limit")]
        public int Limit
        {
            get;
            set;
        }

        /// <summary>
        /// An offset of 0 is left out, the same as not setting it.
        /// </summary>
        [Parameter("offset")]
        public int Offset
        {
            get;
            set;
        }
    }
}
