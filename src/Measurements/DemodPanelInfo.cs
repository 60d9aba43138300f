/*
 * Builds the demodulation soft-key panel: each key gets its label, style and help context, and is
 * bound to a named parameter in the data dictionary so the key shows and edits that setting. The
 * constructor picks up an optional display object from its arguments, then configures the keys,
 * caches four parameters that govern key availability, and computes the initial enabled state.
 * ConnectEvents binds keys to the parameters it finds and subscribes to changes on the four cached
 * parameters, and DisconnectEvents undoes both. Any change to those four queues UpdateKeyState
 * through the parent control, which recomputes which keys are enabled.
 */
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using AppCommon = Agilent.SA.AppCommon;

namespace Agilent.SA.Measurements
{
	/// <summary>
	/// Panel with the demodulation keys.
	/// </summary>
	public class DemodPanelInfo : SoftPanelInfo
	{
		#region Member data

		/// <summary>
		/// Base name of the resource set that supplies every localized label and the panel title;
		/// it is resolved against the executing assembly in InitializePanelInfo.
		/// </summary>
		public static readonly string ResourceFileName = "Agilent.SA.TdscdmaApplication.SoftPanelInfos.Resources.ModeSetupPanelInfo";

		/// <summary>
		/// Active-function keys, bound in ConnectEvents to integer parameters for direct value
		/// entry.
		/// </summary>
		IActiveFunctionSoftKeyInfo _scrambleCode;
		IActiveFunctionSoftKeyInfo _switchingPoint;
		IActiveFunctionSoftKeyInfo _uplinkPilot;

		/// <summary>
		/// Branch keys; each opens the sub-panel named in its BranchContext.
		/// </summary>
		IBranchSoftKeyInfo _maxUsersForSlots;
		IBranchSoftKeyInfo _channelConfiguration;
		IBranchSoftKeyInfo _advanced;

		/// <summary>
		/// Rotary keys; each cycles through the elements added to it and is bound to an enum or
		/// boolean parameter.
		/// </summary>
		IRotarySoftKeyInfo _syncType;
		IRotarySoftKeyInfo _slotFreqRef;
		IRotarySoftKeyInfo _codeChannelDetection;
		IRotarySoftKeyInfo _modScheme;
		IRotarySoftKeyInfo _multiCarrierDemod;

		/// <summary>
		/// One-of-N branch key, bound to the "Timing Ref" enum parameter and opening
		/// TimingRefPanelInfo.
		/// </summary>
		IOneOfNBranchSoftKeyInfo _timingRef;

		/// <summary>
		/// Display taken from the constructor arguments and forwarded to the channel configuration
		/// sub-panel; stays null when the arguments don't match.
		/// </summary>
		Agilent.SA.TdscdmaApplication.TdscdmaAppDisplay _appViewContainer;

		/// <summary>
		/// Cached parameters read by UpdateKeyState and watched for changes; fetched once at
		/// construction, not on each connect.
		/// </summary>
		IBooleanParameter _dataHsdpa8psk;
		IBooleanParameter _dataModScheme;
		IBooleanParameter _dataCodeChannelDetection;
		IEnumParameter _dataAnalysisTimeSlot;

		#endregion // Member data


		/// <summary>
		/// SoftPanelInfo constructor.
		/// <param name="dict"></param>
		/// <param name="args"></param>
		/// </summary>
		public DemodPanelInfo(IDataDictionary dict, object[] args) : base (dict, args)
		{
			// Only a single-element argument array holding the display is accepted; any other
			// shape leaves the field null, and the channel configuration branch then receives an
			// array holding null.
			if (args.Length == 1 && (args[0] is Agilent.SA.TdscdmaApplication.TdscdmaAppDisplay))
			{
				_appViewContainer = (Agilent.SA.TdscdmaApplication.TdscdmaAppDisplay)args[0];
			}

			// Order matters: the display must be set before the branch context is built, and the
			// keys and cached parameters must exist before UpdateKeyState sets Enabled and reads
			// parameter values.
			InitializePanelInfo();
			InitializeDataParameter();
			UpdateKeyState();
		}

