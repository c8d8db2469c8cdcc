// Stand-in for the Office shared types (Microsoft.Office.Core): a workbook's custom document
// properties and the ribbon control size.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Core
{
    public enum MsoDocProperties { msoPropertyTypeNumber = 1, msoPropertyTypeBoolean = 2, msoPropertyTypeDate = 3, msoPropertyTypeString = 4, msoPropertyTypeFloat = 5 }

    public enum RibbonControlSize { RibbonControlSizeRegular = 0, RibbonControlSizeLarge = 1 }

    /// <summary>
    /// This stub has no Delete method, unlike Office's DocumentProperty, which can remove itself
    /// from its collection.
    /// </summary>
    public class DocumentProperty
    {
        internal DocumentProperty(string name, MsoDocProperties type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public string Name { get; set; }

        public MsoDocProperties Type { get; set; }

        public object Value { get; set; }

    }

    /// <summary>
    /// A workbook's custom document properties. Adding a name that is already there throws, as
    /// Office does.
    /// </summary>
    public class DocumentProperties : IEnumerable
    {
        private readonly List<DocumentProperty> items = new List<DocumentProperty>();

        public int Count { get { return items.Count; } }

        public DocumentProperty this[object index]
        {
            get
            {
                if (index is string name)
                {
                    DocumentProperty p = items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (p == null)
                    {
                        throw new ArgumentException("No document property named " + name);
                    }
                    return p;
                }
                return items[Convert.ToInt32(index) - 1];
            }
        }

        /// <summary>
        /// LinkToContent and LinkSource are ignored in this stub, unlike Office, where a true
        /// LinkToContent ties the property's value to the content named by LinkSource.
        /// </summary>
        public DocumentProperty Add(string Name, bool LinkToContent, object Type = null, object Value = null, object LinkSource = null)
        {
            if (items.Any(i => string.Equals(i.Name, Name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException("A document property named " + Name + " exists already.");
            }
            DocumentProperty p = new DocumentProperty(Name, Type is MsoDocProperties t ? t : MsoDocProperties.msoPropertyTypeString, Value);
            items.Add(p);
            return p;
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToList().GetEnumerator();
        }
    }
}
