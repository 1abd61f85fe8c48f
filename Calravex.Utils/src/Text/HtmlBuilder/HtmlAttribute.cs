using System;

namespace Calravex.Utils.Text.HtmlBuilder {
    /// <summary>
    /// One attribute of an HtmlTag. Two attributes are equal when their names match
    /// case-insensitively and their values match exactly.
    /// </summary>
    public class HtmlAttribute {

        public string Name { get; set; }

        public string Value { get; set; }

        public override bool Equals( object obj ) {
            return obj is HtmlAttribute other
                && string.Equals( Name, other.Name, StringComparison.OrdinalIgnoreCase )
                && string.Equals( Value, other.Value );
        }

        public override int GetHashCode() {
            return ( Name ?? string.Empty ).ToLowerInvariant().GetHashCode();
        }
    }
}
