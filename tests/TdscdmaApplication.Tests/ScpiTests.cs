/*
 * Sends SCPI strings through mode.Scpi and checks both the query replies, returned as strings, and
 * the parameters behind them. Per-channel commands take spread code length, code channel and then
 * a value. They address the same array slots as the GUI, so length 8, channel 5 is slot 53.
 * Headers are accepted in short, long and lower-case forms. Bad commands raise ScpiException whose
 * Code is the standard SCPI error number, and they leave the stored values unchanged.
 */
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI.Scpi;
using Keysight.SA.Data;
using Xunit;

namespace TdscdmaApplication.Tests
{
    public class ScpiTests
    {
        [Fact]
        public void PerChannelCommandsSetAndQueryTheirSlot()
        {
            using (StartedMode mode = new StartedMode())
            {
                // HSDPA/8PSK must be on first; with it off, a modulation format command stores
                // QPSK instead.
                mode.Get<IBooleanParameter>("HSDPA/8PSK").Value = true;
                mode.Scpi(":SENS:TDEM:MODF 8,5,M16QAM");
                mode.Scpi("sense:tdemod:cdchannel:active 8,5,ON");
                mode.Scpi(":TDEM:MSH 8,5,7");
                mode.Scpi(":SENS:TDEM:PHAS:SHIF 8,5,90.5");
                mode.Scpi(":SENS:TDEM:PHAS:SHIF:DET:AUTO OFF");

                Assert.Equal("M16QAM", mode.Scpi(":SENS:TDEM:MODF? 8,5"));
                Assert.Equal("1", mode.Scpi(":SENS:TDEM:CDCH:ACT? 8,5"));
                Assert.Equal("7", mode.Scpi(":SENS:TDEM:MSH? 8,5"));
                Assert.Equal("90.5", mode.Scpi(":SENS:TDEM:PHAS:SHIF? 8,5"));
                // Boolean settings are answered as 1 or 0.
                Assert.Equal("0", mode.Scpi(":SENS:TDEM:PHAS:SHIF:DET:AUTO?"));
                // Slot 3 * 16 + 5 = 53, the same slot the status check reads.
                Assert.Equal(StateFactoryTdscdmaModeSetup.EnumModFormat.M16QAM, mode.Get<IEnumParameterArray>("Mod Format Array")[3 * 16 + 5].Value);
                Assert.True(mode.Get<IBooleanParameterArray>("Code Channel Status Array")[53].Value);
            }
        }

        [Fact]
        public void PerChannelRulesOfTheHandlers()
        {
            using (StartedMode mode = new StartedMode())
            {
                // HSDPA/8PSK off stores QPSK.
                mode.Scpi(":SENS:TDEM:MODF 16,2,M64QAM");
                Assert.Equal("QPSK", mode.Scpi(":SENS:TDEM:MODF? 16,2"));

                // An unknown length is length 1, and a channel past the length is clamped.
                mode.Scpi(":SENS:TDEM:MSH 3,9,4");
                Assert.Equal(4, mode.Get<IIntParameterArray>("Midamble Shift Array")[0].Value);
                mode.Scpi(":SENS:TDEM:MSH 4,9,6");
                // Under length 4, channel 9 is clamped to 3, so the query at 4,3 reads the 6 just
                // written.
                Assert.Equal("6", mode.Scpi(":SENS:TDEM:MSH? 4,3"));

                // The GUI value follows only the slot that the GUI selects (length 16, channel 0).
                mode.Scpi(":SENS:TDEM:CDCH:ACT 16,1,ON");
                // Only the slot the GUI has selected (length 16, channel 0) updates the GUI value,
                // so writing channel 1 leaves it false.
                Assert.False(mode.Get<IBooleanParameter>("Code Channel Status").Value);
                mode.Scpi(":SENS:TDEM:CDCH:ACT 16,0,ON");
                Assert.True(mode.Get<IBooleanParameter>("Code Channel Status").Value);
            }
        }

