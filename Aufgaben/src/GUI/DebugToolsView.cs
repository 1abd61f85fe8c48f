/*
 * Lets the user choose the log level from a five-entry combo box. When the dialog is shown, it
 * preselects the entry that matches the stored setting. On Ok, it maps the selected index back to
 * a level, applies that level to the running logger, saves the settings, logs the change and
 * closes. Both switches depend on the combo items keeping the order Debug, Info, Warn, Error,
 * Fatal from the designer.
 */
using System;
using System.Windows.Forms;
using Aufgaben.Data;
using Calravex.Utils.Logging;

namespace Aufgaben.GUI
{
    public partial class DebugToolsView : Form
    {
        public DebugToolsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Index 0 to 4 follows the designer's item order. If the items are reordered or one is
        /// added, this switch and the one in DebugToolsView_Shown must change together, or the
        /// wrong level gets stored.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            switch (comboBoxDebugLevel.SelectedIndex)
            {
                case 0: Settings.Instance.LogLevel = Logger.LogLevel.Debug;
                    break;

                case 1:  Settings.Instance.LogLevel = Logger.LogLevel.Info;
                    break;

                case 2: Settings.Instance.LogLevel = Logger.LogLevel.Warn;
                    break;

                case 3: Settings.Instance.LogLevel = Logger.LogLevel.Error;
                    break;

                case 4: Settings.Instance.LogLevel = Logger.LogLevel.Fatal;
                    break;
                // An index of -1 (no selection) ends up here and throws before any setting, the
                // logger or the file is touched, so the dialog stays open.
                default:
                    throw new IndexOutOfRangeException(String.Format("Der Wert {0} der ComboBox {1} ist nicht zulässig.",
                        comboBoxDebugLevel.SelectedIndex, "comboBoxDebugLevel"));
            }

            // The running logger takes the new level at once; it is saved before the dialog closes.
            Logger.Instance.LoggingLevel = Settings.Instance.LogLevel;
            Settings.Save();
            Logger.Instance.Info("Neuer Debug-Modus:", comboBoxDebugLevel.Text);
            Close();
        }

        /// <summary>
        /// Runs every time the dialog is shown, so the combo always reflects the saved setting
        /// rather than an earlier pick. A level without an entry falls back to index 2, Warn.
        /// </summary>
        private void DebugToolsView_Shown(object sender, EventArgs e)
        {
            switch (Settings.Instance.LogLevel)
            {
                case Logger.LogLevel.Debug:
                    comboBoxDebugLevel.SelectedIndex = 0;
                    break;

                case Logger.LogLevel.Info:
                    comboBoxDebugLevel.SelectedIndex = 1;
                    break;

                case Logger.LogLevel.Warn:
                    comboBoxDebugLevel.SelectedIndex = 2;
                    break;

                case Logger.LogLevel.Error:
                    comboBoxDebugLevel.SelectedIndex = 3;
                    break;

                case Logger.LogLevel.Fatal:
                    comboBoxDebugLevel.SelectedIndex = 4;
                    break;
                
                default: comboBoxDebugLevel.SelectedIndex = 2;
                    break;
            }
       }
    }
}
