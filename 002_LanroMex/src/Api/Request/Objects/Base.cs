/*
 * Fills a request object's properties from a string dictionary by reflection. Only public
 * properties carrying ParameterAttribute are touched. Each one is looked up, split on commas when
 * it is a List<T>, converted with the ParseString extension and assigned. Keys that are absent or
 * hold an empty string leave the property unchanged.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Exceptions;

namespace LanroMex.Api.Request.Objects
{
    public abstract class Base
    {
        public void LoadDictionary(Dictionary<string, string> parameters)
        {
            Type type = this.GetType();

            foreach (PropertyInfo property in type.GetProperties())
            {
                object[] custom = property.GetCustomAttributes(typeof(ParameterAttribute), true);

                if (custom.Length > 0)
                {
                    ParameterAttribute attribute = (ParameterAttribute)custom[0];

                    // The key is the C# property name, such as "UserId", not the attribute's Name,
                    // such as "user_id".
                    if (parameters.ContainsKey(property.Name))
                    {
                        string stringValue = parameters[property.Name];
                        
                        // Empty strings are skipped before any Required check, so a required
                        // property can stay unset here without an error.
                        if (!string.IsNullOrEmpty(stringValue))
                        {
                            object value = null;

                            Type propertyType = property.PropertyType;

                            if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(List<>))
                            {
                                Type itemType = property.PropertyType.GetGenericArguments()[0];

                                Type listType = typeof(List<>);
                                Type constructedListType = listType.MakeGenericType(itemType);
                                IList list = (IList)constructedListType.GetConstructor(Type.EmptyTypes).Invoke(null);

                                // Example: "3,7,9" adds three items, each passed through
                                // ParseString; the list itself is never null, so the Required
                                // branch below never fires for lists.
                                foreach (string item in stringValue.Split(','))
                                {
                                    list.Add(item.ParseString(itemType));
                                }

                                value = list;
                            }
                            else
                            {
                                value = stringValue.ParseString(propertyType);
                            }
                            

                            // Only a null result from ParseString reaches the Required check; on
                            // an optional property it leaves the value unchanged.
                            if (value != null)
                            {
                                property.SetValue(this, value, null);
                            }
                            else if (attribute.Required)
                            {
                                throw new RequiredPropertyException("Parameter '" + property.Name + "' is required.");
                            }
                        }
                    }
                }
            }
        }
    }
}