		#region private method
		/// <summary>
		/// Initialize the soft keys
		/// </summary>
		private void InitializePanelInfo()
		{
			// Every label below is looked up by key in this resource set.
			ResourceManager rm = new ResourceManager(ResourceFileName, Assembly.GetExecutingAssembly());

			// The field's current default value is passed so that its static type picks the
			// factory overload; the returned instance replaces it.
			_scrambleCode = SoftKeyInfoFactory.CreateInstance(_scrambleCode);
			_uplinkPilot = SoftKeyInfoFactory.CreateInstance(_uplinkPilot);
			_syncType = SoftKeyInfoFactory.CreateInstance(_syncType);
			_switchingPoint = SoftKeyInfoFactory.CreateInstance(_switchingPoint);
			_maxUsersForSlots = SoftKeyInfoFactory.CreateInstance(_maxUsersForSlots);
			_slotFreqRef = SoftKeyInfoFactory.CreateInstance(_slotFreqRef);
			_codeChannelDetection = SoftKeyInfoFactory.CreateInstance(_codeChannelDetection);
			_modScheme = SoftKeyInfoFactory.CreateInstance(_modScheme);
			_channelConfiguration = SoftKeyInfoFactory.CreateInstance(_channelConfiguration);
			_timingRef = SoftKeyInfoFactory.CreateInstance(_timingRef);
			_advanced = SoftKeyInfoFactory.CreateInstance(_advanced);
			_multiCarrierDemod = SoftKeyInfoFactory.CreateInstance(_multiCarrierDemod);

			// Each key is set up the same way: style, enabled and visible flags, help context, a
			// localized label and a Name matching the field name.
			_scrambleCode.ButtonStyle = AppCommon.ActiveFunctionStyle.Button;
			_scrambleCode.Enabled = true;
			_scrambleCode.HelpContext = 27038;
			_scrambleCode.KeyState = AppCommon.SoftKeyStates.None;
			_scrambleCode.LabelText1 = rm.GetString("ScrambleCode");
			_scrambleCode.Name = "_scrambleCode";
			_scrambleCode.UserEnabled = true;
			_scrambleCode.Visible = true;
			_uplinkPilot.ButtonStyle = AppCommon.ActiveFunctionStyle.Button;
			_uplinkPilot.Enabled = true;
			_uplinkPilot.HelpContext = 27039;
			_uplinkPilot.KeyState = AppCommon.SoftKeyStates.None;
			_uplinkPilot.LabelText1 = rm.GetString("UplinkPilot");
			_uplinkPilot.Name = "_uplinkPilot";
			_uplinkPilot.UserEnabled = true;
			_uplinkPilot.Visible = true;
			// Each element pairs a localized label with the enum value it selects on the bound
			// sync type parameter.
			_syncType.AddElement(rm.GetString("SyncType_Pilot"), StateFactoryTdscdmaModeSetup.EnumSyncType.UplinkPilot);
			_syncType.AddElement(rm.GetString("SyncType_Midamble"), StateFactoryTdscdmaModeSetup.EnumSyncType.Midamble);
			_syncType.AddElement(rm.GetString("SyncType_Trigger"), StateFactoryTdscdmaModeSetup.EnumSyncType.FrameTrigger);
			_syncType.ButtonStyle = AppCommon.RotaryStyle.Normal;
			_syncType.Enabled = true;
			_syncType.HelpContext = 27040;
			_syncType.KeyState = AppCommon.SoftKeyStates.None;
			_syncType.LabelText1 = rm.GetString("SyncType");
			_syncType.Name = "_syncType";
			_syncType.UserEnabled = true;
			_syncType.Visible = true;
			_switchingPoint.ButtonStyle = AppCommon.ActiveFunctionStyle.Button;
			_switchingPoint.Enabled = true;
			_switchingPoint.HelpContext = 27041;
			_switchingPoint.KeyState = AppCommon.SoftKeyStates.None;
			_switchingPoint.LabelText1 = rm.GetString("SwitchingPoint");
			_switchingPoint.Name = "_switchingPoint";
			_switchingPoint.UserEnabled = true;
			_switchingPoint.Visible = true;
			// Opens MaxUsersPanelInfo with an empty argument array.
			_maxUsersForSlots.BranchContext = new SoftPanelActivationInfo(typeof(MaxUsersPanelInfo), new object[0]);
			_maxUsersForSlots.ButtonStyle = AppCommon.BranchStyle.Small;
			_maxUsersForSlots.Enabled = true;
			_maxUsersForSlots.HelpContext = 27084;
			_maxUsersForSlots.KeyState = AppCommon.SoftKeyStates.None;
			_maxUsersForSlots.LabelText1 = rm.GetString("MaxUsersForSlots1");
			_maxUsersForSlots.LabelText2 = rm.GetString("MaxUsersForSlots2");
			_maxUsersForSlots.LabelText3 = rm.GetString("MaxUsersForSlots3");
			_maxUsersForSlots.Name = "_maxUsersForSlots";
			_maxUsersForSlots.UserEnabled = true;
			_maxUsersForSlots.Visible = true;
			_slotFreqRef.AddElement(rm.GetString("SlotFreqRef_Pilot"), StateFactoryTdscdmaModeSetup.EnumSlotFreqRef.UplinkPilot);
			_slotFreqRef.AddElement(rm.GetString("SlotFreqRef_Midamble"), StateFactoryTdscdmaModeSetup.EnumSlotFreqRef.Midamble);
			_slotFreqRef.ButtonStyle = AppCommon.RotaryStyle.Normal;
			_slotFreqRef.Enabled = true;
			_slotFreqRef.HelpContext = 27049;
			_slotFreqRef.KeyState = AppCommon.SoftKeyStates.None;
			_slotFreqRef.LabelText1 = rm.GetString("SlotFreqRef");
			_slotFreqRef.Name = "_slotFreqRef";
			_slotFreqRef.UserEnabled = true;
			_slotFreqRef.Visible = true;
			// Uses literal labels rather than resource strings; the key is bound to a boolean
			// parameter in ConnectEvents.
			_codeChannelDetection.AddElement("Auto", "Man");
			_codeChannelDetection.ButtonStyle = AppCommon.RotaryStyle.Coupled;
			_codeChannelDetection.Enabled = true;
			_codeChannelDetection.HelpContext = 27050;
			_codeChannelDetection.KeyState = AppCommon.SoftKeyStates.None;
			_codeChannelDetection.LabelText1 = rm.GetString("CodeChannelDetection1");
			_codeChannelDetection.LabelText2 = rm.GetString("CodeChannelDetection2");
			_codeChannelDetection.Name = "_codeChannelDetection";
			_codeChannelDetection.UserEnabled = true;
			_codeChannelDetection.Visible = true;
			_modScheme.AddElement("Auto", "Man");
			_modScheme.ButtonStyle = AppCommon.RotaryStyle.Default;
			_modScheme.Enabled = true;
			_modScheme.HelpContext = 27051;
			_modScheme.KeyState = AppCommon.SoftKeyStates.None;
			_modScheme.LabelText1 = rm.GetString("ModScheme");
			_modScheme.Name = "_modScheme";
			_modScheme.UserEnabled = true;
			_modScheme.Visible = true;
			// Passes the display on, so the channel configuration panel gets the same object this
			// panel received.
			_channelConfiguration.BranchContext = new SoftPanelActivationInfo(typeof(ChannelConfigPanelInfo), new object[] { _appViewContainer });
			_channelConfiguration.ButtonStyle = AppCommon.BranchStyle.Normal;
			_channelConfiguration.Enabled = true;
			_channelConfiguration.HelpContext = 27052;
			_channelConfiguration.KeyState = AppCommon.SoftKeyStates.None;
			_channelConfiguration.LabelText1 = rm.GetString("ChannelConfig1");
			_channelConfiguration.LabelText2 = rm.GetString("ChannelConfig2");
			_channelConfiguration.Name = "_channelConfiguration";
			_channelConfiguration.UserEnabled = true;
			_channelConfiguration.Visible = true;
			_timingRef.BranchContext = new SoftPanelActivationInfo(typeof(TimingRefPanelInfo), new object[0]);
			_timingRef.ButtonStyle = AppCommon.OneOfNBranchStyle.Normal;
			_timingRef.Enabled = true;
			_timingRef.HelpContext = 27060;
			_timingRef.KeyState = AppCommon.SoftKeyStates.None;
			_timingRef.LabelText1 = rm.GetString("TimingRef");
			_timingRef.Name = "_timingRef";
			_timingRef.UserEnabled = true;
			_timingRef.Visible = true;
			_advanced.BranchContext = new SoftPanelActivationInfo(typeof(AdvancedPanelInfo), new object[0]);
			_advanced.ButtonStyle = AppCommon.BranchStyle.Default;
			_advanced.Enabled = true;
			_advanced.HelpContext = 27061;
			_advanced.KeyState = AppCommon.SoftKeyStates.None;
			_advanced.LabelText1 = rm.GetString("Advanced");
			_advanced.Name = "_advanced";
			_advanced.UserEnabled = true;
			_advanced.Visible = true;
			_multiCarrierDemod.AddElement("On", "Off");
			_multiCarrierDemod.ButtonStyle = AppCommon.RotaryStyle.Coupled;
			_multiCarrierDemod.Enabled = true;
			_multiCarrierDemod.HelpContext = -1;
			_multiCarrierDemod.KeyState = AppCommon.SoftKeyStates.None;
			_multiCarrierDemod.LabelText1 = rm.GetString("MultiCarrierDemod1");
			_multiCarrierDemod.LabelText2 = rm.GetString("MultiCarrierDemod2");
			_multiCarrierDemod.Name = "_multiCarrierDemod";
			_multiCarrierDemod.UserEnabled = true;
			_multiCarrierDemod.Visible = true;

			// Keys are added in this sequence after all are configured, which sets their order in
			// the panel.
			Add(_scrambleCode);
			Add(_uplinkPilot);
			Add(_syncType);
			Add(_switchingPoint);
			Add(_maxUsersForSlots);
			Add(_slotFreqRef);
			Add(_codeChannelDetection);
			Add(_modScheme);
			Add(_channelConfiguration);
			Add(_timingRef);
			Add(_advanced);
			Add(_multiCarrierDemod);

			// Panel-level title, name and help context, set after the keys are added.
			Title = rm.GetString("Demod");
			Name = "DemodPanelInfo";
			HelpContext = 27037;
		}

