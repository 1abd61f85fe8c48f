/*
 * Walks one or more directory trees for files matching one or more wildcard patterns, reporting
 * through events instead of returning a list. FindFiles splits the roots and hands each to the
 * recursive GetFileList. GetFileList raises FolderChanged for the directory, then FileFound for
 * each match via AddFoundFileItem, then descends into subdirectories. Handlers stop the walk by
 * setting their out argument to true; that value lands in the shared doCancelSearch field, which
 * every level checks before going on. An exception in a directory is reported through
 * ExceptionThrown and ends only that directory's branch.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Calravex.Utils.Filesystem
{
    public class FileFinder
    {
        /// <summary>
        /// Written by the out arguments of the FolderChanged and FileFound handlers and reset only
        /// at the start of FindFiles. With several handlers subscribed, the last one to run sets
        /// the value.
        /// </summary>
        private bool doCancelSearch;

        public bool SkipWindowsDirectory { get; set; }

        public event ExceptionHandler ExceptionThrown;

        public event FileFoundHandler FileFound;

        public event FolderChangedHandler FolderChanged;

        #region Properties/Events/Handlers

        public class FileItem
        {
            #region Properties

            public DateTime FileDate { get; set; }

            /// <summary>
            /// Returns the directory of the <see name="FilePath">FilePath</see> property.
            /// </summary>
            public string FileDirectory
            {
                get { return Path.GetDirectoryName(FilePath); }
            }

            public string FileName { get; set; }

            /// <summary>
            /// Returns the full path to the file without a trailing '\'
            /// </summary>
            public string FilePath { get; set; }

            public long FileSize { get; set; }

            #endregion Properties
        }

        public delegate void ExceptionHandler(string directory, Exception ex);

        public delegate void FileFoundHandler(FileItem fileItem, out bool cancelSearch);

        public delegate void FolderChangedHandler(string folderName, out bool cancelSearch);

        #endregion Properties/Events/Handlers

        #region Public methods

        /// <summary>
        /// Iterates over the root directory and adds a <see cref="FileItem"/> by each occurence of <paramref name="Filter"/>.
        /// Events get thrown for each file, a new directory and when a exception occurs.
        /// </summary>
        public void FindFiles(string Root, string Filter, bool Subfolders)
        {
            // Clears a cancellation left over from a previous search.
            doCancelSearch = false;
            if (Root.Contains(";"))
            {
                // "C:\a;D:\b" becomes two searches run in order. An empty piece, such as one from
                // a trailing ';', makes Directory.GetFiles throw, and that is reported through
                // ExceptionThrown.
                string[] strRoots = Root.Split(';');
                foreach (string strRoot in strRoots)
                {
                    if (doCancelSearch) return;
                    GetFileList(strRoot, Filter, Subfolders);
                }
            }
            else
            {
                GetFileList(Root, Filter, Subfolders);
            }
            return;
        }

        #endregion Public methods

        #region Private methods

        private void AddFoundFileItem(string fullPath)
        {
            FileItem f = new FileItem();
            f.FilePath = fullPath;
            f.FileName = Path.GetFileName(f.FilePath);

            f.FileDate = File.GetLastWriteTime(fullPath);
            FileInfo fi = new FileInfo(fullPath);
            f.FileSize = fi.Length;

            if (FileFound != null)
            {
                // Passing the field itself as the out argument lets a handler stop the search
                // directly.
                FileFound(f, out doCancelSearch);
            }
        }

        /// <summary>
        /// Iterates over the root directory and adds a <see cref="FileItem"/> by each occurence of <paramref name="Filter"/>.
        /// </summary>
        private void GetFileList(string Root, string Filter, bool SubFolders)
        {
            if (doCancelSearch) return;

            try
            {
                if (FolderChanged != null)
                {
                    FolderChanged(Root, out doCancelSearch);
                }
                if (doCancelSearch) return;

                string[] Files;

                if (Filter.Contains(";"))
                {
                    // Each pattern is searched separately and the results are concatenated. So
                    // "*.txt;*.log" reports the text files first, and a file matching two patterns
                    // is reported once per pattern.
                    string[] filterSplit = Filter.Split(';');
                    List<string> foundFiles = new List<string>();
                    foreach (string filter in filterSplit)
                    {
                        foundFiles.AddRange(Directory.GetFiles(Root, filter));
                        if (doCancelSearch) return;
                    }
                    Files = foundFiles.ToArray();
                }
                else
                {
                    Files = Directory.GetFiles(Root, Filter);
                }

                // The subdirectory list is read before any file is reported, so a directory
                // created by a FileFound handler is not visited in this pass.
                string[] SubDirs = Directory.GetDirectories(Root);

                foreach (string file in Files)
                {
                    AddFoundFileItem(file);
                    if (doCancelSearch) return;
                }

                if (SubFolders)
                {
                    foreach (string SubDir in SubDirs)
                    {
                        if (doCancelSearch) return;
                        // The walk is depth-first: a directory's own files are reported before any
                        // of its subdirectories are entered.
                        GetFileList(SubDir, Filter, true);
                    }
                }
            }
            catch (Exception e)
            {
                // In case of Windows directory or protected folders an exception will be thrown
                if (ExceptionThrown != null)
                {
                    // An exception anywhere above, including one thrown by an event handler,
                    // abandons the rest of this directory and its subdirectories. The caller's
                    // loop still goes on with sibling directories and remaining roots.
                    ExceptionThrown(Root, e);
                }
            }
        }

        #endregion Private methods
    }
}
