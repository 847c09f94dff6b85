/*
 * Drives the benchmark main window the way a user would, through named controls, tool-strip items
 * and modal dialogs. It checks project saving and opening, unsaved-change prompts, run list
 * editing, how settings reach the generated command line, profile loading, recording refresh,
 * cancelling a launch and the About box. Each test holds a MainWindow in a using block, so the
 * form is closed with No to any save prompt and disposed even when an assertion fails. Dialogs are
 * answered through MainWindow.Answer while the action that opened them runs. The title's suffix,
 * "(Untitled*)" against "(Untitled)", is read as the project's unsaved state.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Benchmark.Tests
{
    public class FormJobTests
    {
        [Fact]
        public void ProjectFileIsSavedAndOpenedThroughTheDialogsAndShownInTheTitle()
        {
            // A fixed name in the temp folder; deleting it first (File.Delete does not throw when
            // the file is absent) keeps a file left by an earlier failed test from passing the
            // content check.
            string path = Path.Combine(Path.GetTempPath(), "FormJob.fc2benchproj.xml");
            File.Delete(path);
            using (MainWindow window = new MainWindow())
            {
                // Any edit of the run marks the project changed, which the title shows with an
                // asterisk after the name.
                window.Control<TextBox>("runNameTextBox").Text = "Saved Run";
                Assert.EndsWith("(Untitled*)", window.Form.Text);

                // The dialog is a private field, so its file name is preset by reflection; Save on
                // an untitled project goes through this Save As dialog, and answering OK writes to
                // that path.
                Field<SaveFileDialog>(window, "saveProjectAsFileDialog").FileName = path;
                window.Answer(window.Item("saveProjectToolStripButton").PerformClick, DialogResult.OK);
                // The title shows only the file name, not the folder.
                Assert.EndsWith("(FormJob.fc2benchproj.xml)", window.Form.Text);
                Assert.Contains("Saved Run", File.ReadAllText(path));

                // The project was just saved, so New is expected to reset without a prompt; if no
                // dialog appears, the OK answer is simply unused.
                window.Answer(window.Item("newProjectToolStripButton").PerformClick, DialogResult.OK);
                Assert.EndsWith("(Untitled)", window.Form.Text);

                // Opening restores the saved run list and puts the opened file's name in the title
                // without an asterisk.
                Field<OpenFileDialog>(window, "openProjectFileDialog").FileName = path;
                window.Answer(window.Item("openProjectToolStripButton").PerformClick, DialogResult.OK);
                Assert.EndsWith("(FormJob.fc2benchproj.xml)", window.Form.Text);
                Assert.Equal(new object[] { "Saved Run" }, window.Control<ListBox>("benchmarkRunListBox").Items.ToArray());
            }
            // Deleted after the using block, so the window has closed first.
            File.Delete(path);
        }

        [Fact]
        public void UnsavedChangesAreKeptOnCancelDiscardedOnNoAndSavedOnYes()
        {
            // As in the first test, a stale file is removed before it could satisfy the check on
            // the saved content.
            string path = Path.Combine(Path.GetTempPath(), "Unsaved.fc2benchproj.xml");
            File.Delete(path);
            using (MainWindow window = new MainWindow())
            {
                ListBox runs = window.Control<ListBox>("benchmarkRunListBox");
                window.Control<TextBox>("runNameTextBox").Text = "Changed";

                // Cancel on the save prompt keeps everything; the prompt's caption carries the
                // form title, which Answer returns among the texts it saw.
                Assert.Contains(BenchmarkMainForm.ms_formTitle, window.Answer(window.Item("newProjectToolStripMenuItem").PerformClick, DialogResult.Cancel));
                window.Answer(window.Item("openProjectToolStripMenuItem").PerformClick, DialogResult.Cancel);
                // Closing is cancelled too, so the form must still be visible afterwards.
                window.Answer(window.Form.Close, DialogResult.Cancel);
                Assert.True(window.Form.Visible);
                // After three cancelled prompts, the changed run and the unsaved mark are
                // untouched.
                Assert.Equal(new object[] { "Changed" }, runs.Items.ToArray());
                Assert.EndsWith("(Untitled*)", window.Form.Text);

                // No discards the change: the new project has the single default run and a clean
                // title.
                window.Answer(window.Item("newProjectToolStripMenuItem").PerformClick, DialogResult.No);
                Assert.Equal(new object[] { "Run 1" }, runs.Items.ToArray());
                Assert.EndsWith("(Untitled)", window.Form.Text);

                window.Control<TextBox>("runNameTextBox").Text = "Kept";
                Field<SaveFileDialog>(window, "saveProjectAsFileDialog").FileName = path;
                // Two answers: Yes to the save prompt, then OK to the Save As dialog that follows
                // because the project has no file yet; after saving, New still goes ahead.
                window.Answer(window.Item("newProjectToolStripMenuItem").PerformClick, DialogResult.Yes, DialogResult.OK);
                // The run name is written to the saved file as a quoted value.
                Assert.Contains("\"Kept\"", File.ReadAllText(path));
                Assert.Equal(new object[] { "Run 1" }, runs.Items.ToArray());
            }
            File.Delete(path);
        }

        [Fact]
        public void RunsAreAddedClonedAndRemovedWithUniqueNames()
        {
            using (MainWindow window = new MainWindow())
            {
                ListBox runs = window.Control<ListBox>("benchmarkRunListBox");
                // Add appends a run and selects it, so the selection moves to index 1.
                window.Control<Button>("addRunButton").PerformClick();
                Assert.Equal(1, runs.SelectedIndex);
                window.Control<Button>("cloneButton").PerformClick();
                // Clone appends a copy named after the selected run with a copy number, while the
                // selection stays on the source run.
                Assert.Equal(new object[] { "Run 1", "Run 2", "Run 2 - Copy 1" }, runs.Items.ToArray());
                Assert.Equal(1, runs.SelectedIndex);

                // The Delete key removes the selected run like the button.
                typeof(BenchmarkMainForm).GetMethod("benchmarkRunListBox_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window.Form, new object[] { runs, new KeyEventArgs(Keys.Delete) });
                // Deleting index 1 removed "Run 2"; the selection stays at index 1, now the copy,
                // so the Remove button below takes the copy next.
                Assert.Equal(new object[] { "Run 1", "Run 2 - Copy 1" }, runs.Items.ToArray());
                window.Control<Button>("removeRunButton").PerformClick();
                Assert.Equal(new object[] { "Run 1" }, runs.Items.ToArray());

                window.Control<Button>("addRunButton").PerformClick();
                // The new run is "Run 2", not "Run 3": names are picked against the runs now in
                // the list, not from how many were ever added.
                Assert.Equal(new object[] { "Run 1", "Run 2" }, runs.Items.ToArray());
                // The list edits leave the project marked unsaved.
                Assert.EndsWith("*)", window.Form.Text);
            }
        }

        [Fact]
        public void GeneralSettingsAndAdditionalCommandLineStayWithTheRunAndReachTheCommandLine()
        {
            using (MainWindow window = new MainWindow())
            {
                ListBox runs = window.Control<ListBox>("benchmarkRunListBox");
                TextBox generated = window.Control<TextBox>("generatedCommandLineTextBox");
                // These edits go to the selected first run, which is renamed Night.
                window.Control<TextBox>("runNameTextBox").Text = "Night";
                window.Control<NumericUpDown>("runLoopsNumericUpDown").Value = 7;
                window.Control<CheckBox>("disableAICheckBox").Checked = true;
                window.Control<TextBox>("additionalCommandLineTextBox").Text = "-extra 1";

                // A recording forces the fixed time step.
                window.Control<ComboBox>("demoComboBox").SelectedItem = "Playback (Action Scene)";
                // The check box is set and locked, so the run cannot leave the fixed time step
                // while the recording is chosen.
                Assert.True(window.Control<CheckBox>("fixedFramerateCheckBox").Checked);
                Assert.False(window.Control<CheckBox>("fixedFramerateCheckBox").Enabled);

                // A new run starts with empty additional options, which shows the controls were
                // reloaded for it.
                window.Control<Button>("addRunButton").PerformClick();
                Assert.Equal(string.Empty, window.Control<TextBox>("additionalCommandLineTextBox").Text);
                // Selecting the first run again loads its stored values back into the controls.
                runs.SelectedIndex = 0;

                Assert.Equal("Night", runs.Items[0]);
                Assert.Equal(7, window.Control<NumericUpDown>("runLoopsNumericUpDown").Value);
                Assert.Equal("-extra 1", window.Control<TextBox>("additionalCommandLineTextBox").Text);
                // Traced piece by piece: the chosen recording gives the playback mode and its .npl
                // path, 7 loops gives -benchmarkloop 7, the two check boxes add their flags, and
                // the run name becomes the quoted id; game settings follow, hence StartsWith.
                Assert.StartsWith("-benchmark playback -benchmarkinputname \"Benchmarks\\Playbacks\\Action Scene.npl\" -benchmarkloop 7 -benchmarkfixedframerate -benchmarkdisableai -benchmarkid \"Night\" ", generated.Text);
            }
        }

        [Fact]
        public void GameSettingsFollowPresetsTurnCustomAndSwitchToDirect3D10()
        {
            using (MainWindow window = new MainWindow())
            {
                ComboBox overall = window.Control<ComboBox>("overallQualityComboBox");
                TextBox generated = window.Control<TextBox>("generatedCommandLineTextBox");

                // A preset fills the sub-settings: Low sets vegetation and shadow to Low and turns
                // bloom off.
                overall.SelectedItem = "Low";
                Assert.Equal("Low", window.Control<ComboBox>("vegetationQualityComboBox").SelectedItem);
                Assert.Equal("Low", window.Control<ComboBox>("shadowQualityComboBox").SelectedItem);
                Assert.False(window.Control<CheckBox>("bloomCheckBox").Checked);

                // Moving one sub-setting off the preset switches the overall choice to Custom, and
                // the command line writes the quality and shadow values in lower case.
                window.Control<ComboBox>("shadowQualityComboBox").SelectedItem = "Medium";
                Assert.Equal("Custom", overall.SelectedItem);
                Assert.Contains("-RenderProfile_Quality custom -", generated.Text);
                Assert.Contains("_ShadowQuality medium ", generated.Text);

                // Index 0 is the "800x600 (60Hz)" entry, giving width, height and refresh rate;
                // antialiasing index 2 is "4x", written as MultiSampleMode 4.
                window.Control<ComboBox>("resolutionComboBox").SelectedIndex = 0;
                window.Control<ComboBox>("antialiasingComboBox").SelectedIndex = 2;
                // Windowed is written inverted, as Fullscreen 0, while vsync maps straight to
                // VSync 1.
                window.Control<CheckBox>("windowedCheckBox").Checked = true;
                window.Control<CheckBox>("vsyncCheckBox").Checked = true;
                window.Control<ComboBox>("fireComboBox").SelectedItem = "Low";
                Assert.Contains("-RenderProfile_ResolutionX 800 -RenderProfile_ResolutionY 600 -RenderProfile_RefreshRate 60 -RenderProfile_MultiSampleMode 4 ", generated.Text);
                Assert.Contains("-RenderProfile_Fullscreen 0 -RenderProfile_VSync 1 -3dplatform d3d9 ", generated.Text);
                Assert.Contains("-GameProfile_FireConfig_QualitySetting Low ", generated.Text);

                // Choosing Direct3D 10 disables HDR, returns the overall quality to Optimal and
                // switches the platform flag to d3d10.
                window.Control<RadioButton>("d3d10RadioButton").Checked = true;
                Assert.False(window.Control<CheckBox>("hdrCheckBox").Enabled);
                Assert.Equal("Optimal", overall.SelectedItem);
                Assert.Contains("-3dplatform d3d10 -RenderProfile_Quality optimal ", generated.Text);
            }
        }

        [Fact]
        public void LoadCurrentGameSettingsWarnsWithoutAProfileAndReadsOne()
        {
            // With no profile file, the first load shows a warning whose caption carries the form
            // title and changes nothing, so the title stays clean.
            File.Delete(GameFiles.GamerProfilePath);
            using (MainWindow window = new MainWindow())
            {
                Button load = window.Control<Button>("loadGamerProfileButton");
                Assert.Contains(BenchmarkMainForm.ms_formTitle, window.Answer(load.PerformClick, DialogResult.OK));
                Assert.EndsWith("(Untitled)", window.Form.Text);

                // A minimal profile holding only a render section.
                File.WriteAllText(GameFiles.GamerProfilePath, "<GamerProfile><RenderProfile ResolutionX=\"1024\" ResolutionY=\"768\" RefreshRate=\"75\" Fullscreen=\"0\" Platform=\"d3d9\" /></GamerProfile>");
                try
                {
                    // No dialog opens this time, so Answer returns an empty string; the resolution
                    // is matched from width, height and refresh rate, and Fullscreen 0 checks
                    // Windowed.
                    Assert.Equal(string.Empty, window.Answer(load.PerformClick, DialogResult.OK));
                    Assert.Equal("1024x768 (75Hz)", window.Control<ComboBox>("resolutionComboBox").SelectedItem);
                    Assert.True(window.Control<CheckBox>("windowedCheckBox").Checked);
                    // Loaded values count as an unsaved change.
                    Assert.EndsWith("(Untitled*)", window.Form.Text);
                }
                finally
                {
                    // Removed in finally, so a failed assertion does not leave a profile behind
                    // for later tests.
                    File.Delete(GameFiles.GamerProfilePath);
                }
            }
        }

        [Fact]
        public void RefreshListsARecordingPutIntoThePlaybackFolder()
        {
            // Writes all three files of a recording before the window opens.
            string recording = GameFiles.WritePlayback("Refreshed");
            try
            {
                using (MainWindow window = new MainWindow())
                {
                    // Without its .npl file, the recording is no longer offered after a refresh.
                    File.Delete(recording + ".npl");
                    window.Control<Button>("refreshDemoPlaybackButton").PerformClick();
                    Assert.DoesNotContain("Playback (Refreshed)", window.Control<ComboBox>("demoComboBox").Items.ToArray());

                    // Writing the files again and refreshing lists the recording under its name.
                    GameFiles.WritePlayback("Refreshed");
                    window.Control<Button>("refreshDemoPlaybackButton").PerformClick();
                    Assert.Contains("Playback (Refreshed)", window.Control<ComboBox>("demoComboBox").Items.ToArray());
                }
            }
            finally
            {
                // Deletes the files and refreshes the shared recording list, so later tests do not
                // see this one.
                GameFiles.DeletePlaybacks(recording);
            }
        }

        [Fact]
        public void CancelBenchmarkStopsTheGameAndStartsNoFurtherRun()
        {
            using (MainWindow window = new MainWindow())
            {
                // Two runs: the first is renamed First, then a new run is added and renamed
                // Second.
                window.Control<TextBox>("runNameTextBox").Text = "First";
                window.Control<Button>("addRunButton").PerformClick();
                window.Control<TextBox>("runNameTextBox").Text = "Second";

                Button cancel = window.Control<Button>("cancelButton");
                string runningStatus = null;
                // A Windows Forms timer ticks on the UI thread during the launch, so after about
                // 700 ms it can read the status and press Cancel as a user would.
                Timer cancelTimer = new Timer();
                cancelTimer.Interval = 700;
                cancelTimer.Tick += delegate
                {
                    cancelTimer.Stop();
                    runningStatus = window.Item("mainToolStripStatusLabel").Text;
                    cancel.PerformClick();
                };
                cancelTimer.Start();
                // Yes answers the confirmation the launch asks for; the call returns once the
                // cancelled launch has ended.
                window.Answer(window.Control<Button>("launchBenchmarkButton").PerformClick, DialogResult.Yes);
                cancelTimer.Dispose();

                Assert.Equal("Running Benchmark (First)", runningStatus);
                string folder = GameFiles.LatestResultFolder();
                // Neither the first run's last loop nor the second run left a log, so the cancel
                // stopped the game mid-run and started nothing more.
                Assert.False(File.Exists(Path.Combine(folder, "First-Loop3.csv")));
                Assert.False(File.Exists(Path.Combine(folder, "Second-Loop1.csv")));
                // The partial result folder is removed, so other tests do not take it as the
                // latest.
                Directory.Delete(folder, true);
                // Afterwards the window is back at rest: Ready status, launch enabled, cancel
                // disabled and run settings editable.
                Assert.Equal("Ready", window.Item("mainToolStripStatusLabel").Text);
                Assert.True(window.Control<Button>("launchBenchmarkButton").Enabled);
                Assert.False(cancel.Enabled);
                Assert.True(window.Control<GroupBox>("runSettingsGroupBox").Enabled);
            }
        }

        [Fact]
        public void AboutShowsTheToolAndClosesOnOk()
        {
            using (MainWindow window = new MainWindow())
            {
                // The seen texts start with the dialog caption "About", then its labels: the
                // tool's title and its version.
                string seen = window.Answer(window.Item("aboutToolStripMenuItem").PerformClick, DialogResult.OK);
                Assert.StartsWith("About|" + BenchmarkMainForm.ms_formTitle + "|Version ", seen);
                // OK closed the About box, leaving only the main form open.
                Assert.Single(Application.OpenForms);
            }
        }

        /// <summary>
        /// Reads a private instance field of the form by reflection, so a dialog can be set up
        /// before the window shows it; with a wrong name, GetField returns null and the call fails.
        /// </summary>
        private static T Field<T>(MainWindow window, string name)
        {
            return (T)typeof(BenchmarkMainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window.Form);
        }
    }
}