		/// <summary>
		/// Initialize the data parameter
		/// </summary>
		private void InitializeDataParameter()
		{
			#region get data parameter

			// SafeGet combined with "as" yields null when a name is absent or the parameter has a
			// different type.
			_dataHsdpa8psk = _dataDictionary.SafeGet("HSDPA/8PSK") as IBooleanParameter;
			_dataModScheme = _dataDictionary.SafeGet("Modulation Scheme") as IBooleanParameter;
			_dataCodeChannelDetection = _dataDictionary.SafeGet("Code Channel Detection") as IBooleanParameter;

			_dataAnalysisTimeSlot = _dataDictionary.SafeGet("Analysis TimeSlot") as IEnumParameter;

			#endregion// get data parameter
		}

		/// <summary>
		/// Connect data parameter event
		/// </summary>
		protected override void ConnectEvents()
		{
			// Base wiring runs first, then each key is bound to its parameter.
			base.ConnectEvents();

			// Each parameter is looked up by name and bound only if found with the expected type;
			// otherwise that key stays unbound.
			IIntParameter scrambleCode = _dataDictionary.SafeGet("Scramble Code") as IIntParameter;
			if (scrambleCode != null)
			{
				_scrambleCode.SelectedDataParameter = scrambleCode;
			}

			IIntParameter uplinkPilot = _dataDictionary.SafeGet("Uplink Pilot") as IIntParameter;
			if (uplinkPilot != null)
			{
				_uplinkPilot.SelectedDataParameter = uplinkPilot;
			}

			IEnumParameter syncType = _dataDictionary.SafeGet("Sync Type") as IEnumParameter;
			if (syncType != null)
			{
				_syncType.SelectedEnumParameter = syncType;
			}

			IIntParameter switchingPoint = _dataDictionary.SafeGet("Uplink Switch Point") as IIntParameter;
			if (switchingPoint != null)
			{
				_switchingPoint.SelectedDataParameter = switchingPoint;
			}

			IEnumParameter slotFreqRef = _dataDictionary.SafeGet("Slot Freq Ref") as IEnumParameter;
			if (slotFreqRef != null)
			{
				_slotFreqRef.SelectedEnumParameter = slotFreqRef;
			}

			// These two reuse the parameters cached in InitializeDataParameter instead of a fresh
			// lookup.
			if (_dataCodeChannelDetection != null)
			{
				_codeChannelDetection.SelectedBooleanParameter = _dataCodeChannelDetection;
			}

			if (_dataModScheme != null)
			{
				_modScheme.SelectedBooleanParameter = _dataModScheme;
			}

			IEnumParameter timingRef = _dataDictionary.SafeGet("Timing Ref") as IEnumParameter;
			if (timingRef != null)
			{
				_timingRef.SelectedDataParameter = timingRef;
			}

			IBooleanParameter multiCarrierDemod = _dataDictionary.SafeGet("Multi-Carrier Demod") as IBooleanParameter;
			if (multiCarrierDemod != null)
			{
				_multiCarrierDemod.SelectedBooleanParameter = multiCarrierDemod;
			}

			// All four share one handler, so a change to any of them recomputes the enabled state
			// of all dependent keys.
			_dataHsdpa8psk.ValueChanged += new System.EventHandler(OnParameterChanged);
			_dataModScheme.ValueChanged += new System.EventHandler(OnParameterChanged);
			_dataCodeChannelDetection.ValueChanged += new System.EventHandler(OnParameterChanged);
			_dataAnalysisTimeSlot.ValueChanged += new System.EventHandler(OnParameterChanged);			
		}

