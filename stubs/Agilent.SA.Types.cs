// Stand-in for the analyzer framework: shared enumerations (Agilent.SA.Types).
namespace Agilent.SA.Types
{
    public enum RadioDevice { BTS = 0, BS = BTS, MS = 1 }

    public enum DataSourceSoapp { Inputs = 0, Analyzer = Inputs, CaptureBuffer = 1 }

    public enum ExtGain { Preamp, Mobile, Base }

    public enum OnOffAuto { Off, On, Auto }

    public enum PowRfRangeOptCommandType { Auto, Manual }
}
