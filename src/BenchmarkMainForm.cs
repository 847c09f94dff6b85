/*
 * Runs the editor window for a benchmark project, which holds a list of runs, each with its own
 * demo, display, quality, performance and command-line settings. Every change to the data goes
 * through UpdateForm, which copies the selected run's values into the controls and enables or
 * disables controls depending on whether a run is selected or running. Control event handlers go
 * the other way: they write the edited value into the selected run, then call
 * SetCurrentProjectModified, which marks the project dirty and calls UpdateForm again. A counter
 * bracketed by BeginRefreshUI and EndRefreshUI is raised while the code itself sets controls, so
 * the change events those assignments fire do not mark the project as modified. The list box items
 * and the project's BenchmarkRuns list are kept in the same order, so a list box index is also a
 * run index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Benchmark
{
    /// <summary>
    /// Holds exactly one BenchmarkProject at a time in m_currentBenchmarkProject. New, Open, Save
    /// and Close all go through FinalizeCurrentDocument or the save methods before that project is
    /// replaced or dropped.
    /// </summary>
    public class BenchmarkMainForm : Form
    {
        //
        // Const
        //

        public const string ms_formTitle = "Far Cry® 2 Benchmark Tool";
        /// <summary>
        /// Shown in the title bar in place of a file name while the project's FileName is null or
        /// empty.
        /// </summary>
        private const string ms_untitledProjectName = "Untitled";
        /// <summary>
        /// Description part of the open and save dialog filter; the constructor appends the file
        /// pattern to it.
        /// </summary>
        private const string ms_projectFileFilterDescription = "Far Cry® 2 Benchmark Project Files";

        /// <summary>
        /// Status label text shown whenever no run is running or no project exists.
        /// </summary>
        private const string ms_statusReady                     = "Ready";
        private const string ms_statusRunningBenchmarkRun       = "Running Benchmark";


        //
        // Members
        //

        private bool m_disableFormUpdate = false;
        /// <summary>
        /// Re-entrancy flag for UpdateRenderQualityConfig, so a nested call made while it is
        /// setting the quality combos does nothing.
        /// </summary>
        private bool m_updatingRenderQualityConfigUI = false;

        /// <summary>
        /// Null only until CreateNewProject runs in the constructor; GetSelectedBenchmarkRun and
        /// UpdateStatusStrip still check for null.
        /// </summary>
        private BenchmarkProject m_currentBenchmarkProject = null;
        /// <summary>
        /// Nesting depth of the Begin/EndRefreshUI brackets; any value above zero means the code,
        /// not the user, is changing controls.
        /// </summary>
        private int m_refreshUICounter = 0;

        //
        // General
        //

        public BenchmarkMainForm()
        {
            // Must run first, because every later step sets up or reads the controls it creates.
            InitializeComponent();

            // Opens a detection session that is closed by the shutdown call at the end of the
            // constructor; the core count and the render capability queries below run between the
            // two.
            Bindings.FCB_Benchmark_SystemDetectionInit();
            RenderConfigHelper.Quality RQ = RenderConfigHelper.Quality.VERYHIGH; // make CPU bound benches faster if not much cores.
            // With exactly one core the default performance quality drops to LOW; any other count
            // keeps VERYHIGH. This static default is assigned before CreateNewProject creates the
            // first run.
            int NbCore = Bindings.FCB_Benchmark_GetHwNbCore();
            if(NbCore == 1) RQ = RenderConfigHelper.Quality.LOW;
            BenchmarkRun.ms_defaultPerformanceQuality = RQ;

            // Creates the default project, result and playback folders if they are missing;
            // Directory.CreateDirectory also creates any missing parent folders.
            string projectLocation = BenchmarkProject.GetDefaultProjectLocation();
            if (Directory.Exists(projectLocation) == false)
            {
                Directory.CreateDirectory(projectLocation);
            }

            string benchmarkResultLocation = BenchmarkProject.GetDefaultBenchmarkResultLocation();
            if (Directory.Exists(benchmarkResultLocation) == false)
            {
                Directory.CreateDirectory(benchmarkResultLocation);
            }

            string playbackLocation = BenchmarkProject.GetDefaultPlaybackLocation();
            if (Directory.Exists(playbackLocation) == false)
            {
                Directory.CreateDirectory(playbackLocation);
            }

            // The Delete-key handler is attached here, in code, and not by the designer setup.
            benchmarkRunListBox.KeyDown += new KeyEventHandler(benchmarkRunListBox_KeyDown);

            {
                // Filter strings take the form "description|pattern". The same filter is used for
                // opening and saving, and DefaultExt adds the full double extension when the user
                // types a name without one.
                string fileFilter = ms_projectFileFilterDescription + " (*.fc2benchproj.xml)|*.fc2benchproj.xml";

                openProjectFileDialog.InitialDirectory = projectLocation;
                openProjectFileDialog.Filter = fileFilter;
                openProjectFileDialog.RestoreDirectory = true;

                saveProjectAsFileDialog.InitialDirectory = projectLocation;
                saveProjectAsFileDialog.Filter = fileFilter;
                saveProjectAsFileDialog.DefaultExt = ".fc2benchproj.xml";
                saveProjectAsFileDialog.RestoreDirectory = true;
            }

            // The demo list must be filled before any run is selected, because
            // UpdateGeneralSettings sets demoComboBox.SelectedIndex to the run's
            // BenchmarkDemoIndex.
            RefreshDemoComboBox();

            // Items are added in SupportedRenderDisplayModes order, so a run's DisplayModeIndex is
            // a position in that list. Setting SelectedIndex to 0 requires at least one supported
            // mode, or it throws ArgumentOutOfRangeException.
            resolutionComboBox.BeginUpdate();
            foreach (RenderDisplayMode displayMode in RenderHelper.SupportedRenderDisplayModes)
            {
                resolutionComboBox.Items.Add(displayMode.ToString());
            }
            resolutionComboBox.EndUpdate();
            resolutionComboBox.SelectedIndex = 0;

            // Only supported anti-aliasing types are listed, so positions can differ from
            // AntiAliasingType values: if type 1 is unsupported, type 2 appears at position 1. A
            // run's AntialiasingIndex stores the combo position, not the enum value.
            antialiasingComboBox.BeginUpdate();
            for (int i = 0; i < (int)RenderHelper.AntiAliasingType.MAX; ++i)
            {
                if (RenderHelper.AntiAliasingInfos[i].m_supported)
                {
                    antialiasingComboBox.Items.Add(RenderHelper.AntiAliasingInfos[i].m_name);
                }
            }
            antialiasingComboBox.EndUpdate();
            antialiasingComboBox.SelectedIndex = 0;

            // Without Direct3D 10 support the D3D10 choice cannot be selected by the user.
            if (!RenderHelper.HasD3D10Support)
            {
                d3d10RadioButton.Enabled = false;
            }

            // No project exists yet, so the radio handler finds no selected run and does nothing;
            // the call below fills the quality combos for Direct3D 9 explicitly.
            d3d9RadioButton.Checked = true;
            UpdatePlatformRenderQualityConfig(RenderHelper.D3D9NameId);

            // PERFORMANCE
            List<string> performanceQualityNames = new List<string>();
            // Only QualityNames entries LOW to VERYHIGH are offered for the performance options.
            // Selections map back through Array.IndexOf on the full QualityNames array, so the
            // stored value is the name's full-array position, not its place in this four-item list.
            for (int i = (int)RenderConfigHelper.Quality.LOW; i <= (int)RenderConfigHelper.Quality.VERYHIGH; i++)
            {
                performanceQualityNames.Add(RenderConfigHelper.Instance.QualityNames[i]);
            }
            // Each combo gets its own array object. If they shared one list they would share a
            // currency manager, and picking a value in one combo would move the other two with it.
            fireComboBox.DataSource = performanceQualityNames.ToArray().Clone();
            physicComboBox.DataSource = performanceQualityNames.ToArray().Clone();
            RealTreesComboBox.DataSource = performanceQualityNames.ToArray().Clone();

            // Creates the first project and run, then fills every control from that run.
            CreateNewProject();
            UpdateForm();

            Bindings.FCB_Benchmark_SystemDetectionShutdown();
        }

        //
        // Demo
        //

        private void RefreshDemoComboBox()
        {
            // Items are added in BenchmarkDemoHelper.BenchmarkDemos order, so a combo index equals
            // a demo index; Items.Clear resets the selection to -1 first.
            demoComboBox.BeginUpdate();
            demoComboBox.Items.Clear();
            foreach (BenchmarkDemo demo in BenchmarkDemoHelper.BenchmarkDemos)
            {
                demoComboBox.Items.Add(demo.NameAlias);
            }
            demoComboBox.EndUpdate();
        }

        //
        // Render
        //

        private void UpdatePlatformRenderQualityConfig(string platformId)
        {
            // Replacing a DataSource fires SelectedIndexChanged on that combo. The refresh bracket
            // makes those handlers return without writing the temporary selection into the run.
            BeginRefreshUI();
            // HDR can only be changed on the Direct3D 9 path; the box is disabled for Direct3D 10.
            if (platformId == RenderHelper.D3D9NameId)
            {
                renderQualityGroupBox.Text = "Render Quality (Direct3D 9)";
                hdrCheckBox.Enabled = true;
            }
            else
            {
                renderQualityGroupBox.Text = "Render Quality (Direct3D 10)";
                hdrCheckBox.Enabled = false;
            }
            // The overall combo lists the qualities the platform supports, while each per-setting
            // combo lists the modes that setting offers on that platform.
            overallQualityComboBox.DataSource = RenderConfigHelper.Instance.GetSupportedQualityNames(platformId);
            vegetationQualityComboBox.DataSource = RenderConfigHelper.Instance.GetSettingQualityModesNames(RenderConfigHelper.Setting.VEGETATION, platformId);
            shadingQualityComboBox.DataSource = RenderConfigHelper.Instance.GetSettingQualityModesNames(RenderConfigHelper.Setting.SHADING, platformId);
            terrainQualityComboBox.DataSource = RenderConfigHelper.Instance.GetSettingQualityModesNames(RenderConfigHelper.Setting.TERRAIN, platformId);
            geometryQualityComboBox.DataSource = RenderConfigHelper.Instance.GetSettingQualityModesNames(RenderConfigHelper.Setting.GEOMETRY, platformId);
            postQualityComboBox.DataSource = RenderConfigHelper.Instance.GetSettingQualityModesNames(RenderConfigHelper.Setting.POST_FX, platformId);
            textureQualityComboBox.DataSource = RenderConfigHelper.Instance.GetSettingQualityModesNames(RenderConfigHelper.Setting.TEXTURE, platformId);
            shadowQualityComboBox.DataSource = RenderConfigHelper.Instance.GetSettingQualityModesNames(RenderConfigHelper.Setting.SHADOW, platformId);
            ambientQualityComboBox.DataSource = RenderConfigHelper.Instance.GetSettingQualityModesNames(RenderConfigHelper.Setting.AMBIENT, platformId);
            EndRefreshUI();
        }

        private void BeginRefreshUI()
        {
            // Brackets nest: UpdateForm raises the counter to 1, UpdateRenderSettings to 2,
            // UpdateRenderQualityConfig to 3, and each End brings it back down until it reaches 0.
            // Every Begin needs a matching End, or change handlers stay silenced.
            ++m_refreshUICounter;
        }

        private void EndRefreshUI()
        {
            --m_refreshUICounter;
        }

        private bool IsRefreshingUI()
        {
            // Checked by SetCurrentProjectModified and by the quality and performance handlers to
            // ignore change events caused by the code itself.
            return (m_refreshUICounter > 0);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The close is cancelled when the user chooses Cancel on the save prompt or the save
            // fails. Once the close goes ahead, setting m_disableFormUpdate turns every later
            // UpdateForm call into a no-op, including calls raised while a running run is being
            // cancelled.
            e.Cancel = !FinalizeCurrentDocument();
            if (e.Cancel == false)
            {
                m_disableFormUpdate = true;
            }
            base.OnClosing(e);
        }

        private void UpdateGeneralSettings()
        {
            // Setting these controls fires their change handlers, which write the same values back
            // into the run; SetCurrentProjectModified is suppressed by the bracket, so the project
            // is not marked modified.
            BeginRefreshUI();
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                runNameTextBox.Text = benchRun.Name;
                runDescriptionTextBox.Text = benchRun.Description;
                runLoopsNumericUpDown.Value = benchRun.Loops;
                // BenchmarkDemoIndex must be a valid position in demoComboBox, because the combo
                // and BenchmarkDemos share the same order.
                demoComboBox.SelectedIndex = benchRun.BenchmarkDemoIndex;

                // Playback demos lock the fixed-framerate box; demoComboBox_SelectedIndexChanged
                // also forces it on when such a demo is picked.
                if (BenchmarkDemoHelper.BenchmarkDemos[benchRun.BenchmarkDemoIndex] is BenchmarkPlaybackDemo)
                {
                    fixedFramerateCheckBox.Enabled = false;
                }
                else
                {
                    fixedFramerateCheckBox.Enabled = true;
                }

                fixedFramerateCheckBox.Checked = benchRun.FixedFramerate;
                disableAICheckBox.Checked = benchRun.DisableAI;
            }
            else
            {
                // With no run selected, the fields are cleared and the loop count goes back to 3,
                // the same default the designer gives the control.
                runNameTextBox.Text = String.Empty;
                runDescriptionTextBox.Text = String.Empty;
                runLoopsNumericUpDown.Value = 3;
                fixedFramerateCheckBox.Checked = false;
            }
            EndRefreshUI();
        }

        private void UpdateMiscSettings()
        {
            BeginRefreshUI();
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                // The generated command line is rebuilt from the run on every refresh; its text
                // box is read-only, and only the additional text is stored back.
                generatedCommandLineTextBox.Text = benchRun.GetGeneratedCommandLine();
                additionalCommandLineTextBox.Text = benchRun.AdditionalCommandLine;
            }
            else
            {
                generatedCommandLineTextBox.Text = String.Empty;
                additionalCommandLineTextBox.Text = String.Empty;
            }
            EndRefreshUI();
        }

        private void UpdateTitleBar()
        {
            BeginRefreshUI();

            // For example, with an empty FileName and IsModified set, the title becomes
            // ms_formTitle followed by " (Untitled*)".
            string formTitle = String.Empty;

            formTitle = ms_formTitle + " (";
            if (String.IsNullOrEmpty(m_currentBenchmarkProject.FileName))
            {
                formTitle += ms_untitledProjectName;
            }
            else
            {
                formTitle += m_currentBenchmarkProject.FileName;
            }
            if (m_currentBenchmarkProject.IsModified)
            {
                formTitle += "*";
            }
            formTitle += ")";

            this.Text = formTitle;

            EndRefreshUI();
        }

        private void UpdateRenderSettings()
        {
            BeginRefreshUI();

            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                // Both indices must be within the combo item ranges, or setting SelectedIndex
                // throws ArgumentOutOfRangeException.
                resolutionComboBox.SelectedIndex = benchRun.DisplayModeIndex;
                antialiasingComboBox.SelectedIndex = benchRun.AntialiasingIndex;
                windowedCheckBox.Checked = benchRun.Windowed;
                vsyncCheckBox.Checked = benchRun.VSync;

                // Each Checked assignment fires that button's handler, which stores D3D10 from
                // d3d10RadioButton and reloads the quality combo lists for a platform.
                if (benchRun.D3D10)
                {
                    d3d9RadioButton.Checked = false;
                    d3d10RadioButton.Checked = true;
                }
                else
                {
                    d3d9RadioButton.Checked = true;
                    d3d10RadioButton.Checked = false;
                }
                // Performance values are selected by name. A stored quality outside LOW..VERYHIGH
                // has no matching item in these combos.
                fireComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)benchRun.m_performanceConfig[(int)PerformanceSetting.Setting.FIRE]];
                physicComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)benchRun.m_performanceConfig[(int)PerformanceSetting.Setting.PHYSICS]];
                RealTreesComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)benchRun.m_performanceConfig[(int)PerformanceSetting.Setting.REALTREES]];
            }

            // This must come after the radio buttons, because their handlers replace the quality
            // DataSources; selecting items earlier would be lost when the lists are rebuilt.
            UpdateRenderQualityConfig();
            EndRefreshUI();
        }

        private void UpdateRenderQualityConfig()
        {
            BeginRefreshUI();

            // Without this guard, a nested call made while these combos are being set would start
            // the same update again partway through.
            if (!m_updatingRenderQualityConfigUI)
            {
                m_updatingRenderQualityConfigUI = true;

                BenchmarkRun benchRun = GetSelectedBenchmarkRun();
                if (benchRun != null)
                {
                    RenderConfig renderConfig = benchRun.RenderQualityConfig;

                    // Each combo is matched by display name: the enum value indexes QualityNames,
                    // and that string is looked up among the combo's current items.
                    overallQualityComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)renderConfig.ConfigQuality];
                    vegetationQualityComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)renderConfig.GetSettingQuality(RenderConfigHelper.Setting.VEGETATION)];
                    shadingQualityComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)renderConfig.GetSettingQuality(RenderConfigHelper.Setting.SHADING)];
                    terrainQualityComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)renderConfig.GetSettingQuality(RenderConfigHelper.Setting.TERRAIN)];
                    geometryQualityComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)renderConfig.GetSettingQuality(RenderConfigHelper.Setting.GEOMETRY)];
                    postQualityComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)renderConfig.GetSettingQuality(RenderConfigHelper.Setting.POST_FX)];
                    textureQualityComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)renderConfig.GetSettingQuality(RenderConfigHelper.Setting.TEXTURE)];
                    shadowQualityComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)renderConfig.GetSettingQuality(RenderConfigHelper.Setting.SHADOW)];
                    ambientQualityComboBox.SelectedItem = RenderConfigHelper.Instance.QualityNames[(int)renderConfig.GetSettingQuality(RenderConfigHelper.Setting.AMBIENT)];

                    // The boxes are checked only when the stored quality is exactly ENABLED; any
                    // other value leaves them unchecked.
                    hdrCheckBox.Checked = ((renderConfig.GetSettingQuality(RenderConfigHelper.Setting.HDR) == RenderConfigHelper.Quality.ENABLED) ? true : false);
                    bloomCheckBox.Checked = ((renderConfig.GetSettingQuality(RenderConfigHelper.Setting.BLOOM) == RenderConfigHelper.Quality.ENABLED) ? true : false);
                              
                }

                m_updatingRenderQualityConfigUI = false;
            }

            EndRefreshUI();
        }

        private void UpdateForm()
        {
            BeginRefreshUI();
            // Control assignments below can fire handlers such as
            // benchmarkRunListBox_SelectedIndexChanged, which call UpdateForm directly without the
            // refresh check; the flag makes those nested calls return at once. It also stays true
            // after a close has been accepted.
            if (!m_disableFormUpdate)
            {
                m_disableFormUpdate = true;

                UpdateTitleBar();

                UpdateStatusStrip();

                benchmarkRunListBox.BeginUpdate();
                // Run names are copied into the existing list items by index, which requires the
                // list box to hold at least as many items as BenchmarkRuns. AddRun,
                // RemoveSelectedRun and OpenProject keep the two in step.
                for (int runIndex = 0; runIndex < m_currentBenchmarkProject.BenchmarkRuns.Count; ++runIndex)
                {
                    benchmarkRunListBox.Items[runIndex] = m_currentBenchmarkProject.BenchmarkRuns[runIndex].Name;
                }
                benchmarkRunListBox.EndUpdate();

                // Run settings can be edited only when a run is selected and no run is executing.
                if (benchmarkRunListBox.SelectedIndex == -1 || m_currentBenchmarkProject.CurrentRunningRun != null)
                {
                    removeRunButton.Enabled = false;
                    runSettingsGroupBox.Enabled = false;
                    cloneButton.Enabled = false;
                }
                else
                {
                    removeRunButton.Enabled = true;
                    runSettingsGroupBox.Enabled = true;
                    cloneButton.Enabled = true;
                }

                // While a run executes, the project cannot be replaced and its run list cannot
                // change; the cancel button is the only way to stop the run.
                if (m_currentBenchmarkProject.CurrentRunningRun != null)
                {
                    newProjectToolStripButton.Enabled = false;
                    newProjectToolStripMenuItem.Enabled = false;
                    openProjectToolStripButton.Enabled = false;
                    openProjectToolStripMenuItem.Enabled = false;
                    benchmarkRunListBox.Enabled = false;
                    addRunButton.Enabled = false;
                    removeRunButton.Enabled = false;
                    cloneButton.Enabled = false;
                    cancelButton.Enabled = true;
                }
                else
                {
                    newProjectToolStripButton.Enabled = true;
                    newProjectToolStripMenuItem.Enabled = true;
                    openProjectToolStripButton.Enabled = true;
                    openProjectToolStripMenuItem.Enabled = true;
                    benchmarkRunListBox.Enabled = true;
                    addRunButton.Enabled = true;
                    removeRunButton.Enabled = true;
                    cloneButton.Enabled = true;
                    cancelButton.Enabled = false;
                    // Resets BenchmarkRun's shared static quit flag whenever the form is refreshed
                    // with no run executing.
                    BenchmarkRun.mustQuit = false;
                }

                // Launching needs at least one run and no run already executing.
                if (benchmarkRunListBox.Items.Count == 0 || m_currentBenchmarkProject.CurrentRunningRun != null)
                {
                    launchBenchmarkButton.Enabled = false;
                }
                else
                {
                    launchBenchmarkButton.Enabled = true;
                }

                // The sections are refreshed after the enable states are set, and each runs inside
                // this method's refresh bracket.
                UpdateGeneralSettings();
                UpdateRenderSettings();
                UpdateMiscSettings();

                m_disableFormUpdate = false;
            }
            EndRefreshUI();
        }

        private bool FinalizeCurrentDocument()
        {
            // Yes saves and aborts if the save fails; Cancel aborts; No discards the changes.
            // Returning false tells the caller to leave the current project in place.
            if (m_currentBenchmarkProject.IsModified)
            {
                DialogResult result = MessageBox.Show("Do you want to save changes to the current project?", BenchmarkMainForm.ms_formTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    if (!SaveProject())
                    {
                        return false;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    return false;
                }
                // Reached after a successful save or after No, so the project no longer counts as
                // modified when it is replaced or closed.
                m_currentBenchmarkProject.IsModified = false;
            }

            // Once the user has agreed to leave the project, any executing run is cancelled as
            // well.
            if (m_currentBenchmarkProject.CurrentRunningRun != null)
            {
                m_currentBenchmarkProject.CurrentRunningRun.CancelRun();
            }

            return true;
        }

        private void CreateNewRun()
        {
            // The default name comes from the project, which sees the run names already in use.
            BenchmarkRun benchRun = new BenchmarkRun();
            benchRun.Name = m_currentBenchmarkProject.GenerateDefaultBenchmarkRunName();

            AddRun(benchRun, true);
        }

        private void AddRun(BenchmarkRun run, bool selectNewRun)
        {
            // The run is added at the end of both the model and the list box, so their indices
            // stay aligned.
            m_currentBenchmarkProject.BenchmarkRuns.Add(run);

            benchmarkRunListBox.Items.Add(run.Name);
            if (selectNewRun)
            {
                // Selecting the new item fires SelectedIndexChanged, which already calls
                // UpdateForm before the call below.
                benchmarkRunListBox.SelectedIndex = benchmarkRunListBox.Items.Count - 1;
            }

            UpdateForm();
        }

        private void CreateNewProject()
        {
            // Subscribing to ProjectUpdateEvent lets the project trigger UpdateForm itself, for
            // example when a run's status or progress changes.
            m_currentBenchmarkProject = new BenchmarkProject();
            m_currentBenchmarkProject.ProjectUpdateEvent += new ProjectStatusUpdateDelegate(ProjectStatusUpdate);

            // The list is cleared before the first run is added, so the new project's run sits at
            // index 0 in both lists.
            benchmarkRunListBox.Items.Clear();

            // A new project always starts with one run, and that run is selected.
            CreateNewRun();

            UpdateForm();
        }

        //
        // Project Status Update Callback
        //

        private void ProjectStatusUpdate(BenchmarkProject proj)
        {
            // Any status change reported by the project, including the running run and its
            // progress, is shown by refreshing the whole form.
            UpdateForm();
        }

        private void UpdateStatusStrip()
        {
            // Guards the status bar against a missing project; the constructor's UpdateForm runs
            // only after CreateNewProject has assigned one.
            if (m_currentBenchmarkProject != null)
            {
                if (m_currentBenchmarkProject.CurrentRunningRun != null)
                {
                    string statusString = "Running Benchmark (";
                    statusString += m_currentBenchmarkProject.CurrentRunningRun.Name;
                    statusString += ")";
                    mainToolStripStatusLabel.Text = statusString;
                }
                else
                {
                    mainToolStripStatusLabel.Text = ms_statusReady;
                }

                // Progress is a fraction scaled to the bar maximum and truncated: 0.259 with a
                // maximum of 100 gives 25. Values outside 0..1 would fall outside the bar range,
                // and setting Value there throws ArgumentOutOfRangeException.
                mainToolStripProgressBar.Value = (int)(m_currentBenchmarkProject.CurrentRunningProgress * (float)mainToolStripProgressBar.Maximum);
            }
            else
            {
                mainToolStripStatusLabel.Text = ms_statusReady;
                mainToolStripProgressBar.Value = 0;
            }
        }

        private void RemoveSelectedRun()
        {
            // Example: with 3 runs and index 2 selected, benchRunListCount is 2 (the count after
            // removal), so the selection moves to Math.Min(2, 1) = 1. Removing the only run leaves
            // nothing selected, which disables the run settings.
            int currentSelectedRunIndex = benchmarkRunListBox.SelectedIndex;
            if (currentSelectedRunIndex != -1)
            {
                int benchRunListCount = benchmarkRunListBox.Items.Count - 1;

                m_currentBenchmarkProject.BenchmarkRuns.RemoveAt(currentSelectedRunIndex);
                benchmarkRunListBox.Items.RemoveAt(currentSelectedRunIndex);

                if (benchRunListCount > 0)
                {
                    benchmarkRunListBox.SelectedIndex = Math.Min(currentSelectedRunIndex, benchRunListCount - 1);
                }

                SetCurrentProjectModified();
            }
        }

        private BenchmarkRun GetSelectedBenchmarkRun()
        {
            // Relies on the list box and BenchmarkRuns having the same order; returns null when
            // nothing is selected or no project exists.
            if (m_currentBenchmarkProject != null && benchmarkRunListBox.SelectedIndex != -1)
            {
                return m_currentBenchmarkProject.BenchmarkRuns[benchmarkRunListBox.SelectedIndex];
            }
            return null;
        }

        private void NewProject()
        {
            // Returns without changes when the user cancels the save prompt or the save fails.
            if (!FinalizeCurrentDocument())
            {
                return;
            }

            CreateNewProject();
            UpdateForm();
        }

        private void LaunchBenchmark()
        {
            m_currentBenchmarkProject.LaunchBenchmark();
        }

        private void OpenProject()
        {
            // The current project is finalized before the file dialog opens, so cancelling the
            // dialog leaves it open but already saved or with its changes discarded.
            if (!FinalizeCurrentDocument())
            {
                return;
            }

            if (openProjectFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The file is loaded into a separate object, and the current project is replaced
                // only when Load succeeds; on failure the old project and list box are left as
                // they were.
                BenchmarkProject openedProject = new BenchmarkProject();
                openedProject.ProjectUpdateEvent += new ProjectStatusUpdateDelegate(ProjectStatusUpdate);
                openedProject.FullPath = openProjectFileDialog.FileName;
                
                if (openedProject.Load())
                {
                    m_currentBenchmarkProject = openedProject;

                    benchmarkRunListBox.BeginUpdate();
                    benchmarkRunListBox.Items.Clear();

                    // The list box is rebuilt from the loaded runs in order, so indices match
                    // again before the first item is selected.
                    for (int count = 0; count < m_currentBenchmarkProject.BenchmarkRuns.Count; ++count)
                    {
                        benchmarkRunListBox.Items.Add(m_currentBenchmarkProject.BenchmarkRuns[count].Name);
                    }

                    benchmarkRunListBox.EndUpdate();

                    // Selecting index 0 fires SelectedIndexChanged, which fills the controls from
                    // the first run.
                    if (m_currentBenchmarkProject.BenchmarkRuns.Count > 0)
                    {
                        benchmarkRunListBox.SelectedIndex = 0;
                    }

                    UpdateForm();
                }
                else
                {
                    MessageBox.Show("Failed to open project file!", ms_formTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        private bool SaveProject()
        {
            // A project that has never been saved has no file name, so Save falls through to Save
            // As. The return value tells FinalizeCurrentDocument whether it may go on.
            if (String.IsNullOrEmpty(m_currentBenchmarkProject.FileName))
            {
                return SaveProjectAs();
            }
            else
            {
                if (m_currentBenchmarkProject.Save())
                {
                    UpdateForm();
                    return true;
                }
            }
            return false;
        }

        private bool SaveProjectAs()
        {
            if (saveProjectAsFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The previous path is kept so a failed save does not leave the project pointing
                // at a file it never wrote.
                string oldCurrentProjectFullPath = m_currentBenchmarkProject.FullPath;

                m_currentBenchmarkProject.FullPath = saveProjectAsFileDialog.FileName;
                if (m_currentBenchmarkProject.Save())
                {
                    UpdateForm();
                    return true;
                }

                m_currentBenchmarkProject.FullPath = oldCurrentProjectFullPath;

                MessageBox.Show("Failed to save project file!", ms_formTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return false;
        }

        private void SetCurrentProjectModified()
        {
            // Changes made inside a refresh bracket never mark the project as modified. A user
            // change sets the flag and calls UpdateForm, which adds the asterisk to the title and
            // rebuilds the generated command line.
            if (!IsRefreshingUI())
            {
                if (m_currentBenchmarkProject != null)
                {
                    m_currentBenchmarkProject.IsModified = true;
                }
                UpdateForm();
            }
        }

        private void CloneCurrentBenchmarkRun()
        {
            // The copy constructor duplicates the selected run, and the project generates a name
            // for the clone based on the source run. The clone is added without being selected, so
            // the editor stays on the source run.
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                BenchmarkRun clonedBenchRun = new BenchmarkRun(benchRun);
                clonedBenchRun.Name = m_currentBenchmarkProject.GenerateDefaultClonedBenchmarkRunName(benchRun);

                AddRun(clonedBenchRun, false);
            }
        }

        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items and toolbar buttons route to the same New, Open and Save methods, so
            // they behave the same way.
            OpenProject();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void saveProjectToolStripButton_Click(object sender, EventArgs e)
        {
            SaveProject();
        }

        private void openProjectToolStripButton_Click(object sender, EventArgs e)
        {
            OpenProject();
        }

        private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewProject();
        }

        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProject();
        }

        private void saveProjectAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProjectAs();
        }

        private void newProjectToolStripButton_Click(object sender, EventArgs e)
        {
            NewProject();
        }

        private void saveProjectAsFileDialog_FileOk(object sender, CancelEventArgs e)
        {
        }

        private void openProjectFileDialog_FileOk(object sender, CancelEventArgs e)
        {
        }

        private void addRunToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CreateNewRun already refreshes the form through AddRun; this call additionally marks
            // the project as modified.
            CreateNewRun();
            SetCurrentProjectModified();
        }

        private void launchBenchmarkButton_Click(object sender, EventArgs e)
        {
            LaunchBenchmark();
        }

        private void addRunButton_Click(object sender, EventArgs e)
        {
            CreateNewRun();
            SetCurrentProjectModified();
        }

        private void benchmarkRunListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching runs reloads every control from the newly selected run.
            UpdateForm();
        }

        private void removeRunButton_Click(object sender, EventArgs e)
        {
            RemoveSelectedRun();
        }

        // General
        private void runNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Text handlers like this one do not check the refresh counter. During a refresh they
            // write back the value just loaded, and SetCurrentProjectModified ignores the call. A
            // name change reaches the list box on the next UpdateForm.
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                benchRun.Name = runNameTextBox.Text;
                SetCurrentProjectModified();
            }
        }

        private void runDescriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                benchRun.Description = runDescriptionTextBox.Text;
                SetCurrentProjectModified();
            }
        }

        private void runLoopsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                // The control limits the value to 1..99, so the decimal converts to UInt32 without
                // overflow.
                benchRun.Loops = Convert.ToUInt32(runLoopsNumericUpDown.Value);
                SetCurrentProjectModified();
            }
        }

        private void BenchmarkMainForm_Load(object sender, EventArgs e)
        {

        }

        //
        // Render Settings
        //

        private void RenderQualitySetting_SelectedIndexChanged(ComboBox comboBox, RenderConfigHelper.Setting setting)
        {
            // Shared by every per-setting quality combo: it ignores refresh-driven changes and the
            // -1 index seen while a DataSource is being replaced.
            if (IsRefreshingUI())
            {
                return;
            }
            if (comboBox.SelectedIndex != -1)
            {
                BenchmarkRun benchRun = GetSelectedBenchmarkRun();
                if (benchRun != null)
                {
                    // The selected name is mapped back to its position in the full QualityNames
                    // array, so a combo showing QualityNames[3] stores (Quality)3, whatever the
                    // item's position in the combo.
                    benchRun.RenderQualityConfig.SetSettingQuality(setting, (RenderConfigHelper.Quality)(Array.IndexOf(RenderConfigHelper.Instance.QualityNames, (string)comboBox.SelectedItem)));
                    SetCurrentProjectModified();
                }
            }
        }

        private void RenderQualitySetting_CheckboxChanged(CheckBox checkBox, RenderConfigHelper.Setting setting)
        {
            // Shared by the HDR and Bloom boxes: checked stores ENABLED and unchecked stores
            // DISABLED.
            if (IsRefreshingUI())
            {
                return;
            }

            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                RenderConfigHelper.Quality newQual; 
                if (checkBox.Checked)
                    newQual= RenderConfigHelper.Quality.ENABLED;
                else
                    newQual = RenderConfigHelper.Quality.DISABLED;

                benchRun.RenderQualityConfig.SetSettingQuality(setting,newQual );
                SetCurrentProjectModified();
            }
        }

        //
        // render quality setting
        //

        private void postQualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RenderQualitySetting_SelectedIndexChanged(postQualityComboBox, RenderConfigHelper.Setting.POST_FX);
        }

        private void textureQualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RenderQualitySetting_SelectedIndexChanged(textureQualityComboBox, RenderConfigHelper.Setting.TEXTURE);
        }

        private void vegetationQualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RenderQualitySetting_SelectedIndexChanged(vegetationQualityComboBox, RenderConfigHelper.Setting.VEGETATION);
        }

        private void terrainQualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RenderQualitySetting_SelectedIndexChanged(terrainQualityComboBox, RenderConfigHelper.Setting.TERRAIN);
        }

        private void geometryQualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RenderQualitySetting_SelectedIndexChanged(geometryQualityComboBox, RenderConfigHelper.Setting.GEOMETRY);
        }

        private void ambientQualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RenderQualitySetting_SelectedIndexChanged(ambientQualityComboBox, RenderConfigHelper.Setting.AMBIENT);
        }

        private void shadowQualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RenderQualitySetting_SelectedIndexChanged(shadowQualityComboBox, RenderConfigHelper.Setting.SHADOW);
        }

        private void overallQualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the overall quality goes through the same name-to-position mapping as the
            // individual settings.
            if (IsRefreshingUI())
            {
                return;
            }

            if (overallQualityComboBox.SelectedIndex != -1)
            {
                BenchmarkRun benchRun = GetSelectedBenchmarkRun();
                if (benchRun != null)
                {
                    // SetCurrentConfig replaces the whole render config. The UpdateForm call made
                    // by SetCurrentProjectModified then copies the new per-setting values into
                    // their combos.
                    benchRun.RenderQualityConfig.SetCurrentConfig((RenderConfigHelper.Quality)(Array.IndexOf(RenderConfigHelper.Instance.QualityNames, (string)overallQualityComboBox.SelectedItem)));
                    SetCurrentProjectModified();
                }
            }
        }

        private void windowedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                benchRun.Windowed = windowedCheckBox.Checked;
                SetCurrentProjectModified();
            }
        }

        private void resolutionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                // Stores the combo position, which matches a position in
                // SupportedRenderDisplayModes.
                benchRun.DisplayModeIndex = resolutionComboBox.SelectedIndex;
                SetCurrentProjectModified();
            }
        }

        private void d3d9RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                // Both radio handlers store D3D10 from d3d10RadioButton, so whichever one fires,
                // the run matches the D3D10 button's state.
                benchRun.D3D10 = d3d10RadioButton.Checked;
                UpdatePlatformRenderQualityConfig(RenderHelper.D3D9NameId);
                SetCurrentProjectModified();
            }
        }

        private void d3d10RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                benchRun.D3D10 = d3d10RadioButton.Checked;
                // The quality combos are reloaded for the chosen platform before the refresh puts
                // the run's stored qualities back into them.
                UpdatePlatformRenderQualityConfig(RenderHelper.D3D10NameId);
                SetCurrentProjectModified();
            }
        }

        private void demoComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (demoComboBox.SelectedIndex != -1)
            {
                BenchmarkRun benchRun = GetSelectedBenchmarkRun();
                if (benchRun != null)
                {
                    // The combo index is a BenchmarkDemos index because RefreshDemoComboBox fills
                    // the combo in that order.
                    benchRun.BenchmarkDemoIndex = demoComboBox.SelectedIndex;
                    if (BenchmarkDemoHelper.BenchmarkDemos[benchRun.BenchmarkDemoIndex] is BenchmarkPlaybackDemo)
                    {
                        // Checking the box fires fixedFramerateCheckBox_CheckedChanged, which
                        // stores FixedFramerate as true on the run.
                        fixedFramerateCheckBox.Checked = true;
                    }
                    SetCurrentProjectModified();
                }
            }
        }

        private void antialiasingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (antialiasingComboBox.SelectedIndex != -1)
            {
                BenchmarkRun benchRun = GetSelectedBenchmarkRun();
                if (benchRun != null)
                {
                    // Stores the position among supported anti-aliasing types, not the
                    // AntiAliasingType value.
                    benchRun.AntialiasingIndex = antialiasingComboBox.SelectedIndex;
                    SetCurrentProjectModified();
                }
            }
        }

        private void vsyncCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
           if (benchRun != null)
            {
                benchRun.VSync = vsyncCheckBox.Checked;
                SetCurrentProjectModified();
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The About dialog is shown modally and disposed once it closes.
            AboutForm aboutForm = new AboutForm();
            aboutForm.ShowDialog();
            aboutForm.Dispose();
        }

        private void benchmarkRunListBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected run; Handled stops the key from being processed further.
            if (e.KeyCode == Keys.Delete)
            {
                RemoveSelectedRun();
                e.Handled = true;
            }
        }

        private void cloneButton_Click(object sender, EventArgs e)
        {
            // The modified flag and refresh happen before the clone is added; AddRun then
            // refreshes again with the new run in the list.
            SetCurrentProjectModified();
            CloneCurrentBenchmarkRun();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The cancel button is enabled only while CurrentRunningRun is non-null, so this path
            // expects a run to be executing.
            if (MessageBox.Show("Do you want to cancel the benchmark?", ms_formTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                m_currentBenchmarkProject.CurrentRunningRun.CancelRun();
            }
        }

        private void shadingQualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RenderQualitySetting_SelectedIndexChanged(shadingQualityComboBox, RenderConfigHelper.Setting.SHADING);
        }

        private void hdrCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            RenderQualitySetting_CheckboxChanged(hdrCheckBox, RenderConfigHelper.Setting.HDR);
        }

        private void bloomCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            RenderQualitySetting_CheckboxChanged(bloomCheckBox, RenderConfigHelper.Setting.BLOOM);
        }

        private void renderQualityGroupBox_Enter(object sender, EventArgs e)
        {

        }

        private void miscSettingsTabPage_Click(object sender, EventArgs e)
        {

        }

        private void generatedCommandLineTextBox_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void additionalCommandLineTextBox_TextChanged(object sender, EventArgs e)
        {
            // The extra text is stored on the run; the refresh triggered by
            // SetCurrentProjectModified then rebuilds the generated command line.
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                benchRun.AdditionalCommandLine = additionalCommandLineTextBox.Text;
                SetCurrentProjectModified();
            }
        }

        private void fixedFramerateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                // Also runs when demo selection forces the box on, so FixedFramerate always
                // follows the box while a run is selected.
                benchRun.FixedFramerate = fixedFramerateCheckBox.Checked;
                SetCurrentProjectModified();
            }
        }

        private void generalSettingsTabPage_Click(object sender, EventArgs e)
        {

        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
 
        }

        private void refreshDemoPlaybackButton_Click(object sender, EventArgs e)
        {
            RefreshDemos();
        }

        private void RefreshDemos()
        {
            // The project rescans its demos, then the combo is rebuilt. The resulting -1 selection
            // is ignored by the demo handler, and the refresh from SetCurrentProjectModified
            // selects the run's demo index again.
            if (m_currentBenchmarkProject != null)
            {
                m_currentBenchmarkProject.RefreshDemos();

                RefreshDemoComboBox();

                SetCurrentProjectModified();
            }
        }

        private void PerformanceSetting_SelectedIndexChanged(ComboBox comboBox, PerformanceSetting.Setting  setting)
        {
            // Same name-to-position mapping as the render quality handler, written into the run's
            // performance array at the setting's index.
            if (IsRefreshingUI())
            {
                return;
            }
            if (comboBox.SelectedIndex != -1)
            {
                BenchmarkRun benchRun = GetSelectedBenchmarkRun();
                if (benchRun != null)
                {
                    // The stored value is the name's position in the full QualityNames array,
                    // which UpdateRenderSettings turns back into a name when selecting.
                    benchRun.m_performanceConfig[(int)setting]= (RenderConfigHelper.Quality)(Array.IndexOf(RenderConfigHelper.Instance.QualityNames, (string)comboBox.SelectedItem));
                    SetCurrentProjectModified();
                }
            }
        }

        private void physicComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PerformanceSetting_SelectedIndexChanged(physicComboBox, PerformanceSetting.Setting.PHYSICS);
        }

        private void RealTreesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PerformanceSetting_SelectedIndexChanged(RealTreesComboBox, PerformanceSetting.Setting.REALTREES);
        }

        private void fireComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PerformanceSetting_SelectedIndexChanged(fireComboBox, PerformanceSetting.Setting.FIRE);
        }

        private void loadGamerProfileButton_Click(object sender, EventArgs e)
        {
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                // The profile is looked up under a fixed file name in the personal folder. If it
                // is missing, a warning is shown and the run is left unchanged.
                string gamerProfilePath = Path.Combine(BenchmarkProject.GetDefaultPersonalLocation(), "GamerProfile.xml");

                if (!File.Exists(gamerProfilePath))
                {
                    MessageBox.Show("Could not find \"" + gamerProfilePath + "\"!", BenchmarkMainForm.ms_formTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The run's settings are overwritten from the profile; the refresh that follows
                // copies them into the controls.
                benchRun.LoadFromGamerProfile();

                SetCurrentProjectModified();
            }
        }

        private void disableAICheckBox_CheckedChanged(object sender, EventArgs e)
        {
            BenchmarkRun benchRun = GetSelectedBenchmarkRun();
            if (benchRun != null)
            {
                // Stored only while a run is selected; when no run is selected the box keeps
                // whatever state it last had.
                benchRun.DisableAI = disableAICheckBox.Checked;
                SetCurrentProjectModified();
            }
        }

        //
        // Designer
        //

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components before the base form releases its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets its layout and attaches the designer event handlers, with
        /// layout suspended until all controls are in place. The loop control is limited to 1..99
        /// and defaults to 3. The main toolbar is a local variable rather than a field, and
        /// addRunButton starts disabled until the first UpdateForm enables it.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStrip mainToolStrip;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BenchmarkMainForm));
            this.newProjectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openProjectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveProjectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.launchBenchmarkButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.cloneButton = new System.Windows.Forms.Button();
            this.removeRunButton = new System.Windows.Forms.Button();
            this.addRunButton = new System.Windows.Forms.Button();
            this.benchmarkRunListBox = new System.Windows.Forms.ListBox();
            this.openProjectFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveProjectAsFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.runSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.runSettingsTabControl = new System.Windows.Forms.TabControl();
            this.generalSettingsTabPage = new System.Windows.Forms.TabPage();
            this.runGroupBox = new System.Windows.Forms.GroupBox();
            this.runNameTextBox = new System.Windows.Forms.TextBox();
            this.runNameLabel = new System.Windows.Forms.Label();
            this.runLoopsLabel = new System.Windows.Forms.Label();
            this.runDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.runLoopsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.runDescriptionLabel = new System.Windows.Forms.Label();
            this.demoGroupBox = new System.Windows.Forms.GroupBox();
            this.disableAICheckBox = new System.Windows.Forms.CheckBox();
            this.refreshDemoPlaybackButton = new System.Windows.Forms.Button();
            this.demoNameLabel = new System.Windows.Forms.Label();
            this.fixedFramerateCheckBox = new System.Windows.Forms.CheckBox();
            this.demoComboBox = new System.Windows.Forms.ComboBox();
            this.gameSettingsTabPage = new System.Windows.Forms.TabPage();
            this.loadGamerProfileButton = new System.Windows.Forms.Button();
            this.performanceGroupBox = new System.Windows.Forms.GroupBox();
            this.RealTreesComboBox = new System.Windows.Forms.ComboBox();
            this.physicComboBox = new System.Windows.Forms.ComboBox();
            this.fireComboBox = new System.Windows.Forms.ComboBox();
            this.realTreeLabel = new System.Windows.Forms.Label();
            this.physicLabel = new System.Windows.Forms.Label();
            this.fireLabel = new System.Windows.Forms.Label();
            this.displayGroupBox = new System.Windows.Forms.GroupBox();
            this.vsyncCheckBox = new System.Windows.Forms.CheckBox();
            this.resolutionComboBox = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.d3d9RadioButton = new System.Windows.Forms.RadioButton();
            this.d3d10RadioButton = new System.Windows.Forms.RadioButton();
            this.antialiasingLabel = new System.Windows.Forms.Label();
            this.windowedCheckBox = new System.Windows.Forms.CheckBox();
            this.resolutionLabel = new System.Windows.Forms.Label();
            this.antialiasingComboBox = new System.Windows.Forms.ComboBox();
            this.renderQualityGroupBox = new System.Windows.Forms.GroupBox();
            this.bloomCheckBox = new System.Windows.Forms.CheckBox();
            this.overallQualityComboBox = new System.Windows.Forms.ComboBox();
            this.overallQualityLabel = new System.Windows.Forms.Label();
            this.hdrCheckBox = new System.Windows.Forms.CheckBox();
            this.shadowQualityComboBox = new System.Windows.Forms.ComboBox();
            this.shadingQualityComboBox = new System.Windows.Forms.ComboBox();
            this.shadowQualityLabel = new System.Windows.Forms.Label();
            this.shadingQualityLabel = new System.Windows.Forms.Label();
            this.ambientQualityLabel = new System.Windows.Forms.Label();
            this.postQualityComboBox = new System.Windows.Forms.ComboBox();
            this.postQualityLabel = new System.Windows.Forms.Label();
            this.terrainQualityComboBox = new System.Windows.Forms.ComboBox();
            this.terrainQualityLabel = new System.Windows.Forms.Label();
            this.textureQualityComboBox = new System.Windows.Forms.ComboBox();
            this.textureQualityLabel = new System.Windows.Forms.Label();
            this.vegetationQualityComboBox = new System.Windows.Forms.ComboBox();
            this.vegetationQualityLabel = new System.Windows.Forms.Label();
            this.ambientQualityComboBox = new System.Windows.Forms.ComboBox();
            this.geometryQualityLabel = new System.Windows.Forms.Label();
            this.geometryQualityComboBox = new System.Windows.Forms.ComboBox();
            this.miscSettingsTabPage = new System.Windows.Forms.TabPage();
            this.commandLineGroupBox = new System.Windows.Forms.GroupBox();
            this.additionalCommandLineLabel = new System.Windows.Forms.Label();
            this.generatedCommandLineLabel = new System.Windows.Forms.Label();
            this.additionalCommandLineTextBox = new System.Windows.Forms.TextBox();
            this.generatedCommandLineTextBox = new System.Windows.Forms.TextBox();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mainToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.openPlaybackFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            mainToolStrip = new System.Windows.Forms.ToolStrip();
            mainToolStrip.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.runSettingsGroupBox.SuspendLayout();
            this.runSettingsTabControl.SuspendLayout();
            this.generalSettingsTabPage.SuspendLayout();
            this.runGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.runLoopsNumericUpDown)).BeginInit();
            this.demoGroupBox.SuspendLayout();
            this.gameSettingsTabPage.SuspendLayout();
            this.performanceGroupBox.SuspendLayout();
            this.displayGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.renderQualityGroupBox.SuspendLayout();
            this.miscSettingsTabPage.SuspendLayout();
            this.commandLineGroupBox.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainToolStrip
            // 
            mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjectToolStripButton,
            this.openProjectToolStripButton,
            this.saveProjectToolStripButton});
            mainToolStrip.Location = new System.Drawing.Point(0, 24);
            mainToolStrip.Name = "mainToolStrip";
            mainToolStrip.Size = new System.Drawing.Size(909, 25);
            mainToolStrip.TabIndex = 4;
            mainToolStrip.Text = "toolStrip1";
            // 
            // newProjectToolStripButton
            // 
            this.newProjectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newProjectToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newProjectToolStripButton.Image")));
            this.newProjectToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newProjectToolStripButton.Name = "newProjectToolStripButton";
            this.newProjectToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.newProjectToolStripButton.Text = "&New Project";
            this.newProjectToolStripButton.Click += new System.EventHandler(this.newProjectToolStripButton_Click);
            // 
            // openProjectToolStripButton
            // 
            this.openProjectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openProjectToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openProjectToolStripButton.Image")));
            this.openProjectToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openProjectToolStripButton.Name = "openProjectToolStripButton";
            this.openProjectToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openProjectToolStripButton.Text = "&Open Project";
            this.openProjectToolStripButton.Click += new System.EventHandler(this.openProjectToolStripButton_Click);
            // 
            // saveProjectToolStripButton
            // 
            this.saveProjectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveProjectToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveProjectToolStripButton.Image")));
            this.saveProjectToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveProjectToolStripButton.Name = "saveProjectToolStripButton";
            this.saveProjectToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveProjectToolStripButton.Text = "&Save Project";
            this.saveProjectToolStripButton.Click += new System.EventHandler(this.saveProjectToolStripButton_Click);
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(909, 24);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjectToolStripMenuItem,
            this.openProjectToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveProjectToolStripMenuItem,
            this.saveProjectAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newProjectToolStripMenuItem
            // 
            this.newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
            this.newProjectToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.newProjectToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.newProjectToolStripMenuItem.Text = "New Project...";
            this.newProjectToolStripMenuItem.Click += new System.EventHandler(this.newProjectToolStripMenuItem_Click);
            // 
            // openProjectToolStripMenuItem
            // 
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openProjectToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.openProjectToolStripMenuItem.Text = "Open Project...";
            this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(197, 6);
            // 
            // saveProjectToolStripMenuItem
            // 
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveProjectToolStripMenuItem.Text = "Save Project";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);
            // 
            // saveProjectAsToolStripMenuItem
            // 
            this.saveProjectAsToolStripMenuItem.Name = "saveProjectAsToolStripMenuItem";
            this.saveProjectAsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.saveProjectAsToolStripMenuItem.Text = "Save Project As...";
            this.saveProjectAsToolStripMenuItem.Click += new System.EventHandler(this.saveProjectAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(197, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // launchBenchmarkButton
            // 
            this.launchBenchmarkButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.launchBenchmarkButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.launchBenchmarkButton.Location = new System.Drawing.Point(6, 320);
            this.launchBenchmarkButton.Name = "launchBenchmarkButton";
            this.launchBenchmarkButton.Size = new System.Drawing.Size(316, 67);
            this.launchBenchmarkButton.TabIndex = 4;
            this.launchBenchmarkButton.Text = "Launch Benchmark";
            this.launchBenchmarkButton.UseVisualStyleBackColor = true;
            this.launchBenchmarkButton.Click += new System.EventHandler(this.launchBenchmarkButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cancelButton);
            this.groupBox1.Controls.Add(this.cloneButton);
            this.groupBox1.Controls.Add(this.removeRunButton);
            this.groupBox1.Controls.Add(this.addRunButton);
            this.groupBox1.Controls.Add(this.benchmarkRunListBox);
            this.groupBox1.Controls.Add(this.launchBenchmarkButton);
            this.groupBox1.Location = new System.Drawing.Point(81, 52);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 422);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Project";
            // 
            // cancelButton
            // 
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.cancelButton.Location = new System.Drawing.Point(6, 393);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(316, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel Benchmark";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // cloneButton
            // 
            this.cloneButton.Location = new System.Drawing.Point(186, 87);
            this.cloneButton.Name = "cloneButton";
            this.cloneButton.Size = new System.Drawing.Size(137, 23);
            this.cloneButton.TabIndex = 3;
            this.cloneButton.Text = "Clone Run";
            this.cloneButton.UseVisualStyleBackColor = true;
            this.cloneButton.Click += new System.EventHandler(this.cloneButton_Click);
            // 
            // removeRunButton
            // 
            this.removeRunButton.Location = new System.Drawing.Point(186, 58);
            this.removeRunButton.Name = "removeRunButton";
            this.removeRunButton.Size = new System.Drawing.Size(137, 23);
            this.removeRunButton.TabIndex = 2;
            this.removeRunButton.Text = "Remove Run";
            this.removeRunButton.UseVisualStyleBackColor = true;
            this.removeRunButton.Click += new System.EventHandler(this.removeRunButton_Click);
            // 
            // addRunButton
            // 
            this.addRunButton.Enabled = false;
            this.addRunButton.Location = new System.Drawing.Point(186, 28);
            this.addRunButton.Name = "addRunButton";
            this.addRunButton.Size = new System.Drawing.Size(137, 23);
            this.addRunButton.TabIndex = 1;
            this.addRunButton.Text = "Add Run";
            this.addRunButton.UseVisualStyleBackColor = true;
            this.addRunButton.Click += new System.EventHandler(this.addRunButton_Click);
            // 
            // benchmarkRunListBox
            // 
            this.benchmarkRunListBox.FormattingEnabled = true;
            this.benchmarkRunListBox.HorizontalScrollbar = true;
            this.benchmarkRunListBox.Location = new System.Drawing.Point(6, 28);
            this.benchmarkRunListBox.Name = "benchmarkRunListBox";
            this.benchmarkRunListBox.Size = new System.Drawing.Size(174, 277);
            this.benchmarkRunListBox.TabIndex = 0;
            this.benchmarkRunListBox.SelectedIndexChanged += new System.EventHandler(this.benchmarkRunListBox_SelectedIndexChanged);
            // 
            // openProjectFileDialog
            // 
            this.openProjectFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openProjectFileDialog_FileOk);
            // 
            // saveProjectAsFileDialog
            // 
            this.saveProjectAsFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveProjectAsFileDialog_FileOk);
            // 
            // runSettingsGroupBox
            // 
            this.runSettingsGroupBox.Controls.Add(this.runSettingsTabControl);
            this.runSettingsGroupBox.Location = new System.Drawing.Point(418, 52);
            this.runSettingsGroupBox.Name = "runSettingsGroupBox";
            this.runSettingsGroupBox.Size = new System.Drawing.Size(483, 422);
            this.runSettingsGroupBox.TabIndex = 5;
            this.runSettingsGroupBox.TabStop = false;
            this.runSettingsGroupBox.Text = "Run";
            // 
            // runSettingsTabControl
            // 
            this.runSettingsTabControl.Controls.Add(this.generalSettingsTabPage);
            this.runSettingsTabControl.Controls.Add(this.gameSettingsTabPage);
            this.runSettingsTabControl.Controls.Add(this.miscSettingsTabPage);
            this.runSettingsTabControl.Location = new System.Drawing.Point(6, 19);
            this.runSettingsTabControl.Name = "runSettingsTabControl";
            this.runSettingsTabControl.SelectedIndex = 0;
            this.runSettingsTabControl.Size = new System.Drawing.Size(471, 396);
            this.runSettingsTabControl.TabIndex = 0;
            // 
            // generalSettingsTabPage
            // 
            this.generalSettingsTabPage.Controls.Add(this.runGroupBox);
            this.generalSettingsTabPage.Controls.Add(this.demoGroupBox);
            this.generalSettingsTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalSettingsTabPage.Name = "generalSettingsTabPage";
            this.generalSettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalSettingsTabPage.Size = new System.Drawing.Size(463, 370);
            this.generalSettingsTabPage.TabIndex = 0;
            this.generalSettingsTabPage.Text = "General";
            this.generalSettingsTabPage.UseVisualStyleBackColor = true;
            this.generalSettingsTabPage.Click += new System.EventHandler(this.generalSettingsTabPage_Click);
            // 
            // runGroupBox
            // 
            this.runGroupBox.Controls.Add(this.runNameTextBox);
            this.runGroupBox.Controls.Add(this.runNameLabel);
            this.runGroupBox.Controls.Add(this.runLoopsLabel);
            this.runGroupBox.Controls.Add(this.runDescriptionTextBox);
            this.runGroupBox.Controls.Add(this.runLoopsNumericUpDown);
            this.runGroupBox.Controls.Add(this.runDescriptionLabel);
            this.runGroupBox.Location = new System.Drawing.Point(6, 6);
            this.runGroupBox.Name = "runGroupBox";
            this.runGroupBox.Size = new System.Drawing.Size(451, 138);
            this.runGroupBox.TabIndex = 6;
            this.runGroupBox.TabStop = false;
            this.runGroupBox.Text = "Run";
            // 
            // runNameTextBox
            // 
            this.runNameTextBox.Location = new System.Drawing.Point(122, 19);
            this.runNameTextBox.MaxLength = 64;
            this.runNameTextBox.Name = "runNameTextBox";
            this.runNameTextBox.Size = new System.Drawing.Size(323, 20);
            this.runNameTextBox.TabIndex = 0;
            this.runNameTextBox.TextChanged += new System.EventHandler(this.runNameTextBox_TextChanged);
            // 
            // runNameLabel
            // 
            this.runNameLabel.AutoSize = true;
            this.runNameLabel.Location = new System.Drawing.Point(6, 22);
            this.runNameLabel.Name = "runNameLabel";
            this.runNameLabel.Size = new System.Drawing.Size(38, 13);
            this.runNameLabel.TabIndex = 1;
            this.runNameLabel.Text = "Name:";
            // 
            // runLoopsLabel
            // 
            this.runLoopsLabel.AutoSize = true;
            this.runLoopsLabel.Location = new System.Drawing.Point(6, 113);
            this.runLoopsLabel.Name = "runLoopsLabel";
            this.runLoopsLabel.Size = new System.Drawing.Size(69, 13);
            this.runLoopsLabel.TabIndex = 5;
            this.runLoopsLabel.Text = "Loops (1-99):";
            // 
            // runDescriptionTextBox
            // 
            this.runDescriptionTextBox.Location = new System.Drawing.Point(122, 45);
            this.runDescriptionTextBox.Multiline = true;
            this.runDescriptionTextBox.Name = "runDescriptionTextBox";
            this.runDescriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.runDescriptionTextBox.Size = new System.Drawing.Size(323, 60);
            this.runDescriptionTextBox.TabIndex = 1;
            this.runDescriptionTextBox.TextChanged += new System.EventHandler(this.runDescriptionTextBox_TextChanged);
            // 
            // runLoopsNumericUpDown
            // 
            this.runLoopsNumericUpDown.Location = new System.Drawing.Point(122, 111);
            this.runLoopsNumericUpDown.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.runLoopsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.runLoopsNumericUpDown.Name = "runLoopsNumericUpDown";
            this.runLoopsNumericUpDown.Size = new System.Drawing.Size(48, 20);
            this.runLoopsNumericUpDown.TabIndex = 2;
            this.runLoopsNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.runLoopsNumericUpDown.ValueChanged += new System.EventHandler(this.runLoopsNumericUpDown_ValueChanged);
            // 
            // runDescriptionLabel
            // 
            this.runDescriptionLabel.AutoSize = true;
            this.runDescriptionLabel.Location = new System.Drawing.Point(6, 48);
            this.runDescriptionLabel.Name = "runDescriptionLabel";
            this.runDescriptionLabel.Size = new System.Drawing.Size(63, 13);
            this.runDescriptionLabel.TabIndex = 3;
            this.runDescriptionLabel.Text = "Description:";
            // 
            // demoGroupBox
            // 
            this.demoGroupBox.Controls.Add(this.disableAICheckBox);
            this.demoGroupBox.Controls.Add(this.refreshDemoPlaybackButton);
            this.demoGroupBox.Controls.Add(this.demoNameLabel);
            this.demoGroupBox.Controls.Add(this.fixedFramerateCheckBox);
            this.demoGroupBox.Controls.Add(this.demoComboBox);
            this.demoGroupBox.Location = new System.Drawing.Point(6, 150);
            this.demoGroupBox.Name = "demoGroupBox";
            this.demoGroupBox.Size = new System.Drawing.Size(451, 94);
            this.demoGroupBox.TabIndex = 7;
            this.demoGroupBox.TabStop = false;
            this.demoGroupBox.Text = "Demo";
            // 
            // disableAICheckBox
            // 
            this.disableAICheckBox.AutoSize = true;
            this.disableAICheckBox.Location = new System.Drawing.Point(122, 71);
            this.disableAICheckBox.Name = "disableAICheckBox";
            this.disableAICheckBox.Size = new System.Drawing.Size(157, 17);
            this.disableAICheckBox.TabIndex = 3;
            this.disableAICheckBox.Text = "Disable Artificial Intelligence";
            this.disableAICheckBox.UseVisualStyleBackColor = true;
            this.disableAICheckBox.CheckedChanged += new System.EventHandler(this.disableAICheckBox_CheckedChanged);
            // 
            // refreshDemoPlaybackButton
            // 
            this.refreshDemoPlaybackButton.Location = new System.Drawing.Point(372, 19);
            this.refreshDemoPlaybackButton.Name = "refreshDemoPlaybackButton";
            this.refreshDemoPlaybackButton.Size = new System.Drawing.Size(73, 23);
            this.refreshDemoPlaybackButton.TabIndex = 1;
            this.refreshDemoPlaybackButton.Text = "Refresh";
            this.refreshDemoPlaybackButton.UseVisualStyleBackColor = true;
            this.refreshDemoPlaybackButton.Click += new System.EventHandler(this.refreshDemoPlaybackButton_Click);
            // 
            // demoNameLabel
            // 
            this.demoNameLabel.AutoSize = true;
            this.demoNameLabel.Location = new System.Drawing.Point(6, 22);
            this.demoNameLabel.Name = "demoNameLabel";
            this.demoNameLabel.Size = new System.Drawing.Size(38, 13);
            this.demoNameLabel.TabIndex = 9;
            this.demoNameLabel.Text = "Name:";
            // 
            // fixedFramerateCheckBox
            // 
            this.fixedFramerateCheckBox.AutoSize = true;
            this.fixedFramerateCheckBox.Location = new System.Drawing.Point(122, 48);
            this.fixedFramerateCheckBox.Name = "fixedFramerateCheckBox";
            this.fixedFramerateCheckBox.Size = new System.Drawing.Size(197, 17);
            this.fixedFramerateCheckBox.TabIndex = 2;
            this.fixedFramerateCheckBox.Text = "Fixed Time Step Simulation (30 FPS)";
            this.fixedFramerateCheckBox.UseVisualStyleBackColor = true;
            this.fixedFramerateCheckBox.CheckedChanged += new System.EventHandler(this.fixedFramerateCheckBox_CheckedChanged);
            // 
            // demoComboBox
            // 
            this.demoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.demoComboBox.FormattingEnabled = true;
            this.demoComboBox.Location = new System.Drawing.Point(122, 19);
            this.demoComboBox.Name = "demoComboBox";
            this.demoComboBox.Size = new System.Drawing.Size(244, 21);
            this.demoComboBox.TabIndex = 0;
            this.demoComboBox.SelectedIndexChanged += new System.EventHandler(this.demoComboBox_SelectedIndexChanged);
            // 
            // gameSettingsTabPage
            // 
            this.gameSettingsTabPage.AutoScroll = true;
            this.gameSettingsTabPage.Controls.Add(this.loadGamerProfileButton);
            this.gameSettingsTabPage.Controls.Add(this.performanceGroupBox);
            this.gameSettingsTabPage.Controls.Add(this.displayGroupBox);
            this.gameSettingsTabPage.Controls.Add(this.renderQualityGroupBox);
            this.gameSettingsTabPage.Location = new System.Drawing.Point(4, 22);
            this.gameSettingsTabPage.Name = "gameSettingsTabPage";
            this.gameSettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.gameSettingsTabPage.Size = new System.Drawing.Size(463, 370);
            this.gameSettingsTabPage.TabIndex = 1;
            this.gameSettingsTabPage.Text = "Game Settings";
            this.gameSettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // loadGamerProfileButton
            // 
            this.loadGamerProfileButton.Location = new System.Drawing.Point(137, 334);
            this.loadGamerProfileButton.Name = "loadGamerProfileButton";
            this.loadGamerProfileButton.Size = new System.Drawing.Size(187, 23);
            this.loadGamerProfileButton.TabIndex = 9;
            this.loadGamerProfileButton.Text = "Load Current Game Settings";
            this.loadGamerProfileButton.UseVisualStyleBackColor = true;
            this.loadGamerProfileButton.Click += new System.EventHandler(this.loadGamerProfileButton_Click);
            // 
            // performanceGroupBox
            // 
            this.performanceGroupBox.Controls.Add(this.RealTreesComboBox);
            this.performanceGroupBox.Controls.Add(this.physicComboBox);
            this.performanceGroupBox.Controls.Add(this.fireComboBox);
            this.performanceGroupBox.Controls.Add(this.realTreeLabel);
            this.performanceGroupBox.Controls.Add(this.physicLabel);
            this.performanceGroupBox.Controls.Add(this.fireLabel);
            this.performanceGroupBox.Location = new System.Drawing.Point(249, 6);
            this.performanceGroupBox.Name = "performanceGroupBox";
            this.performanceGroupBox.Size = new System.Drawing.Size(208, 125);
            this.performanceGroupBox.TabIndex = 7;
            this.performanceGroupBox.TabStop = false;
            this.performanceGroupBox.Text = "Performance";
            // 
            // RealTreesComboBox
            // 
            this.RealTreesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RealTreesComboBox.FormattingEnabled = true;
            this.RealTreesComboBox.Location = new System.Drawing.Point(81, 73);
            this.RealTreesComboBox.Name = "RealTreesComboBox";
            this.RealTreesComboBox.Size = new System.Drawing.Size(121, 21);
            this.RealTreesComboBox.TabIndex = 2;
            this.RealTreesComboBox.SelectedIndexChanged += new System.EventHandler(this.RealTreesComboBox_SelectedIndexChanged);
            // 
            // physicComboBox
            // 
            this.physicComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.physicComboBox.FormattingEnabled = true;
            this.physicComboBox.Location = new System.Drawing.Point(81, 46);
            this.physicComboBox.Name = "physicComboBox";
            this.physicComboBox.Size = new System.Drawing.Size(121, 21);
            this.physicComboBox.TabIndex = 1;
            this.physicComboBox.SelectedIndexChanged += new System.EventHandler(this.physicComboBox_SelectedIndexChanged);
            // 
            // fireComboBox
            // 
            this.fireComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fireComboBox.FormattingEnabled = true;
            this.fireComboBox.Location = new System.Drawing.Point(81, 19);
            this.fireComboBox.Name = "fireComboBox";
            this.fireComboBox.Size = new System.Drawing.Size(121, 21);
            this.fireComboBox.TabIndex = 0;
            this.fireComboBox.SelectedIndexChanged += new System.EventHandler(this.fireComboBox_SelectedIndexChanged);
            // 
            // realTreeLabel
            // 
            this.realTreeLabel.AutoSize = true;
            this.realTreeLabel.Location = new System.Drawing.Point(6, 76);
            this.realTreeLabel.Name = "realTreeLabel";
            this.realTreeLabel.Size = new System.Drawing.Size(62, 13);
            this.realTreeLabel.TabIndex = 5;
            this.realTreeLabel.Text = "Real Trees:";
            // 
            // physicLabel
            // 
            this.physicLabel.AutoSize = true;
            this.physicLabel.Location = new System.Drawing.Point(6, 49);
            this.physicLabel.Name = "physicLabel";
            this.physicLabel.Size = new System.Drawing.Size(46, 13);
            this.physicLabel.TabIndex = 4;
            this.physicLabel.Text = "Physics:";
            // 
            // fireLabel
            // 
            this.fireLabel.AutoSize = true;
            this.fireLabel.Location = new System.Drawing.Point(6, 22);
            this.fireLabel.Name = "fireLabel";
            this.fireLabel.Size = new System.Drawing.Size(27, 13);
            this.fireLabel.TabIndex = 3;
            this.fireLabel.Text = "Fire:";
            // 
            // displayGroupBox
            // 
            this.displayGroupBox.Controls.Add(this.vsyncCheckBox);
            this.displayGroupBox.Controls.Add(this.resolutionComboBox);
            this.displayGroupBox.Controls.Add(this.panel1);
            this.displayGroupBox.Controls.Add(this.antialiasingLabel);
            this.displayGroupBox.Controls.Add(this.windowedCheckBox);
            this.displayGroupBox.Controls.Add(this.resolutionLabel);
            this.displayGroupBox.Controls.Add(this.antialiasingComboBox);
            this.displayGroupBox.Location = new System.Drawing.Point(6, 6);
            this.displayGroupBox.Name = "displayGroupBox";
            this.displayGroupBox.Size = new System.Drawing.Size(237, 125);
            this.displayGroupBox.TabIndex = 6;
            this.displayGroupBox.TabStop = false;
            this.displayGroupBox.Text = "Display";
            // 
            // vsyncCheckBox
            // 
            this.vsyncCheckBox.AutoSize = true;
            this.vsyncCheckBox.Location = new System.Drawing.Point(9, 100);
            this.vsyncCheckBox.Name = "vsyncCheckBox";
            this.vsyncCheckBox.Size = new System.Drawing.Size(57, 17);
            this.vsyncCheckBox.TabIndex = 3;
            this.vsyncCheckBox.Text = "VSync";
            this.vsyncCheckBox.UseVisualStyleBackColor = true;
            this.vsyncCheckBox.CheckedChanged += new System.EventHandler(this.vsyncCheckBox_CheckedChanged);
            // 
            // resolutionComboBox
            // 
            this.resolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resolutionComboBox.FormattingEnabled = true;
            this.resolutionComboBox.Location = new System.Drawing.Point(110, 19);
            this.resolutionComboBox.Name = "resolutionComboBox";
            this.resolutionComboBox.Size = new System.Drawing.Size(121, 21);
            this.resolutionComboBox.TabIndex = 0;
            this.resolutionComboBox.SelectedIndexChanged += new System.EventHandler(this.resolutionComboBox_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.d3d9RadioButton);
            this.panel1.Controls.Add(this.d3d10RadioButton);
            this.panel1.Location = new System.Drawing.Point(110, 73);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(121, 44);
            this.panel1.TabIndex = 39;
            // 
            // d3d9RadioButton
            // 
            this.d3d9RadioButton.AutoSize = true;
            this.d3d9RadioButton.Location = new System.Drawing.Point(3, 3);
            this.d3d9RadioButton.Name = "d3d9RadioButton";
            this.d3d9RadioButton.Size = new System.Drawing.Size(76, 17);
            this.d3d9RadioButton.TabIndex = 4;
            this.d3d9RadioButton.TabStop = true;
            this.d3d9RadioButton.Text = "Direct3D 9";
            this.d3d9RadioButton.UseVisualStyleBackColor = true;
            this.d3d9RadioButton.CheckedChanged += new System.EventHandler(this.d3d9RadioButton_CheckedChanged);
            // 
            // d3d10RadioButton
            // 
            this.d3d10RadioButton.AutoSize = true;
            this.d3d10RadioButton.Location = new System.Drawing.Point(3, 26);
            this.d3d10RadioButton.Name = "d3d10RadioButton";
            this.d3d10RadioButton.Size = new System.Drawing.Size(82, 17);
            this.d3d10RadioButton.TabIndex = 5;
            this.d3d10RadioButton.TabStop = true;
            this.d3d10RadioButton.Text = "Direct3D 10";
            this.d3d10RadioButton.UseVisualStyleBackColor = true;
            this.d3d10RadioButton.CheckedChanged += new System.EventHandler(this.d3d10RadioButton_CheckedChanged);
            // 
            // antialiasingLabel
            // 
            this.antialiasingLabel.AutoSize = true;
            this.antialiasingLabel.Location = new System.Drawing.Point(6, 49);
            this.antialiasingLabel.Name = "antialiasingLabel";
            this.antialiasingLabel.Size = new System.Drawing.Size(67, 13);
            this.antialiasingLabel.TabIndex = 41;
            this.antialiasingLabel.Text = "Anti-Aliasing:";
            // 
            // windowedCheckBox
            // 
            this.windowedCheckBox.AutoSize = true;
            this.windowedCheckBox.Location = new System.Drawing.Point(9, 77);
            this.windowedCheckBox.Name = "windowedCheckBox";
            this.windowedCheckBox.Size = new System.Drawing.Size(77, 17);
            this.windowedCheckBox.TabIndex = 2;
            this.windowedCheckBox.Text = "Windowed";
            this.windowedCheckBox.UseVisualStyleBackColor = true;
            this.windowedCheckBox.CheckedChanged += new System.EventHandler(this.windowedCheckBox_CheckedChanged);
            // 
            // resolutionLabel
            // 
            this.resolutionLabel.AutoSize = true;
            this.resolutionLabel.Location = new System.Drawing.Point(6, 22);
            this.resolutionLabel.Name = "resolutionLabel";
            this.resolutionLabel.Size = new System.Drawing.Size(60, 13);
            this.resolutionLabel.TabIndex = 35;
            this.resolutionLabel.Text = "Resolution:";
            // 
            // antialiasingComboBox
            // 
            this.antialiasingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.antialiasingComboBox.FormattingEnabled = true;
            this.antialiasingComboBox.Location = new System.Drawing.Point(110, 46);
            this.antialiasingComboBox.Name = "antialiasingComboBox";
            this.antialiasingComboBox.Size = new System.Drawing.Size(121, 21);
            this.antialiasingComboBox.TabIndex = 1;
            this.antialiasingComboBox.SelectedIndexChanged += new System.EventHandler(this.antialiasingComboBox_SelectedIndexChanged);
            // 
            // renderQualityGroupBox
            // 
            this.renderQualityGroupBox.Controls.Add(this.bloomCheckBox);
            this.renderQualityGroupBox.Controls.Add(this.overallQualityComboBox);
            this.renderQualityGroupBox.Controls.Add(this.overallQualityLabel);
            this.renderQualityGroupBox.Controls.Add(this.hdrCheckBox);
            this.renderQualityGroupBox.Controls.Add(this.shadowQualityComboBox);
            this.renderQualityGroupBox.Controls.Add(this.shadingQualityComboBox);
            this.renderQualityGroupBox.Controls.Add(this.shadowQualityLabel);
            this.renderQualityGroupBox.Controls.Add(this.shadingQualityLabel);
            this.renderQualityGroupBox.Controls.Add(this.ambientQualityLabel);
            this.renderQualityGroupBox.Controls.Add(this.postQualityComboBox);
            this.renderQualityGroupBox.Controls.Add(this.postQualityLabel);
            this.renderQualityGroupBox.Controls.Add(this.terrainQualityComboBox);
            this.renderQualityGroupBox.Controls.Add(this.terrainQualityLabel);
            this.renderQualityGroupBox.Controls.Add(this.textureQualityComboBox);
            this.renderQualityGroupBox.Controls.Add(this.textureQualityLabel);
            this.renderQualityGroupBox.Controls.Add(this.vegetationQualityComboBox);
            this.renderQualityGroupBox.Controls.Add(this.vegetationQualityLabel);
            this.renderQualityGroupBox.Controls.Add(this.ambientQualityComboBox);
            this.renderQualityGroupBox.Controls.Add(this.geometryQualityLabel);
            this.renderQualityGroupBox.Controls.Add(this.geometryQualityComboBox);
            this.renderQualityGroupBox.Location = new System.Drawing.Point(6, 137);
            this.renderQualityGroupBox.Name = "renderQualityGroupBox";
            this.renderQualityGroupBox.Size = new System.Drawing.Size(451, 185);
            this.renderQualityGroupBox.TabIndex = 8;
            this.renderQualityGroupBox.TabStop = false;
            this.renderQualityGroupBox.Text = "Quality";
            this.renderQualityGroupBox.Enter += new System.EventHandler(this.renderQualityGroupBox_Enter);
            // 
            // bloomCheckBox
            // 
            this.bloomCheckBox.AutoSize = true;
            this.bloomCheckBox.Location = new System.Drawing.Point(324, 154);
            this.bloomCheckBox.Name = "bloomCheckBox";
            this.bloomCheckBox.Size = new System.Drawing.Size(55, 17);
            this.bloomCheckBox.TabIndex = 10;
            this.bloomCheckBox.Text = "Bloom";
            this.bloomCheckBox.UseVisualStyleBackColor = true;
            this.bloomCheckBox.CheckedChanged += new System.EventHandler(this.bloomCheckBox_CheckedChanged);
            // 
            // overallQualityComboBox
            // 
            this.overallQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.overallQualityComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.overallQualityComboBox.FormattingEnabled = true;
            this.overallQualityComboBox.Items.AddRange(new object[] {
            "800x600",
            "1024x768"});
            this.overallQualityComboBox.Location = new System.Drawing.Point(110, 19);
            this.overallQualityComboBox.Name = "overallQualityComboBox";
            this.overallQualityComboBox.Size = new System.Drawing.Size(121, 21);
            this.overallQualityComboBox.TabIndex = 0;
            this.overallQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.overallQualityComboBox_SelectedIndexChanged);
            // 
            // overallQualityLabel
            // 
            this.overallQualityLabel.AutoSize = true;
            this.overallQualityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.overallQualityLabel.Location = new System.Drawing.Point(10, 22);
            this.overallQualityLabel.Name = "overallQualityLabel";
            this.overallQualityLabel.Size = new System.Drawing.Size(94, 13);
            this.overallQualityLabel.TabIndex = 29;
            this.overallQualityLabel.Text = "Overall Quality:";
            this.overallQualityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // hdrCheckBox
            // 
            this.hdrCheckBox.AutoSize = true;
            this.hdrCheckBox.Location = new System.Drawing.Point(324, 131);
            this.hdrCheckBox.Name = "hdrCheckBox";
            this.hdrCheckBox.Size = new System.Drawing.Size(50, 17);
            this.hdrCheckBox.TabIndex = 9;
            this.hdrCheckBox.Text = "HDR";
            this.hdrCheckBox.UseVisualStyleBackColor = true;
            this.hdrCheckBox.CheckedChanged += new System.EventHandler(this.hdrCheckBox_CheckedChanged);
            // 
            // shadowQualityComboBox
            // 
            this.shadowQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.shadowQualityComboBox.FormattingEnabled = true;
            this.shadowQualityComboBox.Location = new System.Drawing.Point(324, 77);
            this.shadowQualityComboBox.Name = "shadowQualityComboBox";
            this.shadowQualityComboBox.Size = new System.Drawing.Size(121, 21);
            this.shadowQualityComboBox.TabIndex = 7;
            this.shadowQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.shadowQualityComboBox_SelectedIndexChanged);
            // 
            // shadingQualityComboBox
            // 
            this.shadingQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.shadingQualityComboBox.FormattingEnabled = true;
            this.shadingQualityComboBox.Location = new System.Drawing.Point(110, 77);
            this.shadingQualityComboBox.Name = "shadingQualityComboBox";
            this.shadingQualityComboBox.Size = new System.Drawing.Size(121, 21);
            this.shadingQualityComboBox.TabIndex = 2;
            this.shadingQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.shadingQualityComboBox_SelectedIndexChanged);
            // 
            // shadowQualityLabel
            // 
            this.shadowQualityLabel.AutoSize = true;
            this.shadowQualityLabel.Location = new System.Drawing.Point(269, 80);
            this.shadowQualityLabel.Name = "shadowQualityLabel";
            this.shadowQualityLabel.Size = new System.Drawing.Size(49, 13);
            this.shadowQualityLabel.TabIndex = 27;
            this.shadowQualityLabel.Text = "Shadow:";
            this.shadowQualityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // shadingQualityLabel
            // 
            this.shadingQualityLabel.AutoSize = true;
            this.shadingQualityLabel.Location = new System.Drawing.Point(55, 80);
            this.shadingQualityLabel.Name = "shadingQualityLabel";
            this.shadingQualityLabel.Size = new System.Drawing.Size(49, 13);
            this.shadingQualityLabel.TabIndex = 8;
            this.shadingQualityLabel.Text = "Shading:";
            this.shadingQualityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ambientQualityLabel
            // 
            this.ambientQualityLabel.AutoSize = true;
            this.ambientQualityLabel.Location = new System.Drawing.Point(270, 107);
            this.ambientQualityLabel.Name = "ambientQualityLabel";
            this.ambientQualityLabel.Size = new System.Drawing.Size(48, 13);
            this.ambientQualityLabel.TabIndex = 26;
            this.ambientQualityLabel.Text = "Ambient:";
            this.ambientQualityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // postQualityComboBox
            // 
            this.postQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.postQualityComboBox.FormattingEnabled = true;
            this.postQualityComboBox.Location = new System.Drawing.Point(110, 158);
            this.postQualityComboBox.Name = "postQualityComboBox";
            this.postQualityComboBox.Size = new System.Drawing.Size(121, 21);
            this.postQualityComboBox.TabIndex = 5;
            this.postQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.postQualityComboBox_SelectedIndexChanged);
            // 
            // postQualityLabel
            // 
            this.postQualityLabel.AutoSize = true;
            this.postQualityLabel.Location = new System.Drawing.Point(57, 161);
            this.postQualityLabel.Name = "postQualityLabel";
            this.postQualityLabel.Size = new System.Drawing.Size(47, 13);
            this.postQualityLabel.TabIndex = 12;
            this.postQualityLabel.Text = "Post FX:";
            this.postQualityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // terrainQualityComboBox
            // 
            this.terrainQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.terrainQualityComboBox.FormattingEnabled = true;
            this.terrainQualityComboBox.Location = new System.Drawing.Point(110, 104);
            this.terrainQualityComboBox.Name = "terrainQualityComboBox";
            this.terrainQualityComboBox.Size = new System.Drawing.Size(121, 21);
            this.terrainQualityComboBox.TabIndex = 3;
            this.terrainQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.terrainQualityComboBox_SelectedIndexChanged);
            // 
            // terrainQualityLabel
            // 
            this.terrainQualityLabel.AutoSize = true;
            this.terrainQualityLabel.Location = new System.Drawing.Point(61, 107);
            this.terrainQualityLabel.Name = "terrainQualityLabel";
            this.terrainQualityLabel.Size = new System.Drawing.Size(43, 13);
            this.terrainQualityLabel.TabIndex = 22;
            this.terrainQualityLabel.Text = "Terrain:";
            this.terrainQualityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textureQualityComboBox
            // 
            this.textureQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textureQualityComboBox.FormattingEnabled = true;
            this.textureQualityComboBox.Location = new System.Drawing.Point(324, 50);
            this.textureQualityComboBox.Name = "textureQualityComboBox";
            this.textureQualityComboBox.Size = new System.Drawing.Size(121, 21);
            this.textureQualityComboBox.TabIndex = 6;
            this.textureQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.textureQualityComboBox_SelectedIndexChanged);
            // 
            // textureQualityLabel
            // 
            this.textureQualityLabel.AutoSize = true;
            this.textureQualityLabel.Location = new System.Drawing.Point(272, 52);
            this.textureQualityLabel.Name = "textureQualityLabel";
            this.textureQualityLabel.Size = new System.Drawing.Size(46, 13);
            this.textureQualityLabel.TabIndex = 14;
            this.textureQualityLabel.Text = "Texture:";
            this.textureQualityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // vegetationQualityComboBox
            // 
            this.vegetationQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vegetationQualityComboBox.FormattingEnabled = true;
            this.vegetationQualityComboBox.Location = new System.Drawing.Point(110, 50);
            this.vegetationQualityComboBox.Name = "vegetationQualityComboBox";
            this.vegetationQualityComboBox.Size = new System.Drawing.Size(121, 21);
            this.vegetationQualityComboBox.TabIndex = 1;
            this.vegetationQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.vegetationQualityComboBox_SelectedIndexChanged);
            // 
            // vegetationQualityLabel
            // 
            this.vegetationQualityLabel.AutoSize = true;
            this.vegetationQualityLabel.Location = new System.Drawing.Point(43, 53);
            this.vegetationQualityLabel.Name = "vegetationQualityLabel";
            this.vegetationQualityLabel.Size = new System.Drawing.Size(61, 13);
            this.vegetationQualityLabel.TabIndex = 20;
            this.vegetationQualityLabel.Text = "Vegetation:";
            this.vegetationQualityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ambientQualityComboBox
            // 
            this.ambientQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ambientQualityComboBox.FormattingEnabled = true;
            this.ambientQualityComboBox.Location = new System.Drawing.Point(324, 104);
            this.ambientQualityComboBox.Name = "ambientQualityComboBox";
            this.ambientQualityComboBox.Size = new System.Drawing.Size(121, 21);
            this.ambientQualityComboBox.TabIndex = 8;
            this.ambientQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.ambientQualityComboBox_SelectedIndexChanged);
            // 
            // geometryQualityLabel
            // 
            this.geometryQualityLabel.AutoSize = true;
            this.geometryQualityLabel.Location = new System.Drawing.Point(49, 134);
            this.geometryQualityLabel.Name = "geometryQualityLabel";
            this.geometryQualityLabel.Size = new System.Drawing.Size(55, 13);
            this.geometryQualityLabel.TabIndex = 24;
            this.geometryQualityLabel.Text = "Geometry:";
            this.geometryQualityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // geometryQualityComboBox
            // 
            this.geometryQualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.geometryQualityComboBox.FormattingEnabled = true;
            this.geometryQualityComboBox.Location = new System.Drawing.Point(110, 131);
            this.geometryQualityComboBox.Name = "geometryQualityComboBox";
            this.geometryQualityComboBox.Size = new System.Drawing.Size(121, 21);
            this.geometryQualityComboBox.TabIndex = 4;
            this.geometryQualityComboBox.SelectedIndexChanged += new System.EventHandler(this.geometryQualityComboBox_SelectedIndexChanged);
            // 
            // miscSettingsTabPage
            // 
            this.miscSettingsTabPage.Controls.Add(this.commandLineGroupBox);
            this.miscSettingsTabPage.Location = new System.Drawing.Point(4, 22);
            this.miscSettingsTabPage.Name = "miscSettingsTabPage";
            this.miscSettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.miscSettingsTabPage.Size = new System.Drawing.Size(463, 370);
            this.miscSettingsTabPage.TabIndex = 2;
            this.miscSettingsTabPage.Text = "Misc.";
            this.miscSettingsTabPage.UseVisualStyleBackColor = true;
            this.miscSettingsTabPage.Click += new System.EventHandler(this.miscSettingsTabPage_Click);
            // 
            // commandLineGroupBox
            // 
            this.commandLineGroupBox.Controls.Add(this.additionalCommandLineLabel);
            this.commandLineGroupBox.Controls.Add(this.generatedCommandLineLabel);
            this.commandLineGroupBox.Controls.Add(this.additionalCommandLineTextBox);
            this.commandLineGroupBox.Controls.Add(this.generatedCommandLineTextBox);
            this.commandLineGroupBox.Location = new System.Drawing.Point(6, 6);
            this.commandLineGroupBox.Name = "commandLineGroupBox";
            this.commandLineGroupBox.Size = new System.Drawing.Size(451, 358);
            this.commandLineGroupBox.TabIndex = 6;
            this.commandLineGroupBox.TabStop = false;
            this.commandLineGroupBox.Text = "Command Line";
            // 
            // additionalCommandLineLabel
            // 
            this.additionalCommandLineLabel.AutoSize = true;
            this.additionalCommandLineLabel.Location = new System.Drawing.Point(6, 293);
            this.additionalCommandLineLabel.Name = "additionalCommandLineLabel";
            this.additionalCommandLineLabel.Size = new System.Drawing.Size(56, 13);
            this.additionalCommandLineLabel.TabIndex = 8;
            this.additionalCommandLineLabel.Text = "Additional:";
            // 
            // generatedCommandLineLabel
            // 
            this.generatedCommandLineLabel.AutoSize = true;
            this.generatedCommandLineLabel.Location = new System.Drawing.Point(6, 22);
            this.generatedCommandLineLabel.Name = "generatedCommandLineLabel";
            this.generatedCommandLineLabel.Size = new System.Drawing.Size(60, 13);
            this.generatedCommandLineLabel.TabIndex = 7;
            this.generatedCommandLineLabel.Text = "Generated:";
            // 
            // additionalCommandLineTextBox
            // 
            this.additionalCommandLineTextBox.Location = new System.Drawing.Point(128, 290);
            this.additionalCommandLineTextBox.Multiline = true;
            this.additionalCommandLineTextBox.Name = "additionalCommandLineTextBox";
            this.additionalCommandLineTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.additionalCommandLineTextBox.Size = new System.Drawing.Size(317, 62);
            this.additionalCommandLineTextBox.TabIndex = 1;
            this.additionalCommandLineTextBox.TextChanged += new System.EventHandler(this.additionalCommandLineTextBox_TextChanged);
            // 
            // generatedCommandLineTextBox
            // 
            this.generatedCommandLineTextBox.Location = new System.Drawing.Point(128, 19);
            this.generatedCommandLineTextBox.Multiline = true;
            this.generatedCommandLineTextBox.Name = "generatedCommandLineTextBox";
            this.generatedCommandLineTextBox.ReadOnly = true;
            this.generatedCommandLineTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.generatedCommandLineTextBox.Size = new System.Drawing.Size(317, 265);
            this.generatedCommandLineTextBox.TabIndex = 0;
            this.generatedCommandLineTextBox.TextChanged += new System.EventHandler(this.generatedCommandLineTextBox_TextChanged);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolStripStatusLabel,
            this.mainToolStripProgressBar});
            this.mainStatusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 477);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(909, 22);
            this.mainStatusStrip.SizingGrip = false;
            this.mainStatusStrip.TabIndex = 6;
            this.mainStatusStrip.Text = "mainStatusStrip";
            // 
            // mainToolStripStatusLabel
            // 
            this.mainToolStripStatusLabel.Name = "mainToolStripStatusLabel";
            this.mainToolStripStatusLabel.Size = new System.Drawing.Size(38, 17);
            this.mainToolStripStatusLabel.Text = "Ready";
            // 
            // mainToolStripProgressBar
            // 
            this.mainToolStripProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mainToolStripProgressBar.Name = "mainToolStripProgressBar";
            this.mainToolStripProgressBar.Size = new System.Drawing.Size(200, 16);
            this.mainToolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // openPlaybackFileDialog
            // 
            this.openPlaybackFileDialog.FileName = "openPlaybackFileDialog";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(47, 47, 47);
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = global::Benchmark.Properties.Resources.sidebar;
            this.pictureBox1.Location = new System.Drawing.Point(12, 52);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(63, 422);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // BenchmarkMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(909, 499);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.runSettingsGroupBox);
            this.Controls.Add(mainToolStrip);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mainMenuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenuStrip;
            this.MaximizeBox = false;
            this.Name = "BenchmarkMainForm";
            this.Text = "Far Cry® 2 Benchmark Tool";
            this.Load += new System.EventHandler(this.BenchmarkMainForm_Load);
            mainToolStrip.ResumeLayout(false);
            mainToolStrip.PerformLayout();
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.runSettingsGroupBox.ResumeLayout(false);
            this.runSettingsTabControl.ResumeLayout(false);
            this.generalSettingsTabPage.ResumeLayout(false);
            this.runGroupBox.ResumeLayout(false);
            this.runGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.runLoopsNumericUpDown)).EndInit();
            this.demoGroupBox.ResumeLayout(false);
            this.demoGroupBox.PerformLayout();
            this.gameSettingsTabPage.ResumeLayout(false);
            this.performanceGroupBox.ResumeLayout(false);
            this.performanceGroupBox.PerformLayout();
            this.displayGroupBox.ResumeLayout(false);
            this.displayGroupBox.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.renderQualityGroupBox.ResumeLayout(false);
            this.renderQualityGroupBox.PerformLayout();
            this.miscSettingsTabPage.ResumeLayout(false);
            this.commandLineGroupBox.ResumeLayout(false);
            this.commandLineGroupBox.PerformLayout();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created by InitializeComponent; the methods above read and set them by these
        /// names.
        /// </summary>
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem newProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Button launchBenchmarkButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ListBox benchmarkRunListBox;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openProjectFileDialog;
        private System.Windows.Forms.ToolStripButton newProjectToolStripButton;
        private System.Windows.Forms.ToolStripButton openProjectToolStripButton;
        private System.Windows.Forms.ToolStripButton saveProjectToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProjectAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Button addRunButton;
        private System.Windows.Forms.SaveFileDialog saveProjectAsFileDialog;
        private System.Windows.Forms.Button removeRunButton;
        private System.Windows.Forms.GroupBox runSettingsGroupBox;
        private System.Windows.Forms.TabControl runSettingsTabControl;
        private System.Windows.Forms.TabPage generalSettingsTabPage;
        private System.Windows.Forms.TabPage gameSettingsTabPage;
        private System.Windows.Forms.Label runNameLabel;
        private System.Windows.Forms.TextBox runNameTextBox;
        private System.Windows.Forms.TextBox runDescriptionTextBox;
        private System.Windows.Forms.Label runDescriptionLabel;
        private System.Windows.Forms.Label runLoopsLabel;
        private System.Windows.Forms.NumericUpDown runLoopsNumericUpDown;
        private System.Windows.Forms.ComboBox shadingQualityComboBox;
        private System.Windows.Forms.Label shadingQualityLabel;
        private System.Windows.Forms.Label textureQualityLabel;
        private System.Windows.Forms.ComboBox textureQualityComboBox;
        private System.Windows.Forms.Label postQualityLabel;
        private System.Windows.Forms.ComboBox postQualityComboBox;
        private System.Windows.Forms.Label vegetationQualityLabel;
        private System.Windows.Forms.ComboBox vegetationQualityComboBox;
        private System.Windows.Forms.ComboBox geometryQualityComboBox;
        private System.Windows.Forms.Label terrainQualityLabel;
        private System.Windows.Forms.ComboBox terrainQualityComboBox;
        private System.Windows.Forms.ComboBox shadowQualityComboBox;
        private System.Windows.Forms.Label shadowQualityLabel;
        private System.Windows.Forms.Label ambientQualityLabel;
        private System.Windows.Forms.ComboBox ambientQualityComboBox;
        private System.Windows.Forms.Label geometryQualityLabel;
        private System.Windows.Forms.Label overallQualityLabel;
        private System.Windows.Forms.ComboBox overallQualityComboBox;
        private System.Windows.Forms.CheckBox windowedCheckBox;
        private System.Windows.Forms.GroupBox renderQualityGroupBox;
        private System.Windows.Forms.Label resolutionLabel;
        private System.Windows.Forms.ComboBox resolutionComboBox;
        private System.Windows.Forms.RadioButton d3d10RadioButton;
        private System.Windows.Forms.RadioButton d3d9RadioButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox demoComboBox;
        private System.Windows.Forms.Label antialiasingLabel;
        private System.Windows.Forms.ComboBox antialiasingComboBox;
        private System.Windows.Forms.GroupBox displayGroupBox;
        private System.Windows.Forms.CheckBox vsyncCheckBox;
        private System.Windows.Forms.Button cloneButton;
        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel mainToolStripStatusLabel;
        /// <summary>
        /// The progress bar is the one control field declared public, so code outside this class
        /// can reach it.
        /// </summary>
        public System.Windows.Forms.ToolStripProgressBar mainToolStripProgressBar;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.CheckBox hdrCheckBox;
        private System.Windows.Forms.CheckBox bloomCheckBox;
        private System.Windows.Forms.TabPage miscSettingsTabPage;
        private System.Windows.Forms.GroupBox commandLineGroupBox;
        private System.Windows.Forms.TextBox additionalCommandLineTextBox;
        private System.Windows.Forms.TextBox generatedCommandLineTextBox;
        private System.Windows.Forms.Label generatedCommandLineLabel;
        private System.Windows.Forms.Label additionalCommandLineLabel;
        private System.Windows.Forms.CheckBox fixedFramerateCheckBox;
        private System.Windows.Forms.GroupBox demoGroupBox;
        private System.Windows.Forms.Button refreshDemoPlaybackButton;
        private System.Windows.Forms.GroupBox runGroupBox;
        private System.Windows.Forms.Label demoNameLabel;
        private System.Windows.Forms.OpenFileDialog openPlaybackFileDialog;
        private System.Windows.Forms.GroupBox performanceGroupBox;
        private System.Windows.Forms.Label realTreeLabel;
        private System.Windows.Forms.Label physicLabel;
        private System.Windows.Forms.Label fireLabel;
        private System.Windows.Forms.ComboBox RealTreesComboBox;
        private System.Windows.Forms.ComboBox physicComboBox;
        private System.Windows.Forms.ComboBox fireComboBox;
        private System.Windows.Forms.Button loadGamerProfileButton;
        private System.Windows.Forms.CheckBox disableAICheckBox;
    }
}
