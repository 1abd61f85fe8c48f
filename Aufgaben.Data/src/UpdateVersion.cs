using System;

namespace Aufgaben.Data
{
    public class UpdateVersion
    {
        public int Build { get; set; }
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Private { get; set; }
        public bool Equals(UpdateVersion obj)
        {
            return Major.Equals(obj.Major) && Minor.Equals(obj.Minor) && Build.Equals(obj.Build) && Private.Equals(obj.Private);
        }
        public override string ToString()
        {
            return $"{Major}.{Minor}.{Build}.{Private}";
        }
        public Version ToVersion()
        {
            // The System.Version constructor throws ArgumentOutOfRangeException when any part is
            // negative.
            return new Version(Major, Minor, Build, Private);
        }
    }
}
