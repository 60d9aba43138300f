/*
 * Builds the "Advanced" soft panel of TD-SCDMA measurement settings: filter alpha, active slot and
 * channel thresholds, EVM IQ offset handling, spectrum inversion, normalization, and several
 * license-gated keys. The constructor creates and configures every key, and adds the gated ones
 * only when their license check passes. The equalizer-mode and fixed-reference-channel keys are
 * bound to their enum parameters during construction and branch to their own sub-panels. All other
 * keys get their parameters in ConnectEvents and lose them in DisconnectEvents. Both hooks
 * dereference every key field, so the fields must all exist first, and the constructor makes sure
 * of that.
 */
using System;
using System.Collections;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.AppCommon;
using Agilent.SA.Frame;
using Agilent.SA.Application;
using Agilent.SA.Data;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Measurements.Common;

using Agilent.SA.Application.ResourceCatalog;

using Agilent.SA.Measurements.DemodMeasUtil;           // for class TdscdmaCommonUtil

namespace Agilent.SA.Measurements
{
	/// <summary>
	/// Used to display the Advanced Soft Panel
	/// </summary>
	internal class AdvancedPanelInfo : SoftPanelInfo
	{
        /// <summary>
        /// These three numeric keys are bound to double parameters in ConnectEvents; _chanThreshold
        /// also takes a boolean parameter for its Auto/Man half.
        /// </summary>
        private IActiveFunctionSoftKeyInfo _alpha;
        private IActiveFunctionSoftKeyInfo _slotThreshold;
        private IActiveFunctionSoftKeyInfo _chanThreshold;

        /// <summary>
        /// Rotary keys cycle through the elements added in InitializePanelInfo and are bound to
        /// boolean or enum parameters in ConnectEvents.
        /// </summary>
        private IRotarySoftKeyInfo _normalize;
        private IRotarySoftKeyInfo _evmResultIQOffset;
        private IRotarySoftKeyInfo _compensateIQImb;
        private IRotarySoftKeyInfo _compensateIQImbFreq;
        private IRotarySoftKeyInfo _spectrum;
        private IRotarySoftKeyInfo _rrcFilter;
        /// <summary>
        /// Branch keys that open sub-panels; unlike the other keys, their enum parameters are set
        /// at construction and are not touched by ConnectEvents or DisconnectEvents.
        /// </summary>
        private IOneOfNBranchSoftKeyInfo _keyEqualizerMode;
        private IOneOfNBranchSoftKeyInfo _keyFixedReferenceChannel;

        public AdvancedPanelInfo(IDataDictionary dict, object[] args)
			: base(dict, args)
		{
            // Runs from the constructor so every key field is non-null before ConnectEvents or
            // DisconnectEvents dereference it.
            InitializePanelInfo();
		}

