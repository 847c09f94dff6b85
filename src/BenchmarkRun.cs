/*
 * Configures, launches and reports on one benchmark run of the game executable. Settings start
 * from defaults and are then overridden by the game's GamerProfile.xml, or they are restored from
 * a project XML written by SaveToXml. LaunchBenchmark turns the settings into a command file via
 * GetGeneratedCommandLine and starts the game on a worker thread through DoProcess, pumping UI
 * events while it waits. It then counts the per-loop CSV files written since launch, and
 * GenerateReport parses them, copies them into the result folder, draws per-loop and averaged SVG
 * graphs and fills an XML report template by element id. The static mustQuit flag links CancelRun
 * to DoProcess across threads and instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using System.Security;

namespace Benchmark
{
    /// <summary>
    /// Holds the settings for one run and, during a launch, the game process and the thread waiting
    /// on it.
    /// </summary>
    public class BenchmarkRun
    {
        // Benchmark CSV entry
        public struct BenchmarkCSVEntry
        {
            /// <summary>
            /// Frame number taken from the first CSV column.
            /// </summary>
            public int m_frame;
            /// <summary>
            /// Frames per second from the second CSV column; graphs and min/max statistics use this
            /// value.
            /// </summary>
            public float m_fps;
            /// <summary>
            /// Elapsed seconds from the third CSV column; the last entry's value serves as the
            /// loop's total time in every average computation.
            /// </summary>
            public float m_timeInSeconds;
        }

        // public
        public static bool mustQuit = false;
        /// <summary>
        /// Every performance setting of a newly constructed run starts at this quality before the
        /// gamer profile overrides it; being static, a change affects only runs constructed
        /// afterwards.
        /// </summary>
        public static RenderConfigHelper.Quality ms_defaultPerformanceQuality = RenderConfigHelper.Quality.VERYHIGH;

        // public methods
        public BenchmarkRun()
        {
            m_name = string.Empty;
            m_description = string.Empty;
            // A new run defaults to three loops.
            m_loops = 3;
            m_validLoops = 0;
            m_benchmarkDemoIndex = 0;
            m_fixedFramerate = false;
            m_disableAI = false;

            // Index 0 stays selected when no supported mode has the optimal width and height.
            int renderDisplayModeIndex = 0;
            for (int index = 0; index < RenderHelper.SupportedRenderDisplayModes.Count; index++)
            {
                // Only width and height are compared, so the first such mode in the list wins
                // whatever its refresh rate.
                if (RenderHelper.SupportedRenderDisplayModes[index].Width == RenderHelper.OptimalResolutionX && RenderHelper.SupportedRenderDisplayModes[index].Height == RenderHelper.OptimalResolutionY)
                {
                    renderDisplayModeIndex = index;
                    break;
                }
            }
            // set to optimal resolution
            m_renderDisplayModeIndex = renderDisplayModeIndex;
            m_antialiasingIndex = 0;
            m_windowed = false;
            m_vsync = false;
            m_d3d10 = false;

            // Each renderer keeps its own quality config; the current one starts as the D3D9
            // config to agree with m_d3d10 being false.
            m_d3d9RenderQualityConfig = new RenderConfig(RenderHelper.D3D9NameId);
            m_d3d10RenderQualityConfig = new RenderConfig(RenderHelper.D3D10NameId);
            m_currentRenderQualityConfig = m_d3d9RenderQualityConfig;

            // MAX is the last enum value, and here it serves as the number of performance
            // settings.
            m_performanceConfig = new RenderConfigHelper.Quality[(int)PerformanceSetting.Setting.MAX];
            // Fills every slot so each setting has a defined quality even if the gamer profile
            // lacks it.
            for (int index = 0; index < (int)PerformanceSetting.Setting.MAX; index++)
            {
                m_performanceConfig[index] = ms_defaultPerformanceQuality;
            }

            m_gameProcess = null;
            m_gameThread = null;

            m_additionalCommandLine = string.Empty;

            // Runs last so the profile can override the defaults set above; it returns without
            // changes when the file is missing or fails to load.
            LoadFromGamerProfile();
        }

        /// <summary>
        /// Copies the settings of another run; m_validLoops is reset to 0 and the process and
        /// thread fields stay null, so the copy carries no results or running game.
        /// </summary>
        public BenchmarkRun(BenchmarkRun copy)
        {
            m_name = copy.m_name;
            m_description = copy.m_description;
            m_loops = copy.m_loops;
            m_benchmarkDemoIndex = copy.m_benchmarkDemoIndex;
            m_fixedFramerate = copy.m_fixedFramerate;
            m_disableAI = copy.m_disableAI;
            m_renderDisplayModeIndex = copy.m_renderDisplayModeIndex;
            m_antialiasingIndex = copy.m_antialiasingIndex;
            m_windowed = copy.m_windowed;
            m_vsync = copy.m_vsync;
            m_d3d10 = copy.m_d3d10;
            // New RenderConfig objects are built from the source's configs, so this instance does
            // not hold the source's config objects.
            m_d3d9RenderQualityConfig = new RenderConfig(copy.m_d3d9RenderQualityConfig);
            m_d3d10RenderQualityConfig = new RenderConfig(copy.m_d3d10RenderQualityConfig);
            // The current config is reselected from m_d3d10 so it points at this instance's own
            // configs; a config assigned through the source's RenderQualityConfig setter is not
            // carried over.
            if (copy.m_d3d10)
            {
                m_currentRenderQualityConfig = m_d3d10RenderQualityConfig;
            }
            else
            {
                m_currentRenderQualityConfig = m_d3d9RenderQualityConfig;
            }

            // A fresh array keeps the copy's performance settings independent of the source's
            // array.
            m_performanceConfig = new RenderConfigHelper.Quality[(int)PerformanceSetting.Setting.MAX];
            for (int index = 0; index < (int)PerformanceSetting.Setting.MAX; index++)
            {
                m_performanceConfig[index] = copy.m_performanceConfig[index];
            }
 
            m_additionalCommandLine = copy.m_additionalCommandLine;
        }

        /// <summary>
        /// Stops a game process or thread still held when the instance is finalized; because
        /// CancelRun is used, the shared mustQuit flag is set too.
        /// </summary>
        ~BenchmarkRun()
        {
            if (m_gameProcess != null)
                CancelRun();
            if (m_gameThread != null)
                m_gameThread.Abort();
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public uint Loops
        {
            get { return m_loops; }
            set { m_loops = value; }
        }

        /// <summary>
        /// Read-only; LaunchBenchmark sets it to the number of consecutive loops, starting at loop
        /// 1, that left a fresh CSV file.
        /// </summary>
        public uint ValidLoops
        {
            get { return m_validLoops; }
        }

        /// <summary>
        /// Not range-checked; SaveToXml, the command line and the report index BenchmarkDemos with
        /// it directly.
        /// </summary>
        public int BenchmarkDemoIndex
        {
            get { return m_benchmarkDemoIndex; }
            set { m_benchmarkDemoIndex = value; }
        }

        public bool FixedFramerate
        {
            get { return m_fixedFramerate; }
            set { m_fixedFramerate = value; }
        }

        public bool DisableAI
        {
            get { return m_disableAI; }
            set { m_disableAI = value; }
        }

        /// <summary>
        /// Index into RenderHelper.SupportedRenderDisplayModes; not range-checked before use.
        /// </summary>
        public int DisplayModeIndex
        {
            get { return m_renderDisplayModeIndex; }
            set { m_renderDisplayModeIndex = value; }
        }

        /// <summary>
        /// Index into RenderHelper.AntiAliasingInfos; not range-checked before use.
        /// </summary>
        public int AntialiasingIndex
        {
            get { return m_antialiasingIndex; }
            set { m_antialiasingIndex = value; }
        }

        public bool Windowed
        {
            get { return m_windowed; }
            set { m_windowed = value; }
        }

        public bool VSync
        {
            get { return m_vsync; }
            set { m_vsync = value; }
        }

        public bool D3D10
        {
            get { return m_d3d10; }
            set
            {
                // The setter also switches the current quality config, which is why LoadFromXml
                // and LoadFromGamerProfile assign this property rather than the field.
                m_d3d10 = value;

                if (value)
                {
                    m_currentRenderQualityConfig = m_d3d10RenderQualityConfig;
                }
                else
                {
                    m_currentRenderQualityConfig = m_d3d9RenderQualityConfig;
                }
            }
        }

        /// <summary>
        /// Assigning here replaces only the current config; the next D3D10 assignment points it
        /// back at the matching stored config.
        /// </summary>
        public RenderConfig RenderQualityConfig
        {
            get { return m_currentRenderQualityConfig; }
            set { m_currentRenderQualityConfig = value; }
        }

        public string AdditionalCommandLine
        {
            get { return m_additionalCommandLine; }
            set { m_additionalCommandLine = value; }
        }

        /// <summary>
        /// Sets the shared cancel flag, then kills the game and aborts the waiting thread; failures
        /// are ignored, so it can be called when nothing is running.
        /// </summary>
        public void CancelRun()
        {
            // This flag is static, so it is shared by all instances. A cancel during the game's wait
            // leaves it set, so the project's launch starts no further run; DoProcess resets it
            // when it stops the game before the wait, and the main form once no run is active.
            mustQuit = true;

            // cancel process
            if (m_gameProcess != null)
            {
                try
                {
                    // Kill throws if the process was never started or has already exited; the
                    // empty catch ignores that.
                    m_gameProcess.Kill();
                }
                catch(Exception)
                {
                }
            }

            // cancel thread
            if (m_gameThread != null)
            {
                // should be killed by now, but make sure
                try
                {
                    // Aborting the thread ends any WaitForExit still pending in DoProcess.
                    m_gameThread.Abort();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Blocks until the game exits while still pumping UI messages, then validates the loop
        /// CSVs and builds the report; returns false when not even loop 1 produced a fresh file,
        /// otherwise GenerateReport's result.
        /// </summary>
        public bool LaunchBenchmark(string resultLocation, string nameAlias, XmlDocument document, XmlElement rootNode, out List<BenchmarkCSVEntry> avgRunSVGTrace)
        {
            // The out value stays null when the method returns false before the report is
            // generated.
            avgRunSVGTrace = null;

            // The user's extra arguments follow the generated ones after one space, so they come
            // last on the line.
            string cmdline = GetGeneratedCommandLine();
            // append manual command line
            cmdline += " " + AdditionalCommandLine;

            // write a temp cmd file, otherwise cmdline is too long
            string relativePath = @"Benchmarks\benchmarkcmd.txt";
            // The file is written under the personal folder, but the game receives only the
            // relative path in quotes.
            string absolutePath = Path.Combine(BenchmarkProject.GetDefaultPersonalLocation(), relativePath);

            // Overwrites the previous run's command file; File.WriteAllText throws if the
            // Benchmarks folder does not exist.
            File.WriteAllText(absolutePath, cmdline);
            string cmdLine = @"-cmdfile " + "\"" + relativePath + "\"";

            // The process is only configured here; DoProcess starts it on the worker thread.
            m_gameProcess = new Process();
            m_gameProcess.StartInfo.FileName = Bindings.gameExe;
            m_gameProcess.StartInfo.Arguments = cmdLine;

            // Captured before the game starts, so any CSV last written before this moment is
            // treated as left over from an earlier run.
            DateTime now = DateTime.Now;

            // DoProcess takes the process as its object parameter through the parameterized thread
            // start.
            m_gameThread = new Thread(DoProcess);
            m_gameThread.Start(m_gameProcess);

            // Polls every 500 ms; DoEvents lets queued UI events, including any that call
            // CancelRun, run while the game is up.
            while (m_gameThread.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(500);
            }

            // The process has ended by now. Its handles are released, and clearing the field keeps
            // CancelRun and the finalizer from acting on a finished process.
            m_gameProcess.Dispose();
            m_gameProcess = null;

            // Loops are numbered from 1, and loop n is read from BenchmarkReport<n>.csv in the
            // benchmark result folder. Example: with 3 loops where files 1 and 2 are fresh and
            // file 3 is missing, m_validLoops ends at 2 and a partial report is built.
            m_validLoops = 0;
            for(uint index = 1; index <= m_loops; index++)
            {
                string fileName = Path.Combine(BenchmarkProject.GetDefaultBenchmarkResultLocation(), ms_defaultCSVFileName);
                fileName += index.ToString();
                fileName += @".csv";

                // CompareTo is positive when the file's last write time is earlier than the launch
                // time, which marks a stale file.
                if (File.Exists(fileName) == false || now.CompareTo(File.GetLastWriteTime(fileName)) > 0)
                {
                    // Counting stops at the first missing or stale loop, so any later fresh files
                    // are ignored.
                    if (m_validLoops > 0)
                    {
                        MessageBox.Show(@"Benchmark run could not be completed! Partial results will be generated!", @"Far Cry® 2 Benchmark Tool", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        MessageBox.Show(@"Benchmark run could not be completed! No results will be generated!", @"Far Cry® 2 Benchmark Tool", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // Reached only for a fresh file, so m_validLoops counts the unbroken prefix of
                // good loops.
                ++m_validLoops;
            }

            // GenerateReport reads exactly the first m_validLoops files counted above.
            return GenerateReport(resultLocation, nameAlias, document, rootNode, out avgRunSVGTrace);
        }

        /// <summary>
        /// Runs on the worker thread and checks mustQuit both before and after starting the game,
        /// so a cancel that happens before the game starts still takes effect.
        /// </summary>
        public static void DoProcess(object p)
        {
            Process process = (p as Process);

            // A cancel that came before this thread started is consumed here, and the game is
            // never launched.
            if (mustQuit)
            {
                mustQuit = false;
                return;
            }

            try
            {
                // Start throws when the executable cannot be launched; every such failure is
                // reported with the same not-found message.
                process.Start();
            }
            catch (Exception)
            {
                // error
                string message = "\"farcry2.exe\" could not be found!";
                MessageBox.Show(message, @"Far Cry® 2 Benchmark Tool", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A cancel between the flag check and Start kills the fresh process; the flag is
            // cleared only if Kill succeeds.
            if (mustQuit)
            {
                // kill process
                try
                {
                    process.Kill();
                    mustQuit = false;
                }
                catch (Exception)
                {
                }
                return;
            }

            try
            {
                // Blocks this thread until the game exits, either normally or because CancelRun
                // killed it.
                process.WaitForExit();
            }
            catch (Exception)
            {
                // error
                // just means we're done waiting
                return;
            }
        }

        /// <summary>
        /// Writes four child elements under rootNode. Booleans become "1" or "0", and the demo,
        /// resolution and anti-aliasing are stored by name rather than index, so LoadFromXml must
        /// match these strings back against the current lists.
        /// </summary>
        public void SaveToXml(XmlDocument document, XmlElement rootNode)
        {
            // General settings
            XmlElement generalSettingsNode = document.CreateElement(@"GeneralSettings");
            rootNode.AppendChild(generalSettingsNode);

            generalSettingsNode.SetAttribute(@"name", m_name);

            XmlElement descriptionNode = document.CreateElement(@"Description");
            descriptionNode.InnerText = m_description;
            generalSettingsNode.AppendChild(descriptionNode);

            generalSettingsNode.SetAttribute(@"loops", m_loops.ToString());
            // The demo is stored by its NameAlias; LoadFromXml looks the alias up again.
            generalSettingsNode.SetAttribute(@"demoName", BenchmarkDemoHelper.BenchmarkDemos[m_benchmarkDemoIndex].NameAlias);
            if (m_fixedFramerate)
                generalSettingsNode.SetAttribute(@"fixedFramerate", @"1");
            else
                generalSettingsNode.SetAttribute(@"fixedFramerate", @"0");
            if (m_disableAI)
                generalSettingsNode.SetAttribute(@"disableAI", @"1");
            else
                generalSettingsNode.SetAttribute(@"disableAI", @"0");

            // Render settings
            XmlElement renderSettingsNode = document.CreateElement(@"RenderSettings");
            rootNode.AppendChild(renderSettingsNode);

            // The resolution is stored as the display mode's string form, which
            // SetResolutionFromString compares against when loading.
            renderSettingsNode.SetAttribute(@"resolution", RenderHelper.SupportedRenderDisplayModes[m_renderDisplayModeIndex].ToString());
            renderSettingsNode.SetAttribute(@"aa", RenderHelper.AntiAliasingInfos[m_antialiasingIndex].m_name);
            if (m_windowed)
                renderSettingsNode.SetAttribute(@"windowed", @"1");
            else
                renderSettingsNode.SetAttribute(@"windowed", @"0");
            if (m_vsync)
                renderSettingsNode.SetAttribute(@"vsync", @"1");
            else
                renderSettingsNode.SetAttribute(@"vsync", @"0");
            if (m_d3d10)
                renderSettingsNode.SetAttribute(@"d3d10", @"1");
            else
                renderSettingsNode.SetAttribute(@"d3d10", @"0");

            // Both renderer configs write into the same RenderSettings element, and LoadFromXml
            // reads both back from it.
            m_d3d9RenderQualityConfig.SaveToXml(document, renderSettingsNode);
            m_d3d10RenderQualityConfig.SaveToXml(document, renderSettingsNode);

            // Performance settings
            XmlElement performanceSettingsNode = document.CreateElement(@"PerformanceSettings");
            rootNode.AppendChild(performanceSettingsNode);

            // One attribute per performance setting, named from ms_settingName, whose value is the
            // internal quality name at the enum's index.
            for (int index = 0; index < (int)PerformanceSetting.Setting.MAX; index++)
            {
                performanceSettingsNode.SetAttribute(PerformanceSetting.ms_settingName[index], RenderConfigHelper.Instance.InternalQualityNames[(int)m_performanceConfig[index]]);
            }

            XmlElement miscSettingsNode = document.CreateElement(@"MiscSettings");
            rootNode.AppendChild(miscSettingsNode);

            // The additional command line is stored as element text, so newlines and special
            // characters survive the round trip.
            XmlElement additionalCommandLineNode = document.CreateElement(@"AdditionalCommandLine");
            additionalCommandLineNode.InnerText = m_additionalCommandLine;
            miscSettingsNode.AppendChild(additionalCommandLineNode);
        }

        /// <summary>
        /// Reverses SaveToXml. Every element that SaveToXml writes must be present, because each
        /// lookup result is used without a null check.
        /// </summary>
        public void LoadFromXml(XmlDocument document, XmlElement rootNode)
        {
            // General settings
            XmlElement generalSettingsNode = (XmlElement)rootNode.SelectSingleNode(@"GeneralSettings");

            // GetAttribute returns an empty string for a missing attribute, so a missing name
            // loads as empty.
            m_name = generalSettingsNode.GetAttribute(@"name");

            XmlNode descriptionNode = rootNode.SelectSingleNode(@"GeneralSettings/Description");
            m_description = descriptionNode.InnerText;

            // Convert.ToUInt32 throws on an empty or non-numeric value, which aborts the rest of
            // the load.
            m_loops = System.Convert.ToUInt32(generalSettingsNode.GetAttribute(@"loops"));
            string demoName = generalSettingsNode.GetAttribute(@"demoName");
            // The search does not stop at the first match, so the last demo with this alias wins;
            // an unknown alias falls back to demo 0.
            m_benchmarkDemoIndex = 0;
            for (int index = 0; index < BenchmarkDemoHelper.BenchmarkDemos.Count; index++)
            {
                if (demoName == BenchmarkDemoHelper.BenchmarkDemos[index].NameAlias)
                {
                    m_benchmarkDemoIndex = index;
                }
            }
            // Only the exact string "1" turns a flag on; any other or missing value reads as
            // false.
            m_fixedFramerate = (generalSettingsNode.GetAttribute(@"fixedFramerate") == @"1" ? true : false);
            m_disableAI = (generalSettingsNode.GetAttribute(@"disableAI") == @"1" ? true : false);
            
            // Render settings
            XmlElement renderSettingsNode = (XmlElement)rootNode.SelectSingleNode(@"RenderSettings");
            string resolution = renderSettingsNode.GetAttribute(@"resolution");
            // Display mode lookup falls back to index 0 when the saved string matches no supported
            // mode.
            SetResolutionFromString(resolution);

            string aa = renderSettingsNode.GetAttribute(@"aa");
            m_antialiasingIndex = 0;
            // A name that is unsupported or unknown falls back to index 0.
            for (int index = 0; index < (int)RenderHelper.AntiAliasingType.MAX; index++)
            {
                // A name only counts if that anti-aliasing mode is also supported on this machine.
                if (aa == RenderHelper.AntiAliasingInfos[index].m_name && RenderHelper.AntiAliasingInfos[index].m_supported == true)
                {
                    m_antialiasingIndex = index;
                }
            }

            m_windowed = (renderSettingsNode.GetAttribute(@"windowed") == @"1" ? true : false);
            m_vsync = (renderSettingsNode.GetAttribute(@"vsync") == @"1" ? true : false);
            // Without D3D10 support the saved choice is ignored, and the property setter keeps the
            // current config pointing at the D3D9 one.
            if(RenderHelper.HasD3D10Support)
                D3D10 = (renderSettingsNode.GetAttribute(@"d3d10") == @"1" ? true : false);
            else
                D3D10 = false;

            // Both configs are loaded whatever platform is selected, so switching platform later
            // keeps each one's saved settings.
            m_d3d9RenderQualityConfig.LoadFromXml(document, renderSettingsNode);
            m_d3d10RenderQualityConfig.LoadFromXml(document, renderSettingsNode);
 
            // Performance settings
            XmlElement performanceSettingsNode = (XmlElement)rootNode.SelectSingleNode(@"PerformanceSettings");
            // Attributes whose names match no setting or whose values match no quality are skipped.
            // Settings missing from the file keep their current values.
            foreach (XmlAttribute attribute in performanceSettingsNode.Attributes)
            {
                int settingIndex = Array.IndexOf(PerformanceSetting.ms_settingName, attribute.Name);
                int qualityIndex = Array.IndexOf(RenderConfigHelper.Instance.InternalQualityNames, attribute.Value);
                if (settingIndex != -1 && qualityIndex != -1)
                {
                    // The cast assumes a name's position in InternalQualityNames equals its
                    // Quality enum value.
                    m_performanceConfig[settingIndex] = (RenderConfigHelper.Quality)qualityIndex;
                }
            }

            // misc
            XmlNode additionalCommandLineNode = rootNode.SelectSingleNode(@"MiscSettings/AdditionalCommandLine");
            // Restores the raw text exactly as SaveToXml wrote it.
            m_additionalCommandLine = additionalCommandLineNode.InnerText;
        }
        
        // private methods
        private List<BenchmarkCSVEntry> BuildAverageFrameTrace(List<List<BenchmarkCSVEntry>> entries, out float runMinFPS, out float runMaxFPS, out float runAverageFPS)
        {
            // Averages fixed-framerate loops frame by frame: sample i of the result is the mean
            // fps of entry i across all loops. Loop 0's length sets the frame count, so every loop
            // must have at least as many entries as the first.
            List<BenchmarkCSVEntry> averageEntries = new List<BenchmarkCSVEntry>();

            runMinFPS = float.MaxValue;
            runMaxFPS = float.MinValue;
            runAverageFPS = 0.0f;

            // numFrames is the last valid index, so the sampling loop below runs through it
            // inclusively.
            int numFrames = entries[0].Count-1;
            // for each loop
            for (int loopIndex = 0; loopIndex < entries.Count; loopIndex++)
            {
                // A loop's average fps is its entry count divided by its final timestamp. Example:
                // 600 entries ending at 20 s gives 30; loops of 30, 32 and 34 fps give a run
                // average of 32.
                runAverageFPS += (float)entries[loopIndex].Count / entries[loopIndex][entries[loopIndex].Count - 1].m_timeInSeconds;
            }
            runAverageFPS /= (float)entries.Count;

            // sample each frame
            for (int frameIndex = 0; frameIndex <= numFrames; frameIndex++)
            {
                BenchmarkCSVEntry newEntry;
                newEntry.m_frame = frameIndex;
                float averageFPS = 0.0f;

                // for each loop
                for (int loopIndex = 0; loopIndex < entries.Count; loopIndex++)
                {
                    averageFPS += entries[loopIndex][frameIndex].m_fps;
                }

                averageFPS /= (float)entries.Count;

                newEntry.m_fps = averageFPS;
                // Time is left at zero because fixed-framerate graphs plot against frame number.
                newEntry.m_timeInSeconds = 0.0f;

                // Min and max are taken over the averaged trace, so they are smoother than any
                // single loop's extremes.
                if (averageFPS < runMinFPS)
                {
                    runMinFPS = averageFPS;
                }
                if (averageFPS > runMaxFPS)
                {
                    runMaxFPS = averageFPS;
                }

                averageEntries.Add(newEntry);
            }

            return averageEntries;
        }

        private List<BenchmarkCSVEntry> BuildAverageTimeTrace(List<List<BenchmarkCSVEntry>> entries, float frequency, out float runMinFPS, out float runMaxFPS, out float runAverageFPS)
        {
            // Resamples each loop every `frequency` seconds over the shortest loop's duration,
            // interpolating linearly between the neighbouring CSV entries, and averages the loops
            // at each sample.
            List<BenchmarkCSVEntry> averageEntries = new List<BenchmarkCSVEntry>();

            runMinFPS = float.MaxValue;
            runMaxFPS = float.MinValue;
            runAverageFPS = 0.0f;

            // The shortest final timestamp bounds the sampling, so every loop has data at every
            // sample time.
            float minLoopTime = float.MaxValue;
            // for each loop
            for (int loopIndex = 0; loopIndex < entries.Count; loopIndex++)
            {
                float loopTime = entries[loopIndex][entries[loopIndex].Count - 1].m_timeInSeconds;
                if (loopTime < minLoopTime)
                {
                    minLoopTime = loopTime;
                }

                runAverageFPS += (float)entries[loopIndex].Count / loopTime;
            }
            runAverageFPS /= (float)entries.Count;

            // sample the whole time period
            float currentTime = 0.0f;
            int currentEntry = 0;
            int[] entryCounters = new int[entries.Count];
            // Samples are taken at 0, f, 2f and so on. Once currentTime reaches minLoopTime, one
            // last sample is read just before the end and currentTime jumps to MaxValue to end the
            // loop. Example: minLoopTime 1.0 with f 0.2 gives samples near 0, 0.2, 0.4, 0.6, 0.8
            // and a final one at about 0.999.
            while(currentTime <= minLoopTime + frequency)
            {
                float readTime = currentTime;

                if (readTime >= minLoopTime)
                {
                    readTime = minLoopTime - 0.001f;
                    currentTime = float.MaxValue;
                }

                BenchmarkCSVEntry newEntry;
                newEntry.m_frame = currentEntry;
                float averageFPS = 0.0f;

                // The counters are zeroed before every sample, so each search scans its loop from
                // the first entry.
                for (int loopIndex = 0; loopIndex < entries.Count; loopIndex++)
                {
                    entryCounters[loopIndex] = 0;
                }

                // for each loop read time
                for (int loopIndex = 0; loopIndex < entries.Count; loopIndex++)
                {
                    // find first readTime greater than currentTime
                    for (int index = entryCounters[loopIndex]; index < entries[loopIndex].Count; index++)
                    {
                        // The first entry strictly later than readTime always exists, because
                        // readTime stays below minLoopTime, which is no later than any loop's
                        // final timestamp.
                        if (readTime < entries[loopIndex][index].m_timeInSeconds)
                        {
                            // save read counter
                            entryCounters[loopIndex] = index;

                            // blend
                            if (index > 0)
                            {
                                // Linear interpolation between the entry before and the entry
                                // after readTime; with ascending timestamps the denominator is
                                // positive. Example: 30 fps at 0.9 s and 40 fps at 1.1 s give a
                                // gradient of 50, and at readTime 1.0 the value is 30 + 50 × 0.1 =
                                // 35.
                                float gradient = (entries[loopIndex][index].m_fps - entries[loopIndex][index - 1].m_fps) / (entries[loopIndex][index].m_timeInSeconds - entries[loopIndex][index - 1].m_timeInSeconds);
                                averageFPS += entries[loopIndex][index - 1].m_fps + gradient * (readTime - entries[loopIndex][index - 1].m_timeInSeconds);
                            }
                            else
                            {
                                // If even the first entry is later than readTime, there is nothing
                                // to interpolate from, so its fps is used as is.
                                averageFPS += entries[loopIndex][index].m_fps;
                            }
                            break;
                        }
                    }
                }

                averageFPS /= (float)entries.Count;
                newEntry.m_fps = averageFPS;
                // The sample's time is the read time and its frame is the sample number, not a CSV
                // frame number.
                newEntry.m_timeInSeconds = readTime;

                if (averageFPS < runMinFPS)
                {
                    runMinFPS = averageFPS;
                }
                if (averageFPS > runMaxFPS)
                {
                    runMaxFPS = averageFPS;
                }

                averageEntries.Add(newEntry);

                currentTime += frequency;
                currentEntry++;
            }

            return averageEntries;

        }

        private List<BenchmarkCSVEntry> ReadCSV(string fileName)
        {
            // Open filename
            using (StreamReader input = File.OpenText(fileName))
            {
                // Splitting on both spaces and commas with empty entries removed accepts "12,
                // 45.5, 0.30" as well as "12,45.5,0.30".
                char[] delimiterChars = { ' ', ',' };
                List<BenchmarkCSVEntry> csvEntryList = new List<BenchmarkCSVEntry>();

                // Read header - ignore it
                input.ReadLine();

                // Read entries per line
                string line = input.ReadLine();
                // Reading stops at end of file or at the first empty line; anything after a blank
                // line is ignored.
                while (string.IsNullOrEmpty(line) == false)
                {
                    // then split every line
                    string[] words = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                    // create table entry
                    BenchmarkCSVEntry entry;
					// A "." decimal separator makes the float parsing independent of the current
					// culture; each line needs at least three fields or indexing words throws.
					NumberFormatInfo numformat = new NumberFormatInfo();
					numformat.NumberDecimalSeparator = ".";
                    entry.m_frame = Int32.Parse(words[0]);
                    entry.m_fps = Single.Parse(words[1], numformat);
                    entry.m_timeInSeconds = Single.Parse(words[2], numformat);

                    // add to table
                    csvEntryList.Add(entry);

                    // next line
                    line = input.ReadLine(); // Read next line
                }

                // return the resulting list
                return csvEntryList;
            }
        }

        /// <summary>
        /// Finds the lowest and highest fps with their frame and time; the strict comparisons keep
        /// the first occurrence on ties. The list must not be empty, because the average reads its
        /// last entry.
        /// </summary>
        private void AnalyseFramerateStats(List<BenchmarkCSVEntry> csvEntryList, out float minFPS, out int minFPSFrame, out float minTime, out float maxFPS, out int maxFPSFrame, out float maxTime, out float averageFPS)
        {
            minFPS = float.MaxValue;
            maxFPS = float.MinValue;
            minFPSFrame = 0;
            maxFPSFrame = 0;
            minTime = 0.0f;
            maxTime = 0.0f;

            foreach (BenchmarkCSVEntry entry in csvEntryList)
            {
                if (entry.m_fps < minFPS)
                {
                    minFPS = entry.m_fps;
                    minFPSFrame = entry.m_frame;
                    minTime = entry.m_timeInSeconds;
                }
                if (entry.m_fps > maxFPS)
                {
                    maxFPS = entry.m_fps;
                    maxFPSFrame = entry.m_frame;
                    maxTime = entry.m_timeInSeconds;
                }
            }

            // Same formula as the trace builders: entry count over final timestamp.
            averageFPS = (float)csvEntryList.Count / csvEntryList[csvEntryList.Count - 1].m_timeInSeconds;
        }

        #region Command Line
        public string GetGeneratedCommandLine()
        {
            // Every fragment ends with a space, so the pieces can be concatenated in any order
            // without joining words.
            string cmdLine = string.Empty;

            // bootup demo first - sets level to start at
            cmdLine += BenchmarkDemoHelper.BenchmarkDemos[m_benchmarkDemoIndex].GetCommandLine();

            // number of loops
            cmdLine += "-benchmarkloop " + m_loops.ToString() + " ";

            if (m_fixedFramerate)
            {
                cmdLine += "-benchmarkfixedframerate ";
            }

            if (m_disableAI)
            {
                cmdLine += "-benchmarkdisableai ";
            }

            // name of the run
            cmdLine += "-benchmarkid \"";
            cmdLine += m_name;
            cmdLine += "\" ";

            // Render profile
            RenderDisplayMode mode = RenderHelper.SupportedRenderDisplayModes[m_renderDisplayModeIndex];
            cmdLine += "-RenderProfile_ResolutionX " + mode.Width.ToString() + " ";
            cmdLine += "-RenderProfile_ResolutionY " + mode.Height.ToString() + " ";
            cmdLine += "-RenderProfile_RefreshRate " + mode.RefreshRate.ToString() + " ";
            cmdLine += RenderHelper.AntiAliasingInfos[m_antialiasingIndex].m_commandLine;
            // Fullscreen is the inverse of the windowed flag.
            cmdLine += "-RenderProfile_Fullscreen " + (m_windowed ? "0" : "1") + " ";
            cmdLine += "-RenderProfile_VSync " + (m_vsync ? "1" : "0") + " ";

            //renderer
            cmdLine += "-3dplatform ";
            // D3D10 is requested only when the machine supports it, even if m_d3d10 is set.
            if (RenderHelper.HasD3D10Support && m_d3d10)
            {
                cmdLine += "d3d10 ";
            }
            else
            {
                cmdLine += "d3d9 ";
            }
            // The current config supplies the quality arguments, which normally matches the
            // platform chosen through the D3D10 property.
            cmdLine += m_currentRenderQualityConfig.BuildCommandLine();
            // performance settings
            for (int index = 0; index < (int)PerformanceSetting.Setting.MAX; index++)
            {
                // Each performance setting emits its gamer-profile option name followed by the
                // quality name at the enum's index; LoadFromGamerProfile maps values back through
                // the same quality table.
                cmdLine += PerformanceSetting.ms_settingGamerProfileName[index] + " ";
                cmdLine += PerformanceSetting.ms_settingQualityName[(int)m_performanceConfig[index]] + " ";
            }
            return cmdLine;
        }
        #endregion

        #region Report
        /// <summary>
        /// Plots fps against frame number for fixed-framerate runs and against time otherwise,
        /// filling the area under a black line.
        /// </summary>
        private void GenerateFramerateSVGGraph(string fileName, List<BenchmarkCSVEntry> csvEntryList, string title, float maxDesiredY)
        {
            SVGGraph graph = new SVGGraph();
            graph.Title = ms_framerateSVGTitle + " (" + title + ")";
            string xAxisLabel;
            if (m_fixedFramerate)
            {
                xAxisLabel = SVGGraph.ms_framerateSVGXFrameLabel;
            }
            else
            {
                xAxisLabel = SVGGraph.ms_framerateSVGXTimeLabel;
            }
            graph.XAxis.Label = xAxisLabel;
            graph.YAxis.Label = SVGGraph.ms_framerateSVGYLabel;

            SVGGraphTrace trace = new SVGGraphTrace();
            trace.Color = @"#000000";
            trace.FillType = SVGGraphTrace.TraceFillType.UNDER;
            trace.Fill = @"url(#GradientRedGreen)";

            // In time mode an extra point at x = 0 with the first fps makes the filled area begin
            // at the axis rather than at the first frame's timestamp.
            if (m_fixedFramerate == false)
            {
                trace.Data.Add(new Vec2(0, csvEntryList[0].m_fps));
            }
            foreach (BenchmarkCSVEntry entry in csvEntryList)
            {
                float xValue;
                if (m_fixedFramerate)
                {
                    xValue = entry.m_frame;
                }
                else
                {
                    xValue = entry.m_timeInSeconds;
                }

                trace.Data.Add(new Vec2(xValue, entry.m_fps));
            }

            graph.Traces.Add(trace);

            // GenerateReport passes the same maximum, taken over all loops, to every graph of a
            // run.
            graph.DesiredMaxY = maxDesiredY;

            graph.SaveToSVG(fileName);
        }
        
        /// <summary>
        /// Fills the report template under rootNode: run info, a settings summary, one cloned
        /// template block per valid loop and an average block. Each loop's CSV is copied and its
        /// SVG written into resultLocation, and the template block is removed at the end.
        /// </summary>
        public bool GenerateReport(string resultLocation, string nameAlias, XmlDocument document, XmlElement rootNode, out List<BenchmarkCSVEntry> avgRunSVGTrace)
        {
            // Set later to the averaged trace, or to the single loop's entries when only one loop
            // is valid.
            avgRunSVGTrace = null;

            // Run info
            XmlElement nameNode = (XmlElement)rootNode.SelectSingleNode(@"//*[@id=""benchmarkRunTableName""]");
            nameNode.InnerText = Name;

            // An empty description removes the whole description group from the report.
            if (string.IsNullOrEmpty(m_description))
            {
                XmlElement descriptionGroupNode = (XmlElement)rootNode.SelectSingleNode(@"//*[@id=""benchmarkRunDescriptionGroup""]");
                descriptionGroupNode.ParentNode.RemoveChild(descriptionGroupNode);
            }
            else
            {
                XmlElement descriptionNode = (XmlElement)rootNode.SelectSingleNode(@"//*[@id=""benchmarkRunDescription""]");
                // The description goes in as escaped text with newlines turned into <br/>.
                descriptionNode.InnerXml = SecurityElement.Escape(m_description).Replace("\n", @"<br/>");
            }

            XmlElement additionalCommandLineGroupNode = (XmlElement)rootNode.SelectSingleNode(@"//*[@id=""benchmarkRunAdditionalCommandLineGroup""]");
            // The additional command line group is removed from the report when there is nothing
            // to show.
            if (string.IsNullOrEmpty(m_additionalCommandLine))
            {
                additionalCommandLineGroupNode.ParentNode.RemoveChild(additionalCommandLineGroupNode);
            }
            else
            {
                XmlElement additionalCommandLineNode = (XmlElement)rootNode.SelectSingleNode(@"//*[@id=""benchmarkRunAdditionalCommandLine""]");
                // The label is literal markup, and only the user's text is escaped before being
                // parsed into the element.
                additionalCommandLineNode.InnerXml = @"<span style=""font-weight: bold; font-style: italic;"">Additional Command Line: </span>" + SecurityElement.Escape(m_additionalCommandLine);
            }

            // build setting string
            XmlElement generalTableNode = (XmlElement)rootNode.SelectSingleNode(@"//*[@id=""benchmarkRunTableSettings""]");
            string generalString = string.Empty;
            // general
            generalString += @"<span style=""font-weight: bold; font-style: italic;"">Settings: </span>";
            // The demo alias is escaped before being added, because the whole string is later
            // parsed as XML.
            generalString += @"Demo(" + SecurityElement.Escape(BenchmarkDemoHelper.BenchmarkDemos[m_benchmarkDemoIndex].NameAlias) + ")";
            generalString += @", " + RenderHelper.SupportedRenderDisplayModes[m_renderDisplayModeIndex].ToString();
            // d3d version
            if (m_d3d10)
                generalString += @", D3D10";
            else
                generalString += @", D3D9";
            generalString += @", Fixed Time Step(";
            if (m_fixedFramerate)
                generalString += @"Yes";
            else
                generalString += @"No";
            generalString += @")";
            generalString += @", Disable Artificial Intelligence(";
            if (m_disableAI)
                generalString += @"Yes";
            else
                generalString += @"No";
            generalString += @")";
            if (m_windowed)
                generalString += @", Windowed";
            else
                generalString += @", Full Screen";
            generalString += @", Anti-Aliasing(" + RenderHelper.AntiAliasingInfos[m_antialiasingIndex].m_name + ")";
            generalString += @", VSync(";
            if (m_vsync)
                generalString += @"Yes";
            else
                generalString += @"No";
            generalString += @")";
            // The overall quality name is looked up by the config's Quality enum value.
            generalString += @", Overall Quality(" + RenderConfigHelper.Instance.QualityNames[(int)(m_currentRenderQualityConfig.ConfigQuality)] + ")";
            // render
            for(int index = 0; index < (int)RenderConfigHelper.Setting.MAX; index++)
            {
                generalString += @", " + RenderConfigHelper.Instance.SettingNames[index] + "(" + RenderConfigHelper.Instance.QualityNames[(int)m_currentRenderQualityConfig.GetSettingQuality((RenderConfigHelper.Setting)index)] + ")";
            }
            // performance
            for(int index = 0; index < (int)PerformanceSetting.Setting.MAX; index++)
            {
                generalString += @", " + PerformanceSetting.ms_settingName[index] + "(" + RenderConfigHelper.Instance.QualityNames[(int)m_performanceConfig[index]] + ")";
            }
            // Assigning InnerXml parses the built string, so every inserted piece must be
            // well-formed XML.
            generalTableNode.InnerXml = generalString;

            // Run loops
            XmlElement benchmarkRunLoopGroup = (XmlElement)rootNode.SelectSingleNode(@"//*[@id=""benchmarkRunLoopGroup""]");
            XmlElement runTemplateNode = (XmlElement)rootNode.SelectSingleNode(@"//*[@id=""benchmarkRunLoopTemplate""]");

            // All loops are read before any graph is drawn, so the shared y-axis maximum covers
            // every loop; it starts at 0.
            List<List<BenchmarkCSVEntry>> entries = new List<List<BenchmarkCSVEntry>>();
            float maxSVGValue = 0.0f;

            // read all entries first - to find max for loop svg
            for (uint loopIndex = 1; loopIndex <= m_validLoops; ++loopIndex)
            {
                string fileName = Path.Combine(BenchmarkProject.GetDefaultBenchmarkResultLocation(), ms_defaultCSVFileName);
                fileName += loopIndex.ToString();
                fileName += @".csv";

                List<BenchmarkCSVEntry> csvEntryList = ReadCSV(fileName);
                entries.Add(csvEntryList);

                for (int frameIndex = 0; frameIndex < csvEntryList.Count; frameIndex++)
                {
                    maxSVGValue = Math.Max(maxSVGValue, csvEntryList[frameIndex].m_fps);
                }
            }

            // generate all loops
            for (uint loopIndex = 1; loopIndex <= m_validLoops; ++loopIndex)
            {
                // A deep clone of the template per loop; the original template is removed once all
                // loops are appended.
                XmlElement loopNode = (XmlElement)runTemplateNode.CloneNode(true);

                string csvNameXml = nameAlias + @"-Loop" + loopIndex.ToString();
                string sourceCsvName = Path.Combine(BenchmarkProject.GetDefaultBenchmarkResultLocation(), ms_defaultCSVFileName);
                sourceCsvName += loopIndex.ToString();
                sourceCsvName += @".csv";
                // Returning here leaves the files and nodes already produced for earlier loops in
                // place.
                if (File.Exists(sourceCsvName) == false)
                {
                    return false;
                }
                // File.Copy without overwrite throws if this file already exists, so nameAlias
                // must be new in resultLocation.
                string csvName = Path.Combine(resultLocation, csvNameXml) + @".csv";

                // copy csv
                File.Copy(sourceCsvName, csvName);

                // read csv (stored in csvEntryList)
                List<BenchmarkCSVEntry> csvEntryList = entries[(int)loopIndex - 1];

                // analyse csv file
                float minFPS;
                int minFPSFrame;
                float minTime;
                float maxFPS;
                int maxFPSFrame;
                float maxTime;
                float averageFPS;
                // Statistics come from the entries read above rather than from re-reading the
                // copied file.
                AnalyseFramerateStats(csvEntryList, out minFPS, out minFPSFrame, out minTime, out maxFPS, out maxFPSFrame, out maxTime, out averageFPS);

                // generate svg
                string svgName = csvNameXml + @".svg";
                string svgNamePath = Path.Combine(resultLocation, svgName);

                // The graph title uses the run's Name, while file names use nameAlias.
                GenerateFramerateSVGGraph(svgNamePath, csvEntryList, (Name + @"-Loop" + loopIndex.ToString()), maxSVGValue);
                
                // generate xml data
                XmlElement loopTitle = (XmlElement)loopNode.SelectSingleNode(@"//*[@id=""benchmarkRunLoopTitle""]");
                loopTitle.InnerText = "Loop " + loopIndex.ToString();
                
                XmlElement loopTableTotalFrames = (XmlElement)loopNode.SelectSingleNode(@"//*[@id=""benchmarkLoopTableNumberFrames""]");
                // The total time is the last entry's timestamp, shown with two decimals.
                loopTableTotalFrames.InnerText = @"Total Frames: " + csvEntryList.Count.ToString() + @", Total Time: " + csvEntryList[csvEntryList.Count - 1].m_timeInSeconds.ToString("0.00") + @"s";

                XmlElement loopTableAverageFramerate = (XmlElement)loopNode.SelectSingleNode(@"//*[@id=""benchmarkLoopTableAverageFramerate""]");
                loopTableAverageFramerate.InnerText = @"Average Framerate: " + averageFPS.ToString("0.00");

                XmlElement loopTableMaxFramerate = (XmlElement)loopNode.SelectSingleNode(@"//*[@id=""benchmarkLoopTableMaxFramerate""]");
                loopTableMaxFramerate.InnerText = @"Max. Framerate: " + maxFPS.ToString("0.00") + @" (Frame:" + maxFPSFrame.ToString() + @", " + maxTime.ToString("0.00") + @"s)";

                XmlElement loopTableMinFramerate = (XmlElement)loopNode.SelectSingleNode(@"//*[@id=""benchmarkLoopTableMinFramerate""]");
                loopTableMinFramerate.InnerText = @"Min. Framerate: " + minFPS.ToString("0.00") + @" (Frame:" + minFPSFrame.ToString() + @", " + minTime.ToString("0.00") + @"s)";

                XmlElement loopSVGObject = (XmlElement)loopNode.SelectSingleNode(@"//*[@id=""benchmarkRunSVGObject""]");
                // The SVG is referenced by file name only, so it resolves relative to wherever the
                // report is saved.
                loopSVGObject.SetAttribute(@"data", svgName);
                loopSVGObject.InnerText = ms_svgNotLoaded;

                XmlElement loopSVGLink = (XmlElement)loopNode.SelectSingleNode(@"//*[@id=""benchmarkRunSVGLargerLink""]");
                loopSVGLink.SetAttribute(@"href", svgName);
                loopSVGLink.InnerText = ms_viewLargerSVGVersion;
                
                benchmarkRunLoopGroup.AppendChild(loopNode);
            }

            // average info - don't make it if we only have one loop
            XmlElement averageRootNode = (XmlElement)rootNode.SelectSingleNode(@"//*[@id=""benchmarkRunAverageGroup""]");
            // Averaging needs at least two loops; otherwise the average block is removed.
            if (m_validLoops > 1)
            {
                string csvNameXml = nameAlias;
                string svgName = csvNameXml + @".svg";
                string svgNamePath = Path.Combine(resultLocation, svgName);

                // build the average trace
                float minFPS = float.MaxValue;
                float maxFPS = float.MinValue;
                float averageFPS = 0.0f;
                List<BenchmarkCSVEntry> averageEntry;
                // The averaging method follows the graph mode: frame by frame with a fixed
                // framerate, otherwise by time.
                if (m_fixedFramerate)
                {
                    averageEntry = BuildAverageFrameTrace(entries, out minFPS, out maxFPS, out averageFPS);
                }
                else
                {
                    // Time-based averaging resamples every 0.2 seconds.
                    averageEntry = BuildAverageTimeTrace(entries, 0.2f, out minFPS, out maxFPS, out averageFPS);
                }
                avgRunSVGTrace = averageEntry;

                GenerateFramerateSVGGraph(svgNamePath, averageEntry, (Name + @"-Average"), maxSVGValue);

                XmlElement averageTitle = (XmlElement)averageRootNode.SelectSingleNode(@"//*[@id=""benchmarkRunAverageTitle""]");
                averageTitle.InnerText = ms_averageResultsTitle;

                XmlElement averageTableAverageFramerate = (XmlElement)averageRootNode.SelectSingleNode(@"//*[@id=""benchmarkRunTableAverageFramerate""]");
                averageTableAverageFramerate.InnerText = @"Average Framerate: " + averageFPS.ToString("0.00");

                XmlElement averageTableMaxFramerate = (XmlElement)averageRootNode.SelectSingleNode(@"//*[@id=""benchmarkRunTableMaxFramerate""]");
                averageTableMaxFramerate.InnerText = @"Max. Framerate: " + maxFPS.ToString("0.00");

                XmlElement averageTableMinFramerate = (XmlElement)averageRootNode.SelectSingleNode(@"//*[@id=""benchmarkRunTableMinFramerate""]");
                averageTableMinFramerate.InnerText = @"Min. Framerate: " + minFPS.ToString("0.00");

                XmlElement averageSVGObject = (XmlElement)averageRootNode.SelectSingleNode(@"//*[@id=""benchmarkAverageRunSVGObject""]");
                averageSVGObject.SetAttribute(@"data", svgName);
                averageSVGObject.InnerText = ms_svgNotLoaded;

                XmlElement averageSVGLink = (XmlElement)averageRootNode.SelectSingleNode(@"//*[@id=""benchmarkAverageRunSVGLargerLink""]");
                averageSVGLink.SetAttribute(@"href", svgName);
                averageSVGLink.InnerText = ms_viewLargerSVGVersion;
            }
            else // remove this node
            {
                // With one valid loop the caller gets that loop's raw entries instead of an
                // averaged trace.
                avgRunSVGTrace = entries[0];
                averageRootNode.ParentNode.RemoveChild(averageRootNode);
            }

            // The empty template is removed last, after every filled clone has been appended.
            runTemplateNode.ParentNode.RemoveChild(runTemplateNode);

            return true;
        }
        #endregion

        // private methods
        private void SetResolutionFromString(string resolution)
        {
            // Index 0 is the fallback; the loop does not break, so the last mode whose string
            // matches wins.
            m_renderDisplayModeIndex = 0;

            for (int index = 0; index < RenderHelper.SupportedRenderDisplayModes.Count; index++)
            {
                if (resolution == RenderHelper.SupportedRenderDisplayModes[index].ToString())
                {
                    m_renderDisplayModeIndex = index;
                }
            }
        }

        /// <summary>
        /// Reads the game's own profile so a new run starts with the player's current display,
        /// anti-aliasing, platform and quality choices; it returns silently when the file is
        /// missing or fails to load.
        /// </summary>
        public void LoadFromGamerProfile()
        {
            //try to open current GamerProfile.xml
            string absolutePath = System.IO.Path.Combine(BenchmarkProject.GetDefaultPersonalLocation(), @"GamerProfile.xml");
            if (File.Exists(absolutePath) == false)
            {
                return;
            }

            XmlDocument document = new XmlDocument();
            // Without a resolver, loading does not fetch external resources referenced by the
            // file.
            document.XmlResolver = null;
            try
            {
                document.Load(absolutePath);
            }
            catch (Exception)
            {
                return;
            }

            XmlElement renderProfileNode = (XmlElement)document.SelectSingleNode(@"//RenderProfile");
            if (renderProfileNode != null)
            {
                int resolutionX = 0;
                int resolutionY = 0;
                int refreshRate = 0;
                // TryParse leaves 0 when an attribute is missing or invalid, so such a mode
                // usually matches nothing and the current index is kept.
                Int32.TryParse(renderProfileNode.GetAttribute(@"ResolutionX"), out resolutionX);
                Int32.TryParse(renderProfileNode.GetAttribute(@"ResolutionY"), out resolutionY);
                Int32.TryParse(renderProfileNode.GetAttribute(@"RefreshRate"), out refreshRate);
                RenderDisplayMode mode = new RenderDisplayMode(resolutionX, resolutionY, refreshRate);

                int renderDisplayModeIndex = -1;
                for (int index = 0; index < RenderHelper.SupportedRenderDisplayModes.Count; index++)
                {
                    // The first size match is taken, and a later one replaces it only if its
                    // refresh rate also matches. Example: a profile at 1920x1080@75 with supported
                    // modes @60 then @75 picks the @75 entry.
                    if (mode.Width == RenderHelper.SupportedRenderDisplayModes[index].Width && mode.Height == RenderHelper.SupportedRenderDisplayModes[index].Height)
                    {
                        // if this is the first time that we assign a render mode (width and height) or if the refresh rate matches, use this setting
                        if (renderDisplayModeIndex == -1 || mode.RefreshRate == RenderHelper.SupportedRenderDisplayModes[index].RefreshRate)
                        {
                            renderDisplayModeIndex = index;
                        }
                    }
                }
                if (renderDisplayModeIndex != -1)
                {
                    m_renderDisplayModeIndex = renderDisplayModeIndex;
                }

                string multisamplemode = renderProfileNode.GetAttribute(@"MultiSampleMode");
                m_antialiasingIndex = 0;
                // The profile stores only the sample count, so "x" is appended to compare against
                // the anti-aliasing names; for example "4" becomes "4x".
                multisamplemode += "x";
                for (int index = 0; index < (int)RenderHelper.AntiAliasingType.MAX; index++)
                {
                    if (multisamplemode == RenderHelper.AntiAliasingInfos[index].m_name && RenderHelper.AntiAliasingInfos[index].m_supported == true)
                    {
                        m_antialiasingIndex = index;
                    }
                }

                // Only an explicit "0" for Fullscreen selects windowed; a missing attribute means
                // full screen.
                m_windowed = (renderProfileNode.GetAttribute(@"Fullscreen") == @"0" ? true : false);
                m_vsync = (renderProfileNode.GetAttribute(@"VSync") == @"1" ? true : false);
                if(RenderHelper.HasD3D10Support)
                    D3D10 = (renderProfileNode.GetAttribute(@"Platform") == @"d3d9" ? false : true);
                else
                    D3D10 = false;
            }

            for (int index = 0; index < (int)PerformanceSetting.Setting.MAX; index++)
            {
                // Each performance setting has its own XPath and attribute in the profile;
                // settings whose node or value is not found keep their defaults.
                XmlElement node = (XmlElement)document.SelectSingleNode(PerformanceSetting.ms_gamerProfileNode[index]);

                if (node != null)
                {
                    // The profile's value is matched against the same quality names that
                    // GetGeneratedCommandLine writes, so a quality read here is emitted unchanged.
                    int qualityIndex = Array.IndexOf(PerformanceSetting.ms_settingQualityName, node.GetAttribute(PerformanceSetting.ms_gamerProfileAttribute[index]));
                    if (qualityIndex != -1)
                    {
                        m_performanceConfig[index] = (RenderConfigHelper.Quality)qualityIndex;
                    }
                }
            }

            // Both renderer configs load from the same profile document regardless of the platform
            // chosen above.
            m_d3d9RenderQualityConfig.LoadFromGamerProfile(document);
            m_d3d10RenderQualityConfig.LoadFromGamerProfile(document);
        }

        /// <summary>
        /// the name used for the Benchmark CSV file
        /// </summary>
        private const string ms_defaultCSVFileName = @"BenchmarkReport";
        // html page strings
        private const string ms_framerateSVGTitle = @"Far Cry® 2 Framerate";
        private const string ms_numberFrames = @"Total Number of Frames:";
        private const string ms_loopTitle = @"Loop";
        private const string ms_averageTitle = @"Average";
        private const string ms_averageFramerate = @"Average Framerate:";
        private const string ms_maxFramerate = @"Max. Framerate:";
        private const string ms_minFramerate = @"Min. Framerate:";
        private const string ms_atFrame = @"at frame";
        /// <summary>
        /// Link text placed on each graph's larger-version link in the report.
        /// </summary>
        public const string ms_viewLargerSVGVersion = @"View larger version";
        /// <summary>
        /// Placed as the inner text of each SVG object element in the report.
        /// </summary>
        public const string ms_svgNotLoaded = @"SVG not loaded!";
        private const string ms_averageResultsTitle = @"Average Results";

        /// <summary>
        /// Name of the benchmark run
        /// </summary>
        private string m_name;

        /// <summary>
        /// Description of the benchmark run
        /// </summary>
        private string m_description;

        /// <summary>
        /// Number of loops to be run
        /// </summary>
        private uint m_loops;

        /// <summary>
        /// num loops that were run and have valid results
        /// </summary>
        private uint m_validLoops;

        /// <summary>
        /// Demo that should be played
        /// </summary>
        private int m_benchmarkDemoIndex;

        /// <summary>
        /// Should the framerate be fixed?
        /// </summary>
        private bool m_fixedFramerate;

        /// <summary>
        /// Should the AI be disabled?
        /// </summary>
        private bool m_disableAI;

        /// <summary>
        /// Display Mode
        /// </summary>
        private int m_renderDisplayModeIndex;

        /// <summary>
        /// Antialiasing
        /// </summary>
        private int m_antialiasingIndex;

        /// <summary>
        /// Windowed?
        /// </summary>
        private bool m_windowed;

        /// <summary>
        /// VSync?
        /// </summary>
        private bool m_vsync;

        /// <summary>
        /// Platform?
        /// </summary>
        private bool m_d3d10;

        /// <summary>
        /// Render quality
        /// </summary>
        private RenderConfig m_d3d9RenderQualityConfig;
        /// <summary>
        /// Quality config used when D3D10 is selected; loaded and saved alongside the D3D9 one.
        /// </summary>
        private RenderConfig m_d3d10RenderQualityConfig;
        /// <summary>
        /// Points at one of the two configs above unless the RenderQualityConfig setter assigned
        /// another object.
        /// </summary>
        private RenderConfig m_currentRenderQualityConfig;

        /// <summary>
        /// Performance configurations
        /// </summary>
        public RenderConfigHelper.Quality[] m_performanceConfig;

        // process for the game
        private Process m_gameProcess;
        /// <summary>
        /// Set by LaunchBenchmark; unlike m_gameProcess it stays set after the launch returns.
        /// </summary>
        private Thread m_gameThread;

        /// <summary>
        /// Appended raw after the generated command line; only the report escapes it.
        /// </summary>
        private string m_additionalCommandLine;
    }
}
