using System.Collections;
using Agilent.SA.LicenseHandlerInterfaces;
using Agilent.SA.LogicalLicenseInterfaces;

namespace Agilent.SA.Measurements.DemodMeasUtil
{
    /// <summary>Licence and capability checks shared by the TD-SCDMA panels.</summary>
    public static class TdscdmaCommonUtil
    {
        /// <summary>The platform database says whether the instrument can run the equalizer.</summary>
        public static bool IsMEQCapabilityAvailable(Hashtable platformDatabase)
        {
            return platformDatabase != null && platformDatabase["MEQCapability"] is bool capable && capable;
        }

        /// <summary>True when the TD-SCDMA licence is active and includes the given option.</summary>
        public static bool CheckTdscdmaEnhancedLicense(TDSCDMAType option)
        {
            ILogicalLicenseInfo license = LicenseHandlerHelper.GetLicenseHandler().GetLicenseInfo("TD-SCDMA");
            ILicenseState<TDSCDMAType> options = license != null ? license.Property as ILicenseState<TDSCDMAType> : null;
            return license != null && license.State && options != null && options.IsLicensed(option);
        }
    }
}
