/*
 * Registers a file extension under HKEY_CLASSES_ROOT by pointing it at a file type name, then sets
 * the command line Explorer runs for one shell verb of that type.
 */
namespace Calravex.Utils.System {
    public class ExplorerContextMenuUtils {
        public static void AssociateApplicationWithExtention( string extentionWithoutDot, string fileTypeName, string command, string actionName = "open" ) {
            // Define extension & application.          
            var extentionKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey( "." + extentionWithoutDot );
            // The unnamed default value links the extension to the type, e.g. "log" and
            // "MyLogFile" give .log -> MyLogFile, whose Shell key holds the verbs.
            extentionKey.SetValue( "", fileTypeName );
            extentionKey.Close();
            // Creates FileType\Shell\action\Command whose default value is the command line
            // Explorer runs.
            var commandKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey( string.Format( @"{0}\Shell\{1}\Command", fileTypeName, actionName ) );
            commandKey.SetValue( "", command );
            // Flush writes the command value to the registry before the key is closed.
            commandKey.Flush();
            commandKey.Close();
        }
    }
}
