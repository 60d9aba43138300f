/*
 * Builds the TD-SCDMA mode setup panel and a global settings panel for the same application. The
 * mode setup constructor takes an optional TdscdmaAppDisplay from args and adds an Analysis
 * TimeSlot branch key and an HSPA/8PSK rotary key. It adjusts the inherited Demod, Radio, Restore
 * and Global Settings keys, then sets the HSPA key's Enabled state from the platform database.
 * ConnectEvents subscribes to TD-SCDMA license changes so that state is re-read on each change,
 * and DisconnectEvents unsubscribes. BindPanel refreshes the HSPA binding and the time slot
 * readback.
 */
using System;
using System.Collections;

namespace Agilent.SA.Measurements
{
    using Agilent.SA.Application;
    using Agilent.SA.Types;
    using Agilent.SA.LicenseHandlerInterfaces;

    /// <summary>
    /// Mode setup soft panel implementation for TDSCDMA contains softkeys and methods required
    /// by the UI front panel framework to support the Mode setup feature.
    /// </summary>
    internal class TdscdmaModeSetupPanelInfo : Agilent.SA.Application.ModeSetupPanelInfo
    {
        #region Fields
        IOneOfNBranchSoftKeyInfo _AnalysisTimeSlotKey;
        IRotarySoftKeyInfo _HspaEnabledKey;

        /// <summary>
        /// Null unless args holds exactly one element and that element is a TdscdmaAppDisplay; it
        /// is passed on to the Demod panel.
        /// </summary>
        private Agilent.SA.TdscdmaApplication.TdscdmaAppDisplay _ViewContainer;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructs the Mode Setup Soft Panel Information class.
        /// </summary> 
        public TdscdmaModeSetupPanelInfo(Agilent.SA.InstInterfaces.IDataDictionary dic, object[] args)
            : base(dic, args, true, true)
        {
            // args must not be null, since its Length is read directly.
            if (args.Length == 1 && args[0] is Agilent.SA.TdscdmaApplication.TdscdmaAppDisplay)
            {
                _ViewContainer = (Agilent.SA.TdscdmaApplication.TdscdmaAppDisplay)args[0];
            }

            // Must follow the assignment above, because InitializePanelInfo captures
            // _ViewContainer in the Demod key's branch context.
            InitializePanelInfo();

            // Called directly, with null event args, to set the HSPA key's initial Enabled state
            // before any license subscription exists; it needs _HspaEnabledKey, so it has to come
            // after InitializePanelInfo.
            TdscdmaLicense_StateChanged(this, null);
        }
        #endregion

        #region Methods

        public override void BindPanel(Agilent.SA.AppCommon.CommonSoftPanel sp, int page)
        {
            base.BindPanel(sp, page);

            // When "HSDPA/8PSK" is absent, the key keeps whatever boolean parameter it was bound
            // to before.
            if(_dataDictionary.Contains("HSDPA/8PSK"))
            {
                _HspaEnabledKey.SelectedBooleanParameter = _dataDictionary.SafeGet<Keysight.SA.Data.IBooleanParameter>("HSDPA/8PSK");
            }
            // The readback follows a slot picked since the panel was built.
            _AnalysisTimeSlotKey.Readback1 = _dataDictionary.SafeGet<Keysight.SA.Data.IEnumParameter>("Analysis TimeSlot").Value.ToString();
        }

        /// <summary>
        /// Creates the startup mode setup soft panel for TDSCDMA application.
        /// </summary>
        protected void InitializePanelInfo()
        {
            _AnalysisTimeSlotKey = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_AnalysisTimeSlotKey);
            _HspaEnabledKey = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_HspaEnabledKey);