		private void InitializePanelInfo()
		{
            // initialize local softkeys
            _alpha = SoftKeyInfoFactory.CreateInstance(_alpha);
            _slotThreshold = SoftKeyInfoFactory.CreateInstance(_slotThreshold);
            _chanThreshold = SoftKeyInfoFactory.CreateInstance(_chanThreshold);

            _normalize = SoftKeyInfoFactory.CreateInstance(_normalize);
            _evmResultIQOffset = SoftKeyInfoFactory.CreateInstance(_evmResultIQOffset);
            _compensateIQImb = SoftKeyInfoFactory.CreateInstance(_compensateIQImb);
            _compensateIQImbFreq = SoftKeyInfoFactory.CreateInstance(_compensateIQImbFreq);
            _spectrum = SoftKeyInfoFactory.CreateInstance(_spectrum);
            _rrcFilter = SoftKeyInfoFactory.CreateInstance(_rrcFilter);

            _alpha.ButtonStyle = ActiveFunctionStyle.Single;
            _alpha.Enabled = true;
            _alpha.HelpContext = 27062; // int of ContentID <AA3>
            _alpha.KeyState = SoftKeyStates.Normal;
            _alpha.LabelText1 = "Filter Alpha";
            _alpha.Name = "_alpha";
            _alpha.UserEnabled = true;
            _alpha.Visible = true;
            _alpha.DataText = "NNNNNN AAA";
            _alpha.Position = 0;

			_slotThreshold.ButtonStyle = ActiveFunctionStyle.Dual;
            _slotThreshold.Enabled = true;
            _slotThreshold.HelpContext = 27063; // int of ContentID <AA4>
			_slotThreshold.KeyState = SoftKeyStates.Normal;
            _slotThreshold.LabelText1 = "Active Slot";
			_slotThreshold.LabelText2 = "Threshold";
			_slotThreshold.Name = "_slotThreshold";
			_slotThreshold.UserEnabled = true;
			_slotThreshold.Visible = true;
			_slotThreshold.DataText = "NNNNNN AAA";
			_slotThreshold.Position = 1;

			// Binary style gives this key a numeric value plus an Auto/Man switch, which is why
			// ConnectEvents binds both a double and a boolean parameter to it.
			_chanThreshold.ButtonStyle = ActiveFunctionStyle.Binary;
			_chanThreshold.BinaryLeftText = "Auto";
			_chanThreshold.BinaryRightText = "Man";
			_chanThreshold.BinaryVisible = true;
			_chanThreshold.Enabled = true;
			_chanThreshold.HelpContext = 27064; // int of ContentID <AA5>
			_chanThreshold.KeyState = SoftKeyStates.Normal;
			_chanThreshold.LabelText1 = "Active Ch Th";
			_chanThreshold.Name = "_chanThreshold";
			_chanThreshold.UserEnabled = true;
			_chanThreshold.Visible = true;
			_chanThreshold.DataText = "NNNNNN AAA";
			_chanThreshold.Position = 2;

            // Each AddElement pairs the shown label with the enum value it stands for, matching
            // the enum parameter bound in ConnectEvents.
            _evmResultIQOffset.AddElement("Std", StateFactoryTdscdmaModeSetup.EnumEvmResultIqOffset.Std);
            _evmResultIQOffset.AddElement("Exclude", StateFactoryTdscdmaModeSetup.EnumEvmResultIqOffset.Exclude);
            _evmResultIQOffset.ButtonStyle = RotaryStyle.DualTopSwitching;
            _evmResultIQOffset.Enabled = true;
            _evmResultIQOffset.HelpContext = 27065; // int of ContentID <AA6>
            _evmResultIQOffset.LabelText1 = "EVM Result";
            _evmResultIQOffset.LabelText2 = "IQ Offset";
            _evmResultIQOffset.Name = "_evmResultIQOffset";
            _evmResultIQOffset.UserEnabled = true;
            _evmResultIQOffset.Visible = true;
            _evmResultIQOffset.Position = 3;

            _spectrum.AddElement("Normal", StateFactoryTdscdmaModeSetup.EnumSpectrum.Normal);
            _spectrum.AddElement("Invert", StateFactoryTdscdmaModeSetup.EnumSpectrum.Invert);
            _spectrum.ButtonStyle = RotaryStyle.SingleSwitching;
            _spectrum.Enabled = true;
            _spectrum.HelpContext = 27066; // int of ContentID <AA7>
            _spectrum.LabelText1 = "Spectrum";
            _spectrum.Name = "_spectrum";
            _spectrum.UserEnabled = true;
            _spectrum.Visible = true;
            _spectrum.Position = 4;

            // Two labels only, for the On and Off states of the boolean parameter bound to this
            // key in ConnectEvents.
            _normalize.AddElement("On", "Off");
            _normalize.ButtonStyle = RotaryStyle.BasicSingleSwitching;
            _normalize.Enabled = true;
            _normalize.HelpContext = 27067; // int of ContentID <AA8>
            _normalize.KeyState = SoftKeyStates.Normal;
            _normalize.LabelText1 = "Normalize";
            _normalize.Name = "_normalize";
            _normalize.UserEnabled = true;
            _normalize.Visible = true;
            _normalize.Position = 5;

            _compensateIQImb.AddElement("On", "Off");
            _compensateIQImb.ButtonStyle = RotaryStyle.DualLeftDedicated;
            _compensateIQImb.Enabled = true;
            _compensateIQImb.HelpContext = 27090; // int of ContentID <AA9>
            _compensateIQImb.LabelText1 = "EVM Min";
            _compensateIQImb.LabelText2 = "IQ Imbalance";
            _compensateIQImb.Name = "_compensateIQImb";
            _compensateIQImb.UserEnabled = true;
            _compensateIQImb.Visible = true;
            // Positions restart here: the six keys that are always added use 0 to 5, and the
            // license-gated keys use 0 to 4.
            _compensateIQImb.Position = 0;

            _compensateIQImbFreq.AddElement("On", "Off");
            _compensateIQImbFreq.ButtonStyle = RotaryStyle.DualLeftDedicated;
            _compensateIQImbFreq.Enabled = true;
            _compensateIQImbFreq.HelpContext = 27091; // int of ContentID <AAA>
            _compensateIQImbFreq.LabelText1 = "IQ Imbalance";
            _compensateIQImbFreq.LabelText2 = "Freq Comp";
            _compensateIQImbFreq.Name = "_compensateIQImbFreq";
            _compensateIQImbFreq.UserEnabled = true;
            _compensateIQImbFreq.Visible = true;
            _compensateIQImbFreq.Position = 1;

            _keyEqualizerMode = SoftKeyInfoFactory.CreateInstance(_keyEqualizerMode);
            // The labels come from resources, and the "MEqualizer Mode" enum is bound right away.
            // The key is visible only when the platform database reports MEQ capability.
            _keyEqualizerMode.SetMultilineLabels(SoftpanelResources.MEQ);       
            IEnumParameter enumParam = _dataDictionary.SafeGet<IEnumParameter>("MEqualizer Mode");
            _keyEqualizerMode.SelectedEnumParameter = enumParam;
            _keyEqualizerMode.Position = 5;
            _keyEqualizerMode.HelpContext = 27092;
            _keyEqualizerMode.Visible = TdscdmaCommonUtil.IsMEQCapabilityAvailable(_dataDictionary.SafeGet<Hashtable>("PlatformDatabase"));
            // The argument array hands this key's HelpContext to the MEqualizerModePanelInfo that
            // opens on branch, so HelpContext has to be set before this line.
            _keyEqualizerMode.BranchContext = new SoftPanelActivationInfo(typeof(MEqualizerModePanelInfo), new object[] { _keyEqualizerMode.HelpContext });
            // This later assignment replaces the 5 set above, so the key ends up at position 2.
            _keyEqualizerMode.Position = 2;

            _rrcFilter.AddElement("On", "Off");
            _rrcFilter.ButtonStyle = RotaryStyle.BasicSingleSwitching;
            _rrcFilter.Enabled = true;
            _rrcFilter.HelpContext = 27093; // int of ContentID <AAI>
            _rrcFilter.LabelText1 = "RRC Filter";
            _rrcFilter.Name = "_rrcFilter";
            _rrcFilter.UserEnabled = true;
            _rrcFilter.Visible = true;
            _rrcFilter.Position = 3;

            _keyFixedReferenceChannel = SoftKeyInfoFactory.CreateInstance(_keyFixedReferenceChannel);
            // Literal labels split on the newline into two lines; the "Fixed Reference Channel"
            // enum is bound right away.
            _keyFixedReferenceChannel.SetMultilineLabels("E-DCH  Fixed\nRef  Channel");
            IEnumParameter enumFixedRefChanParam = _dataDictionary.SafeGet<IEnumParameter>("Fixed Reference Channel");
            _keyFixedReferenceChannel.SelectedEnumParameter = enumFixedRefChanParam;
            _keyFixedReferenceChannel.HelpContext = 27094;
            // This is the same license check that decides the Add below, so whenever this key is
            // on the panel it is also visible.
            _keyFixedReferenceChannel.Visible = TdscdmaCommonUtil.CheckTdscdmaEnhancedLicense(TDSCDMAType.TDSC_TDD_G_ABIS);
            _keyFixedReferenceChannel.BranchContext = new SoftPanelActivationInfo(typeof(TdscdmaFixedReferenceChannelPanelInfo), new object[] { _keyFixedReferenceChannel.HelpContext });
            _keyFixedReferenceChannel.Position = 4;

			// These six keys are added on every path, whatever licenses are present.
			Add(_alpha);
			Add(_slotThreshold);
			Add(_chanThreshold);

            Add(_evmResultIQOffset);
            Add(_spectrum);
            Add(_normalize);

			// One license gates three keys. The equalizer key therefore needs both this license
			// and the MEQ capability above before it shows.
			bool CompIQImbLicenseFound = TdscdmaCommonUtil.CheckTdscdmaEnhancedLicense(TDSCDMAType.TDSC_TDD_A_FWD);
			if (CompIQImbLicenseFound)
			{
				Add(_compensateIQImb);
				Add(_compensateIQImbFreq);
                Add(_keyEqualizerMode);
			}

            // The RRC filter key is added only under its own license, separate from the IQ
            // imbalance keys.
            bool RrcFilterLicenseFound = TdscdmaCommonUtil.CheckTdscdmaEnhancedLicense(TDSCDMAType.TDSC_TDD_C_OCNS_V2);
            if (RrcFilterLicenseFound)
            {
                Add(_rrcFilter);
            }

            bool fixedReferenceChannelLicenseFound = TdscdmaCommonUtil.CheckTdscdmaEnhancedLicense(TDSCDMAType.TDSC_TDD_G_ABIS);
            if (fixedReferenceChannelLicenseFound)
            {
                Add(_keyFixedReferenceChannel); 
            }

			// Panel identity and help context are set after all keys are in place.
			Name = "AdvancedPanel";
			Title = "Advanced";
			HelpContext = 27061; // int of ContentID <AA2>
		}

