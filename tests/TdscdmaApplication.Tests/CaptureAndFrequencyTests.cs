/*
 * Tests the capture-buffer store action, the data-source gating that follows the selected
 * measurement, and center-frequency key and knob stepping. Each test builds its own StartedMode in
 * a using block. Tests that need an IQ record point SA_IQFile at a temporary file before the mode
 * is built, and clear the variable and delete the file in finally. Frequency tests set the step
 * size before the center value, so every expected number below is a multiple of that step.
 */
using System;
using System.IO;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xunit;

namespace TdscdmaApplication.Tests
{
    public class CaptureBufferTests
    {
        /// <summary>
        /// Looks the store action up by its data-dictionary name and runs it; the cast throws if
        /// that entry is not an ImmediateAction.
        /// </summary>
        private static void Store(StartedMode mode)
        {
            ((ImmediateAction)mode.App.DataDictionary["Current Meas To Capture Buffer"]).Execute();
        }

        [Fact]
        public void StoringOnCdpCopiesTheAcquiredRecordAndMakesTheBufferValid()
        {
            string file = Path.GetTempFileName();
            // Two lines of two numbers each, read back in file order as the floats 0.5, -0.25, 1.5
            // and 2.
            File.WriteAllText(file, "0.5 -0.25\n1.5 2\n");
            // Set before the mode is constructed, and cleared in finally so the file path cannot
            // leak into later tests.
            Environment.SetEnvironmentVariable("SA_IQFile", file);
            try
            {
                using (StartedMode mode = new StartedMode())
                {
                    mode.App.SelectMeasurement(mode.App.GetMeasurement("CDPower"));
                    Store(mode);

                    Assert.True(mode.App.DataDictionary.SafeGet<IBooleanParameter>("IsCaptureBufferValid").Value);
                    // Four values from two lines of two, so index 1 is -0.25 (first line, second
                    // value) and index 3 is 2.
                    Assert.Equal(4, mode.App.CaptureBuffer.Length);
                    Assert.Equal(-0.25f, mode.App.CaptureBuffer[1]);
                    Assert.Equal(2f, mode.App.CaptureBuffer[3]);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("SA_IQFile", null);
                File.Delete(file);
            }
        }

        [Fact]
        public void StoringWithoutIqCaptureOrWithoutRecordChangesNothing()
        {
            using (StartedMode mode = new StartedMode())
            {
                // Per the test name, the first store is the case without IQ capture; the second,
                // on EVM with no SA_IQFile set, is the case without a record.
                Store(mode);
                mode.App.SelectMeasurement(mode.App.GetMeasurement("EVM"));
                Store(mode);

                Assert.Null(mode.App.CaptureBuffer);
                Assert.False(mode.App.DataDictionary.SafeGet<IBooleanParameter>("IsCaptureBufferValid").Value);
            }
        }

        [Fact]
        public void DataSourceIsOfferedOnlyForIqCaptureMeasurements()
        {
            using (StartedMode mode = new StartedMode())
            {
                IEnumParameter<DataSourceSoapp> dataSource = (IEnumParameter<DataSourceSoapp>)mode.App.DataDictionary["DataSource"];
                mode.App.SelectMeasurement(mode.App.GetMeasurement("EVM"));
                Assert.True(dataSource.Enabled);
                // Chosen while EVM allows it, so the switch to ACP below has a non-default value
                // to reset.
                dataSource.Value = DataSourceSoapp.CaptureBuffer;

                // Leaving an IQ-capture measurement disables the key, forces the value back to
                // Analyzer and raises the limits-fail recalculation flag.
                mode.App.SelectMeasurement(mode.App.GetMeasurement("ACP"));
                Assert.False(dataSource.Enabled);
                Assert.Equal(DataSourceSoapp.Analyzer, dataSource.Value);
                Assert.True(mode.App.DataDictionary.SafeGet<IBooleanParameter>("Calculate Climits Fail").Value);
            }
        }
    }

    public class CenterFrequencyTests
    {
        [Fact]
        public void StepKeysMoveByOneStepPerPress()
        {
            using (StartedMode mode = new StartedMode())
            {
                IFrequencyParameter center = mode.App.DataDictionary.SafeGet<IFrequencyParameter>("Center Frequency");
                mode.App.DataDictionary.SafeGet<IFrequencyParameter>("Center Frequency Step").Value = 5e6;
                center.Value = 2e9;

                // The count is ignored: 2e9 plus one 5e6 step gives 2.005e9, not 2.015e9.
                center.Step(3);
                Assert.Equal(2.005e9, center.Value);
                center.Step(-1);
                center.Step(-1);
                // Two single steps down from 2.005e9 give 2.005e9 - 10e6 = 1.995e9.
                Assert.Equal(1.995e9, center.Value);
            }
        }

        [Fact]
        public void KnobRateDependsOnTheMeasurement()
        {
            using (StartedMode mode = new StartedMode())
            {
                IFrequencyParameter center = mode.App.DataDictionary.SafeGet<IFrequencyParameter>("Center Frequency");
                mode.App.DataDictionary.SafeGet<IFrequencyParameter>("Center Frequency Step").Value = 1e6;
                center.Value = 2e9;

                center.Turn(4);
                // On the starting measurement a knob turn leaves the value unchanged.
                Assert.Equal(2e9, center.Value);

                mode.App.SelectMeasurement(mode.App.GetMeasurement("WAV"));
                center.Turn(2);
                // With a 1e6 step, two ticks add 20 MHz, so WAV moves ten steps per tick.
                Assert.Equal(2.02e9, center.Value);

                mode.App.SelectMeasurement(mode.App.GetMeasurement("ACP"));
                center.Turn(-3);
                // Three ticks back take 2.02e9 to 2.0197e9, i.e. 100 kHz (a tenth of the step) per
                // tick on ACP; precision 0 compares to whole hertz.
                Assert.Equal(2.0197e9, center.Value, 0);
            }
        }
    }
}
