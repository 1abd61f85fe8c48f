using System;
using System.Text;
using Calravex.Utils.Application;

namespace Aufgaben.Tools
{
    /// <summary>
    /// Concatenates name=value pairs onto the base URL (on the server AppUtils.GetServerUrl
    /// gives); values are URL-encoded, so spaces or '&amp;' in a value reach the server as they
    /// are.
    /// </summary>
    public class AufgabenStatisticsUrlBuilder
    {
        #region Private Fields

        private const string baseUrl = "https://www.stats-server.example/appstatistics/AufgabenStatistics.php";
        private readonly StringBuilder _stringBuilder;

        #endregion Private Fields

        #region Public Constructors

        public AufgabenStatisticsUrlBuilder()
        {
            _stringBuilder = new StringBuilder(AppUtils.GetServerUrl(baseUrl)).Append("?");
        }

        #endregion Public Constructors

        #region Public Methods

        public void AddData(string variableName, object value)
        {
            // Every pair ends with '&'; ToString trims the last one, e.g. "?a=1&b=2&" becomes
            // "?a=1&b=2".
            _stringBuilder.Append($"{variableName}={Uri.EscapeDataString($"{value}")}&");
        }

        public override string ToString()
        {
            return _stringBuilder.ToString().TrimEnd('&');
        }

        #endregion Public Methods
    }
}
