/*
 * Holds the benchmark runs that the main window edits, saves them to and reads them from an XML
 * file at FullPath, and launches them one after another. Save and Load wrap each run in a
 * BenchmarkRun element under a BenchmarkProject root and let the run write or read that element
 * itself. IsModified is cleared only when one of them succeeds. LaunchBenchmark goes through the
 * runs in list order and publishes the current run and progress through ProjectUpdateEvent. It
 * merges each successful run's filled report element into one HTML report and adds each run's
 * average trace to one of two comparison graphs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Benchmark
{
    /// <summary>
    /// The runs that the main window edits, kept in a project file, and their launch. Also knows
    /// the game's folders.
    /// </summary>
    public class BenchmarkProject
    {
        /// <summary>
        /// Raised before each run starts and once after the launch ends, with the project as the
        /// argument, so a listener can read CurrentRunningRun and CurrentRunningProgress.
        /// </summary>
        public event ProjectStatusUpdateDelegate ProjectUpdateEvent;

        public BenchmarkProject()
        {
            m_benchmarkRuns = new List<BenchmarkRun>();
            m_fullPath = string.Empty;
            m_isModified = false;
            m_currentRunningRun = null;
            m_currentRunningProgress = 0.0f;
        }

        public List<BenchmarkRun> BenchmarkRuns
        {
            get { return m_benchmarkRuns; }
        }

        public string FullPath
        {
            // Save and Load both read and write this path directly.
            get { return m_fullPath; }
            set { m_fullPath = value; }
        }

        /// <summary>
        /// Empty while the project has never been saved or opened.
        /// </summary>
        public string FileName
        {
            // For a path in the temp folder ending in RoundTrip.fc2benchproj.xml, this gives
            // RoundTrip.fc2benchproj.xml.
            get { return Path.GetFileName(m_fullPath); }
        }

        public bool IsModified
        {
            get { return m_isModified; }
            set { m_isModified = value; }
        }

        /// <summary>
        /// The run being launched; null when no launch is going on.
        /// </summary>
        public BenchmarkRun CurrentRunningRun
        {
            get { return m_currentRunningRun; }
        }

        /// <summary>
        /// Fraction of the launch's runs that are done, from 0 to 1.
        /// </summary>
        public float CurrentRunningProgress
        {
            get { return m_currentRunningProgress; }
        }

        public string GenerateDefaultBenchmarkRunName()
        {
            // With runs named Run 1 and Run 3, this yields Run 2: the first free number after the
            // prefix "Run ".
            return GenerateUnusedName(ms_defaultBenchmarkRunName + " ", GetBenchmarkRunNames());
        }

        public string GenerateDefaultClonedBenchmarkRunName(BenchmarkRun run)
        {
            // The prefix is the source name plus " - Copy ", so cloning Run 1 while Run 1 - Copy 1
            // exists gives Run 1 - Copy 2. Cloning a clone appends a second suffix.
            return GenerateUnusedName(run.Name + ms_clonedBenchmarkRunSuffix + " ", GetBenchmarkRunNames());
        }

        public bool Save()
        {
            XmlDocument document = new XmlDocument();
            XmlElement projectNode = document.CreateElement(ms_projectNodeName);
            document.AppendChild(projectNode);

            // Runs are written in list order, which Load reproduces when it appends them.
            foreach (BenchmarkRun run in m_benchmarkRuns)
            {
                XmlElement runNode = document.CreateElement(ms_runNodeName);
                projectNode.AppendChild(runNode);
                run.SaveToXml(document, runNode);
            }

            // The document is built in memory first, so a write failure returns false instead of
            // throwing and leaves IsModified unchanged.
            try
            {
                document.Save(m_fullPath);
            }
            catch (Exception)
            {
                return false;
            }

            m_isModified = false;
            return true;
        }

        public bool Load()
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched.
            document.XmlResolver = null;
            try
            {
                document.Load(m_fullPath);
                // A well-formed file with another root, such as a GamerProfile, is refused before
                // any run is read.
                if (document.DocumentElement.Name != ms_projectNodeName)
                {
                    return false;
                }

                // Only direct BenchmarkRun children are read, and they are appended to whatever
                // the list already holds. If a later run throws, the runs read before it stay in
                // the list and false is returned.
                foreach (XmlElement runNode in document.DocumentElement.SelectNodes(ms_runNodeName))
                {
                    BenchmarkRun run = new BenchmarkRun();
                    run.LoadFromXml(document, runNode);
                    m_benchmarkRuns.Add(run);
                }
            }
            catch (Exception)
            {
                return false;
            }

            // Cleared only on success; every failure path returns earlier and keeps the previous
            // value.
            m_isModified = false;
            return true;
        }

        /// <summary>
        /// Rescans the demos; each run keeps its demo, found again by name, else takes the first.
        /// </summary>
        public void RefreshDemos()
        {
            // Names are captured before the rescan, because the indices stored in the runs refer
            // to the old list. The stored indices must therefore be valid in the current list, or
            // this lookup throws.
            List<string> demoNames = new List<string>();
            foreach (BenchmarkRun run in m_benchmarkRuns)
            {
                demoNames.Add(BenchmarkDemoHelper.BenchmarkDemos[run.BenchmarkDemoIndex].NameAlias);
            }

            BenchmarkDemoHelper.RefreshDemos();

            for (int runIndex = 0; runIndex < m_benchmarkRuns.Count; runIndex++)
            {
                // FindLastIndex gives -1 when the demo is gone, and Math.Max turns that into 0,
                // the first demo. Example: runs on demos 2 and 3, where demo 2 disappears. The
                // second run moves to index 2 and the first falls back to 0.
                int demoIndex = BenchmarkDemoHelper.BenchmarkDemos.FindLastIndex(demo => demo.NameAlias == demoNames[runIndex]);
                m_benchmarkRuns[runIndex].BenchmarkDemoIndex = Math.Max(demoIndex, 0);
            }
        }

        /// <summary>
        /// Runs the game once per run, in list order, until a run is cancelled, and writes the
        /// report of this launch into a new folder under the result location.
        /// </summary>
        public void LaunchBenchmark()
        {
            // The folder is named from the local start time down to the second. CreateDirectory
            // does nothing if the folder already exists.
            string resultLocation = Path.Combine(GetDefaultBenchmarkResultLocation(), DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
            Directory.CreateDirectory(resultLocation);

            XmlDocument document = LoadReportTemplate();
            // The main report keeps the template's layout but loses its run template. Each run's
            // filled copy is appended to the same parent instead, in launch order.
            XmlElement runTemplateNode = (XmlElement)document.SelectSingleNode(ms_runTemplateXPath);
            XmlNode runsGroupNode = runTemplateNode.ParentNode;
            runsGroupNode.RemoveChild(runTemplateNode);

            SVGGraph frameGraph = CreateComparisonGraph(SVGGraph.ms_framerateSVGXFrameLabel);
            SVGGraph timeGraph = CreateComparisonGraph(SVGGraph.ms_framerateSVGXTimeLabel);
            List<string> nameAliases = new List<string>();

            // Once BenchmarkRun.mustQuit is set, no further run starts. Runs already finished
            // still go into the report written below.
            for (int runIndex = 0; runIndex < m_benchmarkRuns.Count && !BenchmarkRun.mustQuit; runIndex++)
            {
                BenchmarkRun run = m_benchmarkRuns[runIndex];
                m_currentRunningRun = run;
                // Progress is the share of runs finished before this one. With 4 runs it reads 0,
                // 0.25, 0.5 and 0.75, never 1, and returns to 0 after the loop.
                m_currentRunningProgress = (float)runIndex / (float)m_benchmarkRuns.Count;
                RaiseProjectUpdateEvent();

                string nameAlias = StringUtils.ReplaceInvalidFileNameChar(run.Name, '_');
                // Aliases name each run's files, so clashes get a numbered suffix. Three runs
                // named Run 1 become Run 1, Run 1_1 and Run 1_2.
                if (nameAliases.Contains(nameAlias))
                {
                    nameAlias = GenerateUnusedName(nameAlias + "_", nameAliases);
                }
                nameAliases.Add(nameAlias);

                // Each run fills a template document of its own, as GenerateReport looks its
                // elements up across the whole document.
                XmlDocument runDocument = LoadReportTemplate();
                XmlElement runNode = (XmlElement)runDocument.SelectSingleNode(ms_runTemplateXPath);
                List<BenchmarkRun.BenchmarkCSVEntry> avgTrace;
                // Only a run whose LaunchBenchmark returns true adds its report element and its
                // averaged trace.
                if (run.LaunchBenchmark(resultLocation, nameAlias, runDocument, runNode, out avgTrace))
                {
                    // ImportNode is needed because runNode belongs to runDocument; appending a
                    // node owned by another document would throw.
                    runsGroupNode.AppendChild(document.ImportNode(runNode, true));

                    // Fixed-framerate runs are plotted against frame number and the others against
                    // seconds, so the two kinds never share an x axis.
                    SVGGraph graph = run.FixedFramerate ? frameGraph : timeGraph;
                    SVGGraphTrace trace = new SVGGraphTrace();
                    trace.Name = run.Name;
                    trace.Color = graph.GenerateUniqueColor();
                    trace.ShowLegend = true;
                    foreach (BenchmarkRun.BenchmarkCSVEntry entry in avgTrace)
                    {
                        trace.Data.Add(new Vec2(run.FixedFramerate ? entry.m_frame : entry.m_timeInSeconds, entry.m_fps));
                    }
                    graph.Traces.Add(trace);
                }
            }

            XmlElement comparisonGroupNode = (XmlElement)document.SelectSingleNode(@"//*[@id=""benchmarkComparisonGroup""]");
            XmlElement comparisonTemplateNode = (XmlElement)document.SelectSingleNode(@"//*[@id=""benchmarkComparisonTemplate""]");
            // Each graph with traces gets its own copy of the comparison template. The template
            // itself is removed only after both calls, since AddComparisonGraph clones it.
            AddComparisonGraph(frameGraph, ms_comparisonFileName + "-Frame", resultLocation, comparisonTemplateNode);
            AddComparisonGraph(timeGraph, ms_comparisonFileName + "-Time", resultLocation, comparisonTemplateNode);
            comparisonGroupNode.RemoveChild(comparisonTemplateNode);
            // If no run succeeded, the whole comparison section is dropped rather than left empty.
            if (frameGraph.Traces.Count + timeGraph.Traces.Count == 0)
            {
                comparisonGroupNode.ParentNode.RemoveChild(comparisonGroupNode);
            }

            // The report is saved even when no run succeeded.
            document.Save(StringUtils.BuildFullPath(resultLocation, ms_reportFileName, ".html"));

            // Reset before the final event, so listeners then see no current run and zero
            // progress.
            m_currentRunningRun = null;
            m_currentRunningProgress = 0.0f;
            RaiseProjectUpdateEvent();
        }

        /// <summary>
        /// The game's folder under the user's documents, where it keeps GamerProfile.xml.
        /// </summary>
        public static string GetDefaultPersonalLocation()
        {
            // The folder is the game executable's name without its extension, under My Games in
            // the user's documents.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Games", Path.GetFileNameWithoutExtension(Bindings.gameExe));
        }

        public static string GetDefaultProjectLocation()
        {
            // Projects, results and playbacks share one Benchmarks folder under the personal
            // location.
            return Path.Combine(GetDefaultPersonalLocation(), "Benchmarks", "Projects");
        }

        /// <summary>
        /// Where the game writes its logs, BenchmarkReport&lt;loop&gt;.csv; each launch's report
        /// goes into a folder of its own here.
        /// </summary>
        public static string GetDefaultBenchmarkResultLocation()
        {
            return Path.Combine(GetDefaultPersonalLocation(), "Benchmarks", "Results");
        }

        /// <summary>
        /// The game is handed recordings by this path relative to the personal location.
        /// </summary>
        public static string GetDefaultPlaybackLocation()
        {
            return Path.Combine(GetDefaultPersonalLocation(), "Benchmarks", "Playbacks");
        }

        private void RaiseProjectUpdateEvent()
        {
            // Raising does nothing when no handler is attached.
            if (ProjectUpdateEvent != null)
            {
                ProjectUpdateEvent(this);
            }
        }

        private List<string> GetBenchmarkRunNames()
        {
            return m_benchmarkRuns.ConvertAll(run => run.Name);
        }

        /// <summary>
        /// The prefix followed by the first number from 1 that gives a name not in usedNames.
        /// </summary>
        private static string GenerateUnusedName(string prefix, List<string> usedNames)
        {
            // This is a linear search from 1 using the case-sensitive string equality of
            // List.Contains. With "Run 1" and "Run 3" taken, it tries 1, then stops at 2.
            int index = 1;
            while (usedNames.Contains(prefix + index.ToString()))
            {
                index++;
            }
            return prefix + index.ToString();
        }

        private static XmlDocument LoadReportTemplate()
        {
            XmlDocument document = new XmlDocument();
            // A fresh copy of the embedded template is parsed on each call, so every run fills its
            // own document. The template must be well-formed XML, as XmlDocument parses it.
            document.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream("Benchmark.report.html"));
            return document;
        }

        private static SVGGraph CreateComparisonGraph(string xAxisLabel)
        {
            // The two comparison graphs differ only in their x axis label.
            SVGGraph graph = new SVGGraph();
            graph.Title = ms_comparisonTitle;
            graph.XAxis.Label = xAxisLabel;
            graph.YAxis.Label = SVGGraph.ms_framerateSVGYLabel;
            return graph;
        }

        /// <summary>
        /// A graph without traces is left out of the report.
        /// </summary>
        private static void AddComparisonGraph(SVGGraph graph, string svgBaseName, string resultLocation, XmlElement templateNode)
        {
            if (graph.Traces.Count == 0)
            {
                return;
            }

            string svgName = svgBaseName + ".svg";
            graph.SaveToSVG(Path.Combine(resultLocation, svgName));

            // A deep copy of the template is filled and then appended beside it.
            XmlElement graphNode = (XmlElement)templateNode.CloneNode(true);
            XmlElement svgObject = (XmlElement)graphNode.SelectSingleNode(@"//*[@id=""benchmarkComparisonSVGObject""]");
            // Both the object's data and the link's href use the bare file name, which resolves
            // against the report saved in the same folder.
            svgObject.SetAttribute(@"data", svgName);
            // The object's inner text is what a browser shows if it cannot load the SVG.
            svgObject.InnerText = BenchmarkRun.ms_svgNotLoaded;

            XmlElement svgLink = (XmlElement)graphNode.SelectSingleNode(@"//*[@id=""benchmarkComparisonSVGLargerLink""]");
            svgLink.SetAttribute(@"href", svgName);
            svgLink.InnerText = BenchmarkRun.ms_viewLargerSVGVersion;

            // Appending to the parent places the frame graph before the time graph, both after the
            // template.
            templateNode.ParentNode.AppendChild(graphNode);
        }

        /// <summary>
        /// Finds the run template by its id anywhere in a report document.
        /// </summary>
        private const string ms_runTemplateXPath = @"//*[@id=""benchmarkRunTemplate""]";
        private const string ms_projectNodeName = @"BenchmarkProject";
        private const string ms_runNodeName = @"BenchmarkRun";
        private const string ms_defaultBenchmarkRunName = @"Run";
        private const string ms_clonedBenchmarkRunSuffix = @" - Copy";
        private const string ms_reportFileName = @"Report";
        private const string ms_comparisonFileName = @"Comparison";
        private const string ms_comparisonTitle = @"Comparison of Runs";

        private List<BenchmarkRun> m_benchmarkRuns;
        private string m_fullPath;
        private bool m_isModified;
        /// <summary>
        /// Non-null only inside LaunchBenchmark's loop.
        /// </summary>
        private BenchmarkRun m_currentRunningRun;
        private float m_currentRunningProgress;
    }
}
