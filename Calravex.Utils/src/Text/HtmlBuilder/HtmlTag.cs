using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Calravex.Utils.Text.HtmlBuilder {
    /// <summary>
    /// One element of an HTML tree; children render in insertion order and attribute names are
    /// unique case-insensitively.
    /// </summary>
    public class HtmlTag {

        #region Fields

        public string TagName;

        private List<HtmlAttribute> attributes = new List<HtmlAttribute>();
        private List<HtmlTag> elements = new List<HtmlTag>();

        // HTML's void elements, the only ones written without an end tag: HTML reads any other
        // self-closed tag, e.g. "<title />", as an opening tag only.
        private static readonly string[] voidElements = { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "track", "wbr" };

        #endregion Fields

        #region Properties

        public string Class {
            get {
                return GetAttributeValue( "class" );
            }
            set {
                SetAttribute( "class", value );
            }
        }

        /// <summary>
        /// Gets or sets the content. This is a text that will be written inside the opening and closing tag
        /// e.g. &lt;title&gt;some content&lt;/title&gt;
        /// </summary>
        /// <value>The content.</value>
        public string Content { get; set; }

        public CssStyles CssStyles { get; set; }
        public IEnumerable<HtmlTag> HtmlTags {
            get {
                return elements;
            }
        }

        public string Id {
            get {
                return GetAttributeValue( "id" );
            }
            set {
                SetAttribute( "id", value );
            }
        }

        #endregion Properties

        #region Public Constructors

        public HtmlTag( string tagName, string content = "" ) {
            CssStyles = new CssStyles();
            // Names are lower-cased here, but the params constructor keeps case, and GetElement
            // compares names case-sensitively.
            TagName = tagName.ToLower();
            Content = content;
        }

        public HtmlTag( string tagName, params HtmlTag[] tags ) {
            CssStyles = new CssStyles();
            TagName = tagName;
            foreach ( var tag in tags ) {
                AddTag( tag );
            }
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Creates a new Tag and adds it to this HTMLTag instance.
        /// </summary>
        /// e.g. &lt;table&gt; &lt;tr&gt; &lt;td&gt; Cell 1 &lt;/td&gt; &lt;/tr&gt; &lt;/table&gt;

        public HtmlTag AddNewTag( string tagName, string content = "" ) {
            var htmlTag = new HtmlTag( tagName, content );
            elements.Add( htmlTag );

            return htmlTag;
        }

        public HtmlTag AddNewTag( string tagName, CssStyles cssStyles, string content = "" ) {
            // Only this overload checks for angle brackets; a bad name elsewhere fails later, when
            // XElement is built.
            if ( tagName.Contains( "<" ) || tagName.Contains( ">" ) ) {
                throw new ArgumentException( "Illegal character '<' or '>' detected.", "tagName" );
            }

            var htmlTag = new HtmlTag( tagName, content );
            // The given instance is shared, not copied; a null here makes ToXElement throw when it
            // reads CssStyles.Any.
            htmlTag.CssStyles = cssStyles;
            elements.Add( htmlTag );

            return htmlTag;
        }

        public HtmlTag AddNewTagWithId( string tagName, string id ) {
            var htmlTag = new HtmlTag( tagName );
            htmlTag.SetAttribute( "id", id );
            elements.Add( htmlTag );

            return htmlTag;
        }

        /// <summary>
        /// Adds an existing tag to this HtmlTag instance
        /// </summary>
        public void AddTag( HtmlTag tag ) {
            elements.Add( tag );
        }

        /// <summary>
        /// Adds existing tags to this HtmlTag instance
        /// </summary>
        public void AddTags( params HtmlTag[] tags ) {
            elements.AddRange( tags );
        }

        public void AddText( string content ) {
            elements.Add( new HtmlTag( "", content ) );
        }

        /// <summary>
        /// Converts all childs (not this) to an IEnumerable of XElements, and text childs to XText.
        /// </summary>
        public IEnumerable<XNode> ChildsToXElements() {
            var xElements = new List<XNode>();
            foreach ( var htmlTag in elements ) {
                xElements.Add( htmlTag.TagName != string.Empty ? htmlTag.ToXElement() : (XNode)new XText( htmlTag.Content ) );
            }
            return xElements;
        }

        /// <summary>
        /// Gets an attribute of this tag.
        /// e.g. &lt;table width="100"&gt; ... &lt;/table&gt;
        ///      will return width = "100" for GetAttribute("width")
        /// </summary>
        public HtmlAttribute GetAttribute( string name ) {
            // Case-insensitive match; a null attribute name in the list would throw here.
            return attributes.FirstOrDefault( a => a.Name.ToLower().Equals( name.ToLower() ) );
        }

        /// <summary>
        /// Gets the attribute value.
        /// e.g. &lt;table width="100"&gt; ... &lt;/table&gt;
        ///      will return 100 for GetAttributeValue("width")
        /// </summary>
        public string GetAttributeValue( string attributeName ) {
            var attribute = GetAttribute( attributeName );
            if ( attribute != null ) {
                // Missing attributes and null values both read as empty, so GetElementByID("")
                // matches children without an id.
                return attribute.Value ?? string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the element (a direct child of this tag) with the specified tag name and attribute value.
        /// </summary>
        public HtmlTag GetElement( string tagName, HtmlAttribute attribute = null ) {
            if ( attribute != null ) {
                return elements.FirstOrDefault( htmlElement =>
                    htmlElement.TagName.Equals( tagName ) && htmlElement.containsAttribute( attribute ) );
            }

            return elements.FirstOrDefault( htmlElement => htmlElement.TagName.Equals( tagName ) );
        }

        public HtmlTag GetElementByID( string id ) {
            return elements.FirstOrDefault( htmlElement => htmlElement.GetAttributeValue( "id" ).Equals( id ) );
        }

        /// <summary>
        /// Removes all inner Tags of this instance.
        /// </summary>
        public void RemoveElements() {
            elements.Clear();
        }

        /// <summary>
        /// Sets the attribute value.
        /// e.g. &lt;table width="100"&gt; ... &lt;/table&gt;
        ///      will set width="100"
        /// </summary>
        public HtmlTag SetAttribute( string name, string value ) {
            var attribute = GetAttribute( name );
            if ( attribute == null ) {
                // A fresh attribute is only added after GetAttribute found none, so the duplicate
                // check in addHtmlAttribute does not fire on this path.
                attribute = addHtmlAttribute( name );
            }
            attribute.Value = value;
            return this;
        }

        /// <summary>
        /// Replaces the inner Tags of this instance with a new collection
        /// </summary>
        public void SetTags( IEnumerable<HtmlTag> tags ) {
            elements.Clear();
            elements.AddRange( tags );
        }

        /// <summary>
        /// Converts this Tag instance to an XElement instance.
        /// </summary>
        public XElement ToXElement() {

            // XElement rejects empty or invalid names, so a text node (empty name) cannot be
            // rendered on its own; only its parent handles it.
            var xElement = new XElement( TagName );

            addAttributesToXElement( xElement );

            addCssStylesToXElement( xElement );

            // Content is added before children, so text set via Content always precedes child
            // tags.
            addContentToXElement( xElement );

            addChildrenToXElement( xElement );

            if ( xElement.IsEmpty && !voidElements.Contains( TagName ) ) {
                xElement.Add( string.Empty );
            }

            return xElement;
        }

        #endregion Public Methods

        #region Private Methods

        private void addAttributesToXElement( XElement xElement ) {
            foreach ( var attribute in attributes ) {
                // Attributes with null values are skipped instead of rendered, so
                // SetAttribute(name, null) hides an attribute.
                if ( attribute.Name == null || attribute.Value == null ) {
                    continue;
                }
                var xattrib = new XAttribute( attribute.Name, attribute.Value );
                xElement.Add( xattrib );
            }
        }

        private void addChildrenToXElement( XElement xElement ) {
            foreach ( var tag in elements ) {
                // Empty-name children contribute their Content as escaped text, in their position
                // among sibling elements.
                if ( tag.TagName != string.Empty ) {
                    xElement.Add( tag.ToXElement() );
                }
                else {
                    xElement.Add( tag.Content );
                }
            }
        }

        private void addContentToXElement( XElement xElement ) {
            if ( !string.IsNullOrEmpty( Content ) ) {
                // HTML reads a style element's content as raw text and decodes no entities in it.
                xElement.Add( TagName == "style" ? new RawText( Content ) : (object)Content );
            }
        }

        private void addCssStylesToXElement( XElement xElement ) {
            // Only emits a style attribute when at least one style is set.
            if ( CssStyles.Any ) {
                var xattrib = new XAttribute( "style", CssStyles.ToString() );
                xElement.Add( xattrib );
            }
        }

        private HtmlAttribute addHtmlAttribute( string name ) {
            var attribute = new HtmlAttribute();
            attribute.Name = name;
            if ( !attributes.Any( a => string.Equals( name, a.Name, StringComparison.CurrentCultureIgnoreCase ) ) ) {
                attributes.Add( attribute );
            }
            else {
                throw new ArgumentException( String.Format( "Duplicate attribute '{0}' for element '{1}'", name, TagName ) );
            }
            return attribute;
        }

        private bool containsAttribute( HtmlAttribute attribute ) {
            return attributes.Any( a => a.Equals( attribute ) );
        }

        #endregion Private Methods

        /// <summary>
        /// Text that is written as it is, without escaping.
        /// </summary>
        private class RawText : XText {
            public RawText( string text ) : base( text ) { }

            public override void WriteTo( XmlWriter writer ) {
                writer.WriteRaw( Value );
            }
        }
    }
}
