/*
 * Marks a response property for XML loading; Name picks the child element, and with no name the
 * node's own text is read.
 */
using System;

namespace LanroMex.Api.Response.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NodeAttribute : Attribute
    {
        private string name;

        public NodeAttribute()
        {
        }

        public NodeAttribute(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }
    }
}
