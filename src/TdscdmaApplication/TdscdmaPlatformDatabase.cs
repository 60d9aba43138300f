using System;
using System.Diagnostics;

using Agilent.Physics;

using Agilent.SA.SystemInternal;
using Agilent.SA.PlatformDatabase;
using Agilent.SA.InstInterfaces;

using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.LicenseHandlerInterfaces;

namespace Agilent.SA.TdscdmaApplication
{
    /// <summary>
    /// Platform database for the TD-SCDMA application; besides the base dictionary entries it holds
    /// "TdscdmaApplicationLicense" and the "HSDPA8PSKLicense" flag.
    /// </summary>
    public class TdscdmaPlatformDatabase : Agilent.SA.PlatformDatabase.PlatformDatabase
	{
        /// <summary>
        /// Constructor where initializes its Physics factory and data dictionary
        /// </summary>		
        /// <param name="phys">Contains physics factory to be used</param>
        /// <param name="data">Contains data dictionary to be used</param>
        public TdscdmaPlatformDatabase(PhysicsRequestFactory phys,
            IDataDictionary data) : base(new PhysicsRequesetFactoryWrapper(phys), data)
		{				
            // License entries are filled while the object is still being built, so they are
            // present before any caller reads them.
            InitializeLicenseInfo();
		}

        /// <summary>
        /// Get and subscribe to TD-SCDMA license state for the HSDPA 8PSK option
        /// </summary>
        private void InitializeLicenseInfo()
        {
            // Any licensing failure is logged and swallowed, so construction never fails because
            // of it; the license entries then stay unset.
            try
            {
                ILogicalLicenseHandler licenseHandler = LicenseHandlerHelper.GetLicenseHandler();
                //For TD-SCDMA
                ILogicalLicenseInfo license = licenseHandler.GetLicenseInfo("TD-SCDMA");

                // The option state is read only when the license exposes its property as
                // ILicenseState<TDSCDMAType>; otherwise the 8PSK flag is false.
                ILicenseState<TDSCDMAType> option = license != null ? license.Property as ILicenseState<TDSCDMAType> : null;

                // With no license or an inactive one, neither entry is written at startup, unlike
                // the change handler, which writes false.
                if (license != null && license.State == true)
                {
                    // in case the application is started
                    this["TdscdmaApplicationLicense"] = license;
                    if (option != null && option.IsLicensed(TDSCDMAType.HSDPA8PSK) == true)
                    {
                        this["HSDPA8PSKLicense"] = true;
                    }
                    else
                    {
                        this["HSDPA8PSKLicense"] = false;
                    }
                }                

                // Subscription happens even when the license is currently off, so a later grant
                // still updates the flag.
                licenseHandler.Subscribe("TD-SCDMA", this.OnTdscdmaLicenseStateChanged);
            }
            catch (Exception e)
            {
                MessageLogger.Instance.Publish("InitializeLicenseInfo", EventLogEntryType.Error, new String[] { e.Message + "\r\nTD-SCDMA Licensing caused an exception\n" });
            }
        }


        /// <summary>
        /// The handler when TD-SCDMA license is changed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnTdscdmaLicenseStateChanged(object sender, EventArgs e)
        {
            // Events of any other argument type are ignored and leave the flag unchanged.
            LogicalLicenseChangedEventArgs evt = e as LogicalLicenseChangedEventArgs;

            if (evt != null)
            {
                //For TDSCDMA
                ILogicalLicenseInfo license = evt.Info;
                
                ILicenseState<TDSCDMAType> option = license != null ? license.Property as ILicenseState<TDSCDMAType> : null;
                // "TdscdmaApplicationLicense" is never updated here; only the 8PSK flag follows
                // license changes.
                if (license != null && license.State == true)
                {
                    // in case the application is already started
                    if(option != null && option.IsLicensed(TDSCDMAType.HSDPA8PSK) == true)
                    {
                       this["HSDPA8PSKLicense"] = true;
                    }
                    else
                    {
                        this["HSDPA8PSKLicense"] = false;
                    }
                }
                else
                {                   
                    this["HSDPA8PSKLicense"] = false;
                }

            }
        }

	}
}
