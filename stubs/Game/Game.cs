// Stand-in for the game, which can't be had. Started as "-cmdfile <file>" with a path relative to
// the game's folder under the user's documents, it reads the benchmark options from that file and,
// for each of the -benchmarkloop loops, writes BenchmarkReport<loop>.csv (frame, fps, time) into
// the Results folder beside the command file. Its frame rates follow the resolution, the
// anti-aliasing and the quality settings and vary from frame to frame; the time is what the frames
// took, with or without a fixed time step, which sets only the step of the game's simulation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Game
{
    static class Program
    {
        private const int ms_framesPerLoop = 300;
        private const int ms_millisecondsPerLoop = 1500;

        static int Main(string[] args)
        {
            int cmdFileIndex = Array.IndexOf(args, "-cmdfile") + 1;
            if (cmdFileIndex == 0 || cmdFileIndex >= args.Length)
            {
                return 1;
            }

            // The game's folder, as the benchmark tool finds it (BenchmarkProject)
            string personalLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Games", Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName));
            string cmdFile = Path.Combine(personalLocation, args[cmdFileIndex].Replace('\\', Path.DirectorySeparatorChar));
            Dictionary<string, string> options = ReadOptions(File.ReadAllText(cmdFile));
            string resultLocation = Path.Combine(Path.GetDirectoryName(cmdFile), "Results");

            int loops = int.Parse(GetOption(options, "-benchmarkloop", "1"));
            float pixels = float.Parse(GetOption(options, "-RenderProfile_ResolutionX", "1024")) * float.Parse(GetOption(options, "-RenderProfile_ResolutionY", "768"));
            float samples = float.Parse(GetOption(options, "-RenderProfile_MultiSampleMode", "0"));
            float baseFramerate = 120.0f * (1024.0f * 768.0f / pixels) / (1.0f + 0.1f * samples) / (0.5f + 0.25f * GetQualityLevel(options));

            Random random = new Random();
            for (int loop = 1; loop <= loops; loop++)
            {
                Thread.Sleep(ms_millisecondsPerLoop);

                StringBuilder csv = new StringBuilder("Frame, FPS, Time\n");
                double time = 0.0;
                for (int frame = 1; frame <= ms_framesPerLoop; frame++)
                {
                    double fps = baseFramerate * (1.0 + 0.3 * Math.Sin(frame / 25.0)) * (0.9 + 0.2 * random.NextDouble());
                    time += 1.0 / fps;
                    csv.AppendFormat(CultureInfo.InvariantCulture, "{0}, {1:0.000}, {2:0.000}\n", frame, fps, time);
                }
                File.WriteAllText(Path.Combine(resultLocation, "BenchmarkReport" + loop + ".csv"), csv.ToString());
            }
            return 0;
        }

        /// <summary>
        /// Each option starting with '-' takes the next word as its value unless that word is an
        /// option too; quoted words keep their spaces.
        /// </summary>
        private static Dictionary<string, string> ReadOptions(string commandLine)
        {
            List<string> words = new List<string>();
            string[] parts = commandLine.Split('"');
            for (int index = 0; index < parts.Length; index++)
            {
                if (index % 2 == 1)
                {
                    words.Add(parts[index]);
                }
                else
                {
                    words.AddRange(parts[index].Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }

            Dictionary<string, string> options = new Dictionary<string, string>();
            for (int index = 0; index < words.Count; index++)
            {
                if (words[index].StartsWith("-"))
                {
                    bool hasValue = index + 1 < words.Count && !words[index + 1].StartsWith("-");
                    options[words[index]] = hasValue ? words[++index] : string.Empty;
                }
            }
            return options;
        }

        private static string GetOption(Dictionary<string, string> options, string name, string defaultValue)
        {
            string value;
            return options.TryGetValue(name, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Mean level (off 0 ... ultrahigh 5) of the per-setting qualities that the options give.
        /// </summary>
        private static float GetQualityLevel(Dictionary<string, string> options)
        {
            string[] levels = { "off", "low", "medium", "high", "veryhigh", "ultrahigh" };
            float sum = 0.0f;
            int count = 0;
            foreach (KeyValuePair<string, string> option in options)
            {
                int level = Array.IndexOf(levels, option.Value);
                if (option.Key.StartsWith("-RenderProfile_CustomQuality_quality_") && level != -1)
                {
                    sum += level;
                    count++;
                }
            }
            return (count > 0) ? sum / count : 3.0f;
        }
    }
}
