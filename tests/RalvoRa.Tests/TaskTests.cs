/*
 * Unit tests for four build tasks: each task is set up through its properties, run with Execute,
 * and checked through its output properties. The cases cover raising a version string, raising a
 * version read from a file, deciding whether to pack from a framework's place in a list, and
 * stepping a counter.
 */
using System;
using System.IO;
using Xunit;

namespace RalvoRa.Tests
{
    public class TaskTests
    {
        [Theory]
        [InlineData("1.2.3", "1.2.4")]
        [InlineData("", "1.0.0")]
        [InlineData("2", "2.0.1")]
        [InlineData("1..5", "1.5.1")]
        public void DynamicVersionTaskRaisesBuildPart(string version, string expected)
        {
            var task = new DynamicVersionTask { version = version };
            Assert.True(task.Execute());
            Assert.Equal(expected, task.NewVersion);
        }

        [Fact]
        public void DynamicVersionTaskThrowsOnNonNumericPart()
        {
            var task = new DynamicVersionTask { version = "1.x" };
            Assert.Throws<FormatException>(() => task.Execute());
        }

        [Theory]
        [InlineData("3.4.5\n", "3.4.6")]
        [InlineData(null, "1.0.1")]
        [InlineData("", "1.0.0")]
        public void FileVersionTaskRaisesVersionInFile(string content, string expected)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // With null content no file is written, so this case runs the task against a missing
            // file.
            if (content != null)
            {
                File.WriteAllText(path, content);
            }
            try
            {
                var task = new FileVersionTask { FilePath = path };
                Assert.True(task.Execute());
                Assert.Equal(expected, task.NewVersion);
            }
            finally
            {
                // The finally block removes the temp file even when an assertion fails.
                // File.Delete does not throw when the file is absent.
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("net8.0;net10.0", "net10.0", true, 2)]
        [InlineData("net8.0;net10.0", "net8.0", false, 2)]
        [InlineData("net8.0;net10.0;", "net10.0", false, 3)]
        [InlineData("", "net10.0", true, 0)]
        public void TargetFrameWorkPositionTaskPacksOnLastFramework(string list, string current, bool runPack, int count)
        {
            var task = new TargetFrameWorkPositionTask { FrameWorkList = list, CurrentFrameWork = current };
            Assert.True(task.Execute());
            Assert.Equal(runPack, task.RunPack);
            Assert.Equal(count, task.Count);
        }

        [Fact]
        public void VersionTaskGivesNextNumber()
        {
            // A counter of 41 is expected to give 42.
            var task = new VersionTask { number = 41 };
            Assert.True(task.Execute());
            Assert.Equal(42, task.LastNumber);
        }
    }
}
