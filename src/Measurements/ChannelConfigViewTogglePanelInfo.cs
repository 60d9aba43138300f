/*
 * Builds the two-key panel that pages through the channel configuration view. Both key clicks go
 * to handlers on the display passed in args. The enabled state of the keys follows the "Current
 * Channel Configuration Page" parameter: on page 0 only Next is enabled, on page 1 only Prev, and
 * on any other value both are disabled. Connecting subscribes to that parameter and registers a
 * display handler as the panel's InactiveContext.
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
    /// <summary>
    /// The panel is shown immediately after user presses
    /// "Show Config Setup" soft key. The user can use
    /// "Prev" and "Next" soft key to view the next or previous
    /// page of configuration info.
    /// </summary>
    public class ChannelConfigViewTogglePanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// Page keys wired to the display's page handlers, together with the parameter whose value
        /// drives their enabled state.
        /// </summary>
        private IImmediateActionSoftKeyInfo _previous;
        private IImmediateActionSoftKeyInfo _next;
        private TdscdmaAppDisplay _appViewContainer;
        private IIntParameter _currentViewPage;

        public ChannelConfigViewTogglePanelInfo(IDataDictionary dict, object[] args)
            : base(dict, args)
        {
            // The is test leaves _appViewContainer null when args[0] is not a display.
            // InitializePanelInfo then reads it when wiring the clicks.
            if (args.Length == 1 && args[0] is TdscdmaAppDisplay)
            {
                _appViewContainer = (TdscdmaAppDisplay)args[0];
            }

            InitializePanelInfo();

            // Looked up after the keys exist, because UpdateKeyState enables and disables them
            // from this value.
            _currentViewPage = dict.SafeGet("Current Channel Configuration Page") as IIntParameter;

            UpdateKeyState();
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();

            if (_currentViewPage != null)
            {
                _currentViewPage.ValueChanged += OnParameterChanged;
            }

            // Assigned again on every connect. DisconnectEvents does not clear it.
            this.InactiveContext = new EventHandler(_appViewContainer.QuitChannelConfigurationViewTogglePanelInfo);
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();

            if (_currentViewPage != null)
            {
                _currentViewPage.ValueChanged -= OnParameterChanged;
            }
        }

        /// <summary>
        /// Queues UpdateKeyState through ParentControl instead of running it inside the
        /// ValueChanged event.
        /// </summary>
        private void OnParameterChanged(object sender, EventArgs args)
        {
            MethodInvoker update = new MethodInvoker(this.UpdateKeyState);
            ControlsHelper.SafeBeginInvoke(this.ParentControl, update);
        }

        private void UpdateKeyState()
        {
            // Value 0 gives Prev off and Next on. Value 1 gives Prev on and Next off. Any other
            // value, such as 2, disables both keys.
            if (_currentViewPage.Value == 0)
            {
                _previous.Enabled = false;
                _next.Enabled = true;
            }
            else if (_currentViewPage.Value == 1)
            {
                _previous.Enabled = true;
                _next.Enabled = false;
            }
            else
            {
                _previous.Enabled = false;
                _next.Enabled = false;
            }

        }

        private void InitializePanelInfo()
        {
            _previous = SoftKeyInfoFactory.CreateInstance(_previous);
            _next = SoftKeyInfoFactory.CreateInstance(_next);

            _previous.ButtonStyle = ImmediateActionStyle.Normal;
            _previous.Click = new EventHandler(_appViewContainer.OnPrevPageButtonClick);
            _previous.Enabled = true;
            _previous.KeyState = SoftKeyStates.Stopped;
            _previous.Name = "_previous";
            _previous.UserEnabled = true;
            _previous.Visible = true;
            _previous.LabelText1 = "Prev Page";
            _previous.HelpContext = -1;
            // Explicit positions place Prev Page in slot 0 and Next Page in slot 1.
            _previous.Position = 0;

            _next.ButtonStyle = ImmediateActionStyle.Normal;
            _next.Click = new EventHandler(_appViewContainer.OnNextPageButtonClick);
            _next.Enabled = true;
            _next.KeyState = SoftKeyStates.Stopped;
            _next.Name = "_next";
            _next.UserEnabled = true;
            _next.Visible = true;
            _next.LabelText1 = "Next Page";
            _next.HelpContext = -1;
            _next.Position = 1;

            // add to the list
            Add(_previous);
            Add(_next);
            Title = "Chan Config";
        }
    }
}
