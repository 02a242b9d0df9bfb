/*
 * Accumulates parsed response items: each LoadXml call builds a new T from one node and appends
 * it, and nothing ever clears the list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace LanroMex.Api.Response.Objects
{
    public abstract class Collection<T> : Base where T : Base, new()
    {
        private List<T> items;

        protected Collection()
        {
            items = new List<T>();
        }

        public int Count
        {
            get { return items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public override void LoadXml(XmlNode xmlNode)
        {
            var o = new T();
            o.LoadXml(xmlNode);
            items.Add(o);
        }

        public List<T> ToList()
        {
            // Hands out the internal list itself, so changes a caller makes show up here.
            return items;
        }
    }
}
