/*
 * Request wrapper that holds a typed request object in Data and turns it into outgoing parameters
 * by reflection. GenerateParameters reads every public property of Data that has
 * ParameterAttribute and writes it under the attribute's Name. It leaves out values it treats as
 * unset: null strings, zero ints, null or empty lists and nullables without a value.
 * LoadDictionary works the other way, replacing Data with a fresh object filled from a dictionary.
 * Subclasses supply HttpMethod and FrogMethod.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using LanroMex.OAuth;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Exceptions;

namespace LanroMex.Api.Request.Requests
{
    public abstract class Base<T> : IBase where T : Objects.Base, new()
    {
        #region Constructor
        /// <summary>
        /// Data starts as a default T, so callers can set its properties right after construction.
        /// </summary>
        protected Base()
        {
            this.Data = new T();
        }
        #endregion

        #region Public abstract properties
        public abstract HttpMethod HttpMethod { get; }
        public abstract string FrogMethod { get; }
        #endregion

        #region Public properties
        public T Data { get; set; }
        #endregion
   
        #region Public methods
        public virtual Parameters GenerateParameters()
        {
            Parameters parameters = new Parameters();

            // The runtime type of Data is used, so a subclass assigned to Data contributes its
            // extra properties too.
            Type type = Data.GetType();

            foreach (PropertyInfo property in type.GetProperties())
            {
                object[] custom = property.GetCustomAttributes(typeof(ParameterAttribute), true);

                if (custom.Length > 0)
                {
                    ParameterAttribute attribute = (ParameterAttribute)custom[0];

                    Parameter parameter = null;

                    object value = property.GetValue(Data, null);

                    Type propertyType = property.PropertyType;

                    if (propertyType == typeof(string))
                    {
                        if (value != null)
                        {
                            parameter = new Parameter(attribute.Name, value.ToString());
                        }
                    }
                    else if (propertyType == typeof(int))
                    {
                        // Zero counts as unset: a required int left at 0, like UserId on a new
                        // Friends.Add, throws below.
                        if (value != null && ((int)value) != default(int))
                        {
                            parameter = new Parameter(attribute.Name, ((int)value).ToString(CultureInfo.InvariantCulture));
                        }
                    }
                    else if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        IList items = (IList)value;

                        if (items != null && items.Count > 0)
                        {
                            parameter = new Parameter(attribute.Name, GetCsvString(items));
                        }
                    }
                    else if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        if (value != null)
                        {
                            parameter = new Parameter(attribute.Name, value.ToString());
                        }
                    }
                    else
                    {
                        // Every other type, such as bool, Guid or an enum, is sent through
                        // ToString() with no unset check, so false becomes "False".
                        parameter = new Parameter(attribute.Name, value.ToString());
                    }

                    if (parameter != null)
                    {
                        parameters.AddParameter(parameter);
                    }
                    else if (attribute.Required)
                    {
                        // The message names the C# property, not the parameter key.
                        throw new RequiredPropertyException("Parameter '" + property.Name + "' is required.");
                    }
                }
            }

            return parameters;
        }

        public void LoadDictionary(Dictionary<string, string> parameters)
        {
            // Replacing Data first means no values from an earlier load or assignment survive.
            this.Data = new T();
            Data.LoadDictionary(parameters);
        }
        #endregion

        #region Protected methods
        protected string GetCsvString(IList list)
        {
            string csv = string.Empty;

            foreach (object value in list)
            {
                // Each item is lowercased with the invariant culture and followed by a comma, and
                // TrimEnd strips the trailing one, so Foo and Bar give "foo,bar" and an empty list
                // gives an empty string.
                csv += value.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            return csv.TrimEnd(',');
        }
        #endregion
    }
}
