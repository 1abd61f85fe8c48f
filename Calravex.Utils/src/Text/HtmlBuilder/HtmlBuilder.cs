/*
 * Builds an HTML page as a tree of HtmlTag nodes rooted at an "html" tag. The Head and Body
 * getters find those children or create them on demand. CreateBasicHtmlDocument clears the root,
 * fills a head with meta and title tags and returns a fresh body. ToHtml turns the tree into
 * XElements and puts the doctype text chosen through DocType in front. StylesFactory and
 * StyleDefinition produce CSS pieces that are attached to tags or to style sections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Calravex.Utils.Text.HtmlBuilder {

    #region StylesFactory
    public class StylesFactory {

        /// <summary>
        /// All four values are formatted into one box-shadow value. For example, (5, 5, 10, "#ddd")
        /// gives "5px 5px 10px #ddd". The color is inserted as given.
        /// </summary>
        public static CssStyles BoxShadow( int hShadow, int vShadow, int blur, string color ) {
            var styles = new CssStyles();
            styles.SetCssStyle( "box-shadow" , string.Format( "{0}px {1}px {2}px {3}" , hShadow , vShadow , blur , color ) );

            return styles;
        }

        /// <summary>
        /// The same size is used for both offsets, so the shadow falls equally right and down.
        /// </summary>
        public static CssStyles BoxShadow( int size, int blur, string color ) {
            return BoxShadow( size , size , blur , color );
        }

        /// <summary>
        /// The blur is fixed at 5.
        /// </summary>
        public static CssStyles BoxShadow( int size, string color ) {
            return BoxShadow( size , size , 5 , color );
        }

        /// <summary>
        /// Both offsets are 5 and the blur is 10. LightBoxShadow differs only by its blur of 2.
        /// </summary>
        public static CssStyles LightBlurredBoxShadow() {
            return BoxShadow( 5 , 10 , "#ddd" );
        }

        public static CssStyles LightBoxShadow() {
            return BoxShadow( 5 , 2 , "#ddd" );
        }

        /// <summary>
        /// The default radius of 10 gives the value "10px".
        /// </summary>
        public static CssStyles RoundBorder( int radius = 10 ) {
            var styles = new CssStyles();
            styles.SetCssStyle( "border-radius" , string.Format( "{0}px" , radius ) );

            return styles;
        }
    }
    #endregion

    public class HtmlBuilder {

        #region Properties

        /// <summary>
        /// Returns the first direct "body" child of the root and appends one if none exists, so
        /// reading this property can change the tree.
        /// </summary>
        public HtmlTag Body {
            get {
                var htmlBody = HtmlRoot.GetElement( "body" );
                if ( htmlBody == null ) {
                    htmlBody = HtmlRoot.AddNewTag( "body" );
                }
                return htmlBody;
            }
        }

        HtmlDocType docType;
        public HtmlDocType DocType {
            get {
                return docType;
            }
            set {
                docType = value;
                switch ( value ) {
                    case ( HtmlDocType.Html401Strict ): docTypeText = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\"\r\n \"http://www.w3.org/TR/html4/strict.dtd\">"; break;
                    case ( HtmlDocType.Html401Trans ): docTypeText = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\"\r\n \"http://www.w3.org/TR/html4/loose.dtd\">"; break;
                    case ( HtmlDocType.Html5 ): docTypeText = "<!DOCTYPE html>"; break;
                    default: throw new ArgumentOutOfRangeException( "Doc Type is invalid: " + value );
                }

            }
        }

        /// <summary>
        /// Works like Body. If Body was read first, the created head ends up after the body among
        /// the root's children.
        /// </summary>
        public HtmlTag Head {
            get {
                var htmlHead = HtmlRoot.GetElement( "head" );
                if ( htmlHead == null ) {
                    htmlHead = HtmlRoot.AddNewTag( "head" );
                }
                return htmlHead;
            }
        }


        /// <summary>
        /// Every other member reads this tree. Replacing the root discards its head, body and
        /// title.
        /// </summary>
        public HtmlTag HtmlRoot { get; set; }

        /// <summary>
        /// If true, adds an IE=edge meta tag, that makes IE render old IE versions pages with the latest layout engine (IE 6-8)
        /// </summary>
        public bool IEEdgeCompatibility { get; set; }

        /// <summary>
        /// Renders the html page compatible with mobile devices.
        /// </summary>
        public bool MobileCompatible { get; set; }


        /// <summary>
        /// Reading the title creates nothing and returns an empty string when the head or title is
        /// missing.
        /// </summary>
        public string Title {
            get {
                var htmlHead = HtmlRoot.GetElement( "head" );
                if ( htmlHead != null ) {
                    var titleTag = htmlHead.GetElement( "title" );
                    if ( titleTag != null ) {
                        return titleTag.Content;
                    }
                }
                return string.Empty;
            }
            // Creates the head and then the title as needed, so setting a title always leaves
            // exactly one reachable title tag.
            set {
                var htmlHead = HtmlRoot.GetElement( "head" );
                if ( htmlHead == null ) {
                    htmlHead = HtmlRoot.AddNewTag( "head" );
                }
                var titleTag = htmlHead.GetElement( "title" );
                if ( titleTag == null ) {
                    titleTag = htmlHead.AddNewTag( "title" );
                }
                titleTag.Content = value;
            }
        }


        /// <summary>
        /// ToHtml writes this text verbatim before the markup. It holds the HTML5 declaration until
        /// DocType is assigned.
        /// </summary>
        private string docTypeText = "<!DOCTYPE html>";

        #endregion Properties

        #region Constructor

        /// <summary>
        /// IEEdgeCompatibility starts on and MobileCompatible starts off. Both flags matter only
        /// inside CreateBasicHtmlDocument.
        /// </summary>
        public HtmlBuilder() {
            HtmlRoot = new HtmlTag( "html" );

            IEEdgeCompatibility = true;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Every call appends a new link tag, even for a path that is already linked.
        /// </summary>
        public void AddLinkToStyleSheet( string styleSheetPath, string media = "all") {
            var linkTag = Head.AddNewTag( "link" );
            linkTag.SetAttribute( "rel", "stylesheet" );
            linkTag.SetAttribute( "type", "text/css" );
            linkTag.SetAttribute( "media", media );
            linkTag.SetAttribute( "href", styleSheetPath );
        }

        /// <summary>
        /// Each definition becomes a selector line followed by a braced block. The leading newline
        /// starts the first rule on its own line inside the style tag.
        /// </summary>
        public void AddStyleSection( IEnumerable<StyleDefinition> styleDefinitions ) {
            var bldr = new StringBuilder();
            bldr.AppendLine();
            foreach ( var styleDefinition in styleDefinitions ) {
                bldr.AppendLine( styleDefinition.ToString() );
            }

            // Passed as plain content; a style tag writes it unescaped, so selectors such as ">"
            // stay as they are.
            var styledocHtmlTag = new HtmlTag( "style" , bldr.ToString() );
            styledocHtmlTag.SetAttribute( "type" , "text/css" );
            Head.AddTag( styledocHtmlTag );
        }

        /// <summary>
        /// Clears only the root's children. The root's attributes, its styles and DocType remain.
        /// </summary>
        public void Clear() {
            HtmlRoot.RemoveElements();
        }

        /// <summary>
        /// Because Clear runs first, any earlier head, body or title is lost. DocType decides the
        /// charset meta form, so set it before calling this.
        /// </summary>
        public HtmlTag CreateBasicHtmlDocument( string title = "" ) {

            Clear();

            var head = HtmlRoot.AddNewTag( "head", "" );
            // HTML5 gets the short charset attribute. The other doctypes get the http-equiv
            // content-type form.
            if ( DocType == HtmlDocType.Html5 ) {
                head.AddNewTag( "meta", "" ).SetAttribute( "charset", "UTF-8" );
            }
            else {
                var meta = head.AddNewTag( "meta", "" );
                meta.SetAttribute( "http-equiv", "content-type" );
                meta.SetAttribute( "content", "text/html; charset=utf-8" );
            }

            if ( IEEdgeCompatibility ) {
                head.AddTag( createIEEdgeCompatibilityTag() );
            }

            if ( MobileCompatible ) {
                head.AddTag( createMobileCompatibilityTag() );
            }

            // An empty title still produces an element, because non-void tags are given empty
            // content and therefore render as <title></title>.
            head.AddNewTag( "title", title );

            // The new body is the root's last child, so callers can add page content to the
            // returned tag directly.
            return HtmlRoot.AddNewTag( "body" );
        }

        /// <summary>
        /// Adds one li per value, in order. Calling it with no values gives an empty ul.
        /// </summary>
        public HtmlTag CreateBulletList( params string[] values ) {
            var htmlList = new HtmlTag( "ul" );
            foreach ( var value in values ) {
                htmlList.AddNewTag( "li", value );
            }
            return htmlList;
        }

        public HtmlTag CreateImage( string source, string alt ) {
            return CreateImage( source, alt, null );
        }

        /// <summary>
        /// An empty title leaves out the attribute. Null styles keep the tag's own empty CssStyles
        /// rather than replacing them.
        /// </summary>
        public HtmlTag CreateImage( string source, string alt, CssStyles cssStyles, string title = "" ) {
            var htmlTag = new HtmlTag( "img" );

            htmlTag.SetAttribute( "src", source );
            htmlTag.SetAttribute( "alt", alt );

            if ( title != string.Empty ) {
                htmlTag.SetAttribute( "title", title );
            }

            if ( cssStyles != null ) {
                htmlTag.CssStyles = cssStyles;
            }

            return htmlTag;
        }

        /// <summary>
        /// The content is stored as text, so markup inside it is escaped when rendered instead of
        /// being interpreted.
        /// </summary>
        public HtmlTag CreateLink( string url, string content, string title = "" ) {
            var link = new HtmlTag( "a" );
            link.SetAttribute( "href", url );
            link.Content = content;

            if ( title != string.Empty ) {
                link.SetAttribute( "title", title );
            }
            return link;
        }

        public HtmlTag CreateOrderedList( params string[] values ) {
            var htmlList = new HtmlTag( "ol" );
            foreach ( var value in values ) {
                htmlList.AddNewTag( "li", value );
            }
            return htmlList;
        }

        /// <summary>
        /// Returns a detached tag that the caller must add. AddStyleSection, by contrast, appends
        /// to Head itself.
        /// </summary>
        public HtmlTag CreateStyleSection( string styleDefinition ) {
            // Written unescaped, as HTML reads a style element's content as raw text.
            var styleTag = new HtmlTag( "style", styleDefinition );
            styleTag.SetAttribute( "type", "text/css" );

            return styleTag;
        }

        /// <summary>
        /// A border sets border="1". Any given styles replace the table's default empty set.
        /// </summary>
        public HtmlTag CreateTable( bool hasBorder, CssStyles styles = null ) {
            var htmlTable = new HtmlTag( "table" );
            if ( hasBorder ) {
                htmlTable.SetAttribute( "border", "1" );
            }

            if ( styles != null ) {
                htmlTable.CssStyles = styles;
            }

            return htmlTable;
        }

        /// <summary>
        /// Adds one td per argument, in order. Cell contents are text and get escaped on output.
        /// </summary>
        public HtmlTag CreateTableDataRow( params string[] cellContents ) {
            var tableRow = new HtmlTag( "tr" );
            foreach ( var cellContent in cellContents ) {
                tableRow.AddNewTag( "td", cellContent );
            }

            return tableRow;
        }

        /// <summary>
        /// Same as the data row, but with th cells.
        /// </summary>
        public HtmlTag CreateTableHeaderRow( params string[] headerCellContents ) {
            var tableHeader = new HtmlTag( "tr" );
            foreach ( var headerCellContent in headerCellContents ) {
                tableHeader.AddNewTag( "th", headerCellContent );
            }

            return tableHeader;
        }

        /// <summary>
        /// A passed-in styles object is changed in place to add border-collapse and is then shared
        /// with the table, so reusing that object elsewhere carries the setting along.
        /// </summary>
        public HtmlTag CreateTableWithCollapsedBorder( CssStyles styles = null ) {
            HtmlTag table = CreateTable( true );

            if ( styles == null ) {
                styles = new CssStyles();
            }

            styles.SetCssStyle( "border-collapse", "collapse" );
            table.CssStyles = styles;

            return table;
        }

        /// <summary>
        /// An empty tag name marks a text node. Rendering writes only its content, without any
        /// element around it.
        /// </summary>
        public HtmlTag CreateText( string content ) {
            return new HtmlTag( "", content );
        }

        /// <summary>
        /// After the tag is found or created, both attributes go through SetAttribute. That call
        /// updates existing attributes, so reusing a tag does not raise the duplicate-attribute
        /// error.
        /// </summary>
        public void SetMetaTag( string name, string value ) {
            var attribute = new HtmlAttribute { Name = "name", Value = name };
            // Searches head, where new meta tags go, so a second call for a name changes its tag.
            var meta = Head.GetElement( "meta", attribute );

            if ( meta == null ) {
                meta = Head.AddNewTag( "meta" );
            }

            meta.SetAttribute( "name", name );
            meta.SetAttribute( "content", value );
        }

        /// <summary>
        /// With onlyBodyContent, only the body's children are returned, without the doctype, html
        /// or head. Otherwise the whole tree follows the doctype text.
        /// </summary>
        public string ToHtml( bool onlyBodyContent = false ) {

            var xDocument = new XDocument();
            if ( onlyBodyContent ) {
                var xElement = new XElement( "div" );
                xElement.Add( HtmlRoot.GetElement( "body" ).ChildsToXElements().ToArray() );
                xDocument.Add( xElement );
                // The wrapper div holds the body's children; each of them is written on its own
                // line, without the wrapper.
                return string.Join( Environment.NewLine, xElement.Nodes() );
            }
            else {
                // XDocument.ToString indents the output, one element per line.
                xDocument.Add( HtmlRoot.ToXElement() );
                // HTML5 keeps self-closed void tags such as <meta ... /> as they are.
                if ( DocType == HtmlDocType.Html5 ) {
                    return this.docTypeText + "\r\n" + xDocument?.ToString();
                }

                // For the 4.01 doctypes, every " />" becomes ">", so <br /> turns into <br>.
                // Non-void tags already have end tags because they were given empty content.
                return this.docTypeText + "\r\n" + xDocument.ToString().Replace( " />", ">" );
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// A meta tag with http-equiv X-UA-Compatible and content IE=edge.
        /// </summary>
        private HtmlTag createIEEdgeCompatibilityTag() {
            var ieEgdeMeta = new HtmlTag( "meta" );
            ieEgdeMeta.SetAttribute( "http-equiv", "X-UA-Compatible" );
            ieEgdeMeta.SetAttribute( "content", "IE=edge" );
            return ieEgdeMeta;
        }

        /// <summary>
        /// A viewport meta tag that sets the width to the device width and the initial scale to
        /// 1.0.
        /// </summary>
        private HtmlTag createMobileCompatibilityTag() {
            var mobileMeta = new HtmlTag( "meta" );
            mobileMeta.SetAttribute( "name", "viewport" );
            mobileMeta.SetAttribute( "content", "width=device-width, initial-scale=1.0" );
            return mobileMeta;
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Describes a style definition.
    /// e.g. font-size: 12px
    /// </summary>
    public class StyleDefinition {

        #region Properties

        /// <summary>
        /// ToString reads Styles from this object directly, so it has to be set before rendering.
        /// </summary>
        public CssStyles CssStyles { get; set; }

        /// <summary>
        /// The target where css style properties are set.
        /// e.g. body
        /// </summary>
        public string StyleTarget { get; set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// For StyleTarget "body" with font-size 12px, this gives the line "body", then "{", then "
        /// font-size: 12px;", then "}". Property lines end in "\n", while the other lines use
        /// AppendLine's newline.
        /// </summary>
        public override string ToString() {
            var bldr = new StringBuilder();
            bldr.AppendLine( StyleTarget );
            bldr.AppendLine( "{" );
            foreach ( var styleItem in CssStyles.Styles ) {
                bldr.AppendFormat( " {0}: {1};\n", styleItem.Key, styleItem.Value );
            }
            bldr.AppendLine( "}" );
            return bldr.ToString();
        }

        #endregion Public Methods

    }
}
