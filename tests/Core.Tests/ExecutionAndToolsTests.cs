using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Galbemex.Core.v2.Collections;
using Galbemex.Core.v2.Collections.Trees;
using Galbemex.Core.v2.Diagnostics;
using Galbemex.Core.v2.IO;
using Galbemex.Core.v2.Threading;
using Galbemex.Core.v2.Utilities;
using Xunit;

namespace Core.Tests
{
    public sealed class ExecutionAndToolsTests
    {
        [Fact]
        public void Executer_RunsWithInputAndGivesOutputAndExitCode()
        {
            using (var executer = new Executer("/bin/sh", "-c \"read name; echo hello $name; exit 3\"", null, Path.GetTempPath(), "ada\n"))
            {
                var lines = new List<string>();
                executer.Callback += data => { if (data is Callback.Event) lock (lines) lines.Add(data.Text); };
                executer.Start();

                Assert.True(executer.Wait(10000));
                Assert.Equal(3, executer.TheProcess.ExitCode);
                Assert.True(SpinWait.SpinUntil(() => { lock (lines) return lines.Contains("hello ada"); }, 5000));
                Assert.Equal(Executer.State.Done, executer.CurrentState);
                Assert.Throws<ApplicationException>(() => executer.CurrentDirectory = "/");
            }
        }

        [Fact]
        public void Executer_EndsTheInputForAProgramThatReadsItAll()
        {
            using (var executer = new Executer("/bin/cat", null, null, null, "ada\nbob\n"))
            {
                var lines = new List<string>();
                executer.Callback += data => { if (data is Callback.Event) lock (lines) lines.Add(data.Text); };
                executer.Start();

                Assert.True(executer.Wait(5000));
                Assert.Equal(new[] { "ada", "bob" }, lines);
            }
        }

        [Fact]
        public void Executer_TimedWaitWithListenersReturnsWhileTheProcessRuns()
        {
            using (var executer = new Executer("/bin/sleep", "5"))
            {
                executer.Callback += data => { };
                executer.Start();
                var watch = System.Diagnostics.Stopwatch.StartNew();

                Assert.False(executer.Wait(200));
                Assert.True(watch.ElapsedMilliseconds < 3000);
                executer.KillProcess();
            }
        }

        [Fact]
        public void Executer_RefusesToWaitBeforeStartAndToStartWithoutPath()
        {
            Assert.Throws<ApplicationException>(() => new Executer("/bin/true").Wait());
            Assert.Throws<ApplicationException>(() => new Executer().Start());
        }

        [Fact]
        public void ProgressContexts_ReportNestedProgressToTheMonitor()
        {
            var output = new StringWriter();
            using (new ProgressContext())
            {
                new ProgressContextMonitorTextWriter(output);
                ProgressContext.Signal("outer");
                using (new ProgressContext())
                {
                    ProgressContext.Signal("left open");
                }
                using (var inner = new ProgressContext { TotalSteps = 4 })
                {
                    ProgressContext.SignalProgressPercentage(50, "inner {0}", "half");
                    Assert.Equal(2, inner.CurrentSteps);
                    ProgressContext.SignalCompletedSuccess("inner done");
                }
                ProgressContext.SignalCompletedSuccess("outer done");
            }
            // A context closed without a result is reported as failed, with no text.
            Assert.Equal(new[] { "outer", "  left open", "  ", "  inner half", "  inner done", "outer done", "" }, output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }

        [Fact]
        public void Tree_StoresValuesByPathAndNotifiesMonitors()
        {
            var tree = new Tree<string>();
            var changes = new List<string>();
            tree.AddMonitor(new ValueMonitor<string>("/a", "x", (t, path, name, oldVal, newVal) => changes.Add(oldVal + "->" + newVal)));

            tree.StartJob();
            tree.SetValue("/a/x", "1", true);
            tree.SetValue("/a/b/y", "2", true);
            tree.DoneJob();

            Assert.Equal("1", tree.GetValue("/a/x", null));
            Assert.Equal("none", tree.GetValue("/a/z", "none"));
            Assert.Equal(new[] { "/a/b" }, tree.GetChildren("/a"));
            Assert.Equal(new[] { "->1" }, changes);
        }

        [Fact]
        public void Tree_ListsOnlyImmediateChildrenWhenDeeperNodesExist()
        {
            var tree = new Tree<string>();
            tree.SetValue("/a/b/c/y", "1", true);
            tree.SetValue("/a/d/x", "2", true);

            Assert.Equal(new[] { "/a/b", "/a/d" }, tree.GetChildren("/a").OrderBy(p => p));
        }

        [Fact]
        public void HierarchyCollection_AddsFindsAndRemovesByPath()
        {
            var collection = new HierarchyCollection<int>(false, '.') { UseEntryLookup = true };
            collection.Add("a.b", 1);
            collection.Add("a.c", 2);

            Assert.Equal(2, collection.Get("a.c"));
            Assert.Equal(new[] { "b", "c" }, collection.GetChildNames("a").OrderBy(n => n));
            Assert.Equal("a.b", collection.GetPath(1));
            collection.Remove("a.b");
            Assert.Equal(0, collection.Get("a.b"));
        }

        [Fact]
        public void Set_KeepsOneOfEachAndDropsNullsWhenAsked()
        {
            var set = new Set<string>(false, false) { "a", "a", null };

            Assert.Equal(new[] { "a" }, set.ToArray());
        }

        [Fact]
        public void LockGuard_TimesOutOnANamedLockHeldElsewhere()
        {
            var named = new NamedLockObject("orders");
            using (new LockGuard(named, 100))
            {
                var thread = new Thread(() => Assert.Throws<LockGuardTimeoutException>(() => new LockGuard(named, 50)));
                thread.Start();
                thread.Join();
            }
            using (new LockGuard(named, 100)) { }
        }

        [Fact]
        public void FileHelpers_CompareLocateAndShareAnOpenHandle()
        {
            string dir = Path.Combine(Path.GetTempPath(), "core-files-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "b"));
            try
            {
                string one = Path.Combine(dir, "one.txt"), two = Path.Combine(dir, "b", "one.txt");
                File.WriteAllText(one, "line1\nline2\n");
                File.WriteAllText(two, "line1\nlinX2\n");

                FileComparer.Result result = FileComparer.Compare(one, two, true);
                Assert.False(result.IdenticalContent);
                Assert.Equal(10, result.DifferentAtPosition);
                Assert.True(FileComparer.Compare(one, one, false).IdenticalContent);

                var locator = new FileLocator(Path.Combine(dir, "none") + ";" + Path.Combine(dir, "b"), dir);
                Assert.Equal(two, locator.FindFile("one.txt"));
                Assert.Equal(2, locator.FindAllFiles("one.txt").Length);

                using (var original = new FileStream(one, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
                using (var shared = new WriterLockedFileStream(original.SafeFileHandle))
                {
                    Assert.Equal((byte)'l', (byte)shared.ReadByte());
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void HiPerfTimer_MeasuresAnInterval()
        {
            var timer = new HiPerfTimer();
            timer.Start();
            Thread.Sleep(20);
            timer.Stop();

            Assert.InRange(timer.Duration, 15, 2000);
        }
    }
}
