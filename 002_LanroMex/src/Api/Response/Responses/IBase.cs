/*
 * Response contract: a settable status, a string parameter dictionary, and loading its contents
 * from an XmlDocument.
 */
using System.Collections.Generic;
using System.Xml;

namespace LanroMex.Api.Response.Responses
{
    public interface IBase
    {
        ResponseStatus Status { get; set; }
        Dictionary<string, string> Parameters { get; }

        void LoadXml(XmlDocument xmlDocument);
    }
}
