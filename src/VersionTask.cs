/*
 * Outputs LastNumber as the input number plus one, keeping no state between runs.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace RalvoRa
{
    public class VersionTask : Microsoft.Build.Utilities.Task
    {
        int _number;
        int _lastnumber;
        [Required]
        public int number { get { return _number; } set { _number = value; } }

        [Output]
        public int LastNumber { get { return _lastnumber; } set { _lastnumber = value; } }

        public override bool Execute()
        {
            // For a number of 41 the output is 42, and the input property stays unchanged.
            LastNumber = number + 1;
            return true;
        }
    }
}
