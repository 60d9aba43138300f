/*
 * Builds the "Mod Format" panel, a one-of-N choice among Auto, QPSK, 8PSK, 16QAM and 64QAM. All
 * the work happens in the constructor. Each key gets its EnumModFormat value as ButtonData and a
 * Position from 0 to 4. The five keys are then gathered into a OneOfNInfoList, which is bound to
 * the dictionary's "Mod Format" enum parameter when one is found. There is no ConnectEvents
 * override, so the binding is set once, at construction.
 */
namespace Agilent.SA.Measurements
{
    #region using

    using Agilent.SA.Application;
    using Agilent.SA.AppCommon;

    #endregion

    internal class ModulationFormatPanelInfo : SoftPanelInfo
    {
        #region Fields
        private IOneOfNSelectionSoftKeyInfo _auto;
        
        private IOneOfNSelectionSoftKeyInfo _qpsk;
        
        private IOneOfNSelectionSoftKeyInfo _8psk;
        
        private IOneOfNSelectionSoftKeyInfo _16qam;
        
        private IOneOfNSelectionSoftKeyInfo _64qam;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs the Measurement Soft Panel Information class.
        /// </summary> 
        public ModulationFormatPanelInfo(Agilent.SA.InstInterfaces.IDataDictionary dict, object[] args)
            : base(dict, args)
        {
			// Allocate objects
			_auto = SoftKeyInfoFactory.CreateInstance(_auto);
			_qpsk = SoftKeyInfoFactory.CreateInstance(_qpsk);
			_8psk = SoftKeyInfoFactory.CreateInstance(_8psk);
			_16qam = SoftKeyInfoFactory.CreateInstance(_16qam);
			_64qam = SoftKeyInfoFactory.CreateInstance(_64qam);

			// Configure properties
			// _auto
			_auto.ButtonData = StateFactoryTdscdmaModeSetup.EnumModFormat.AUTO;
			_auto.ButtonStyle = ImmediateActionStyle.NA;
			// Every key returns to the previous panel after it is pressed.
			_auto.BranchContext = SoftPanelInfo.ReturnToPrevious;
			_auto.Enabled = true;
			_auto.HelpContext = -1;
			_auto.KeyState = SoftKeyStates.Normal;
			_auto.LabelText1 = "Auto";
			_auto.Name = "_auto";
			// Positions run from 0 to 4 in the same order as the Add calls and the array passed to
			// OneOfNInfoList below.
			_auto.Position = 0;
			_auto.UserEnabled = true;
			_auto.Visible = true;
			
			// _qpsk
			_qpsk.ButtonData = StateFactoryTdscdmaModeSetup.EnumModFormat.QPSK;
			_qpsk.ButtonStyle = ImmediateActionStyle.NA;
			_qpsk.BranchContext = SoftPanelInfo.ReturnToPrevious;
			_qpsk.Enabled = true;
			_qpsk.HelpContext = -1;
			_qpsk.KeyState = SoftKeyStates.Normal;
			_qpsk.LabelText1 = "QPSK";
			_qpsk.Name = "_qpsk";
			_qpsk.Position = 1;
			_qpsk.UserEnabled = true;
			_qpsk.Visible = true;
			
			// _8psk
			_8psk.ButtonData = StateFactoryTdscdmaModeSetup.EnumModFormat.M8PSK;
			_8psk.ButtonStyle = ImmediateActionStyle.NA;
			_8psk.BranchContext = SoftPanelInfo.ReturnToPrevious;
			_8psk.Enabled = true;
			_8psk.HelpContext = -1;
			_8psk.KeyState = SoftKeyStates.Normal;
			_8psk.LabelText1 = "8PSK";
			_8psk.Name = "_8psk";
			_8psk.Position = 2;
			_8psk.UserEnabled = true;
			_8psk.Visible = true;
			
			// _16qam
			_16qam.ButtonData = StateFactoryTdscdmaModeSetup.EnumModFormat.M16QAM;
			_16qam.ButtonStyle = ImmediateActionStyle.NA;
			_16qam.BranchContext = SoftPanelInfo.ReturnToPrevious;
			_16qam.Enabled = true;
			_16qam.HelpContext = -1;
			_16qam.KeyState = SoftKeyStates.Normal;
			_16qam.LabelText1 = "16QAM";
			_16qam.Name = "_16qam";
			_16qam.Position = 3;
			_16qam.UserEnabled = true;
			_16qam.Visible = true;
			
			// _64qam
			_64qam.ButtonData = StateFactoryTdscdmaModeSetup.EnumModFormat.M64QAM;
			_64qam.ButtonStyle = ImmediateActionStyle.NA;
			_64qam.BranchContext = SoftPanelInfo.ReturnToPrevious;
			_64qam.Enabled = true;
			_64qam.HelpContext = -1;
			_64qam.KeyState = SoftKeyStates.Normal;
			_64qam.LabelText1 = "64QAM";
			_64qam.Name = "_64qam";
			_64qam.Position = 4;
			_64qam.UserEnabled = true;
			_64qam.Visible = true;
			
			// Add soft keys to the collection
			Add(_auto);
			Add(_qpsk);
			Add(_8psk);
			Add(_16qam);
			Add(_64qam);
			
			// Panel info properties
			this.Name = "ModFormatPanel";
            this.Title = "Mod Format";
            this.HelpContext = -1;

            // Add support for the mod format one of N list
			OneOfNInfoList oneOfList = new OneOfNInfoList(new IOneOfNSelectionInfo[]{_auto, _qpsk, _8psk, _16qam, _64qam });
			// Uses the indexer rather than SafeGet; if the value is not an IEnumParameter the cast
			// gives null, and the list is still added below, but without a BindParameter.
			Keysight.SA.Data.IEnumParameter modFormat = this._dataDictionary["Mod Format"] as Keysight.SA.Data.IEnumParameter;
            
            if (modFormat != null)
                oneOfList.BindParameter = modFormat;
            
            // The list is registered on the panel whether or not it was bound.
            this.OneOfNInfoListCollection.Add(oneOfList);
        }
        #endregion
    }
}
