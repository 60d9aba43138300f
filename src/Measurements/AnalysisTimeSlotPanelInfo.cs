/*
 * Builds a one-of-N selection panel for choosing the analysis timeslot. It offers TS0, DwPTS,
 * UpPTS and TS1 to TS6, in that order. Each key carries one EnumAnalysisTimeSlot value and returns
 * to the previous panel when pressed. All nine keys are grouped in a OneOfNInfoList bound to the
 * "Analysis TimeSlot" enum parameter, so that parameter's value decides which key is selected.
 */
using Agilent.SA.Application;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;

using Agilent.SA.Measurements.Common;
using Agilent.SA.Measurements.DemodMeasUtil;

namespace Agilent.SA.Measurements
{
	/// <summary>
	/// Used to display the Timeslot Analyze Soft Panel
	/// </summary>
	internal class AnalysisTimeSlotPanelInfo : SoftPanelInfo
	{
		/// <summary>
		/// One selection key per timeslot choice; each is created and configured only by the
		/// two-argument constructor.
		/// </summary>
		private IOneOfNSelectionSoftKeyInfo _ts0;
        private IOneOfNSelectionSoftKeyInfo _dw;
        private IOneOfNSelectionSoftKeyInfo _up;
		private IOneOfNSelectionSoftKeyInfo _ts1;
		private IOneOfNSelectionSoftKeyInfo _ts2;
		private IOneOfNSelectionSoftKeyInfo _ts3;
		private IOneOfNSelectionSoftKeyInfo _ts4;
		private IOneOfNSelectionSoftKeyInfo _ts5;
        private IOneOfNSelectionSoftKeyInfo _ts6;

		/// <summary>
		/// This overload creates no keys and adds nothing to the panel; it leaves no title, name,
		/// one-of-N list or help context set.
		/// </summary>
		public AnalysisTimeSlotPanelInfo(IDataDictionary dict)
			: base(dict, null)
		{
		}

		public AnalysisTimeSlotPanelInfo(IDataDictionary dict, object[] constructorArgs)
			: base(dict, constructorArgs)
		{
			// Create our keys
			_ts0 = SoftKeyInfoFactory.CreateInstance(_ts0);
			_ts1 = SoftKeyInfoFactory.CreateInstance(_ts1);
			_ts2 = SoftKeyInfoFactory.CreateInstance(_ts2);
			_ts3 = SoftKeyInfoFactory.CreateInstance(_ts3);
			_ts4 = SoftKeyInfoFactory.CreateInstance(_ts4);
			_ts5 = SoftKeyInfoFactory.CreateInstance(_ts5);
            _ts6 = SoftKeyInfoFactory.CreateInstance(_ts6);
		    _dw = SoftKeyInfoFactory.CreateInstance(_dw);
		    _up = SoftKeyInfoFactory.CreateInstance(_up);

			// ImmediateAction spec
			_ts0.LabelText1 = "TS0";
			_ts0.Name = _ts0.ToString();
			// ReturnToPrevious makes pressing the key branch back out of this panel once the
			// choice is made.
			_ts0.BranchContext = ReturnToPrevious;
			// ButtonData is the enum value this key stands for within the one-of-N list bound
			// below.
			_ts0.ButtonData = StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot.TS0;

			_ts1.LabelText1 = "TS1";
			_ts1.Name = _ts0.ToString();
			_ts1.BranchContext = ReturnToPrevious;
			_ts1.ButtonData = StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot.TS1;

			_ts2.LabelText1 = "TS2";
			_ts2.Name = _ts0.ToString();
			_ts2.BranchContext = ReturnToPrevious;
			_ts2.ButtonData = StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot.TS2;

			_ts3.LabelText1 = "TS3";
			_ts3.Name = _ts0.ToString();
			_ts3.BranchContext = ReturnToPrevious;
			_ts3.ButtonData = StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot.TS3;

            _ts4.LabelText1 = "TS4";
            _ts4.Name = _ts0.ToString();
            _ts4.BranchContext = ReturnToPrevious;
            _ts4.ButtonData = StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot.TS4;

            _ts5.LabelText1 = "TS5";
            _ts5.Name = _ts0.ToString();
            _ts5.BranchContext = ReturnToPrevious;
            _ts5.ButtonData = StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot.TS5;

            _ts6.LabelText1 = "TS6";
            _ts6.Name = _ts0.ToString();
            _ts6.BranchContext = ReturnToPrevious;
            _ts6.ButtonData = StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot.TS6;

            _dw.LabelText1 = "DwPts";
            _dw.Name = _dw.ToString();
            _dw.BranchContext = ReturnToPrevious;
            _dw.ButtonData = StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot._DwPTS;

            _up.LabelText1 = "UpPts";
            _up.Name = _ts0.ToString();
            _up.BranchContext = ReturnToPrevious;
            _up.ButtonData = StateFactoryTdscdmaModeSetup.EnumAnalysisTimeSlot.UpPTS;

			// Keys are added in the same order as the one-of-N array below: TS0, DwPTS, UpPTS,
			// then TS1 to TS6.
			Add(_ts0);
            Add(_dw);
            Add(_up);
			Add(_ts1);
			Add(_ts2);
			Add(_ts3);
			Add(_ts4);
			Add(_ts5);
			Add(_ts6);

			Title = "Analysis Timeslot";
			// Name copies Title, so both are "Analysis Timeslot".
			Name = Title;

			// OneOfN spec
			OneOfNInfoList list = new OneOfNInfoList(
				new IOneOfNSelectionInfo[] 
					{
						_ts0,
                        _dw,
                        _up,
						_ts1,
						_ts2,
						_ts3,
						_ts4,
						_ts5,
						_ts6
					});
			// Binding the list to "Analysis TimeSlot" ties the nine keys' ButtonData values to
			// that enum parameter.
			list.BindParameter = _dataDictionary.SafeGet<IEnumParameter>("Analysis TimeSlot");
			OneOfNInfoListCollection.Add(list);

			HelpContext = 27034;
		}
	}
}
