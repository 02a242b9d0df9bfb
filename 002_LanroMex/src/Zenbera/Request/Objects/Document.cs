/*
 * Data holder for a document's owner, identifiers, name, description, category, type and creation
 * date. None of its properties carries ParameterAttribute, so GenerateParameters and
 * LoadDictionary skip them all. ExternalCreatedDate is not nullable and holds DateTime.MinValue
 * until it is assigned.
 */
using System;
using LanroMex.Api.Request.Attributes;
using LanroMex.Api.Request.Objects;

namespace LanroMex.Zenbera.Request.Objects
{
    public class Document : Base
    {
        public string UserUuid
        {
            get;
            set;
        }

        public string ExternalId
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string CategoryName
        {
            get;
            set;
        }
        
        public string Type
        {
            get;
            set;
        }

        public DateTime ExternalCreatedDate
        {
            get;
            set;
        }
    }
}
