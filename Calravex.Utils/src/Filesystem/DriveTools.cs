/*
 * Drive queries that filter the system's drives by type and pick a per-file size cap from a file
 * system name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Calravex.Utils.Filesystem
{
    public class DriveTools
    {
        public static IEnumerable<DriveInfo> GetDrives(DriveType driveType)
        {
            return DriveInfo.GetDrives().Where(d => d.DriveType.Equals(driveType));
        }

        public static long getMaxFileSize(string fileSystem)
        {
            // The test is case-sensitive: "FAT32" gives 2 GiB (2147483648 bytes), while "NTFS" or
            // "exFAT" fall through to 4 GiB.
            if (fileSystem.StartsWith("FAT"))
            {
                return (long)(Math.Pow(1024, 3) * 2.0);
            }

            return (long)(Math.Pow(1024, 3) * 4.0);
        }
    }
}
