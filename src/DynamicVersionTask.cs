/*
 * Computes the next three-part version from the version input and exposes it as NewVersion,
 * bumping only the third number and keeping the first two as given.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using System;
using System.Threading.Tasks;

namespace RalvoRa
{
    public class DynamicVersionTask : Microsoft.Build.Utilities.Task
    {
        string _version;
        string _newVersion;
        [Required]
        public string version { get { return _version; } set { _version = value; } }

        [Output]
        public string NewVersion { get { return _newVersion; } set { _newVersion = value; } }

        public override bool Execute()
        {
            NewVersion = IncrementVersion(version);
            return true;
        }
        private string IncrementVersion(string input)
        {
            // Null or empty input returns "1.0.0" as it is, with no increment applied.
            if (string.IsNullOrEmpty(input))
                return "1.0.0";

            var parts = input.Split('.', StringSplitOptions.RemoveEmptyEntries);
            int major = parts.Length >= 1 ? int.Parse(parts[0]) : 1;
            int minor = parts.Length >= 2 ? int.Parse(parts[1]) : 0;
            // A missing part takes its default, so "2.3" gives "2.3.1"; int.Parse throws on any
            // non-numeric part.
            int build = parts.Length >= 3 ? int.Parse(parts[2]) : 0;

            build++;

            return $"{major}.{minor}.{build}";
        }
    }
}
