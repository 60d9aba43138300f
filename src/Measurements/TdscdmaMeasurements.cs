using Agilent.SA.Application;
using Xsa.Measurement.Core;

// The TD-SCDMA measurements. Each passes to its framework base the name that the display looks
// it up by and its SCPI name.

namespace Agilent.SA.Measurements.MonitorSpectrum
{
    public class TdscdmaMonitorSpectrum : MeasurementBase
    {
        public TdscdmaMonitorSpectrum(string name, IApplication app, MeasConfig config) : base(name, "SPECtrum", app, config) { }
    }
}

namespace Agilent.SA.Measurements.Waveform
{
    public class TdscdmaWaveformMeas : MeasurementBase
    {
        public TdscdmaWaveformMeas(IApplication app, WaveformMeasConfig config) : base("WAV", "WAVeform", app, config) { }
    }
}

namespace Agilent.SA.Measurements.TdCdp
{
    /// <summary>Code domain power; its acquired IQ record can be stored in the capture buffer.</summary>
    public class TdCdpMeasurement : MeasurementBase, IIQCaptureMeasurement
    {
        public TdCdpMeasurement(string name, IApplication app, MeasConfig config) : base(name, "CDPower", app, config) { }

        public void StoreRawdataToCaptureBuffer() { TdscdmaIQCapture.Store(this); }
    }
}

namespace Agilent.SA.Measurements.TdEvm
{
    /// <summary>Modulation accuracy; its acquired IQ record can be stored in the capture buffer.</summary>
    public class TdEvmMeasurement : MeasurementBase, IIQCaptureMeasurement
    {
        public TdEvmMeasurement(string name, IApplication app, MeasConfig config) : base(name, "EVM", app, config) { }

        public void StoreRawdataToCaptureBuffer() { TdscdmaIQCapture.Store(this); }
    }
}

namespace Agilent.SA.Measurements.Acpr
{
    public class TdscdmaAcprMeasurement : SweptMeasurementBase
    {
        public TdscdmaAcprMeasurement(IApplication app, MeasConfig config) : base("ACP", "ACPower", app, config) { }
    }
}

namespace Agilent.SA.Measurements.Ccdf
{
    public class TdscdmaCcdfMeasurement : CcdfMeasurement
    {
        public TdscdmaCcdfMeasurement(IApplication app, MeasConfig config) : base("PST", "PSTatistic", app, config) { }
    }
}

namespace Agilent.SA.Measurements.Sem
{
    public class TdscdmaSemMeasurement : SweptMeasurementBase
    {
        public TdscdmaSemMeasurement(IApplication app, MeasConfig config) : base("SEM", "SEMask", app, config) { }
    }
}

namespace Agilent.SA.Measurements.TxPower
{
    public class TdscdmaTxPowerMeasurement : TxPowerMeas
    {
        public TdscdmaTxPowerMeasurement(IApplication app, MeasConfig config) : base("TXP", "TXPower", app, config) { }
    }
}

namespace Agilent.SA.Measurements.OccupiedBW
{
    public class TdscdmaObwMeasurement : ObwMeasurement
    {
        public TdscdmaObwMeasurement(IApplication app, MeasConfig config) : base("OBW", "OBWidth", app, config) { }
    }
}

namespace Agilent.SA.Measurements.TdPvT
{
    public class TdscdmaPvTMeasurement : MeasurementBase
    {
        public TdscdmaPvTMeasurement(string name, IApplication app, MeasConfig config) : base(name, "PVTime", app, config) { }
    }
}

namespace Agilent.SA.Measurements.SpuriousEmission
{
    public class TdscdmaSpuriousEmissionMeasurement : SweptMeasurementBase
    {
        public TdscdmaSpuriousEmissionMeasurement(IApplication app, MeasConfig config) : base("SPUR", "SPURious", app, config) { }
    }
}

namespace Agilent.SA.Measurements
{
    /// <summary>Stores a copy of a demodulation measurement's last acquired IQ record in the
    /// application's capture buffer. Without a record the buffer is left as it is.</summary>
    internal static class TdscdmaIQCapture
    {
        public static void Store(MeasurementBase measurement)
        {
            float[] record = measurement.AcquiredIQ;
            if (record == null)
                return;
            IIQCaptureApplication app = (IIQCaptureApplication)measurement.Application;
            if (app.CaptureBuffer != null)
                app.CaptureBuffer.Dispose();
            app.CaptureBuffer = new Keysight.NativeMemory.Arrays.SingleArray((float[])record.Clone());
        }
    }
}
