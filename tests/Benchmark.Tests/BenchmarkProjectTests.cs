/*
 * Checks BenchmarkProject against real files. A saved and reopened project must give runs whose
 * saved XML matches the originals. Load must refuse a wrong root, malformed text and a missing
 * file without adding runs. Generated names must skip taken numbers, and RefreshDemos must keep a
 * run on its recording when an earlier recording is deleted. The file tests work in the temp
 * folder or the game's playback folder.
 */
using System.IO;
using System.Xml;
using Xunit;

namespace Benchmark.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one at a time. This matters because the demo list and the
    /// game's files are shared.
    /// </summary>
    [Collection("Started")]
    public class BenchmarkProjectTests
    {
        [Fact]
        public void SavedProjectOpensWithTheSameRuns()
        {
            BenchmarkProject project = new BenchmarkProject();
            project.FullPath = Path.Combine(Path.GetTempPath(), "RoundTrip.fc2benchproj.xml");
            BenchmarkRun first = new BenchmarkRun();
            first.Name = "First";
            // The two-line description and the settings that differ between the runs make each
            // run's saved XML distinctive.
            first.Description = "two\nlines";
            first.Loops = 5;
            first.BenchmarkDemoIndex = 1;
            first.FixedFramerate = true;
            first.AntialiasingIndex = 2;
            first.RenderQualityConfig.SetSettingQuality(RenderConfigHelper.Setting.SHADOW, RenderConfigHelper.Quality.LOW);
            BenchmarkRun second = new BenchmarkRun();
            second.Name = "Second";
            second.DisplayModeIndex = 0;
            second.Windowed = true;
            second.D3D10 = true;
            second.RenderQualityConfig.SetCurrentConfig(RenderConfigHelper.Quality.VERYHIGH);
            second.m_performanceConfig[(int)PerformanceSetting.Setting.PHYSICS] = RenderConfigHelper.Quality.LOW;
            second.AdditionalCommandLine = "-extra 1";
            project.BenchmarkRuns.Add(first);
            project.BenchmarkRuns.Add(second);
            // Marked modified, so the next check proves that Save clears the flag.
            project.IsModified = true;

            Assert.True(project.Save());
            Assert.False(project.IsModified);

            BenchmarkProject opened = new BenchmarkProject();
            opened.FullPath = project.FullPath;
            Assert.True(opened.Load());
            Assert.Equal("RoundTrip.fc2benchproj.xml", opened.FileName);
            Assert.Equal(2, opened.BenchmarkRuns.Count);
            // Comparing each run's own saved XML covers every field SaveToXml writes without
            // listing them. NotEqual guards against both runs saving the same text.
            Assert.Equal(Saved(first), Saved(opened.BenchmarkRuns[0]));
            Assert.Equal(Saved(second), Saved(opened.BenchmarkRuns[1]));
            Assert.NotEqual(Saved(opened.BenchmarkRuns[0]), Saved(opened.BenchmarkRuns[1]));
            File.Delete(project.FullPath);
        }

        [Fact]
        public void LoadRefusesWhatIsNotAProject()
        {
            BenchmarkProject project = new BenchmarkProject();
            project.FullPath = Path.Combine(Path.GetTempPath(), "NotAProject.fc2benchproj.xml");

            // This is well-formed XML with a BenchmarkRun child, but the root is not
            // BenchmarkProject, so Load must stop before reading runs.
            File.WriteAllText(project.FullPath, "<GamerProfile><BenchmarkRun /></GamerProfile>");
            Assert.False(project.Load());
            File.WriteAllText(project.FullPath, "not xml");
            Assert.False(project.Load());
            File.Delete(project.FullPath);
            // The file is now missing; Load turns the exception into false.
            Assert.False(project.Load());
            // None of the three failures may leave a run in the list.
            Assert.Empty(project.BenchmarkRuns);
        }

        [Fact]
        public void GeneratedAndClonedNamesAreUnused()
        {
            BenchmarkProject project = new BenchmarkProject();
            foreach (string name in new string[] { "Run 1", "Run 3", "Run 1 - Copy 1" })
            {
                BenchmarkRun run = new BenchmarkRun();
                run.Name = name;
                project.BenchmarkRuns.Add(run);
            }

            // Run 1 is taken and Run 2 is free, so the search stops at 2.
            Assert.Equal("Run 2", project.GenerateDefaultBenchmarkRunName());
            Assert.Equal("Run 1 - Copy 2", project.GenerateDefaultClonedBenchmarkRunName(project.BenchmarkRuns[0]));
            // Only Run 1 has a copy, so Run 3 - Copy 1 is still free.
            Assert.Equal("Run 3 - Copy 1", project.GenerateDefaultClonedBenchmarkRunName(project.BenchmarkRuns[1]));
        }

        [Fact]
        public void RefreshDemosKeepsARunOnItsDemoWhenARecordingBeforeItDisappears()
        {
            string[] recordings = { GameFiles.WritePlayback("Alpha"), GameFiles.WritePlayback("Beta") };
            try
            {
                BenchmarkDemoHelper.RefreshDemos();
                int[] demoIndices = new int[2];
                for (int index = 0; index < 2; index++)
                {
                    string alias = "Playback (" + Path.GetFileName(recordings[index]) + ")";
                    demoIndices[index] = BenchmarkDemoHelper.BenchmarkDemos.FindIndex(demo => demo.NameAlias == alias);
                }
                // No order of demos is assumed; the test works out which recording comes first in
                // the list.
                int earlier = (demoIndices[0] < demoIndices[1]) ? 0 : 1;

                BenchmarkProject project = new BenchmarkProject();
                BenchmarkRun onEarlier = new BenchmarkRun();
                onEarlier.BenchmarkDemoIndex = demoIndices[earlier];
                BenchmarkRun onLater = new BenchmarkRun();
                onLater.BenchmarkDemoIndex = demoIndices[1 - earlier];
                project.BenchmarkRuns.Add(onEarlier);
                project.BenchmarkRuns.Add(onLater);

                // Removing the earlier recording's file makes the later recording one index lower
                // after the rescan.
                File.Delete(recordings[earlier] + ".ppl");
                project.RefreshDemos();

                // The later run must follow its recording down by one. The run on the deleted
                // recording falls back to demo 0.
                Assert.Equal(demoIndices[1 - earlier] - 1, onLater.BenchmarkDemoIndex);
                Assert.Equal("Playback (" + Path.GetFileName(recordings[1 - earlier]) + ")", BenchmarkDemoHelper.BenchmarkDemos[onLater.BenchmarkDemoIndex].NameAlias);
                Assert.Equal(0, onEarlier.BenchmarkDemoIndex);
            }
            finally
            {
                // Runs even when an assertion fails, so no recording is left behind for other
                // tests.
                GameFiles.DeletePlaybacks(recordings);
            }
        }

        private static string Saved(BenchmarkRun run)
        {
            // Serialises a run into a detached root and returns its outer XML, a string that
            // covers every field SaveToXml writes.
            XmlDocument document = new XmlDocument();
            XmlElement rootNode = document.CreateElement("BenchmarkRun");
            document.AppendChild(rootNode);
            run.SaveToXml(document, rootNode);
            return rootNode.OuterXml;
        }
    }
}
