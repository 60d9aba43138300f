/*
 * Builds the "Timing Ref" soft-key panel with three mutually exclusive keys: DwPTS, UpPTS and
 * Trigger. Each key carries one timing-reference enum value as its button data. The constructor
 * first creates and configures the keys and adds them to the panel. It then groups the same three
 * key objects into one one-of-N list bound to the data dictionary's "Timing Ref" parameter. That
 * order matters because the grouping reads the key fields, which stay null until
 * InitializePanelInfo has run.
 */
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Agilent.SA.Measurements;

namespace Agilent.SA.Measurements 
{
    internal class TimingRefPanelInfo : SoftPanelInfo 
    {
        private IOneOfNSelectionSoftKeyInfo _dwPts;
        private IOneOfNSelectionSoftKeyInfo _trigger;
        private IOneOfNSelectionSoftKeyInfo _upPts;

        public TimingRefPanelInfo(IDataDictionary dic, object[] args) : base(dic, args)
        {
            InitializePanelInfo();

            CreateSelections();
        }
       
        private void InitializePanelInfo() 
        {
            _dwPts = SoftKeyInfoFactory.CreateInstance(this._dwPts);
            _trigger = SoftKeyInfoFactory.CreateInstance(this._trigger);
            _upPts = SoftKeyInfoFactory.CreateInstance(this._upPts);

            // ButtonData holds the enum value this key represents. Positions 0, 1 and 2 put DwPTS,
            // UpPTS and Trigger in that order, matching the order the keys are added to the panel
            // and listed in the selection group.
            this._dwPts.ButtonData = StateFactoryTdscdmaModeSetup.EnumTimingRef.DwPts;
            this._dwPts.ButtonStyle = ImmediateActionStyle.Normal;
            this._dwPts.BranchContext = SoftPanelInfo.ReturnToPrevious;
            this._dwPts.Enabled = true;
            this._dwPts.HelpContext = -1;
            this._dwPts.KeyState = SoftKeyStates.None;
            this._dwPts.LabelText1 = "DwPTS";
            this._dwPts.Name = "_dwPts";
            this._dwPts.Position = 0;
            this._dwPts.UserEnabled = true;
            this._dwPts.Visible = true;
           
            this._upPts.ButtonData = StateFactoryTdscdmaModeSetup.EnumTimingRef.UpPts;
            this._upPts.ButtonStyle = ImmediateActionStyle.Normal;
            this._upPts.BranchContext = SoftPanelInfo.ReturnToPrevious;
            this._upPts.Enabled = true;
            this._upPts.HelpContext = -1;
            this._upPts.KeyState = SoftKeyStates.None;
            this._upPts.LabelText1 = "UpPTS";
            this._upPts.Name = "_upPts";
            this._upPts.Position = 1;
            this._upPts.UserEnabled = true;
            this._upPts.Visible = true;
           
            this._trigger.ButtonData = StateFactoryTdscdmaModeSetup.EnumTimingRef.Trigger;
            this._trigger.ButtonStyle = ImmediateActionStyle.Normal;
            this._trigger.BranchContext = SoftPanelInfo.ReturnToPrevious;
            this._trigger.Enabled = true;
            this._trigger.HelpContext = -1;
            this._trigger.KeyState = SoftKeyStates.None;
            this._trigger.LabelText1 = "Trigger";
            this._trigger.Name = "_trigger";
            this._trigger.Position = 2;
            this._trigger.UserEnabled = true;
            this._trigger.Visible = true;
           
            base.Add(this._dwPts);
            base.Add(this._upPts);
            base.Add(this._trigger);

            base.Name = "TimingRefPanel";
            base.Title = "Timing Ref";
            base.HelpContext = 27060;
        }
        private void CreateSelections()
        {
            // The list reuses the key objects already added to the panel instead of creating new
            // ones, and keeps the same DwPTS, UpPTS, Trigger order.
            OneOfNInfoList Selections = new OneOfNInfoList(new IOneOfNSelectionInfo[]{_dwPts,_upPts,_trigger});

            // If the entry is not an IEnumParameter, the cast yields null. The list is then still
            // added to the panel, only without a bound parameter.
            IEnumParameter p = _dataDictionary["Timing Ref"] as IEnumParameter;
            if (p != null)
            {
                Selections.BindParameter = p;
            }
            base.OneOfNInfoListCollection.Add(Selections);
        }
    }
}
