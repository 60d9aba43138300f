/*
 * Builds a soft-key menu of four one-of-N keys, Off and FRC1 to FRC3, and binds it to the mode's
 * "Fixed Reference Channel" enum parameter. The constructor first creates and adds the keys, then
 * takes an optional help context from its arguments, and last builds the selection list, which
 * needs the keys to exist.
 */
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;

namespace Agilent.SA.Measurements
{
    /// <summary>The E-DCH fixed reference channels that the demodulation can assume.</summary>
    public enum TdscdmaFixedReferenceChannel { Off, FRC1, FRC2, FRC3 }

    /// <summary>
    /// Soft-key menu for choosing the E-DCH fixed reference channel; each key maps to one
    /// TdscdmaFixedReferenceChannel value and selecting it returns to the calling menu.
    /// </summary>
    internal class TdscdmaFixedReferenceChannelPanelInfo : SoftPanelInfo
    {
        private IOneOfNSelectionSoftKeyInfo _off;
        private IOneOfNSelectionSoftKeyInfo _frc1;
        private IOneOfNSelectionSoftKeyInfo _frc2;
        private IOneOfNSelectionSoftKeyInfo _frc3;

        public TdscdmaFixedReferenceChannelPanelInfo(IDataDictionary dic, object[] args) : base(dic, args)
        {
            InitializePanelInfo();

            // The branching key hands over its help context as the only argument.
            if (args != null && args.Length == 1 && args[0] is int)
            {
                // This replaces only the panel's help context; every key keeps the -1 that
                // InitializeKey sets.
                base.HelpContext = (int)args[0];
            }

            CreateSelections();
        }

        private void InitializePanelInfo()
        {
            _off = SoftKeyInfoFactory.CreateInstance(this._off);
            _frc1 = SoftKeyInfoFactory.CreateInstance(this._frc1);
            _frc2 = SoftKeyInfoFactory.CreateInstance(this._frc2);
            _frc3 = SoftKeyInfoFactory.CreateInstance(this._frc3);

            // Positions 0 to 3 follow the enum order and the order of the selection list; each
            // name repeats its field's name.
            InitializeKey(_off, TdscdmaFixedReferenceChannel.Off, "Off", "_off", 0);
            InitializeKey(_frc1, TdscdmaFixedReferenceChannel.FRC1, "FRC1", "_frc1", 1);
            InitializeKey(_frc2, TdscdmaFixedReferenceChannel.FRC2, "FRC2", "_frc2", 2);
            InitializeKey(_frc3, TdscdmaFixedReferenceChannel.FRC3, "FRC3", "_frc3", 3);

            base.Add(this._off);
            base.Add(this._frc1);
            base.Add(this._frc2);
            base.Add(this._frc3);

            base.Name = "FixedReferenceChannelPanel";
            base.Title = "E-DCH Fixed Ref Channel";
        }

        private static void InitializeKey(IOneOfNSelectionSoftKeyInfo key, TdscdmaFixedReferenceChannel channel, string label, string name, int position)
        {
            key.ButtonData = channel;
            key.ButtonStyle = ImmediateActionStyle.Normal;
            key.BranchContext = SoftPanelInfo.ReturnToPrevious;
            key.Enabled = true;
            key.HelpContext = -1;
            key.KeyState = SoftKeyStates.None;
            key.LabelText1 = label;
            key.Name = name;
            key.Position = position;
            key.UserEnabled = true;
            key.Visible = true;
        }

        private void CreateSelections()
        {
            OneOfNInfoList selections = new OneOfNInfoList(new IOneOfNSelectionInfo[] { _off, _frc1, _frc2, _frc3 });

            IEnumParameter p = _dataDictionary["Fixed Reference Channel"] as IEnumParameter;
            // The lookup uses as, so if the key is missing or holds another type, the list is
            // still added, only unbound. StateFactoryTdscdmaModeSetup.CreateState adds this key.
            if (p != null)
            {
                selections.BindParameter = p;
            }
            base.OneOfNInfoListCollection.Add(selections);
        }
    }
}
