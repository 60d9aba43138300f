/*
 * Builds the "Max Users" soft panel: seven active-function keys labelled TS0 to TS6, each tied to
 * the integer parameter for the same slot. The constructor creates, configures and adds the keys
 * once. ConnectEvents then looks up "TS 0" to "TS 6" in the data dictionary and binds each key
 * whose parameter is found. DisconnectEvents clears all seven bindings. Both event methods call
 * their base version first, and both rely on the keys created by the constructor.
 */
namespace Agilent.SA.Measurements
{
    #region using

    using Agilent.SA.Application;
    using Agilent.SA.AppCommon;

    #endregion

    internal class MaxUsersPanelInfo : SoftPanelInfo
    {
        #region Fields
        /// <summary>
        /// One field per time slot, from _ts0 for slot 0 to _ts6 for slot 6; the digit in each
        /// field name matches the digit in its label and in the dictionary name it is bound to.
        /// </summary>
        private IActiveFunctionSoftKeyInfo _ts0;
        
        private IActiveFunctionSoftKeyInfo _ts1;
        
        private IActiveFunctionSoftKeyInfo _ts2;
        
        private IActiveFunctionSoftKeyInfo _ts3;
        
        private IActiveFunctionSoftKeyInfo _ts4;
        
        private IActiveFunctionSoftKeyInfo _ts5;
        
        private IActiveFunctionSoftKeyInfo _ts6;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs the Measurement Soft Panel Information class.
        /// </summary> 
        public MaxUsersPanelInfo(Agilent.SA.InstInterfaces.IDataDictionary dict, object[] constructorArgs)
            : base(dict, constructorArgs)
        {
            // Runs after the base constructor; the event overrides below dereference all seven
            // fields without null checks, so the keys must exist before either override is called.
            InitializePanelInfo();
        }
        #endregion

        #region Methods
        private void InitializePanelInfo()
        {
			// Allocate objects
			_ts0 = SoftKeyInfoFactory.CreateInstance(_ts0);
			// The fields are still null when passed to the factory, here and on the lines around
			// it; only the returned instances are stored.
			_ts1 = SoftKeyInfoFactory.CreateInstance(_ts1);
			_ts2 = SoftKeyInfoFactory.CreateInstance(_ts2);
			_ts3 = SoftKeyInfoFactory.CreateInstance(_ts3);
			_ts4 = SoftKeyInfoFactory.CreateInstance(_ts4);
			_ts5 = SoftKeyInfoFactory.CreateInstance(_ts5);
			_ts6 = SoftKeyInfoFactory.CreateInstance(_ts6);

			// Configure properties
			// _ts0
			_ts0.ButtonStyle = ActiveFunctionStyle.Auto;
			_ts0.Enabled = true;
			// Help ids step up by one per key, from 27042 for TS0 to 27048 for TS6, so TS2 gets
			// 27044.
			_ts0.HelpContext = 27042;
			_ts0.KeyState = SoftKeyStates.Normal;
			_ts0.LabelText1 = "TS0";
			_ts0.Name = "_ts0";
			_ts0.UserEnabled = true;
			_ts0.Visible = true;
			
			// _ts1
			_ts1.ButtonStyle = ActiveFunctionStyle.Auto;
			_ts1.Enabled = true;
			_ts1.HelpContext = 27043;
			_ts1.KeyState = SoftKeyStates.Normal;
			_ts1.LabelText1 = "TS1";
			_ts1.Name = "_ts1";
			_ts1.UserEnabled = true;
			_ts1.Visible = true;
			
			// _ts2
			_ts2.ButtonStyle = ActiveFunctionStyle.Auto;
			_ts2.Enabled = true;
			_ts2.HelpContext = 27044;
			_ts2.KeyState = SoftKeyStates.Normal;
			_ts2.LabelText1 = "TS2";
			_ts2.Name = "_ts2";
			_ts2.UserEnabled = true;
			_ts2.Visible = true;
			
			// _ts3
			_ts3.ButtonStyle = ActiveFunctionStyle.Auto;
			_ts3.Enabled = true;
			_ts3.HelpContext = 27045;
			_ts3.KeyState = SoftKeyStates.Normal;
			_ts3.LabelText1 = "TS3";
			_ts3.Name = "_ts3";
			_ts3.UserEnabled = true;
			_ts3.Visible = true;
			
			// _ts4
			_ts4.ButtonStyle = ActiveFunctionStyle.Auto;
			_ts4.Enabled = true;
			_ts4.HelpContext = 27046;
			_ts4.KeyState = SoftKeyStates.Normal;
			_ts4.LabelText1 = "TS4";
			_ts4.Name = "_ts4";
			_ts4.UserEnabled = true;
			_ts4.Visible = true;
			
			// _ts5
			_ts5.ButtonStyle = ActiveFunctionStyle.Auto;
			_ts5.Enabled = true;
			_ts5.HelpContext = 27047;
			_ts5.KeyState = SoftKeyStates.Normal;
			_ts5.LabelText1 = "TS5";
			_ts5.Name = "_ts5";
			_ts5.UserEnabled = true;
			_ts5.Visible = true;
			
			// _ts6
			_ts6.ButtonStyle = ActiveFunctionStyle.Auto;
			_ts6.Enabled = true;
			_ts6.HelpContext = 27048;
			_ts6.KeyState = SoftKeyStates.Normal;
			_ts6.LabelText1 = "TS6";
			_ts6.Name = "_ts6";
			_ts6.UserEnabled = true;
			_ts6.Visible = true;
			
			// Add soft keys to the collection
			Add(_ts0);
			Add(_ts1);
			Add(_ts2);
			Add(_ts3);
			Add(_ts4);
			Add(_ts5);
			Add(_ts6);
			
			// Panel info properties
			this.Title = "Max Users";
            this.Name = "MaxUserPanelInfo";
            // Panel-level help id, separate from the 27042 to 27048 range used by the keys.
            this.HelpContext = 27084;
        }

