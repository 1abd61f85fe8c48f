namespace Calravex.Utils.System {
    public class ExplorerContextMenuUtils {
        public static void AssociateApplicationWithExtention( string extentionWithoutDot, string fileTypeName, string command, string actionName = "open" ) {
            // Define extension & application.          
            var extentionKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey( "." + extentionWithoutDot );
            extentionKey.SetValue( "", fileTypeName );
            extentionKey.Close();
            // Creates FileType\Shell\action\Command whose default value is the command line
            // Explorer runs.
            var iconKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey( string.Format( @"{0}\Shell\{1}\Command", fileTypeName, actionName ) );
            iconKey.SetValue( "", command );
            iconKey.Flush();
            iconKey.Close();
        }
    }
}
