/*
 * Fills a response object's properties from an XML node by reflection. Each public property with
 * NodeAttribute reads either the named child element or, when the attribute has no name, the
 * node's own text. A property whose named child is missing is left untouched. Collection-derived
 * properties, List<T> properties and nested Base objects are built recursively from matching child
 * elements. Everything else is converted with the ParseString extension.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Collections;
using LanroMex.Api.Response.Attributes;
using System.Collections.Generic;

namespace LanroMex.Api.Response.Objects
{
    public abstract class Base
    {
        public virtual void LoadXml(XmlNode xmlNode)
        {
            Type type = this.GetType();

            foreach (PropertyInfo property in type.GetProperties())
            {
                object[] custom = property.GetCustomAttributes(typeof(NodeAttribute), true);

                if (custom.Length > 0)
                {
                    NodeAttribute attribute = (NodeAttribute)custom[0];

                    string name = attribute.Name;

                    // xmlNode[name] returns the first child element with that name, or null when
                    // there is none.
                    if (name == null || xmlNode[name] != null)
                    {
                        string value = null;

                        if (name == null)
                        {
                            value = xmlNode.InnerText;
                        }
                        else
                        {
                            value = xmlNode[name].InnerText;
                        }

                        object val = null;

                        Type propertyType = property.PropertyType;

                        // The base type is checked, so this matches classes deriving from
                        // Collection<>, and the cast requires them to be Base subclasses as well.
                        if (propertyType.BaseType.IsGenericType && propertyType.BaseType.GetGenericTypeDefinition() == typeof(Collection<>))
                        {
                            Base collection = (Base)propertyType.GetConstructor(Type.EmptyTypes).Invoke(null);
                            
                            // SelectNodes(name) finds every child element with that name, so three
                            // sibling elements call the collection's LoadXml three times, once per
                            // element.
                            foreach (XmlNode node in xmlNode.SelectNodes(name))
                            {
                                collection.LoadXml(node);
                            }

                            val = collection;
                        }
                        else if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(List<>))
                        {
                            Type itemType = propertyType.GetGenericArguments()[0];

                            Type listType = typeof(List<>);
                            Type constructedListType = listType.MakeGenericType(itemType);
                            IList list = (IList)constructedListType.GetConstructor(Type.EmptyTypes).Invoke(null);

                            // Each matching element's text becomes one list item, so two <id>
                            // children give a two-item list.
                            foreach (XmlNode node in xmlNode.SelectNodes(name))
                            {
                                list.Add(node.InnerText.ParseString(itemType));
                            }

                            val = list;
                        }
                        else if (propertyType.IsSubclassOf(typeof(Base)))
                        {
                            //Get constructor with no parameters.
                            ConstructorInfo constructor = propertyType.GetConstructor(Type.EmptyTypes);

                            Base nested = (Base)constructor.Invoke(new Object[0]);

                            // Only the first child element with this name is loaded into the
                            // nested object.
                            nested.LoadXml(xmlNode[name]);

                            val = nested;
                        }
                        else
                        {
                            val = value.ParseString(propertyType);
                        }

                        // Assigned even when the result is null, which overwrites any earlier
                        // value.
                        property.SetValue(this, val, null);
                    }
                }
            }
        }
    }
}
