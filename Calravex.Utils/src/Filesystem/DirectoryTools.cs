/*
 * Directory helpers that test for matching subdirectories and prune empty directory trees from the
 * bottom up.
 */
using System.IO;
using System.Linq;

namespace Calravex.Utils.Filesystem
{
    public class DirectoryTools
    {
        public static bool ContainsDirectory(string directory, string searchPattern, SearchOption searchOption = SearchOption.TopDirectoryOnly)
        {
            // A missing directory yields false instead of throwing, and Any stops at the first
            // match.
            return Directory.Exists(directory) &&
                   Directory.EnumerateDirectories(directory, searchPattern, searchOption).Any();
        }

        public static void RemoveEmptySubdirectories(string path)
        {
            // Children are pruned first, so a directory that held only empty subdirectories is
            // empty by the check below and is removed too, path itself included.
            foreach (string directory in Directory.EnumerateDirectories(path))
            {
                RemoveEmptySubdirectories(directory);
            }

            if (!Directory.EnumerateFileSystemEntries(path).Any())
            {
                Directory.Delete(path);
            }
        }
    }
}
