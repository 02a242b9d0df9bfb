using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;

namespace LanroMex.Zenbera.Request.Objects.Users
{
    /// <summary>
    /// Request data for users.getParents, one entry in ChildIds per child to look up.
    /// </summary>
    public class GetParents : Api.Request.Objects.Base
    {
        public GetParents()
        {
            // The list is created here and has a private setter, so callers add IDs to it rather
            // than replace it.
            ChildIds = new List<int>();
        }

        /// <summary>
        /// Child IDs to search for. You can specify userId for all users with '-1' or groupId to a child id with '-2'.
        /// </summary>
        [Parameter("id", Required = true)]
        public List<int> ChildIds { get; private set; }
    }
}