		/// <summary>
		/// Binds each key to its data dictionary parameter. The binding happens only when the
		/// lookup gives an object of the expected parameter type; if it does not, the key stays
		/// unbound.
		/// </summary>
		protected override void ConnectEvents()
		{
			// Base wiring runs before the keys are bound.
			base.ConnectEvents();

            IDoubleParameter alpha = _dataDictionary.SafeGet("Filter Alpha") as IDoubleParameter;
            if (alpha != null)
            {
                _alpha.SelectedDataParameter = alpha;
            }

            IDoubleParameter slotThresh = _dataDictionary.SafeGet("Active Slot Th") as IDoubleParameter;
            if (slotThresh != null)
            {
                _slotThreshold.SelectedDataParameter = slotThresh;
            }

			IDoubleParameter chanThres = _dataDictionary.SafeGet("Active Ch Th") as IDoubleParameter;
			IBooleanParameter autoThres = _dataDictionary.SafeGet("Active Ch Th State") as IBooleanParameter;
            // Both halves are needed. If either parameter is missing, neither is bound, so the
            // value and its Auto/Man state never attach separately.
            if (chanThres != null && autoThres != null)
            {
				_chanThreshold.SelectedDataParameter = chanThres;
				_chanThreshold.SelectedBooleanParameter = autoThres;
			}

			IBooleanParameter normalize = _dataDictionary.SafeGet("Normalize") as IBooleanParameter;
			if (normalize != null)
			{
				_normalize.SelectedBooleanParameter = normalize;
			}

			IEnumParameter evmResultIqOffset = _dataDictionary.SafeGet("EVM Result IQ Offset") as IEnumParameter;
			if (evmResultIqOffset != null)
			{
				_evmResultIQOffset.SelectedEnumParameter = evmResultIqOffset;
			}

			IBooleanParameter compIQImb = _dataDictionary.SafeGet("CompensateIQImb") as IBooleanParameter;
			if (compIQImb != null)
			{
				_compensateIQImb.SelectedBooleanParameter = compIQImb;
			}

			IBooleanParameter compIQImbFreq = _dataDictionary.SafeGet("CompensateIQImbFreq") as IBooleanParameter;
			if (compIQImbFreq != null)
			{
				_compensateIQImbFreq.SelectedBooleanParameter = compIQImbFreq;
			}

            IBooleanParameter rrcFilter = _dataDictionary.SafeGet("RRC Filter") as IBooleanParameter;
            if (rrcFilter != null)
            {
                _rrcFilter.SelectedBooleanParameter = rrcFilter;
            }

            IEnumParameter spectrum = _dataDictionary.SafeGet("Spectrum") as IEnumParameter;
            if (spectrum != null)
            {
                _spectrum.SelectedEnumParameter = spectrum;
            }
        }

        /// <summary>
        /// Clears the bindings made in ConnectEvents, after the base teardown. The equalizer and
        /// fixed-reference-channel keys keep the parameters set at construction.
        /// </summary>
        protected override void DisconnectEvents()
        {
	        base.DisconnectEvents();

            // Null is assigned without any check. This is valid even for keys whose parameter was
            // never found, because every key field was created in the constructor.
            _alpha.SelectedDataParameter = null;

            _slotThreshold.SelectedDataParameter = null;
			_chanThreshold.SelectedDataParameter = null;
			_chanThreshold.SelectedBooleanParameter = null;

			_normalize.SelectedBooleanParameter = null;
			_evmResultIQOffset.SelectedEnumParameter = null;
			_compensateIQImb.SelectedBooleanParameter = null;
			_compensateIQImbFreq.SelectedBooleanParameter = null;
            _rrcFilter.SelectedBooleanParameter = null;
            _spectrum.SelectedEnumParameter = null;
        }
	}
}
