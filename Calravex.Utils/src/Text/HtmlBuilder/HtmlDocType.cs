/*
 * Three document types; Html5, the zero value, is the default.
 */
namespace Calravex.Utils.Text.HtmlBuilder
{
    public enum HtmlDocType
    {
        Html5,
        Html401Trans,
        Html401Strict
    }
}
