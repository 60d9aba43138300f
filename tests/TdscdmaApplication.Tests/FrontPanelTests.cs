/*
 * Drives the front panel and checks the measurement, panel, key state and parameter values that
 * each route reaches. Hardkeys are pressed through mode.FrontPanel. Softkeys are pressed with
 * mode.Press and read with mode.Key, by label text or by an underscore-prefixed key name, always
 * on whatever panel is current. The tests cover the Mode Setup sub-panels (Demod, Analysis, Radio,
 * Global), Input/Output data source, Save/Recall, and single/continuous sweep. One test sets
 * SA_SingleAttenuator for a second mode and clears it in finally.
 */
using System.Linq;
using Agilent.SA.Application;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.TdCdp;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xunit;
using TimeSlot = Agilent.SA.Measurements.StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot;

namespace TdscdmaApplication.Tests
{
    public class FrontPanelTests
    {
        [Fact]
        public void MeasKeySelectsTheMeasurementAndItsView()
        {
            using (StartedMode mode = new StartedMode())
            {
                // Meas opens the measurement menu and the label press then chooses CDPower from
                // it.
                mode.FrontPanel.Meas();
                mode.Press("CDPower");

                Assert.Equal("CDPower", mode.App.CurrentMeasurement.Name);
                // The CDPower measurement installs its own view container type and view name, and
                // enables the data-source key because it is an IQ-capture measurement.
                Assert.IsType<TdCdpViewContainer>(mode.Display.ActiveMeasurementView);
                Assert.Equal("CDPower", mode.Display.ActiveMeasurementView.CurrentView.ViewName);
                Assert.True(mode.Get<IEnumParameter>("DataSource").Enabled);
            }
        }

        [Fact]
        public void ModeSetupOffersItsKeysAndPicksAnAnalysisTimeSlot()
        {
            using (StartedMode mode = new StartedMode())
            {
                mode.FrontPanel.ModeSetup();
                // The first Mode Setup page lists these six keys in this order.
                Assert.Equal(new[] { "Demod", "Analysis", "HSPA/8PSK", "Radio", "Restore Mode", "Global" },
                    mode.FrontPanel.PageKeys(mode.Panel, 0).Select(k => k.LabelText1));
                // HSPA/8PSK starts disabled.
                Assert.False(mode.Key("HSPA/8PSK").Enabled);

                mode.Press("Analysis");
                // Choosing TS2 sets Analysis TimeSlot and returns to the Mode Setup panel, as the
                // type check below shows.
                mode.Press("TS2");
                Assert.Equal(TimeSlot.TS2, mode.Get<IEnumParameter<TimeSlot>>("Analysis TimeSlot").Value);
                Assert.IsType<TdscdmaModeSetupPanelInfo>(mode.Panel);

                mode.Press("Global");
                // The Global panel hides the global-center-frequency key.
                Assert.False(mode.Key("_useGlobalCF").Visible);
            }
        }

        [Fact]
        public void DemodKeysFollowTheTimeSlotAndTheAutoSettings()
        {
            using (StartedMode mode = new StartedMode())
            {
                mode.FrontPanel.ModeSetup();
                mode.Press("Demod");
                Assert.Equal("Scramble Code", mode.Key("_scrambleCode").LabelText1);
                // Both keys start disabled: modulation scheme until HSDPA/8PSK is on, channel
                // configuration until code-channel detection is pressed.
                Assert.False(mode.Key("_modScheme").Enabled);
                Assert.False(mode.Key("_channelConfiguration").Enabled);

                mode.Set("HSDPA/8PSK", true);
                Assert.True(mode.Key("_modScheme").Enabled);
                mode.Press("_codeChannelDetection");
                // One press of the detection key enables the channel-configuration key.
                Assert.True(mode.Key("_channelConfiguration").Enabled);

                mode.Set("Analysis TimeSlot", TimeSlot.TS3);
                Assert.False(mode.Key("_modScheme").Enabled);
                // Moving to TS3 disables both the modulation-scheme and detection keys, even with
                // HSDPA/8PSK still on.
                Assert.False(mode.Key("_codeChannelDetection").Enabled);
            }
        }

        [Fact]
        public void ChannelConfigKeysFollowDetectionStatusAndAllChannels()
        {
            using (StartedMode mode = new StartedMode())
            {
                mode.FrontPanel.ModeSetup();
                mode.Press("Demod");
                mode.Press("_codeChannelDetection");
                mode.Press("_channelConfiguration");
                Assert.False(mode.Key("Midamble Shift").Enabled);
                // Midamble shift and mod format stay disabled until a code channel is picked.
                Assert.False(mode.Key("Mod Format").Enabled);

                mode.Press("Code Channel");
                Assert.True(mode.Key("Midamble Shift").Enabled);
                // Phase shift stays disabled until the phase-shift detection key is pressed.
                Assert.False(mode.Key("_phaseShift").Enabled);
                mode.Press("_phaseShiftDetection");
                Assert.True(mode.Key("_phaseShift").Enabled);
                mode.Press("Select All Code");
                // Selecting all code channels disables the single-channel key.
                Assert.False(mode.Key("_codeChannel").Enabled);

                mode.Set("Modulation Scheme", false);
                mode.Press("Mod Format");
                mode.Press("16QAM");
                // The choice is stored in Mod Format and the panel returns to the one titled
                // Channel Config.
                Assert.Equal(StateFactoryTdscdmaModeSetup.EnumModFormat.M16QAM, mode.Get<IEnumParameter>("Mod Format").Value);
                Assert.Equal("Channel Config", mode.Panel.Title);
            }
        }

