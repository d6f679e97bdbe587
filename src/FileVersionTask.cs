/*
 * Reads a version string from the file at FilePath and outputs it with its third number
 * incremented, as NewVersion, while the file itself is left unchanged.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using System;
using System.Threading.Tasks;

namespace RalvoRa
{
    public class FileVersionTask : Microsoft.Build.Utilities.Task
    {
        string _filePath;
        string _newVersion;
        [Required]
        public string FilePath { get { return _filePath; } set { _filePath = value; } }

        [Output]
        public string NewVersion { get { return _newVersion; } set { _newVersion = value; } }

        public override bool Execute()
        {
            // When no file exists this default is still incremented, so NewVersion becomes
            // "1.0.1".
            string currentVersion = "1.0.0";

            // A missing file starts from the "1.0.0" default. Trim drops surrounding whitespace, such
            // as a trailing newline, before parsing.
            if (System.IO.File.Exists(FilePath))
            {
                currentVersion = System.IO.File.ReadAllText(FilePath).Trim();
            }

            NewVersion = IncrementVersion(currentVersion);
            return true;
        }
        private string IncrementVersion(string input)
        {
            // A file holding only whitespace trims to empty and returns "1.0.0" without the
            // increment.
            if (string.IsNullOrEmpty(input))
                return "1.0.0";
            var parts = input.Split('.', StringSplitOptions.RemoveEmptyEntries);
            // Parsing matches the other version task: missing parts default to 1, 0 and 0, extra
            // parts are ignored, and int.Parse throws on text such as "v1".
            int major = parts.Length >= 1 ? int.Parse(parts[0]) : 1;
            int minor = parts.Length >= 2 ? int.Parse(parts[1]) : 0;
            int build = parts.Length >= 3 ? int.Parse(parts[2]) : 0;
            build++;
            return $"{major}.{minor}.{build}";
        }
    }
}
