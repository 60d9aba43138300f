/*
 * Builds the TD-SCDMA "Channel Config" soft-key panel. It binds most of its keys to
 * data-dictionary parameters while connected, and it enables or disables keys from the current
 * boolean parameter values. The constructor must run its three steps in order. The keys have to
 * exist before UpdateKeyState sets their Enabled flags, and the parameters have to be looked up
 * before it reads their values. ConnectEvents attaches each key to its parameter and subscribes to
 * seven parameters, and DisconnectEvents undoes both. Any change to those parameters queues
 * another UpdateKeyState pass through the parent control.
 */
using System;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Keysight.SA.Data;
using Agilent.SA.Graphing;
using Agilent.SA.InstInterfaces;
using Agilent.SA.TdscdmaApplication;
using Agilent.SA.Utils;
using System.Windows.Forms;

namespace Agilent.SA.Measurements
{
    class ChannelConfigPanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// Soft keys shown on the panel. Each is created in InitializePanelInfo, and every key
        /// except Show Config Setup is attached to a parameter only between ConnectEvents and
        /// DisconnectEvents.
        /// </summary>
        private IActiveFunctionSoftKeyInfo _codeLength;
        private IActiveFunctionSoftKeyInfo _codeChannel;
        private IActiveFunctionSoftKeyInfo _midambleShift;
        private IActiveFunctionSoftKeyInfo _phaseShift;
        private IRotarySoftKeyInfo _allCodeChannel;
        private IRotarySoftKeyInfo _codeChannelStatus;
        private IRotarySoftKeyInfo _phaseShiftDetection;
        private IOneOfNBranchSoftKeyInfo _modFormat;
        private IImmediateActionSoftKeyInfo _showConfig;
        /// <summary>
        /// Display whose handler receives Show Config Setup clicks. It is set only when args holds
        /// exactly one element.
        /// </summary>
        private TdscdmaAppDisplay _appViewContainer;

        // data parameters
        IBooleanParameter _dataModScheme;
        /// <summary>
        /// These cached parameters are read directly by UpdateKeyState and by the ValueChanged
        /// subscriptions, with no null check. All of them must therefore resolve from the
        /// dictionary for those paths to work.
        /// </summary>
        IBooleanParameter _dataPhaseDetection;
        IBooleanParameter _dataChannelDetection;
        IBooleanParameter _dataAllCodeChannel;
        IBooleanParameter _dataCodeChannelStatus;
        IIntParameter _dataSpreadCodeLength;
        IIntParameter _dataCodeChannel;

        /// <summary>
        /// args[0] is expected to be the display. InitializePanelInfo hands its handler to Show
        /// Config Setup, so it is stored before the keys are built.
        /// </summary>
        public ChannelConfigPanelInfo(IDataDictionary dict, object[] args)
            : base(dict, args)
        {
            if (args.Length == 1 && (TdscdmaAppDisplay)args[0] != null)
            {
                _appViewContainer = (TdscdmaAppDisplay)args[0];
            }

            // Keys are created before the parameters are cached. UpdateKeyState then needs both,
            // so it runs last to give the keys their initial enabled states before any connection.
            InitializePanelInfo();
            InitializeDataParameter();
            UpdateKeyState();
        }

