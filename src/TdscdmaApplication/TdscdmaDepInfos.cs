using Agilent.SA.InstInterfaces;
using Keysight.SA.FrameworkCore;

namespace Agilent.SA.TdscdmaApplication
{
    /// <summary>Couples the amplitude-correction antenna unit with the Y axis unit of the mode;
    /// the framework's dependency resolver applies it.</summary>
    public class TdscdmaAmpCorrAppYAxisUnitAntennaDepInfo : DependencyInfo
    {
        public TdscdmaAmpCorrAppYAxisUnitAntennaDepInfo(IDataDictionary data) : base(data) { }
    }

    /// <summary>Reacts to the framework's preset event for the TD-SCDMA application.</summary>
    public class TdscdmaPresetEventDepInfo : DependencyInfo
    {
        public TdscdmaPresetEventDepInfo(TdscdmaApplication application) : base(application.DataDictionary) { }
    }
}
