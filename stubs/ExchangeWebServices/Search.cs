// Stand-in for Microsoft.Exchange.WebServices search and property definitions: SearchFilter turned into an IMAP SEARCH (IsRead → SEEN/UNSEEN, DateTimeReceived → SINCE, flag status 0x1090 = 2 → FLAGGED), PropertySet and the schema properties 003 names.
using System;
using System.Collections.Generic;
using System.Linq;
using MailKit.Search;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum BasePropertySet
    {
        IdOnly,
        FirstClassProperties
    }

    public enum MapiPropertyType
    {
        Binary,
        Integer
    }

    public enum LogicalOperator
    {
        And
    }

    public class PropertyDefinitionBase
    {
        internal PropertyDefinitionBase()
        {
        }
    }

    public class ExtendedPropertyDefinition : PropertyDefinitionBase
    {
        internal const int FlagStatusTag = 0x1090;

        public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType)
        {
            Tag = tag;
        }

        public int? Tag { get; }
    }

    public static class FolderSchema
    {
        public static readonly PropertyDefinitionBase DisplayName = new PropertyDefinitionBase();
        public static readonly PropertyDefinitionBase ParentFolderId = new PropertyDefinitionBase();
    }

    public static class ItemSchema
    {
        public static readonly PropertyDefinitionBase DateTimeReceived = new PropertyDefinitionBase();
    }

    public static class EmailMessageSchema
    {
        public static readonly PropertyDefinitionBase IsRead = new PropertyDefinitionBase();
    }

    public class PropertySet
    {
        internal readonly List<PropertyDefinitionBase> Properties = new List<PropertyDefinitionBase>();

        public PropertySet()
        {
        }

        public PropertySet(BasePropertySet basePropertySet, params PropertyDefinitionBase[] additionalProperties)
        {
            Properties.AddRange(additionalProperties);
        }

        public void Add(PropertyDefinitionBase property)
        {
            Properties.Add(property);
        }
    }

    public abstract class SearchFilter
    {
        internal abstract SearchQuery ToQuery();

        public class IsEqualTo : SearchFilter
        {
            private readonly PropertyDefinitionBase property;
            private readonly object value;

            public IsEqualTo(PropertyDefinitionBase propertyDefinition, object value)
            {
                property = propertyDefinition;
                this.value = value;
            }

            internal override SearchQuery ToQuery()
            {
                if (property == EmailMessageSchema.IsRead)
                {
                    return Convert.ToBoolean(value) ? SearchQuery.Seen : SearchQuery.NotSeen;
                }
                if ((property as ExtendedPropertyDefinition)?.Tag == ExtendedPropertyDefinition.FlagStatusTag)
                {
                    return Convert.ToInt32(value) == 2 ? SearchQuery.Flagged : SearchQuery.NotFlagged;
                }
                throw new ServiceRequestException("This property can't be searched over IMAP.", null);
            }
        }

        public class IsGreaterThanOrEqualTo : SearchFilter
        {
            private readonly PropertyDefinitionBase property;
            private readonly object value;

            public IsGreaterThanOrEqualTo(PropertyDefinitionBase propertyDefinition, object value)
            {
                property = propertyDefinition;
                this.value = value;
            }

            internal override SearchQuery ToQuery()
            {
                if (property == ItemSchema.DateTimeReceived)
                {
                    return SearchQuery.DeliveredAfter(Convert.ToDateTime(value));
                }
                throw new ServiceRequestException("This property can't be searched over IMAP.", null);
            }
        }

        public class SearchFilterCollection : SearchFilter
        {
            private readonly SearchFilter[] filters;

            public SearchFilterCollection(LogicalOperator logicalOperator, params SearchFilter[] searchFilters)
            {
                filters = searchFilters;
            }

            internal override SearchQuery ToQuery()
            {
                return filters.Select(f => f.ToQuery()).Aggregate((a, b) => a.And(b));
            }
        }
    }
}
