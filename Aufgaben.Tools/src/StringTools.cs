using System.Drawing;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace Aufgaben.Tools {
    /// <summary>
    /// Verschiedene Funktionen für Zeichenumwandlungen..
    /// </summary>
    public class StringTools {
        /// <summary>
        /// Diese Funktion gibt die Größe des gewünschten Textes bei gegebener Schriftart zurück
        /// </summary>
        /// <param name="textToMeasure">Text</param>
        /// <param name="font">Schriftart</param>
        /// <returns>Größe des Textes</returns>
        public static Size MeasureStringSize(string textToMeasure, Font font) {
            return TextRenderer.MeasureText(textToMeasure, font);
        }

        /// <summary>
        /// Konvertiert Text in HTML-Text
        /// </summary>
        /// <param name="text">Eingabe-String</param>
        /// <returns>Ausgabe-String</returns>
        public static string TextToHtml(string text) {
            // Encoding comes first so the entities added below are not escaped themselves.
            var stringBuilder = new StringBuilder(HttpUtility.HtmlEncode(text));
            // HTML collapses whitespace, so each tab becomes eight non-breaking spaces.
            stringBuilder.Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
            return stringBuilder.ToString();
        }
    }
}
