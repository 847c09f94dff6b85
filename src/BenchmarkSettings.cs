/*
 * Builds the shared list of benchmark demos and turns each one into a command-line argument
 * string. On first use, BenchmarkDemoHelper's static constructor fills the list. Path demos come
 * straight from an embedded XML resource. Playback entries in that XML only cause their embedded
 * files to be copied into the default playback folder, and playback demos are then created by
 * scanning that folder. Each BenchmarkDemo holds string settings, and the two subclasses put their
 * benchmark mode in front of the shared flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Benchmark
{
    /// <summary>
    /// Every field starts as an empty string, so GetCommandLine can test them without null checks.
    /// NameAlias is a display name and never enters the command line.
    /// </summary>
    class BenchmarkDemo
    {
        public BenchmarkDemo ()
        {
            m_nameAlias = String.Empty;
            m_world = String.Empty;
            m_inputName = String.Empty;
            m_spawn = String.Empty;
            m_spawnPos = String.Empty;
            m_spawnAngles = String.Empty;
        }

        public string NameAlias
        {
            get
            {
                return m_nameAlias;
            }
            set
            {
                m_nameAlias = value;
            }
        }

        public string World
        {
            get
            {
                return m_world;
            }
            set
            {
                m_world = value;
            }
        }

        public string InputName
        {
            get
            {
                return m_inputName;
            }
            set
            {
                m_inputName = value;
            }
        }

        public string Spawn
        {
            get
            {
                return m_spawn;
            }
            set
            {
                m_spawn = value;
            }
        }

        public string SpawnPos
        {
            get
            {
                return m_spawnPos;
            }
            set
            {
                m_spawnPos = value;
            }
        }

        public string SpawnAngles
        {
            get
            {
                return m_spawnAngles;
            }
            set
            {
                m_spawnAngles = value;
            }
        }

        /// <summary>
        /// Adds one flag and value per non-empty field, in the fixed order world, spawn, spawnpos,
        /// spawnangle, input name, each followed by a space. Only the input name is quoted.
        /// Example: World w1 and InputName a b with the rest empty give -world w1
        /// -benchmarkinputname "a b" with a trailing space.
        /// </summary>
        public virtual string GetCommandLine()
        {
            string commandLine = "";
            
            if (!String.IsNullOrEmpty(m_world))
            {
                commandLine = commandLine + "-world " + m_world + " ";
            }

            if (!String.IsNullOrEmpty(m_spawn))
            {
                commandLine = commandLine + "-spawn " + m_spawn + " ";
            }

            if (!String.IsNullOrEmpty(m_spawnPos))
            {
                commandLine = commandLine + "-spawnpos " + m_spawnPos + " ";
            }

            if (!String.IsNullOrEmpty(m_spawnAngles))
            {
                commandLine = commandLine + "-spawnangle " + m_spawnAngles + " ";
            }

            if (!String.IsNullOrEmpty(m_inputName))
            {
                commandLine = commandLine + "-benchmarkinputname \"" + m_inputName + "\" ";
            }

            return commandLine;
        }

        /// <summary>
        /// XmlElement.GetAttribute returns an empty string for a missing attribute, so absent
        /// settings stay empty and are left out of the command line.
        /// </summary>
        public virtual void LoadFromXml(XmlElement element)
        {
            m_nameAlias = element.GetAttribute("nameAlias");
            m_world = element.GetAttribute("world");
            m_inputName = element.GetAttribute("inputName");
            m_spawn = element.GetAttribute("spawn");
            m_spawnPos = element.GetAttribute("spawnPos");
            m_spawnAngles = element.GetAttribute("spawnAngles");
        }

        protected String m_nameAlias;
        protected String m_world;
        protected String m_inputName;
        protected String m_spawn;
        protected String m_spawnPos;
        protected String m_spawnAngles;
    }

    class BenchmarkPathDemo : BenchmarkDemo
    {
        /// <summary>
        /// The result reads -benchmark path followed by the base flags; the playback subclass does
        /// the same with its own mode.
        /// </summary>
        public override string GetCommandLine()
        {
            string commandLine = "-benchmark path ";

            commandLine += base.GetCommandLine();

            return commandLine;
        }
    }

    class BenchmarkPlaybackDemo : BenchmarkDemo
    {
        public override string GetCommandLine()
        {
            string commandLine = "-benchmark playback ";

            commandLine += base.GetCommandLine();

            return commandLine;
        }
    }

    class BenchmarkDemoHelper
    {
        /// <summary>
        /// Runs once, on first use of the class, so BenchmarkDemos is already filled when it is
        /// first read.
        /// </summary>
        static BenchmarkDemoHelper()
        {
            ms_benchmarkDemos = new List<BenchmarkDemo>();
            RefreshDemos();
        }

        /// <summary>
        /// Rebuilds the shared list in place, so any caller holding the list sees the new contents.
        /// Path demos come first, then playback demos in the order the directory scan returns them.
        /// </summary>
        public static void RefreshDemos()
        {
            ms_benchmarkDemos.Clear();

            // Setup benchmark from XML file
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument ();

            Assembly assembly = Assembly.GetExecutingAssembly();

            doc.Load (assembly.GetManifestResourceStream("Benchmark.benchmarkdemos.xml"));

            System.Xml.XmlNodeList benchmarkPathDemosNodeList = doc.SelectNodes ("//BenchmarkPathDemo");

            for (int i = 0; i < benchmarkPathDemosNodeList.Count; i++)
            {
                System.Xml.XmlElement benchmarkPathDemoNode = (XmlElement)benchmarkPathDemosNodeList[i];
                BenchmarkPathDemo benchmarkPathDemo = new BenchmarkPathDemo();

                benchmarkPathDemo.LoadFromXml(benchmarkPathDemoNode);

                ms_benchmarkDemos.Add(benchmarkPathDemo);
            }

            // These entries add no demos here. They only name files to unpack: inputName names the
            // resource and nameAlias names the file written to disk.
            System.Xml.XmlNodeList benchmarkPlaybackDemosNodeList = doc.SelectNodes ("//BenchmarkPlayback");

            for (int i = 0; i < benchmarkPlaybackDemosNodeList.Count; i++)
            {
                System.Xml.XmlElement benchmarkPlaybackDemoNode = (XmlElement)benchmarkPlaybackDemosNodeList[i];

                string inputName = benchmarkPlaybackDemoNode.GetAttribute("inputName");
                string nameAlias = benchmarkPlaybackDemoNode.GetAttribute("nameAlias");

                // A playback is three files with these extensions. Each is unpacked separately, so
                // a partly present set gets completed.
                string[] playbackExtensions = {".bsav", ".npl", ".ppl"};

                foreach (String extension in playbackExtensions)
                {
                    String extractedRessourceName = inputName + extension;
                    String extractedFileName = nameAlias + extension;

                    String localPlaybackFilePath = Path.Combine(BenchmarkProject.GetDefaultPlaybackLocation (), extractedFileName);

                    // Only extract if file doesn't exist
                    if (!File.Exists (localPlaybackFilePath))
                    {
                        System.IO.Stream ressourceStream;
                        try
                        {
                            ressourceStream = assembly.GetManifestResourceStream("Benchmark." + extractedRessourceName);
                        }
                        catch (System.Exception)
                        {
                            // Playback file missing from original playback list
                            continue;
                        }

                        // GetManifestResourceStream returns null when no resource has that name,
                        // so an absent extension is skipped rather than written as an empty file.
                        if (ressourceStream == null)
                        {
                            continue;
                        }

                        // Write the embedded playback file to disk
                        byte[] bytes = new byte[ressourceStream.Length];
                        // The whole resource is read into one buffer sized from the stream length
                        // and then written out. The File.Exists check above means only missing
                        // files reach this point.
                        ressourceStream.Read (bytes, 0, bytes.Length);
                        ressourceStream.Close ();
                        FileStream outFile = new FileStream (localPlaybackFilePath, FileMode.Create);
                        outFile.Write (bytes, 0, bytes.Length);
                        outFile.Close ();
                    }
                }
            }

            // Look for local playback sources in default playback directory
            {
                // Scans for .npl files in the default playback folder, which covers files unpacked
                // above as well as any other files placed there.
                string[] playbackNames = Directory.GetFiles(BenchmarkProject.GetDefaultPlaybackLocation(), "*.npl");

                foreach (String packedPlaybackName in playbackNames)
                {
                    // A demo is added only when the .bsav and .ppl files with the same base name
                    // also exist.
                    if (File.Exists(Path.ChangeExtension(packedPlaybackName, ".bsav")) &&
                        File.Exists(Path.ChangeExtension(packedPlaybackName, ".ppl")))
                    {
                        BenchmarkPlaybackDemo benchmarkPlaybackDemo = new BenchmarkPlaybackDemo();

                        // InputName is a relative path built from the bare file name, and World
                        // stays empty so no -world flag is emitted. Example: x.npl gives InputName
                        // Benchmarks\Playbacks\x.npl and NameAlias Playback (x).
                        benchmarkPlaybackDemo.InputName = "Benchmarks\\Playbacks\\" + Path.GetFileName(packedPlaybackName);
                        benchmarkPlaybackDemo.NameAlias = "Playback (";
                        benchmarkPlaybackDemo.NameAlias += Path.GetFileNameWithoutExtension(packedPlaybackName);
                        benchmarkPlaybackDemo.NameAlias += ")";
                        benchmarkPlaybackDemo.World = "";

                        ms_benchmarkDemos.Add(benchmarkPlaybackDemo);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the shared list itself, so changes made through it affect every user.
        /// </summary>
        public static List<BenchmarkDemo> BenchmarkDemos
        {
            get
            {
                return ms_benchmarkDemos;
            }
        }

        private static List<BenchmarkDemo> ms_benchmarkDemos;
    }
}