		/// <summary>
		/// Disconnect the data parameters and event handlers.
		/// </summary>
		protected override void DisconnectEvents()
		{
			// Mirrors ConnectEvents: base first, then each key binding is cleared by setting it to
			// null.
			base.DisconnectEvents();

			_scrambleCode.SelectedDataParameter = null;
			_uplinkPilot.SelectedDataParameter = null;
			_syncType.SelectedEnumParameter = null;
			_switchingPoint.SelectedDataParameter = null;
			_slotFreqRef.SelectedEnumParameter = null;
			_codeChannelDetection.SelectedBooleanParameter = null;
			_modScheme.SelectedBooleanParameter = null;
			_timingRef.SelectedDataParameter = null;
			_multiCarrierDemod.SelectedBooleanParameter = null;

			// Removing a new delegate instance works because delegates compare equal when they
			// wrap the same method on the same target.
			_dataHsdpa8psk.ValueChanged -= new System.EventHandler(OnParameterChanged);
			_dataModScheme.ValueChanged -= new System.EventHandler(OnParameterChanged);
			_dataCodeChannelDetection.ValueChanged -= new System.EventHandler(OnParameterChanged);
			_dataAnalysisTimeSlot.ValueChanged -= new System.EventHandler(OnParameterChanged);
		}

