/*
 * Children lookup for a list of parent ids sent under the required "id" key; an empty list makes
 * GenerateParameters throw.
 */
using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects.Users
{
	public class GetChildren : Base
    {
        public GetChildren()
        {
            ParentIds = new List<int>();
        }

        [Parameter("id", Required = true)]
        public List<int> ParentIds
        {
            get;
            private set;
        }
    }
}
