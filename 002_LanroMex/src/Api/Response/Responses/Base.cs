/*
 * Parses a whole response document into Status, Parameters and a typed Data object, searching
 * anywhere in the document for the status, params and data elements.
 */
using System.Xml;
using System.Collections.Generic;
using LanroMex.Api.Response.Attributes;
using LanroMex.Api.Response.Exceptions;
using LanroMex.Api.Response.Objects;
using LanroMex.Api.Error;

namespace LanroMex.Api.Response.Responses
{
    public abstract class Base<T> : IBase where T : Objects.Base, new()
    {
        private string originalResponse;

        public ResponseStatus Status { get; set; }
        public Dictionary<string, string> Parameters { get; private set; }
        public T Data { get; set; }

        public void LoadXml(XmlDocument xmlDocument)
        {
            originalResponse = xmlDocument.OuterXml;
            Status = new ResponseStatus(xmlDocument.SelectSingleNode("//status"));
            Parameters = new Dictionary<string, string>();

            // Each params child becomes one entry keyed by its element name; a repeated name makes
            // Dictionary.Add throw.
            foreach (XmlNode xmlNode in xmlDocument.SelectSingleNode("//params").ChildNodes)
            {
                Parameters.Add(xmlNode.Name, xmlNode.InnerText);
            }

            XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//data");

            // Data is rebuilt only when the first data element has children; otherwise it keeps
            // its previous value, which is null on a new object.
            if (xmlNodeList != null && xmlNodeList.Count != 0 && xmlNodeList[0].HasChildNodes)
            {
                this.Data = new T();

                // All data elements load into the same object, so a later one overwrites
                // properties an earlier one set.
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    Data.LoadXml(xmlNode);
                }
            }
        }
    }
}
