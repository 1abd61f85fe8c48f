using System.Collections.Generic;
using System.Linq;

namespace Calravex.Utils.Text.HtmlBuilder {
    /// <summary>
    /// The inline CSS properties of one tag or style definition; a property name is set once, a
    /// second SetCssStyle replaces its value.
    /// </summary>
    public class CssStyles {

        public IDictionary<string, string> Styles { get; } = new Dictionary<string, string>();

        public bool Any {
            get {
                return Styles.Any();
            }
        }

        public CssStyles SetCssStyle( string name, string value ) {
            Styles[name] = value;
            return this;
        }

        /// <summary>
        /// The text of a style attribute, e.g. "border-radius: 10px; color: red;".
        /// </summary>
        public override string ToString() {
            return string.Join( " ", Styles.Select( style => string.Format( "{0}: {1};", style.Key, style.Value ) ) );
        }
    }
}
