/*
 * Tests the per-slot channel configuration. The single GUI values (status, midamble shift, phase
 * shift) edit the array slot chosen by spread code length and code channel, and reload from that
 * slot whenever the selection changes. Each length owns a row of 16 slots: length 4 starts at 32
 * and length 8 at 48, so length 8, channel 5 is slot 53. Later tests open the
 * channel-configuration table on the Mode Setup result display. They check its rows, its two
 * pages, and that the measurement view it replaced comes back.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.SA.TdscdmaApplication.View;
using Keysight.SA.Data;
using Xunit;

namespace TdscdmaApplication.Tests
{
    public class ChannelConfigTests
    {
        /// <summary>
        /// Length is set first because the channel is clamped below the current length; setting
        /// channel 12 before length 16 would leave it clamped.
        /// </summary>
        private static void Select(StartedMode mode, int length, int channel)
        {
            mode.Set("Spread Code Length", length);
            mode.Set("Code Channel", channel);
        }

        [Fact]
        public void SingleValuesEditTheSelectedSlotAndLoadOnChange()
        {
            using (StartedMode mode = new StartedMode())
            {
                Select(mode, 8, 5);
                mode.Set("Code Channel Status", true);
                mode.Set("Midamble Shift", 7);
                // Slot 3 * 16 + 5 = 53, the same slot the midamble assertion reads.
                Assert.True(mode.Get<IBooleanParameterArray>("Code Channel Status Array")[3 * 16 + 5].Value);
                Assert.Equal(7, mode.Get<IIntParameterArray>("Midamble Shift Array")[53].Value);

                mode.Set("Code Channel", 2);
                // Channel 2 was never edited, so loading it gives status false and midamble shift
                // 1.
                Assert.False(mode.Get<IBooleanParameter>("Code Channel Status").Value);
                Assert.Equal(1, mode.Get<IIntParameter>("Midamble Shift").Value);

                Select(mode, 8, 5);
                Assert.True(mode.Get<IBooleanParameter>("Code Channel Status").Value);
                // Returning to length 8, channel 5 reloads the values stored in slot 53.
                Assert.Equal(7, mode.Get<IIntParameter>("Midamble Shift").Value);
            }
        }

        [Fact]
        public void ChannelStaysBelowTheLengthAndAllChannelsTakeTheValue()
        {
            using (StartedMode mode = new StartedMode())
            {
                Select(mode, 16, 12);
                mode.Set("Spread Code Length", 5);
                // 5 is not accepted as a length and ends as 4; channel 12 is clamped to 3, the
                // last channel of length 4.
                Assert.Equal(4, mode.Get<IIntParameter>("Spread Code Length").Value);
                Assert.Equal(3, mode.Get<IIntParameter>("Code Channel").Value);
                mode.Set("Code Channel", 9);
                // 9 is also clamped to 3.
                Assert.Equal(3, mode.Get<IIntParameter>("Code Channel").Value);

                mode.Set("Select All Code Channels", true);
                mode.Set("Phase Shift", 90.0);
                IDoubleParameterArray phase = mode.Get<IDoubleParameterArray>("Phase Shift Array");
                // With all channels selected, the phase goes to the four length-4 slots 32 to 35
                // only; slot 36 and the length-8 row at 48 stay 0.
                Assert.All(Enumerable.Range(32, 4), slot => Assert.Equal(90.0, phase[slot].Value));
                Assert.Equal(0.0, phase[36].Value);
                Assert.Equal(0.0, phase[48].Value);
            }
        }

        /// <summary>
        /// Searches the children of the current view's children for exactly one
        /// ModeSetupResultDisplay; Single throws if none or several are found. The labels are
        /// indexed [column, row].
        /// </summary>
        private static Label[,] Table(StartedMode mode)
        {
            Control view = (Control)mode.Display.ActiveMeasurementView.CurrentView;
            return view.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<ModeSetupResultDisplay>().Single().LabelsChannelConfig;
        }

        [Fact]
        public void TableShowsConfiguredChannelsOnBothPagesAndGivesTheViewBack()
        {
            using (StartedMode mode = new StartedMode())
            {
                // Detection is turned off first, and the test then expects the typed 45 degrees to
                // appear in the phase column.
                mode.Set("Phase Shift Detection", false);
                Select(mode, 16, 3);
                mode.Set("Code Channel Status", true);
                mode.Set("Phase Shift", 45.0);
                Select(mode, 8, 1);
                mode.Set("Code Channel Status", true);
                mode.Set("Midamble Shift", 9);
                // Saved so the test can check that the same view object is restored after the
                // table is left.
                var measurementView = mode.Display.ActiveMeasurementView.CurrentView;

                mode.Display.OnShowChannelConfigurationClick(null, null);
                Label[,] table = Table(mode);
                // Row 4 of the first page holds code 16.3 with columns code, modulation, midamble,
                // status and phase; ON is drawn in light green, and the unset 16.4 below it reads
                // OFF.
                Assert.Equal(new[] { "16.3", "QPSK", "1", "ON", "45.00°" }, Enumerable.Range(0, 5).Select(c => table[c, 4].Text));
                Assert.Equal(Color.LightGreen, table[3, 4].ForeColor);
                Assert.Equal("OFF", table[3, 5].Text);

                mode.Display.OnNextPageButtonClick(null, null);
                // The second page holds the length-8 codes, with 8.1 in row 2 showing midamble 9
                // and status ON.
                Assert.Equal(new[] { "8.1", "9", "ON" }, new[] { table[0, 2].Text, table[2, 2].Text, table[3, 2].Text });
                mode.Display.OnPrevPageButtonClick(null, null);
                // Going back shows the first page again, with 16.0 in row 1.
                Assert.Equal("16.0", table[0, 1].Text);

                mode.FrontPanel.ModeSetup();
                // Pressing Mode Setup again closes the table and restores the saved measurement
                // view.
                Assert.Same(measurementView, mode.Display.ActiveMeasurementView.CurrentView);
            }
        }

        [Fact]
        public void MeasurementSwapWhileTheTableIsShownKeepsThePreviousView()
        {
            using (StartedMode mode = new StartedMode())
            {
                // The container is captured before the table is shown, so the check below reads
                // the old container even after the measurement swap.
                var container = mode.Display.ActiveMeasurementView;
                var measurementView = container.CurrentView;
                mode.Display.OnShowChannelConfigurationClick(null, null);

                mode.App.SelectMeasurement(mode.App.GetMeasurement("EVM"));
                Assert.Same(measurementView, container.CurrentView);
                // The newly active container shows the EVM view, while the old container still
                // holds the view it had before the table.
                Assert.Equal("EVM", mode.Display.ActiveMeasurementView.CurrentView.ViewName);
            }
        }
    }
}
