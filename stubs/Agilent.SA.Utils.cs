// Stand-in for the analyzer framework: settings, instrument facts and helpers (Agilent.SA.Utils).
// The instrument facts are settings: environment variables named SA_<key>, with ordinary defaults.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Keysight.SA.InstConfInterfaces;

namespace Agilent.SA.Utils
{
    public class AssemblySettings
    {
        private static readonly Dictionary<string, string> _defaults = new Dictionary<string, string>
        {
            { "ApplicationVersion", "1.0" },
            { "ProductFamily", "XFAMILY_MXA" },
            { "MarketAttributes", "" },
            { "SingleAttenuator", "false" },
            { "AttenuatorPresent", "true" },
            { "PreampPresent", "true" },
            { "PreselectorPresent", "true" },
            { "RFInputPowerRanging", "false" },
            { "MEQCapability", "false" },
        };

        public string this[string key]
        {
            get
            {
                string value = Environment.GetEnvironmentVariable("SA_" + key);
                if (!string.IsNullOrEmpty(value))
                    return value;
                return _defaults.TryGetValue(key, out value) ? value : string.Empty;
            }
        }

        public bool GetBool(string key) { return bool.Parse(this[key]); }
    }

    public static class LicenseUtil
    {
        public static ProductFamilyEnum InstrumentProductFamily
        {
            get { return (ProductFamilyEnum)Enum.Parse(typeof(ProductFamilyEnum), new AssemblySettings()["ProductFamily"], true); }
        }
    }

    public static class IoUtils
    {
        public static bool AttenIsAvailable { get { return new AssemblySettings().GetBool("AttenuatorPresent"); } }
        public static bool RFInputPowerRangingAvailable { get { return new AssemblySettings().GetBool("RFInputPowerRanging"); } }
        public static bool InternalPreampAvailable { get { return new AssemblySettings().GetBool("PreampPresent"); } }
        public static bool PreselScpiAvailable { get { return new AssemblySettings().GetBool("PreselectorPresent"); } }
    }

    public static class ControlsHelper
    {
        /// <summary>Posts the call to the control's thread; without a live control it runs at once.</summary>
        public static void SafeBeginInvoke(Control control, MethodInvoker method)
        {
            if (control != null && control.IsHandleCreated && !control.IsDisposed)
                control.BeginInvoke(method);
            else
                method();
        }
    }

    public static class ScpiStrings
    {
        public static string TrigSeqExtLev = ":TRIGger[:SEQuence]:EXTernal1:LEVel";
        public static string TrigSeqExtSlop = ":TRIGger[:SEQuence]:EXTernal1:SLOPe";
        public static string TrigSeqExtDel = ":TRIGger[:SEQuence]:EXTernal1:DELay";
        public static string TrigSeqExtDelStat = ":TRIGger[:SEQuence]:EXTernal1:DELay:STATe";
        public static string TrigSeqExtDelComp = ":TRIGger[:SEQuence]:EXTernal1:DELay:COMPensation";
        public static string TrigSeqProtEvtDel = ":TRIGger[:SEQuence]:PROTocol:EVENt:DELay";
        public static string TrigSeqProtEvtDelStat = ":TRIGger[:SEQuence]:PROTocol:EVENt:DELay:STATe";
        public static string TrigSeqProtChDetDel = ":TRIGger[:SEQuence]:PROTocol:CHDetection:DELay";
        public static string TrigSeqProtChDetDelStat = ":TRIGger[:SEQuence]:PROTocol:CHDetection:DELay:STATe";
        public static string TrigSeqProtFrameDel = ":TRIGger[:SEQuence]:PROTocol:FRAMe:DELay";
        public static string TrigSeqProtFrameDelStat = ":TRIGger[:SEQuence]:PROTocol:FRAMe:DELay:STATe";
        public static string TrigSeqHoldType = ":TRIGger[:SEQuence]:HOLDoff:TYPE";
        public static string SensPowRfAtt = "[:SENSe]:POWer[:RF]:ATTenuation";
        public static string SensPowRfAttAuto = "[:SENSe]:POWer[:RF]:ATTenuation:AUTO";
        public static string SensPowRfAttStep = "[:SENSe]:POWer[:RF]:ATTenuation:STEP[:INCRement]";
        public static string SensPowRfEatt = "[:SENSe]:POWer[:RF]:EATTenuation";
        public static string SensPowRfEattStat = "[:SENSe]:POWer[:RF]:EATTenuation:STATe";
        public static string SensPowRfRangOptAtt = "[:SENSe]:POWer[:RF]:RANGe:OPTimize:ATTenuation";
        public static string ServPowFeGain = "[:SENSe]:POWer[:RF]:FE:GAIN";
        public static string ServPowFeGainMode = "[:SENSe]:POWer[:RF]:FE:GAIN:MODE";
        public static string SensPowRfRange = "[:SENSe]:POWer[:RF]:RANGe";
        public static string SensPowRfRangeMixOffset = "[:SENSe]:POWer[:RF]:RANGe:MIXer:OFFSet";
        public static string SensPowRfRangAuto = "[:SENSe]:POWer[:RF]:RANGe:AUTO";
        public static string SensPowRfGainStat = "[:SENSe]:POWer[:RF]:GAIN[:STATe]";
        public static string SensPowRfGainBand = "[:SENSe]:POWer[:RF]:GAIN:BAND";
        public static string SensPowRfPadj = "[:SENSe]:POWer[:RF]:PADJust";
        public static string SensPowRfPcen = "[:SENSe]:POWer[:RF]:PCENter";
    }
}

namespace Keysight.SA.InstConfInterfaces
{
    public enum ProductFamilyEnum { XFAMILY_MXA, XFAMILY_EXA, XFAMILY_PXA, XFAMILY_CXA, XFAMILY_PNA, XPATH_PNA }

    public enum XFamilyMarket { PFRF }

    public static class ProductNames
    {
        /// <summary>The market attributes of the instrument are a setting: a comma-separated list.</summary>
        public static bool ProductFamilyHasAttribute(ProductFamilyEnum family, XFamilyMarket attribute)
        {
            string attributes = new Agilent.SA.Utils.AssemblySettings()["MarketAttributes"];
            return Array.IndexOf(attributes.Split(','), attribute.ToString()) >= 0;
        }
    }
}
