/*
 * Marks a property for the request mapping code: Name is the key written when parameters are
 * generated, and Required makes that code throw RequiredPropertyException when no value can be
 * produced.
 */
using System;

namespace LanroMex.Api.Request.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ParameterAttribute : Attribute
    {
        private string name;
        private bool required;

        public ParameterAttribute(string name)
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

        /// <summary>
        /// Set only as a named argument, as in [Parameter("id", Required = true)], and false when
        /// omitted.
        /// </summary>
        public bool Required
        {
            get
            {
                return required;
            }
            set
            {
                this.required = value;
            }
        }
    }
}