        /// <summary>
        /// Connects the time slot soft keys to their parameters in the data dictionary.
        /// </summary>
        protected override void ConnectEvents()
        {
            base.ConnectEvents();
			
			// _ts0
			Keysight.SA.Data.IIntParameter ts0 = (_dataDictionary.SafeGet("TS 0") as Keysight.SA.Data.IIntParameter);
			// The as-cast yields null when the lookup does not give an IIntParameter, and the key
			// is then left untouched; for example, if "TS 3" were stored as an enum parameter,
			// _ts3 would stay unbound while the other six are bound.
			if(ts0 != null)
                _ts0.SelectedDataParameter = ts0;
			
			// _ts1
			Keysight.SA.Data.IIntParameter ts1 = (_dataDictionary.SafeGet("TS 1") as Keysight.SA.Data.IIntParameter);
			if(ts1 != null)
				_ts1.SelectedDataParameter = ts1;
			
			// _ts2
			Keysight.SA.Data.IIntParameter ts2 = (_dataDictionary.SafeGet("TS 2") as Keysight.SA.Data.IIntParameter);
			if(ts2 != null)
				_ts2.SelectedDataParameter = ts2;
			
			// _ts3
			Keysight.SA.Data.IIntParameter ts3 = (_dataDictionary.SafeGet("TS 3") as Keysight.SA.Data.IIntParameter);
			if(ts3 != null)
				_ts3.SelectedDataParameter = ts3;
			
			// _ts4
			Keysight.SA.Data.IIntParameter ts4 = (_dataDictionary.SafeGet("TS 4") as Keysight.SA.Data.IIntParameter);
			if(ts4 != null)
				_ts4.SelectedDataParameter = ts4;
			
			// _ts5
			Keysight.SA.Data.IIntParameter ts5 = (_dataDictionary.SafeGet("TS 5") as Keysight.SA.Data.IIntParameter);
			if(ts5 != null)
				_ts5.SelectedDataParameter = ts5;
			
			// _ts6
			Keysight.SA.Data.IIntParameter ts6 = (_dataDictionary.SafeGet("TS 6") as Keysight.SA.Data.IIntParameter);
			if(ts6 != null)
				_ts6.SelectedDataParameter = ts6;
        }

        /// <summary>
        /// Disconnects the time slot soft keys from their parameters.
        /// </summary>
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
			// Clears all seven keys whether or not ConnectEvents found a parameter for them.
			_ts0.SelectedDataParameter = null;
			_ts1.SelectedDataParameter = null;
			_ts2.SelectedDataParameter = null;
			_ts3.SelectedDataParameter = null;
			_ts4.SelectedDataParameter = null;
			_ts5.SelectedDataParameter = null;
			_ts6.SelectedDataParameter = null;
        }
        #endregion

    }
}
