/*
 * Choices for an imported entry that matches an existing one; ImportCsvFile replaces, adds, or
 * otherwise leaves both.
 */
namespace Aufgaben.Geburtstagsliste
{
    public enum DuplicateAction
    {
        Ignorieren,
        Ersetzen,
        Neu
    }
}
