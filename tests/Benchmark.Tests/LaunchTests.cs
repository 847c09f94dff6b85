/*
 * Runs a two-run benchmark project without the window and checks the result folder, the HTML
 * report and its figures, recomputing each expected number from the CSV logs the game wrote. It
 * then checks how SVGGraph numbers its axes and lists legend entries. The Started collection has
 * its fixture open the window once first, so the game's folders and built-in recording exist.
 * LaunchBenchmark finishes before returning, so the recorded updates and files are checked
 * straight after it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Xunit;

namespace Benchmark.Tests
{
    [Collection("Started")]
    public class LaunchTests
    {
        [Fact]
        public void LaunchReportsEachRunFromTheLogsTheGameWrote()
        {
            // The game is started from the current folder, so this sets it to the test output
            // folder, as MainWindow does.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            BenchmarkProject project = new BenchmarkProject();
            BenchmarkRun fixedRun = new BenchmarkRun();
            fixedRun.Name = "Fixed";
            fixedRun.Loops = 3;
            fixedRun.FixedFramerate = true;
            // The ampersand and the newline check that the report escapes the text and turns the
            // line break into markup.
            fixedRun.Description = "first run, low & custom\nsecond line";
            BenchmarkRun timedRun = new BenchmarkRun();
            timedRun.Name = "Timed";
            timedRun.Loops = 1;
            timedRun.AdditionalCommandLine = "-extraoption a&b";
            project.BenchmarkRuns.Add(fixedRun);
            project.BenchmarkRuns.Add(timedRun);
            List<string> updates = new List<string>();
            // Records the running run's name, or "-" when none, together with the progress at each
            // update.
            project.ProjectUpdateEvent += delegate (BenchmarkProject updated)
            {
                updates.Add((updated.CurrentRunningRun == null ? "-" : updated.CurrentRunningRun.Name) + " " + updated.CurrentRunningProgress.ToString(CultureInfo.InvariantCulture));
            };

            project.LaunchBenchmark();

            // Progress counts finished runs out of two: 0 at the first, 0.5 at the second, then no
            // run and 0 at the end; counting loops would give 0.75 at the second.
            Assert.Equal(new string[] { "Fixed 0", "Timed 0.5", "- 0" }, updates);
            string folder = GameFiles.LatestResultFolder();
            List<string> files = new List<string>(Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName));
            files.Sort(StringComparer.Ordinal);
            // Every loop has a CSV log and a graph, the Fixed run also gets a graph of its own
            // while Timed does not, and both comparison graphs and the report sit beside them.
            Assert.Equal(new string[] { "Comparison-Frame.svg", "Comparison-Time.svg", "Fixed-Loop1.csv", "Fixed-Loop1.svg", "Fixed-Loop2.csv", "Fixed-Loop2.svg", "Fixed-Loop3.csv", "Fixed-Loop3.svg", "Fixed.svg", "Report.html", "Timed-Loop1.csv", "Timed-Loop1.svg" }, files);

            XmlDocument report = new XmlDocument();
            // Loading the report as XML works only if it is well formed, so unescaped user text
            // would throw here.
            report.Load(Path.Combine(folder, "Report.html"));
            string text = report.DocumentElement.InnerText;
            // What the user typed stays text; the description's newline becomes a line break.
            XmlNode description = report.SelectSingleNode("//*[@id='benchmarkRunDescription']");
            Assert.Equal("first run, low & custom", description.FirstChild.Value);
            Assert.Equal("br", description.ChildNodes[1].LocalName);
            Assert.Contains("Additional Command Line: -extraoption a&b", text);

            List<List<float[]>> fixedLoops = new List<List<float[]>>();
            // Column 1 of a log row is read as the frame's rate and column 2 as the running time,
            // so the last row gives the loop's length; for example, 300 frames over 10.00 s must
            // show an average of 30.00.
            foreach (string log in new string[] { "Fixed-Loop1", "Fixed-Loop2", "Fixed-Loop3", "Timed-Loop1" })
            {
                List<float[]> frames = ReadLog(Path.Combine(folder, log + ".csv"));
                float min = float.MaxValue;
                float max = float.MinValue;
                foreach (float[] frame in frames)
                {
                    min = Math.Min(min, frame[1]);
                    max = Math.Max(max, frame[1]);
                }
                float lastTime = frames[frames.Count - 1][2];
                Assert.Contains("Total Frames: " + frames.Count + ", Total Time: " + lastTime.ToString("0.00") + "s", text);
                Assert.Contains("Average Framerate: " + ((float)frames.Count / lastTime).ToString("0.00"), text);
                Assert.Contains("Max. Framerate: " + max.ToString("0.00") + " (Frame:", text);
                Assert.Contains("Min. Framerate: " + min.ToString("0.00") + " (Frame:", text);
                // The average must lie between the slowest and the fastest frame.
                Assert.InRange((float)frames.Count / lastTime, min, max);
                if (log.StartsWith("Fixed"))
                {
                    fixedLoops.Add(frames);
                }
            }

            // The fixed time step run's average: the mean of the loops' averages, and the min and
            // max of the frames' means.
            float runAverage = 0.0f;
            float runMin = float.MaxValue;
            float runMax = float.MinValue;
            foreach (List<float[]> frames in fixedLoops)
            {
                // Sums each loop's own average, which is divided by the loop count below.
                runAverage += (float)frames.Count / frames[frames.Count - 1][2];
            }
            // Walks over the first loop's frame count, averaging the same frame index across every
            // loop.
            for (int frameIndex = 0; frameIndex < fixedLoops[0].Count; frameIndex++)
            {
                float mean = 0.0f;
                foreach (List<float[]> frames in fixedLoops)
                {
                    mean += frames[frameIndex][1];
                }
                mean /= (float)fixedLoops.Count;
                runMin = Math.Min(runMin, mean);
                runMax = Math.Max(runMax, mean);
            }
            Assert.Contains("Average Results", text);
            // The 3.0f divisor is the Fixed run's loop count.
            Assert.Contains("Average Framerate: " + (runAverage / 3.0f).ToString("0.00"), text);
            // InnerText joins elements without spaces, so each figure is checked up to the text
            // that follows it, such as "Min." and "SVG".
            Assert.Contains("Max. Framerate: " + runMax.ToString("0.00") + "Min.", text);
            Assert.Contains("Min. Framerate: " + runMin.ToString("0.00") + "SVG", text);

            // The fixed time step run is compared by frame and the timed run by time, and each
            // graph lists only its own run.
            Assert.Equal(new string[] { "Fixed" }, LegendRows(Path.Combine(folder, "Comparison-Frame.svg")));
            Assert.Equal(new string[] { "Timed" }, LegendRows(Path.Combine(folder, "Comparison-Time.svg")));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void GraphNumbersItsAxesAndListsTheTracesThatShowALegend()
        {
            // Three traces, the third kept out of the legend; A reaches (10, 50), the others (4,
            // 20).
            SVGGraph graph = new SVGGraph();
            foreach (string name in new string[] { "A", "B", "Hidden" })
            {
                SVGGraphTrace trace = new SVGGraphTrace();
                trace.Name = name;
                trace.ShowLegend = (name != "Hidden");
                trace.Data.Add(new Vec2(0.0f, 10.0f));
                trace.Data.Add(new Vec2(name == "A" ? 10.0f : 4.0f, name == "A" ? 50.0f : 20.0f));
                graph.Traces.Add(trace);
            }
            string path = Path.Combine(Path.GetTempPath(), "Graph.svg");

            // SaveToSVG reports success by returning true.
            Assert.True(graph.SaveToSVG(path));

            XmlDocument svg = new XmlDocument();
            svg.Load(path);
            // X reaches 10 in steps of 1; Y reaches 50, with a fifth more room, in steps of 5.
            Assert.Equal(new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" }, Texts(svg, "xAxisNumbersGroupNode"));
            Assert.Equal(new string[] { "0", "5", "10", "15", "20", "25", "30", "35", "40", "45", "50", "55", "60" }, Texts(svg, "yAxisNumbersGroupNode"));
            // Hidden has data but no legend row.
            Assert.Equal(new string[] { "A", "B" }, Texts(svg, "legendGroupNode"));
            // The second legend row makes the picture a row taller.
            Assert.Equal("0 0 4320 3340", svg.DocumentElement.GetAttribute("viewBox"));
            File.Delete(path);
        }

        /// <summary>
        /// Loads a saved graph and returns its legend texts.
        /// </summary>
        private static string[] LegendRows(string path)
        {
            XmlDocument svg = new XmlDocument();
            svg.Load(path);
            return Texts(svg, "legendGroupNode");
        }

        /// <summary>
        /// Collects the text of the group's direct text children in document order; a missing group
        /// id fails with a null reference.
        /// </summary>
        private static string[] Texts(XmlDocument svg, string groupId)
        {
            List<string> texts = new List<string>();
            foreach (XmlNode node in svg.SelectSingleNode("//*[@id='" + groupId + "']").ChildNodes)
            {
                if (node.LocalName == "text")
                {
                    texts.Add(node.InnerText);
                }
            }
            return texts.ToArray();
        }

        private static List<float[]> ReadLog(string path)
        {
            List<float[]> frames = new List<float[]>();
            string[] lines = File.ReadAllLines(path);
            // Starts at 1 to skip the header row; the invariant culture keeps the decimal point
            // independent of the machine's settings.
            for (int index = 1; index < lines.Length; index++)
            {
                float[] frame = Array.ConvertAll(lines[index].Split(','), word => float.Parse(word, CultureInfo.InvariantCulture));
                frames.Add(frame);
            }
            return frames;
        }
    }
}
