/*
 * Reports whether the current target framework is the last entry in a semicolon-separated
 * framework list, as RunPack, and how many entries that list holds, as Count.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using System.Linq;

namespace RalvoRa
{
    public class TargetFrameWorkPositionTask : Microsoft.Build.Utilities.Task
    {
        string _targetFrameWorkList;
        string _currentFrameWork;
        bool _pack;
        int _count;

        [Required]
        public string FrameWorkList { get { return _targetFrameWorkList; } set { _targetFrameWorkList = value; } }

        [Required]
        public string CurrentFrameWork { get { return _currentFrameWork;  } set { _currentFrameWork = value;  } }

        [Output]
        public bool RunPack { get { return _pack; } set { _pack = value; } }

        [Output]
        public int Count { get { return _count; } set { _count = value; } }
        public override bool Execute()
        {
            RunPack = Position(FrameWorkList, CurrentFrameWork);
            Count = CountTFMS(FrameWorkList);
            return true;
        }
        private int CountTFMS(string list)
        {
            if (string.IsNullOrWhiteSpace(list))
                return 0;

            // Entries are neither trimmed nor filtered, so "a;b;" counts as 3.
            return list.Split(';').Length;
        }
        private bool Position(string list, string currentFramework)
        {
            // An empty or whitespace-only list is treated as though the current framework were
            // last.
            if (string.IsNullOrWhiteSpace(list))
                return true;

            // The comparison is ordinal, case-sensitive and untrimmed: for "net6.0;net8.0" only
            // "net8.0" gives true, and a trailing semicolon makes the last entry empty, giving
            // false.
            return list.Split(';').Last().Equals(currentFramework);
        }
    }
}