            _AnalysisTimeSlotKey.LabelText1 = "Analysis";
            _AnalysisTimeSlotKey.LabelText2 = "TimeSlot";
            _AnalysisTimeSlotKey.ButtonStyle = Agilent.SA.AppCommon.OneOfNBranchStyle.Other;
            _AnalysisTimeSlotKey.Name = "AnalysisTimeSlot";
            // Positions used on this panel are Demod 1, Analysis TimeSlot 2 and HSPA/8PSK 3.
            _AnalysisTimeSlotKey.Position = 2;
            _AnalysisTimeSlotKey.UserEnabled = false;
            // BindPanel reads the readback again each time the panel is shown.
            _AnalysisTimeSlotKey.Readback1 = _dataDictionary.SafeGet<Keysight.SA.Data.IEnumParameter>("Analysis TimeSlot").Value.ToString();
            _AnalysisTimeSlotKey.BranchContext = new SoftPanelActivationInfo(typeof(AnalysisTimeSlotPanelInfo));
            _AnalysisTimeSlotKey.HelpContext = 27034;

            _HspaEnabledKey.LabelText1 = "HSPA/8PSK";
            _HspaEnabledKey.LabelText2 = "Enable";
            _HspaEnabledKey.Name = "HSPA Enabled";
            _HspaEnabledKey.ButtonStyle = Agilent.SA.AppCommon.RotaryStyle.OnLabel;
            _HspaEnabledKey.Position = 3;
            _HspaEnabledKey.UserEnabled = true;
            _HspaEnabledKey.HelpContext = 27035;
            // Two labels, "On" then "Off"; the key is bound to the HSDPA/8PSK boolean parameter
            // later, in BindPanel.
            _HspaEnabledKey.AddElement("On", "Off");

            this.Add(_AnalysisTimeSlotKey);
            this.Add(_HspaEnabledKey);
            
            DemodKey.Position = 1; // move demod to the beginning of the sequence
            // _ViewContainer may be null here if args did not carry a display.
            DemodKey.BranchContext = new SoftPanelActivationInfo(typeof(DemodPanelInfo), _ViewContainer);
            DemodKey.HelpContext = 27037;
            
            RadioKey.BranchContext = new SoftPanelActivationInfo(typeof(RadioPanelInfo));
            RadioKey.HelpContext = 27032;
            RestoreModeDefaultsKey.HelpContext = 27036;
            GlobalSettingsKey.BranchContext = new SoftPanelActivationInfo(typeof(Measurements.TdscdmaGlobalSettingsSoftPanelInfo));
            this.HelpContext = 27031;
        }
        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            ILicenseHandler licenseHandler = LicenseHandlerHelper.GetLicenseHandler();
            // DisconnectEvents builds a delegate from the same method on the same instance, and
            // that delegate compares equal to this one.
            licenseHandler.Subscribe("TD-SCDMA", TdscdmaLicense_StateChanged);
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            ILicenseHandler licenseHandler = LicenseHandlerHelper.GetLicenseHandler();
            licenseHandler.UnSubscribe("TD-SCDMA", TdscdmaLicense_StateChanged);
        }

        void TdscdmaLicense_StateChanged(object sender, EventArgs e)
        {
            // platformDb is dereferenced without a null check, so this handler relies on
            // PlatformDatabase resolving to a Hashtable; sender and e are not read.
            Hashtable platformDb =  _dataDictionary.SafeGet<Hashtable>("PlatformDatabase");
       
            const string HSDPALicenseFlag = "HSDPA8PSKLicense";

            // The key is enabled only when the flag is present and its value is true: an absent
            // flag gives disabled, present and false gives disabled, and present and true gives
            // enabled.
            bool licensed = platformDb.Contains(HSDPALicenseFlag);

            if (licensed)
            {
                // The unboxing cast throws if the stored flag is not a bool.
                bool state = (bool)platformDb[HSDPALicenseFlag];

                if (state)
                    _HspaEnabledKey.Enabled = true;
                else
                    _HspaEnabledKey.Enabled= false;
            }
            else
                _HspaEnabledKey.Enabled = false;
        }
        #endregion
    }

    /// <summary>
    /// Global Settings soft panel implementation for TDSCDMA
    /// </summary>
    public class TdscdmaGlobalSettingsSoftPanelInfo : Agilent.SA.Application.GlobalSettingsSoftPanelInfo
    {
        public TdscdmaGlobalSettingsSoftPanelInfo(Agilent.SA.InstInterfaces.IDataDictionary data)
            : base(data)
        {
            // Hides the inherited _useGlobalCF key; everything else comes from the base panel.
            _useGlobalCF.Visible = false;
        }

    }
}
