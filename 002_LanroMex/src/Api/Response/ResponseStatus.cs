/*
 * Holds a response's numeric code and message. The XmlNode constructor reads the code and message
 * child elements and parses the code as an invariant-culture integer, so <code>42</code> gives
 * Code 42.
 */
using System.Xml;
using LanroMex.Api.Response.Attributes;
using System.Globalization;

namespace LanroMex.Api.Response
{
    public class ResponseStatus
    {
        public ResponseStatus(XmlNode xmlNode)
            : this(int.Parse(xmlNode["code"].InnerText, CultureInfo.InvariantCulture), xmlNode["message"].InnerText)
        {
        }

        public ResponseStatus(int code, string message)
        {
            this.Code = code;
            this.Message = message;
        }

        public int Code
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }
    }
}
