/*
 * Creates and reads Windows shortcut (.lnk) files through the Windows Script Host COM object and
 * writes Internet Shortcut (.url) text files. The static shortcut methods all go through
 * GetShortcut, which returns an IWshShortcut for a path. The read methods only read properties of
 * that object, while CreateLinkFile sets them and calls Save. The .url methods are instance
 * methods that both delegate to CreateUrlFileInternal, which writes an INI-style
 * [InternetShortcut] section.
 */
using System;
using System.IO;
using IWshRuntimeLibrary;
using File = System.IO.File;

namespace Calravex.Utils.System {
    public class LinkFileUtils {
        public static void CreateLinkFile( string targetFileName, string linkFileName, string workingDirectory, string arguments = "", string iconLocation = "", string description = "" ) {
            // Existing shortcuts are never overwritten; Save would otherwise replace the file.
            if ( File.Exists( linkFileName ) ) {
                throw new IOException( "Shortcut File '" + linkFileName + "' already exists!" );
            }

            var shortcut = GetShortcut( linkFileName );
            shortcut.Arguments = arguments;
            shortcut.TargetPath = targetFileName;
            shortcut.Description = description;
            shortcut.WorkingDirectory = workingDirectory;
            // An empty icon location uses the target file's own icon.
            shortcut.IconLocation = iconLocation == string.Empty ? targetFileName : iconLocation;
            shortcut.Save();
        }

        public static string GetLinkArguments( string linkFilePath ) {
            var shortcut = GetShortcut( linkFilePath );
            return shortcut.Arguments;
        }

        public static string GetLinkTarget( string linkFilePath ) {
            var shortcut = GetShortcut( linkFilePath );
            return shortcut.TargetPath;
        }

        public static string GetLinkTargetAndArguments( string linkFilePath ) {
            var shortcut = GetShortcut( linkFilePath );
            // Always joined with a space, so a shortcut without arguments yields a trailing space.
            return shortcut.TargetPath + " " + shortcut.Arguments;
        }

        public void CreateUrlFile( string url, string urlFileName ) {
            CreateUrlFileInternal( url, urlFileName );
        }

        public void CreateUrlFileToApplication( string appPath, string urlFileName ) {
            CreateUrlFileInternal( appPath, urlFileName, true );
        }

        static IWshShortcut GetShortcut( string linkFilePath ) {
            // Creates WshShell from its COM class ID; CreateShortcut opens an existing file or
            // prepares a new one, saved only by Save.
            var shell = (WshShell)Activator.CreateInstance( Type.GetTypeFromCLSID( new Guid( "72C24DD5-D70A-438B-8A42-98424B88AFB8" ) ) );
            return (IWshShortcut)shell.CreateShortcut( linkFilePath );
        }

        private void CreateUrlFileInternal( string url, string urlFileName, bool linkToApplication = false ) {
            // StreamWriter replaces an existing file at this path, whereas CreateLinkFile throws
            // if its target file exists.
            using ( var sw = new StreamWriter( urlFileName ) ) {
                sw.WriteLine( "[InternetShortcut]" );
                if ( linkToApplication ) {
                    sw.WriteLine( "URL=file:///" + url );
                }
                else {
                    sw.WriteLine( "URL=" + url );
                }

                if ( linkToApplication ) {
                    sw.WriteLine( "IconIndex=0" );
                    // Only the icon path has its backslashes turned into forward slashes, e.g.
                    // C:/Apps/tool.exe. IconIndex 0 selects the first icon in that file.
                    string icon = url.Replace( '\\', '/' );
                    sw.WriteLine( "IconFile=" + icon );
                }

                sw.Flush();
            }
        }
    }
}
