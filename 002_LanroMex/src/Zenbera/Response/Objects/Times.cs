/*
 * Maps the start and end nodes, reading both as plain ints.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
	public class Times : Api.Response.Objects.Base
	{
		[Node("start")]
		public int Start { get; set; }

		[Node("end")]
		public int End { get; set; }
	}
}