        [Fact]
        public void WrongCommandsAreReportedAndChangeNothing()
        {
            using (StartedMode mode = new StartedMode())
            {
                // The codes follow the SCPI standard: -113 undefined header, -104 data type error,
                // -109 missing parameter, -224 illegal parameter value.
                Assert.Equal(-113, Assert.Throws<ScpiException>(() => mode.Scpi(":SENS:TDEM:BOGus 16,0,1")).Code);
                Assert.Equal(-104, Assert.Throws<ScpiException>(() => mode.Scpi(":SENS:TDEM:MSH 16,x,3")).Code);
                Assert.Equal(-109, Assert.Throws<ScpiException>(() => mode.Scpi(":SENS:TDEM:MSH 16,0")).Code);
                Assert.Equal(-104, Assert.Throws<ScpiException>(() => mode.Scpi(":SENS:TDEM:CDCH:ACT 16,0,MAYBE")).Code);
                Assert.Equal(-224, Assert.Throws<ScpiException>(() => mode.Scpi(":SENS:TDEM:MODF 16,0,QAM")).Code);
                // None of the failed commands stored anything: midamble shift is still 1 and
                // status still 0.
                Assert.Equal("1", mode.Scpi(":SENS:TDEM:MSH? 16,0"));
                Assert.Equal("0", mode.Scpi(":SENS:TDEM:CDCH:ACT? 16,0"));
            }
        }

        [Fact]
        public void DataSourceAndItsAliasFollowTheMeasurement()
        {
            using (StartedMode mode = new StartedMode())
            {
                mode.Scpi(":CONF:CDP");
                mode.Scpi(":SENS:FEED:DATA CaptureBuffer");
                // FEED:SOUR is an alias of FEED:DATA; both read and write the same setting.
                Assert.Equal("CaptureBuffer", mode.Scpi("FEED:SOUR?"));
                mode.Scpi(":SENSe:FEED:SOURce INPUTS");
                // The upper-case INPUTS is accepted and reported back as Inputs.
                Assert.Equal("Inputs", mode.Scpi(":SENS:FEED:DATA?"));

                mode.Scpi(":CONF:ACP");
                // On ACP, Capture Buffer is refused with -221 (settings conflict) and the source
                // stays Inputs.
                Assert.Equal(-221, Assert.Throws<ScpiException>(() => mode.Scpi(":FEED:DATA CaptureBuffer")).Code);
                Assert.Equal(DataSourceSoapp.Inputs, mode.Get<IEnumParameter<DataSourceSoapp>>("DataSource").Value);
            }
        }

        [Fact]
        public void FrameOffsetResetFoldsTheOffsetIntoTheSavedOne()
        {
            using (StartedMode mode = new StartedMode())
            {
                mode.Get<ITimeParameter>("Periodic Timer Offset MUI Save").Value = 1.5;
                mode.Scpi(":TRIG:SEQ:FRAM:OFFS 0.2");
                mode.Scpi(":TRIGger:FRAMe:OFFSet:DISPlay:RESet");

                // The reset adds the current offset to the saved one: 1.5 + 0.2 = 1.7, compared to
                // 9 decimal places.
                Assert.Equal(1.7, mode.Get<ITimeParameter>("Periodic Timer Offset MUI Save").Value, 9);
                // The displayed offset is zeroed after being folded into the saved value.
                Assert.Equal("0", mode.Scpi(":TRIG:FRAM:OFFS?"));
            }
        }

        [Fact]
        public void CenterFrequencyUpAndDownMoveByTheStep()
        {
            using (StartedMode mode = new StartedMode())
            {
                mode.Scpi(":SENS:FREQ:CENT 2010000000");
                mode.Scpi(":SENS:FREQ:CENT:STEP:INCR 1600000");
                mode.Scpi(":FREQ:CENT UP");
                // 2010000000 + 1600000 = 2011600000.
                Assert.Equal("2011600000", mode.Scpi(":FREQ:CENT?"));
                mode.Scpi(":FREQ:CENT DOWN");
                mode.Scpi(":FREQ:CENT DOWN");
                // Two steps down from 2011600000 give 2011600000 - 3200000 = 2008400000.
                Assert.Equal("2008400000", mode.Scpi(":SENSE:FREQUENCY:CENTER?"));
                mode.Scpi(":SENS:FREQ:CENT:STEP:INCR 5000000");
                // One 5 MHz step down from 1 MHz would reach -4 MHz; the provider returns 0
                // instead.
                Assert.Equal(0.0, mode.Get<IFrequencyParameter>("Center Frequency").StepProvider.GetNextValue(1e6, -1));
            }
        }
    }
}