        #region InitializePanelInfo
        private void InitializePanelInfo()
        {
            _codeLength = SoftKeyInfoFactory.CreateInstance(_codeLength);
            _codeChannel = SoftKeyInfoFactory.CreateInstance(_codeChannel);
            _midambleShift = SoftKeyInfoFactory.CreateInstance(_midambleShift);
            _phaseShift = SoftKeyInfoFactory.CreateInstance(_phaseShift);
            _allCodeChannel = SoftKeyInfoFactory.CreateInstance(_allCodeChannel);
            _codeChannelStatus = SoftKeyInfoFactory.CreateInstance(_codeChannelStatus);
            _phaseShiftDetection = SoftKeyInfoFactory.CreateInstance(_phaseShiftDetection);
            _modFormat = SoftKeyInfoFactory.CreateInstance(_modFormat);
            _showConfig = SoftKeyInfoFactory.CreateInstance(_showConfig);

            // Range style pairs with the int parameter "Spread Code Length" that ConnectEvents
            // attaches to this key.
            _codeLength.ButtonStyle = ActiveFunctionStyle.Range;
            _codeLength.Enabled = true;
            _codeLength.HelpContext = 27053;
            _codeLength.KeyState = SoftKeyStates.Stopped;
            _codeLength.LabelText1 = "Select";
            _codeLength.LabelText2 = "Code Length";
            _codeLength.Name = "_codeLength";
            _codeLength.UserEnabled = true;
            _codeLength.Visible = true;
            // _allCodeChannel
            _allCodeChannel.AddElement("On", "Off");
            _allCodeChannel.ButtonStyle = RotaryStyle.TwoPosition;
            _allCodeChannel.Enabled = true;
            _allCodeChannel.HelpContext = 27054;
            _allCodeChannel.KeyState = SoftKeyStates.Stopped;
            _allCodeChannel.LabelText1 = "Select All Code";
            _allCodeChannel.LabelText2 = "Channel";
            _allCodeChannel.Name = "_allCodeChannel";
            _allCodeChannel.UserEnabled = true;
            _allCodeChannel.Visible = true;
            // _codeChannel
            _codeChannel.ButtonStyle = ActiveFunctionStyle.Range;
            _codeChannel.Enabled = true;
            _codeChannel.HelpContext = 27055;
            _codeChannel.KeyState = SoftKeyStates.Stopped;
            _codeChannel.LabelText1 = "Select";
            _codeChannel.LabelText2 = "Code Channel";
            _codeChannel.Name = "_codeChannel";
            _codeChannel.UserEnabled = true;
            _codeChannel.Visible = true;
            // _codeChannelStatus
            _codeChannelStatus.AddElement("On", "Off");
            _codeChannelStatus.ButtonStyle = RotaryStyle.TwoPosition;
            _codeChannelStatus.Enabled = true;
            _codeChannelStatus.HelpContext = 27056;
            _codeChannelStatus.KeyState = SoftKeyStates.Stopped;
            _codeChannelStatus.LabelText1 = "Code Channel";
            _codeChannelStatus.LabelText2 = "Status";
            _codeChannelStatus.Name = "_codeChannelStatus";
            _codeChannelStatus.UserEnabled = true;
            _codeChannelStatus.Visible = true;
            // _midambleShift
            _midambleShift.ButtonStyle = ActiveFunctionStyle.Numeric;
            _midambleShift.Enabled = true;
            _midambleShift.HelpContext = 27057;
            _midambleShift.KeyState = SoftKeyStates.Stopped;
            _midambleShift.LabelText1 = "Midamble Shift";
            _midambleShift.Name = "_midambleShift";
            _midambleShift.UserEnabled = true;
            _midambleShift.Visible = true;
            // _modFormat
            _modFormat.BranchContext = new SoftPanelActivationInfo(typeof(ModulationFormatPanelInfo), new object[0]);
            _modFormat.ButtonStyle = OneOfNBranchStyle.ListSelect;
            _modFormat.Enabled = true;
            _modFormat.HelpContext = 27058;
            _modFormat.KeyState = SoftKeyStates.Stopped;
            _modFormat.LabelText1 = "Mod Format";
            _modFormat.Name = "_modFormat";
            _modFormat.UserEnabled = true;
            // _phaseShiftDetection
            _phaseShiftDetection.AddElement("Auto", "Man");
            _phaseShiftDetection.ButtonStyle = RotaryStyle.TwoPosition;
            _phaseShiftDetection.Enabled = true;
            _phaseShiftDetection.HelpContext = 27086;
            _phaseShiftDetection.KeyState = SoftKeyStates.Stopped;
            _phaseShiftDetection.LabelText1 = "Phase Shift";
            _phaseShiftDetection.LabelText2 = "Detection";
            _phaseShiftDetection.Name = "_phaseShiftDetection";
            _phaseShiftDetection.UserEnabled = true;
            _phaseShiftDetection.Visible = true;
            // _phaseShift
            _phaseShift.ButtonStyle = ActiveFunctionStyle.Numeric;
            _phaseShift.Enabled = true;
            _phaseShift.HelpContext = 27085;
            _phaseShift.KeyState = SoftKeyStates.Stopped;
            _phaseShift.LabelText1 = "Phase Shift";
            _phaseShift.Name = "_phaseShift";
            _phaseShift.UserEnabled = true;
            _phaseShift.Visible = true;
            _phaseShift.DataText = "NNNNNN AAA";
            // _showConfig
            _showConfig.ButtonStyle = ImmediateActionStyle.Push;
            // Wiring the click here dereferences _appViewContainer, so the constructor must have
            // stored the display before InitializePanelInfo runs.
            _showConfig.Click = new EventHandler(_appViewContainer.OnShowChannelConfigurationClick);
            _showConfig.Enabled = true;
            _showConfig.KeyState = SoftKeyStates.Stopped;
            _showConfig.Name = "_showConfig";
            _showConfig.UserEnabled = true;
            _showConfig.Visible = true;
            _showConfig.LabelText1 = "Show";
            _showConfig.LabelText2 = "Config Setup";
            _showConfig.HelpContext = 27059;

            //  add to the list
            Add(_codeLength);
            Add(_allCodeChannel);
            Add(_codeChannel);
            Add(_codeChannelStatus);
            Add(_midambleShift);
            Add(_modFormat);
            Add(_phaseShiftDetection);
            Add(_phaseShift);
            AddBlankKey();
            AddBlankKey();
            AddBlankKey();
            Add(_showConfig);
            Title = "Channel Config";

            Name = "ChannelConfigPanel";
            HelpContext = 27052;
        }
        #endregion InitializePanelInfo

