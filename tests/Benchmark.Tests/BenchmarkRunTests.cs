/*
 * Checks the command line a BenchmarkRun builds for the game for Direct3D 9 and 10 presets and for
 * one custom setting. Also checks that a new run takes its defaults from a GamerProfile.xml in the
 * game's folder. The command-line checks match fragments that include the trailing space, so each
 * one pins the exact spelling and spacing between neighbouring options.
 */
using System.IO;
using Xunit;

namespace Benchmark.Tests
{
    /// <summary>
    /// In the same collection as the project tests, so they never run at the same time as the tests
    /// that touch the game's files.
    /// </summary>
    [Collection("Started")]
    public class BenchmarkRunTests
    {
        [Fact]
        public void CommandLineNamesTheDirect3D9Preset()
        {
            BenchmarkRun run = new BenchmarkRun();
            run.RenderQualityConfig.SetCurrentConfig(RenderConfigHelper.Quality.MEDIUM);

            string commandLine = run.GetGeneratedCommandLine();
            // The preset's name is given once as RenderProfile_Quality and again for each setting.
            // The id option, set to custom even for a preset, comes right after DepthPassQuality.
            Assert.Contains("-3dplatform d3d9 -RenderProfile_Quality medium -RenderProfile_CustomQuality_quality_VegetationQuality medium ", commandLine);
            Assert.Contains("_PostFxQuality medium ", commandLine);
            // The Direct3D 9 medium preset gives HDR 0 and bloom 1.
            Assert.Contains("_Hdr 0 -RenderProfile_CustomQuality_quality_Bloom 1 ", commandLine);
            Assert.Contains("_DepthPassQuality medium -RenderProfile_CustomQuality_quality_id custom ", commandLine);
        }

        [Fact]
        public void CommandLineNamesTheDirect3D10PresetWithItsOwnLevels()
        {
            BenchmarkRun run = new BenchmarkRun();
            run.D3D10 = true;
            run.RenderQualityConfig.SetCurrentConfig(RenderConfigHelper.Quality.LOW);

            string commandLine = run.GetGeneratedCommandLine();
            // Direct3D 10 preset names carry a d3d10 suffix: low becomes lowd3d10, and the id
            // becomes customd3d10.
            Assert.Contains("-3dplatform d3d10 -RenderProfile_Quality lowd3d10 ", commandLine);
            // Direct3D 10 has no low post effects.
            Assert.Contains("_PostFxQuality medium ", commandLine);
            // HDR is 1 here, whereas the Direct3D 9 medium preset above gives 0.
            Assert.Contains("_Hdr 1 ", commandLine);
            // DepthPassQuality is given as d3d10 rather than as a level.
            Assert.Contains("_DepthPassQuality d3d10 -RenderProfile_CustomQuality_quality_id customd3d10 ", commandLine);
        }

        [Fact]
        public void CommandLineOfACustomSettingKeepsThePresetsOtherLevels()
        {
            BenchmarkRun run = new BenchmarkRun();
            run.RenderQualityConfig.SetCurrentConfig(RenderConfigHelper.Quality.ULTRAHIGH);
            run.RenderQualityConfig.SetSettingQuality(RenderConfigHelper.Setting.SHADOW, RenderConfigHelper.Quality.LOW);

            string commandLine = run.GetGeneratedCommandLine();
            // Once one setting differs from the preset, the quality is named custom. Untouched
            // settings such as terrain keep the ultra-high preset's level.
            Assert.Contains("-RenderProfile_Quality custom -", commandLine);
            Assert.Contains("_ShadowQuality low ", commandLine);
            Assert.Contains("_TerrainQuality ultrahigh ", commandLine);
        }

        [Fact]
        public void GamerProfileValuesReachTheRun()
        {
            // The test relies on the constructor reading this file, so it is written before the
            // run is created.
            File.WriteAllText(GameFiles.GamerProfilePath,
                "<GamerProfile>" +
                "<RenderProfile ResolutionX=\"1024\" ResolutionY=\"768\" RefreshRate=\"75\" MultiSampleMode=\"4\" Fullscreen=\"0\" VSync=\"1\" Platform=\"d3d10\" Quality=\"customd3d10\" />" +
                "<quality id=\"customd3d10\" VegetationQuality=\"low\" WaterQuality=\"high\" TerrainQuality=\"low\" GeometryQuality=\"low\" PostFxQuality=\"ultrahigh\" TextureResolutionQuality=\"low\" ShadowQuality=\"veryhigh\" AmbientQuality=\"low\" Hdr=\"1\" Bloom=\"0\" />" +
                "<GameProfile><FireConfig QualitySetting=\"Low\" /></GameProfile>" +
                "<EngineProfile><PhysicConfig QualitySetting=\"Medium\" /></EngineProfile>" +
                "<RealTreeProfile Quality=\"High\" />" +
                "</GamerProfile>");
            try
            {
                BenchmarkRun run = new BenchmarkRun();

                // RefreshRate 75 selects the 75Hz entry among the stub adapter's 1024x768 modes,
                // which also include 60Hz.
                Assert.Equal("1024x768 (75Hz)", RenderHelper.SupportedRenderDisplayModes[run.DisplayModeIndex].ToString());
                Assert.Equal("4x", RenderHelper.AntiAliasingInfos[run.AntialiasingIndex].m_name);
                // Fullscreen 0 reads as windowed.
                Assert.True(run.Windowed);
                Assert.True(run.VSync);
                Assert.True(run.D3D10);
                // The expected array holds the levels given for fire, physics and trees, in that
                // order.
                Assert.Equal(new RenderConfigHelper.Quality[] { RenderConfigHelper.Quality.LOW, RenderConfigHelper.Quality.MEDIUM, RenderConfigHelper.Quality.HIGH }, run.m_performanceConfig);
                // The customd3d10 quality makes the config custom, and each setting takes its
                // level from the quality element with that id. Bloom 0 reads as DISABLED.
                Assert.Equal(RenderConfigHelper.Quality.CUSTOM, run.RenderQualityConfig.ConfigQuality);
                Assert.Equal(RenderConfigHelper.Quality.VERYHIGH, run.RenderQualityConfig.GetSettingQuality(RenderConfigHelper.Setting.SHADOW));
                Assert.Equal(RenderConfigHelper.Quality.ULTRAHIGH, run.RenderQualityConfig.GetSettingQuality(RenderConfigHelper.Setting.POST_FX));
                Assert.Equal(RenderConfigHelper.Quality.DISABLED, run.RenderQualityConfig.GetSettingQuality(RenderConfigHelper.Setting.BLOOM));
            }
            finally
            {
                // Deleted in finally, so later tests construct runs without this profile.
                File.Delete(GameFiles.GamerProfilePath);
            }
        }
    }
}
