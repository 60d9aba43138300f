/*
 * Declares eleven view containers, one per TD-SCDMA measurement, each in the namespace of its
 * measurement. All derive from MeasurementViewContainer and add no members. Only
 * TdscdmaTxPowerViewContainer, TdscdmaSemMeasurementViewContainer and TdscdmaPvTViewContainer
 * declare a constructor, which hands the measurement and view to the base unchanged.
 */
using Agilent.SA.Application.Controls;
using Agilent.SA.InstInterfaces;

// The view containers of the TD-SCDMA measurements. Those that the display registers with
// constructor arguments take the measurement and the display.

namespace Agilent.SA.Measurements.Waveform
{
    /// <summary>
    /// With no constructor declared, C# gives this class a public parameterless one that calls the
    /// base's parameterless constructor, so it cannot be built with a measurement and a display.
    /// </summary>
    public class TdscdmaWaveformViewContainer : MeasurementViewContainer { }
}

namespace Agilent.SA.Measurements.TdCdp
{
    public class TdCdpViewContainer : MeasurementViewContainer { }
}

namespace Agilent.SA.Measurements.TdEvm
{
    public class TdEvmViewContainer : MeasurementViewContainer { }
}

namespace Agilent.SA.Measurements.Acpr
{
    public class TdscdmaAcprViewContainer : MeasurementViewContainer { }
}

namespace Agilent.SA.Measurements.TxPower
{
    public class TdscdmaTxPowerViewContainer : MeasurementViewContainer
    {
        public TdscdmaTxPowerViewContainer(IMeasurement measurement, ApplicationView view) : base(measurement, view) { }
    }
}

namespace Agilent.SA.Measurements.Ccdf
{
    public class TdscdmaCcdfViewContainer : MeasurementViewContainer { }
}

namespace Agilent.SA.Measurements.Sem
{
    public class TdscdmaSemMeasurementViewContainer : MeasurementViewContainer
    {
        public TdscdmaSemMeasurementViewContainer(IMeasurement measurement, ApplicationView view) : base(measurement, view) { }
    }
}

namespace Agilent.SA.Measurements.OccupiedBW
{
    public class TdscdmaObwViewContainer : MeasurementViewContainer { }
}

namespace Agilent.SA.Measurements.SpuriousEmission
{
    public class TdscdmaSpuriousEmissionViewContainer : MeasurementViewContainer { }
}

namespace Agilent.SA.Measurements.TdPvT
{
    public class TdscdmaPvTViewContainer : MeasurementViewContainer
    {
        public TdscdmaPvTViewContainer(IMeasurement measurement, ApplicationView view) : base(measurement, view) { }
    }
}

namespace Agilent.SA.Measurements.MonitorSpectrum
{
    public class TdscdmaMonitoSpecViewContainer : MeasurementViewContainer { }
}
