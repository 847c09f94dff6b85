/*
 * Holds fixed lookup tables for three quality settings; each per-setting array is indexed by a
 * Setting value.
 */
namespace Benchmark
{
    public class PerformanceSetting
    {
        public enum Setting
        {
            FIRE = 0,
            PHYSICS,
            REALTREES,

            /// <summary>
            /// MAX equals 3, the number of settings and the length each per-setting array must
            /// keep.
            /// </summary>
            MAX
        }

        public static string[] ms_settingName =
                    {"Fire","Physics","RealTrees"};

        public static string[] ms_settingGamerProfileName =
                    { "-GameProfile_FireConfig_QualitySetting",
                    "-EngineProfile_PhysicConfig_QualitySetting",
                    "-RealTreeProfile_Quality" };

        public static string[] ms_settingQualityName =
                    { "Off", "Low", "Medium", "High", "VeryHigh" };

        public static string[] ms_gamerProfileNode =
                    { "//GameProfile/FireConfig",
                "//EngineProfile/PhysicConfig",
                "//RealTreeProfile" };
        /// <summary>
        /// Pairs by index with ms_gamerProfileNode, so REALTREES names the Quality attribute of
        /// //RealTreeProfile.
        /// </summary>
        public static string[] ms_gamerProfileAttribute =
                    { "QualitySetting", "QualitySetting", "Quality" };
    }
}
