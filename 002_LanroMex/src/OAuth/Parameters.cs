/*
 * Keeps a collection of Parameter objects keyed by name and renders it as a query string, a header
 * value or a multipart body. Names are unique: AddParameter uses Dictionary.Add, so a repeated
 * name throws, and AddParameters and Parse inherit that rule. EncodeRfc3986 rewrites values in
 * place, so callers encode once before rendering. Clone lets a copy be encoded for signing without
 * encoding the originals. A FileParameter switches post output to multipart, and query strings
 * leave file parameters out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace LanroMex.OAuth
{
    public class Parameters
    {
        private Dictionary<string, Parameter> parameters;

        public Parameters()
        {
            parameters = new Dictionary<string, Parameter>();
        }

        /// <summary>
        /// True once any value's exact type is FileParameter; since the test is GetType equality,
        /// subclasses do not count.
        /// </summary>
        public bool RequiresMultiPartEncoding
        {
            get
            {
                foreach (var p in parameters.Values)
                {
                    if (p.GetType() == typeof(FileParameter))
                        return true;
                }

                return false;
            }
        }

        public int Count
        {
            get { return parameters.Count; }
        }

        public string[] Names
        {
            get{return parameters.Keys.ToArray();}
        }

        public Parameter this[string name]
        {
            get{return parameters[name];}
        }

        /// <summary>
        /// Strips leading '?' characters and splits on '&amp;'. Pieces without '=' are dropped, and
        /// only the first '=' divides a piece, so "a=b=c" gives a with the value "b=c". Values are
        /// kept undecoded. An empty string gives an empty set.
        /// </summary>
        public static Parameters Parse(string queryString)
        {
            var p = new Parameters();
            if (queryString.Length > 0)
            {
                var parameters = queryString.TrimStart('?').Split('&'); // Strip if we have a ?
                foreach (var parm in parameters)
                {
                    if (parm.Contains('='))
                    {
                        var parts = parm.Split(new[] { '=' }, 2); // Split the parameters up into name=value pairs
                        p.AddParameter(new Parameter(parts[0], parts[1]));
                    }
                }
            }

            return p;
        }

        public void AddParameter(Parameter parameter)
        {
            // Dictionary.Add throws ArgumentException when the name is already present.
            parameters.Add(parameter.Name, parameter);
        }

        public void AddParameters(Parameters parameters)
        {
            // foreach compiles through the public GetEnumerator below by pattern, since Parameters
            // implements no enumerable interface.
            foreach (Parameter p in parameters)
            {
                AddParameter(p);
            }
        }

        public IEnumerator<Parameter> GetEnumerator()
        {
            return parameters.Values.GetEnumerator();
        }

        public bool Has(string name)
        {
            return parameters.ContainsKey(name);
        }

        public void EncodeRfc3986()
        {
            // Setting Value on each Parameter object leaves the dictionary itself unchanged, so
            // iterating Keys while doing so is allowed. A second call encodes the already encoded
            // text again.
            foreach (var p in parameters.Keys)
            {
                parameters[p].Value = parameters[p].Value.EncodeRfc3986();
            }
        }

        public string CreateQueryString()
        {
            return CreateQueryString(false);
        }

        /// <summary>
        /// Sorting is by name only; unsorted output follows dictionary enumeration order, which
        /// Dictionary does not specify.
        /// </summary>
        public string CreateQueryString(bool sorted)
        {
            var list = parameters.Values.ToList();
            if (sorted)
                list.Sort(new ParameterComparer());

            return CreateQueryString(list, '&', String.Empty);
        }

        /// <summary>
        /// Used in writing oauth 1.0 headers.
        /// </summary>
        public string CreateQueryString(char separator, string valueWrapper)
        {
            // Never sorted; with ',' and a '"' wrapper the result reads a="1",b="2".
            return CreateQueryString(parameters.Values.ToList(), separator, valueWrapper);
        }
        
        public byte[] GetMultiPartFormData(string boundary)
        {
            var ms = new MemoryStream();
            GetMultiPartFormData(boundary, ms);
            return ms.ToArray();
        }

        /// <summary>
        /// Each part opens with --boundary and a Content-Disposition line. File parts add the Value
        /// as filename, a Content-Type and the raw bytes from GetData. Other parts write Value
        /// unencoded, or nothing when it is null. Every part ends in CRLF, and --boundary-- closes
        /// the body.
        /// </summary>
        public void GetMultiPartFormData(string boundary, Stream stream)
        {
            foreach (var parmName in Names)
            {
                if (parameters[parmName].GetType() == typeof (FileParameter))
                {
                    var fp = (FileParameter)parameters[parmName];
                    stream.WriteString(String.Format(CultureInfo.InvariantCulture,
                        "--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\";\r\nContent-Type: {3}\r\n\r\n",
                        boundary,
                        fp.Name,
                        fp.Value,
                        fp.ContentType));
                    stream.WriteBytes(fp.GetData());
                }
                else
                {
                    var param = parameters[parmName];
                    stream.WriteString(String.Format(CultureInfo.InvariantCulture,
                        "--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n",
                        boundary,
                        param.Name));
                    if (param.Value != null)
                        stream.WriteString(param.Value);
                }

                stream.WriteString("\r\n");
            }

            stream.WriteString(String.Format(CultureInfo.InvariantCulture, "--{0}--\r\n", boundary));
        }

        public void WriteToPostStream(string boundary, Stream postStream)
        {
            // Form output is the unsorted query string of the current values, so any encoding must
            // already have been applied.
            if (RequiresMultiPartEncoding)
            {
                GetMultiPartFormData(boundary, postStream);
            }
            else
            {
                var postString = CreateQueryString();
                postStream.WriteString(postString);
            }
        }

        /// <summary>
        /// Fills a new dictionary with each Parameter's own Clone; Provider encodes these copies
        /// for the signature base string.
        /// </summary>
        public Parameters Clone()
        {
            var p = new Parameters();
            foreach (var key in parameters.Keys)
            {
                p.parameters.Add(key, parameters[key].Clone());
            }
            return p;
        }

        /// <summary>
        /// Each non-file pair becomes name=wrapper+value+wrapper followed by the separator, and
        /// TrimEnd removes the trailing separator. For example a=1 and b=2 with '&amp;' give
        /// a=1&amp;b=2, and an empty list gives an empty string.
        /// </summary>
        protected static string CreateQueryString(List<Parameter> parameters, char separator, string valueWrapper)
        {
            var sb = new StringBuilder();

            foreach (var p in parameters)
            {
                if (p.GetType() != typeof (FileParameter))
                {
                    sb.Append(p.Name);
                    sb.Append('=');
                    sb.Append(valueWrapper);
                    sb.Append(p.Value);
                    sb.Append(valueWrapper);
                    sb.Append(separator);
                }
            }

            return sb.ToString().TrimEnd(separator);
        }
    }
}
