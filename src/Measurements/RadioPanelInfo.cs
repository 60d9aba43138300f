/*
 * Builds the "Radio" panel with a single rotary "Device" key that switches between BTS and MS.
 * ConnectEvents binds the key to the dictionary's "Radio Device" parameter when that parameter is
 * a typed RadioDevice enum parameter. DisconnectEvents clears that binding, and both methods call
 * their base version first.
 */
using Keysight.SA.Data;

namespace Agilent.SA.Measurements
{
    #region using

    using Agilent.SA.Application;

    #endregion

    internal class RadioPanelInfo : SoftPanelInfo
    {
        #region Fields
        IRotarySoftKeyInfo _radio;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructs the Measurement Soft Panel Information class.
        /// </summary> 
        public RadioPanelInfo(Agilent.SA.InstInterfaces.IDataDictionary dict, object[] args)
            : base(dict, args)
        {
            _radio = SoftKeyInfoFactory.CreateInstance(_radio);

            // Each element pairs a label with a RadioDevice value; BTS is added first, then MS.
            _radio.AddElement("BTS", Agilent.SA.Types.RadioDevice.BTS);
            _radio.AddElement("MS", Agilent.SA.Types.RadioDevice.MS);

            _radio.ButtonStyle = Agilent.SA.AppCommon.RotaryStyle.NoLabel;
            _radio.Enabled = true;
            _radio.HelpContext = 27033;
            _radio.KeyState = Agilent.SA.AppCommon.SoftKeyStates.Normal;
            _radio.LabelText1 = "Device";
            _radio.Name = "_radio";
            _radio.UserEnabled = true;
            _radio.Visible = true;
            this.Add(_radio);
            this.Title = "Radio";

            this.Name = "RadioDevicePanel";
        }
        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            // The cast needs the generic IEnumParameter<RadioDevice>; any other parameter type
            // yields null and the key stays unbound.
            IEnumParameter<Agilent.SA.Types.RadioDevice> radioDevice = _dataDictionary.SafeGet("Radio Device") as IEnumParameter<Agilent.SA.Types.RadioDevice>;
            if (radioDevice != null)
                _radio.SelectedEnumParameter = radioDevice;
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            _radio.SelectedEnumParameter = null;
        }
        #endregion
    }
}
