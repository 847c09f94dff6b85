/*
 * Checks the state a fresh main window opens in, and adds a helper that copies a control's item
 * list into an object array so Assert.Equal can compare it element by element.
 */
using System.Windows.Forms;
using Xunit;

namespace Benchmark.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensOnAnUntitledProjectWithOneRunAndTheDetectedHardware()
        {
            using (MainWindow window = new MainWindow())
            {
                // A fresh project is untitled and unchanged, so the title has no asterisk.
                Assert.Equal(BenchmarkMainForm.ms_formTitle + " (Untitled)", window.Form.Text);

                ListBox runs = window.Control<ListBox>("benchmarkRunListBox");
                Assert.Equal(new object[] { "Run 1" }, runs.Items.ToArray());
                Assert.Equal(0, runs.SelectedIndex);

                // The stand-in reports 1024x768 at 60 Hz twice and a 16-bit mode, which are dropped.
                Assert.Equal(new object[] { "800x600 (60Hz)", "1024x768 (60Hz)", "1024x768 (75Hz)", "1280x1024 (60Hz)", "1920x1080 (60Hz)" }, window.Control<ComboBox>("resolutionComboBox").Items.ToArray());
                // The default resolution is the 1280x1024 entry, not the last one in the list.
                Assert.Equal("1280x1024 (60Hz)", window.Control<ComboBox>("resolutionComboBox").SelectedItem);
                Assert.Equal(new object[] { "None", "2x", "4x" }, window.Control<ComboBox>("antialiasingComboBox").Items.ToArray());
                Assert.True(window.Control<RadioButton>("d3d10RadioButton").Enabled);

                ComboBox overall = window.Control<ComboBox>("overallQualityComboBox");
                Assert.Equal(new object[] { "Low", "Medium", "High", "Very High", "Ultra High", "Optimal", "Custom" }, overall.Items.ToArray());
                // The preset starts at Optimal, under which shadow quality is High.
                Assert.Equal("Optimal", overall.SelectedItem);
                Assert.Equal("High", window.Control<ComboBox>("shadowQualityComboBox").SelectedItem);

                // The built-in recording is extracted on the first start and offered with the paths.
                Assert.Contains("Playback (Action Scene)", window.Control<ComboBox>("demoComboBox").Items.ToArray());
            }
        }
    }

    static class ItemsExtensions
    {
        /// <summary>
        /// ListBox and ComboBox item collections implement IList; CopyTo snapshots them, so later
        /// changes to the list do not alter the compared array.
        /// </summary>
        public static object[] ToArray(this System.Collections.IList items)
        {
            object[] array = new object[items.Count];
            items.CopyTo(array, 0);
            return array;
        }
    }
}