        #region InitializeDataParameter
        private void InitializeDataParameter()
        {
            // The as casts yield null when an entry is not of the expected parameter type.
            // ConnectEvents tests five of these for null before attaching them to keys.
            _dataModScheme = _dataDictionary.SafeGet("Modulation Scheme") as IBooleanParameter;
            _dataPhaseDetection = _dataDictionary.SafeGet("Phase Shift Detection") as IBooleanParameter;
            _dataChannelDetection = _dataDictionary.SafeGet("Code Channel Detection") as IBooleanParameter;
            _dataSpreadCodeLength = _dataDictionary.SafeGet("Spread Code Length") as IIntParameter;
            _dataAllCodeChannel = _dataDictionary.SafeGet("Select All Code Channels") as IBooleanParameter;
            _dataCodeChannelStatus = _dataDictionary.SafeGet("Code Channel Status") as IBooleanParameter;
            _dataCodeChannel = _dataDictionary.SafeGet("Code Channel") as IIntParameter;
        }
        #endregion InitializeDataParameter

        #region Connect Disconnect
        /// <summary>
        /// Attaches each key to its parameter when one was found. A missing parameter leaves that
        /// key with no parameter attached.
        /// </summary>
        protected override void ConnectEvents()
        {
            base.ConnectEvents();

            if (_dataSpreadCodeLength != null)
            {
                _codeLength.SelectedDataParameter = _dataSpreadCodeLength;
            }

            if (_dataAllCodeChannel != null)
            {
                _allCodeChannel.SelectedBooleanParameter = _dataAllCodeChannel;
            }

            if (_dataCodeChannel != null)
            {
                _codeChannel.SelectedDataParameter = _dataCodeChannel;
            }

            if (_dataCodeChannelStatus != null)
            {
                _codeChannelStatus.SelectedBooleanParameter = _dataCodeChannelStatus;
            }

            // Midamble Shift, Mod Format and Phase Shift are looked up on each connect instead of
            // being cached, because UpdateKeyState never reads them.
            IIntParameter midamble = _dataDictionary.SafeGet("Midamble Shift") as IIntParameter;
            if (midamble != null)
            {
                _midambleShift.SelectedDataParameter = midamble;
            }

            IEnumParameter modFormat = _dataDictionary.SafeGet("Mod Format") as IEnumParameter;
            if (modFormat != null)
            {
                _modFormat.SelectedDataParameter = modFormat;
            }

            if (_dataPhaseDetection != null)
            {
                _phaseShiftDetection.SelectedBooleanParameter = _dataPhaseDetection;
            }

            IDoubleParameter phaseShift = _dataDictionary.SafeGet("Phase Shift") as IDoubleParameter;
            if (phaseShift != null)
            {
                _phaseShift.SelectedDataParameter = phaseShift;
            }

            // All seven cached parameters are subscribed, including code length and code channel,
            // which UpdateKeyState does not read. Every change simply reruns the whole enable
            // calculation.
            _dataModScheme.ValueChanged += OnParameterChanged;
            _dataPhaseDetection.ValueChanged += OnParameterChanged;
            _dataChannelDetection.ValueChanged += OnParameterChanged;
            _dataSpreadCodeLength.ValueChanged += OnParameterChanged;
            _dataAllCodeChannel.ValueChanged += OnParameterChanged;
            _dataCodeChannelStatus.ValueChanged += OnParameterChanged;
            _dataCodeChannel.ValueChanged += OnParameterChanged;
        }