        [Fact]
        public void SubPanelsSetTheirParameters()
        {
            using (StartedMode mode = new StartedMode())
            {
                mode.FrontPanel.ModeSetup();
                mode.Press("Demod");
                mode.Press("Max Users");
                mode.Press("TS3");
                // Max Users, then TS3, then the entry writes 5 into the TS 3 parameter.
                mode.FrontPanel.Enter("5");
                Assert.Equal(5, mode.Get<IIntParameter>("TS 3").Value);

                // Mode Setup is pressed again to get back to its first page before the next
                // branch.
                mode.FrontPanel.ModeSetup();
                mode.Press("Demod");
                mode.Press("Timing Ref");
                mode.Press("Trigger");
                Assert.Equal(StateFactoryTdscdmaModeSetup.EnumTimingRef.Trigger, mode.Get<IEnumParameter>("Timing Ref").Value);

                mode.Press("Advanced");
                // The Advanced panel does not offer the RRC filter or IQ-imbalance keys.
                Assert.DoesNotContain(mode.Panel.Keys, k => k.Name == "_rrcFilter" || k.Name == "_compensateIQImb");
                mode.Press("Filter Alpha");
                mode.FrontPanel.Enter("0.5");
                Assert.Equal(0.5, mode.Get<IDoubleParameter>("Filter Alpha").Value);
            }
        }

        [Fact]
        public void RadioDeviceKeyAndExternalGainAtStart()
        {
            using (StartedMode mode = new StartedMode())
            {
                // At start both external-gain selections are Base.
                Assert.Equal(ExtGain.Base, mode.Get<IEnumParameter>("ExtGainEnum").Value);
                Assert.Equal(ExtGain.Base, mode.Get<IEnumParameter>("ExternalGainValueSelection").Value);

                mode.FrontPanel.ModeSetup();
                mode.Press("Radio");
                mode.Press("Device");
                // After the Radio > Device press, Radio Device reads MS.
                Assert.Equal(RadioDevice.MS, mode.Get<IEnumParameter<RadioDevice>>("Radio Device").Value);
            }
        }

        [Fact]
        public void InputOutputDataSourceKeyBranchesToTheDataSourcePanel()
        {
            using (StartedMode mode = new StartedMode())
            {
                mode.FrontPanel.InputOutput();
                IBranchSoftKeyInfo dataSource = (IBranchSoftKeyInfo)mode.Key("_dataSourceBtn");
                Assert.True(dataSource.Visible);
                // The data-source key is a visible branch key whose supplemental text shows the
                // current source, Inputs.
                Assert.Equal("Inputs", dataSource.SupplementalText);

                mode.Press("_dataSourceBtn");
                Assert.IsType<DataSourcePanel>(mode.Panel);
                Assert.False(mode.Key("Capture Buffer").Enabled);
                mode.Set("IsCaptureBufferValid", true);
                // The Capture Buffer choice is enabled only while IsCaptureBufferValid is true.
                Assert.True(mode.Key("Capture Buffer").Enabled);
            }
        }

        [Fact]
        public void SaveAndRecallOfferTheModesCaptureBufferPanels()
        {
            using (StartedMode mode = new StartedMode())
            {
                mode.FrontPanel.Save();
                mode.Press("Data (Export)");
                // Save's data-export key opens the capture-buffer export panel.
                Assert.IsType<SoappExportPanel>(mode.Panel);

                mode.FrontPanel.Recall();
                RecallPanel recall = (RecallPanel)mode.Panel;
                Assert.False(recall.TraceUpdateButton.Visible);
                // The Recall panel hides trace update and shows no supplemental text on the state
                // key.
                Assert.Equal("", recall.StateButton.SupplementalText);
                mode.Press("Data (Import)");
                // Recall's data-import key opens the matching import panel.
                Assert.IsType<SoappImportPanel>(mode.Panel);
            }
        }

        [Fact]
        public void ContGoesContinuousAtOnceWithoutThePowerVsTimeWarning()
        {
            using (StartedMode mode = new StartedMode())
            {
                mode.FrontPanel.Single();
                Assert.False(mode.App.ContinuousMode.Value);
                // ContMeas switches back to continuous at once, with no pending prompt.
                mode.App.ContMeas();
                Assert.True(mode.App.ContinuousMode.Value);
            }
            // Set only after the first mode has been disposed, so that first run uses the default
            // attenuator setting.
            System.Environment.SetEnvironmentVariable("SA_SingleAttenuator", "true");
            try
            {
                using (StartedMode mode = new StartedMode())
                {
                    mode.App.SelectMeasurement(mode.App.GetMeasurement("Power vs time"));
                    mode.FrontPanel.Single();
                    mode.App.ContMeas();
                    // Even on Power vs time with a single attenuator, ContMeas goes continuous
                    // without waiting on a warning.
                    Assert.True(mode.App.ContinuousMode.Value);
                }
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("SA_SingleAttenuator", null);
            }
        }
    }
}
