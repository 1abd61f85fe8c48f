/*
 * Attribute lookups for LINQ to XML elements: checking whether a named attribute exists and
 * reading its value with an empty-string fallback.
 */
using System;
using System.Xml.Linq;

namespace Calravex.Utils.ExtentionMethods
{
    public static class XmlToLinqExtentionMethods
    {
        public static Boolean AttributeExists(this XElement element, String attributeName)
        {
            // A null, empty or whitespace name throws before any lookup. AttributeValue inherits
            // this check.
            if (String.IsNullOrWhiteSpace(attributeName))
                throw new ArgumentOutOfRangeException("attributeName", "The parameter is required.");

            return element.Attribute(attributeName) != null;
        }

        public static String AttributeValue(this XElement element, String attributeName)
        {
            // A missing attribute returns String.Empty, so an absent attribute and an empty-valued
            // one read the same.
            if (!AttributeExists(element, attributeName))
                return String.Empty;

            return element.Attribute(attributeName).Value;
        }
    }
}
