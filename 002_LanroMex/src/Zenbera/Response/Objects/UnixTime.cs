/*
 * Reads a node's own content as an int timestamp.
 */
using LanroMex.Api.Response.Attributes;

namespace LanroMex.Zenbera.Response.Objects
{
	public class UnixTime : Api.Response.Objects.Base
	{
		[Node]
		public int TimeStamp { get; set; }
	}
}
