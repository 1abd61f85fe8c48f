namespace Aufgaben.Data;

public class SettingsMigration
{
    public static int GetSettingsVersion()
    {
        //Wenn Sie in den Einstellungen neue Optionen für den Anwender vorgeben die vorhande Optionen deaktivieren erhöhen Sie hier den Wert
        //So wird der neue Wert auch aktuell in den gespeichrten Einstellungen des Anwenders abgelegt.
        return 4; //Gueltige Versionsnummern beginnen bei 3, 0 - 2 wurden nicht verwendet.
    }

    public static void Migrate()
    {
        // The version checks only go upward and are not else-branches, so an old file with version
        // 0 gets every step in order.
        if (Settings.Instance.SettingsVersion < 3)
        {
            Settings.Instance.DeleteToTrash = true;
        }

        if (Settings.Instance.SettingsVersion < 4)
        {
            Settings.Instance.ShowExitQuestion = true;
        }

        //Anpassen auf aktuellsten Wert
        Settings.Instance.SettingsVersion = GetSettingsVersion();

        Settings.Save();
    }
}