		/// <summary>
		/// update Modulation Scheme, Code Channel Detection and Channel Configuration KeepState and Enable
		/// </summary>
		private void UpdateKeyState()
		{
			// The analysis time slot's value is cast to its enum to choose which keys stay usable.
			StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot timeSlot = (StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot)_dataAnalysisTimeSlot.Value;
			// For TS2 or TS3 both keys are disabled whatever the other parameters hold.
			if (timeSlot == StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot.TS2 || 
				timeSlot == StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot.TS3)
			{
				_codeChannelDetection.Enabled = false;
				_modScheme.Enabled = false;
			}
			else
			{
				// For any other slot, code channel detection is enabled and the modulation scheme
				// key follows HSDPA/8PSK; e.g. TS4 with HSDPA/8PSK false enables detection but
				// disables the modulation scheme key.
				_codeChannelDetection.Enabled = true;
				_modScheme.Enabled = _dataHsdpa8psk.Value;
			}

			// Evaluated for every slot: channel configuration is disabled only when both booleans
			// are true; true and false, or false and false, leave it enabled.
			_channelConfiguration.Enabled = !(_dataModScheme.Value && _dataCodeChannelDetection.Value);
		}

		/// <summary>
		/// Occurs when one of the watched data parameters is changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnParameterChanged(object sender, System.EventArgs e)
		{
			// update the soft key
			MethodInvoker mi = new MethodInvoker(UpdateKeyState);
			// The update is queued via ControlsHelper.SafeBeginInvoke on ParentControl rather than
			// run inside the event raiser, so key changes go through the control's invoke path.
			ControlsHelper.SafeBeginInvoke(ParentControl, mi);
		}
		#endregion //private method
	}
}