        /// <summary>
        /// Mirrors ConnectEvents. Clearing the key parameters detaches the keys, and removing the
        /// handlers keeps a later reconnect from adding a second subscription to each event.
        /// </summary>
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();

            _codeLength.SelectedDataParameter = null;
            _allCodeChannel.SelectedBooleanParameter = null;
            _codeChannel.SelectedDataParameter = null;
            _codeChannelStatus.SelectedBooleanParameter = null;
            _midambleShift.SelectedDataParameter = null;
            _modFormat.SelectedDataParameter = null;
            _phaseShiftDetection.SelectedBooleanParameter = null;
            _phaseShift.SelectedDataParameter = null;

            _dataModScheme.ValueChanged -= OnParameterChanged;
            _dataPhaseDetection.ValueChanged -= OnParameterChanged;
            _dataChannelDetection.ValueChanged -= OnParameterChanged;
            _dataSpreadCodeLength.ValueChanged -= OnParameterChanged;
            _dataAllCodeChannel.ValueChanged -= OnParameterChanged;
            _dataCodeChannelStatus.ValueChanged -= OnParameterChanged;
            _dataCodeChannel.ValueChanged -= OnParameterChanged;
        }
        #endregion Connect Disconnect

        /// <summary>
        /// Derives each key's Enabled flag from current parameter values. For example, with code
        /// channel detection false, status true and phase detection true, status, midamble and
        /// phase detection are enabled but Phase Shift is disabled.
        /// </summary>
        private void UpdateKeyState()
        {
            // Mod Format is usable only while Modulation Scheme is false.
            _modFormat.Enabled = !_dataModScheme.Value;

            // When code channel detection is true, the four per-channel keys are all disabled,
            // whatever the status value is.
            if (_dataChannelDetection.Value)
            {
                _codeChannelStatus.Enabled = false;
                _midambleShift.Enabled = false;
                _phaseShiftDetection.Enabled = false;
                _phaseShift.Enabled = false;
            }
            else
            {
                _codeChannelStatus.Enabled = true;
                _midambleShift.Enabled = _dataCodeChannelStatus.Value;
                _phaseShiftDetection.Enabled = _dataCodeChannelStatus.Value;

                if (_dataCodeChannelStatus.Value)
                {
                    // Manual Phase Shift entry is allowed only while phase shift detection is
                    // false.
                    _phaseShift.Enabled = !(_dataPhaseDetection.Value);
                }
                else
                {
                    _phaseShift.Enabled = false;
                }
            }

            // Code Channel is independent of the branches above and is disabled whenever Select
            // All Code Channels is true.
            _codeChannel.Enabled = !_dataAllCodeChannel.Value;
        }

        /// <summary>
        /// Does not call UpdateKeyState inline. It queues the call through ParentControl, so the
        /// key update happens later through the control's invoke mechanism.
        /// </summary>
        private void OnParameterChanged(object sender, EventArgs e)
        {
            MethodInvoker update = new MethodInvoker(this.UpdateKeyState);
            ControlsHelper.SafeBeginInvoke(this.ParentControl, update);
        }
    }
}
