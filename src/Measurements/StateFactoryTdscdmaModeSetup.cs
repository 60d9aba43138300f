/*
 * Builds the TD-SCDMA mode's parameters in the data dictionary and keeps the four single channel
 * values in step with the per-channel arrays. CreateState adds every entry first and then links
 * the channel entries, which LinkChannelConfiguration reads back by key. Once linked, a change of
 * Spread Code Length or Code Channel copies the selected slot into Mod Format, Code Channel
 * Status, Midamble Shift and Phase Shift. An edit of any of those four is written to the selected
 * slot, or with Select All Code Channels on, to every channel of the length. The m_loadingSlot
 * flag keeps a load from being written straight back into the arrays.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Common;
using Keysight.Ccl.Api.UI.Scpi;
using Keysight.SA.Data;

namespace Agilent.SA.Measurements
{
    /// <summary>
    /// Creates the TD-SCDMA mode setup parameters: demodulation, time slots, channel
    /// configuration and the advanced settings. Per-channel settings are kept in 80-slot
    /// arrays: 16 slots per spread code length, rows SF1, SF2, SF4, SF8, SF16 = 0 … 4.
    /// </summary>
    public class StateFactoryTdscdmaModeSetup : StateFactoryBase
    {
        public enum EnumModFormat { AUTO = 0, QPSK = 1, M8PSK = 2, M16QAM = 3, M64QAM = 4 }
        /// <summary>
        /// Values follow declaration order, so only TS0 matches its slot number: TS1 is 3 and TS6
        /// is 8.
        /// </summary>
        public enum EnumAnalysisTimeSlot { TS0, _DwPTS, UpPTS, TS1, TS2, TS3, TS4, TS5, TS6 }
        public enum EnumSyncType { UplinkPilot, Midamble, FrameTrigger }
        public enum EnumSlotFreqRef { UplinkPilot, Midamble }
        public enum EnumTimingRef { DwPts, UpPts, Trigger }
        public enum EnumEvmResultIqOffset { Std, Exclude }
        public enum EnumSpectrum { Normal, Invert }

        /// <summary>
        /// This is 80 slots, five rows of 16; MaxCodeLength may be declared below because constants
        /// are resolved at compile time.
        /// </summary>
        public const int ChannelSlots = 5 * MaxCodeLength;
        public const int MaxCodeLength = 16;

        private readonly string m_scpiPrefix;

        private IIntParameter m_spreadCodeLength;
        private IIntParameter m_codeChannel;
        private IBooleanParameter m_allCodeChannels;
        private IEnumParameter m_modFormat;
        private IBooleanParameter m_codeChannelStatus;
        private IIntParameter m_midambleShift;
        private IDoubleParameter m_phaseShift;
        private IEnumParameterArray m_modFormatArray;
        private IBooleanParameterArray m_codeChannelStatusArray;
        private IIntParameterArray m_midambleShiftArray;
        private IDoubleParameterArray m_phaseShiftArray;
        /// <summary>
        /// Set only while LoadSelectedSlot runs, so the ValueChanged handlers of the single values
        /// leave the arrays untouched while a slot is being copied out.
        /// </summary>
        private bool m_loadingSlot;

        public StateFactoryTdscdmaModeSetup(IDataDictionary data, string scpiPrefix) : base(data)
        {
            m_scpiPrefix = scpiPrefix;
        }

        public override void CreateState(ScpiExtender scpi)
        {
            // Demodulation
            AddBoolean("HSDPA/8PSK", false);
            AddEnum("Analysis TimeSlot", EnumAnalysisTimeSlot.TS0);
            AddInt("Scramble Code", 0, 127, 0);
            AddInt("Uplink Pilot", 0, 255, 0);
            AddInt("Uplink Switch Point", 1, 6, 3);
            AddEnum("Sync Type", EnumSyncType.UplinkPilot);
            AddEnum("Slot Freq Ref", EnumSlotFreqRef.Midamble);
            AddEnum("Timing Ref", EnumTimingRef.DwPts);
            AddBoolean("Code Channel Detection", true);
            AddBoolean("Modulation Scheme", true);
            AddBoolean("Multi-Carrier Demod", false);
            // Adds seven entries, TS 0 to TS 6, each ranging from 1 to 16 with 16 as the default.
            for (int slot = 0; slot <= 6; slot++)
                AddInt("TS " + slot, 1, 16, 16);

            // Channel configuration: the single values of the selected channel, and every channel
            AddInt("Spread Code Length", 1, MaxCodeLength, MaxCodeLength);
            // The limit of 15 suits the default length of 16; linking and each later length change
            // reset it to the current length minus one.
            AddInt("Code Channel", 0, MaxCodeLength - 1, 0);
            AddBoolean("Select All Code Channels", false);
            AddEnum("Mod Format", EnumModFormat.QPSK);
            AddBoolean("Code Channel Status", false);
            AddInt("Midamble Shift", 1, 16, 1);
            AddBoolean("Phase Shift Detection", true);
            AddDouble("Phase Shift", 0.0, 360.0, 0.0);
            // The four arrays go through Add directly rather than the typed helpers, so no
            // SaveRecallType is set on them here; their defaults match those of the single values.
            Add("Mod Format Array", new EnumParameterArray<EnumModFormat>("Mod Format Array", ChannelSlots, EnumModFormat.QPSK));
            Add("Code Channel Status Array", new BooleanParameterArray("Code Channel Status Array", ChannelSlots, false));
            Add("Midamble Shift Array", new IntParameterArray("Midamble Shift Array", ChannelSlots, 1, 16, 1));
            Add("Phase Shift Array", new DoubleParameterArray("Phase Shift Array", ChannelSlots, 0.0, 360.0, 0.0));
            AddInt("Current Channel Configuration Page", 0, 1, 0);

            // Advanced
            AddDouble("Filter Alpha", 0.01, 1.0, 0.22);
            AddDouble("Active Slot Th", -100.0, 0.0, -20.0);
            AddDouble("Active Ch Th", -100.0, 0.0, -20.0);
            AddBoolean("Active Ch Th State", true);
            AddBoolean("Normalize", true);
            AddEnum("EVM Result IQ Offset", EnumEvmResultIqOffset.Std);
            AddEnum("Spectrum", EnumSpectrum.Normal);
            AddBoolean("CompensateIQImb", false);
            AddBoolean("CompensateIQImbFreq", false);
            AddBoolean("RRC Filter", true);
            AddEnum("MEqualizer Mode", MEqualizerMode.Off);
            // The fixed reference channel soft-key menu looks this parameter up by this same key.
            AddEnum("Fixed Reference Channel", TdscdmaFixedReferenceChannel.Off);

            // Must follow every Add above, because linking reads the channel entries back from the
            // dictionary by key and casts them.
            LinkChannelConfiguration();
        }

        /// <summary>The slot of a channel in the per-channel arrays: the row of the spread code
        /// length (1, 2, 4, 8, 16 = rows 0 … 4) times MaxCodeLength, plus the channel.</summary>
        private static int ChannelSlot(int spreadCodeLength, int codeChannel)
        {
            // Finds the smallest row whose power of two reaches the length. For length 8, the
            // values 1, 2 and 4 are below 8, so row is 3 and channel 5 gives slot 3 × 16 + 5 = 53.
            // Length 16 with channel 15 gives 79, the last slot. A length that is not a power of
            // two lands in the row of the next larger one, so 12 goes to row 4.
            int row = 0;
            while ((1 << row) < spreadCodeLength)
                row++;
            return row * MaxCodeLength + codeChannel;
        }

        /// <summary>The single channel values show and edit the slot that "Spread Code Length" and
        /// "Code Channel" select.</summary>
        private void LinkChannelConfiguration()
        {
            m_spreadCodeLength = (IIntParameter)DataDictionary["Spread Code Length"];
            m_codeChannel = (IIntParameter)DataDictionary["Code Channel"];
            m_allCodeChannels = (IBooleanParameter)DataDictionary["Select All Code Channels"];
            m_modFormat = (IEnumParameter)DataDictionary["Mod Format"];
            m_codeChannelStatus = (IBooleanParameter)DataDictionary["Code Channel Status"];
            m_midambleShift = (IIntParameter)DataDictionary["Midamble Shift"];
            m_phaseShift = (IDoubleParameter)DataDictionary["Phase Shift"];
            m_modFormatArray = (IEnumParameterArray)DataDictionary["Mod Format Array"];
            m_codeChannelStatusArray = (IBooleanParameterArray)DataDictionary["Code Channel Status Array"];
            m_midambleShiftArray = (IIntParameterArray)DataDictionary["Midamble Shift Array"];
            m_phaseShiftArray = (IDoubleParameterArray)DataDictionary["Phase Shift Array"];

            // Handlers are attached before the first load below; the single-value handler still
            // ignores that load because m_loadingSlot is set during it.
            m_spreadCodeLength.ValueChanged += OnSpreadCodeLengthChanged;
            m_codeChannel.ValueChanged += OnCodeChannelChanged;
            m_modFormat.ValueChanged += OnChannelValueChanged;
            m_codeChannelStatus.ValueChanged += OnChannelValueChanged;
            m_midambleShift.ValueChanged += OnChannelValueChanged;
            m_phaseShift.ValueChanged += OnChannelValueChanged;
            m_codeChannel.MaxValue = m_spreadCodeLength.Value - 1;
            // With the defaults, length 16 and channel 0, this loads slot 64.
            LoadSelectedSlot();
        }

        /// <summary>Spread code lengths are powers of two; any other value goes down to the next one.
        /// The code channel stays below the length, and the selected slot is loaded.</summary>
        private void OnSpreadCodeLengthChanged(object sender, System.EventArgs e)
        {
            // Rounds down to a power of two. For 12, valid doubles through 1, 2, 4 and 8 and stops
            // because 16 exceeds 12, so the value becomes 8; 16 stays 16.
            int valid = 1;
            while (valid * 2 <= m_spreadCodeLength.Value)
                valid *= 2;
            // When the value had to be snapped, the handler writes the power of two and returns.
            // The channel limit and slot load below therefore run only when the handler sees a
            // value that is already a power of two.
            if (valid != m_spreadCodeLength.Value)
            {
                m_spreadCodeLength.Value = valid;
                return;
            }
            // Shrinking the length pulls the channel down to the new highest channel, not to 0:
            // channel 12 at length 16 becomes 3 at length 4.
            m_codeChannel.MaxValue = valid - 1;
            if (m_codeChannel.Value > valid - 1)
                m_codeChannel.Value = valid - 1;
            LoadSelectedSlot();
        }

        private void OnCodeChannelChanged(object sender, System.EventArgs e)
        {
            LoadSelectedSlot();
        }

        private void LoadSelectedSlot()
        {
            int slot = ChannelSlot(m_spreadCodeLength.Value, m_codeChannel.Value);
            m_loadingSlot = true;
            // The finally clears the flag even if a setter throws; a flag left set would make
            // OnChannelValueChanged ignore every later edit.
            try
            {
                m_modFormat.Value = m_modFormatArray[slot].Value;
                m_codeChannelStatus.Value = m_codeChannelStatusArray[slot].Value;
                m_midambleShift.Value = m_midambleShiftArray[slot].Value;
                m_phaseShift.Value = m_phaseShiftArray[slot].Value;
            }
            finally
            {
                m_loadingSlot = false;
            }
        }

        /// <summary>A changed single value is stored in the selected slot, or with "Select All Code
        /// Channels" on in every channel of the selected length.</summary>
        private void OnChannelValueChanged(object sender, System.EventArgs e)
        {
            if (m_loadingSlot)
                return;
            // With Select All Code Channels on, the range covers channels 0 to length minus one of
            // the current row, so at length 4 slots 32 to 35 are written.
            int first = m_allCodeChannels.Value ? 0 : m_codeChannel.Value;
            int last = m_allCodeChannels.Value ? m_spreadCodeLength.Value - 1 : m_codeChannel.Value;
            for (int channel = first; channel <= last; channel++)
            {
                int slot = ChannelSlot(m_spreadCodeLength.Value, channel);
                // Only the edited parameter's array is written, and the other three arrays keep
                // their values. Any sender other than the first three is taken as Phase Shift, the
                // only other parameter this handler is attached to.
                if (sender == m_modFormat)
                    m_modFormatArray[slot].Value = m_modFormat.Value;
                else if (sender == m_codeChannelStatus)
                    m_codeChannelStatusArray[slot].Value = m_codeChannelStatus.Value;
                else if (sender == m_midambleShift)
                    m_midambleShiftArray[slot].Value = m_midambleShift.Value;
                else
                    m_phaseShiftArray[slot].Value = m_phaseShift.Value;
            }
        }

        private void Add(string key, object parameter)
        {
            DataDictionary.Add(key, parameter);
        }

        private void AddBoolean(string key, bool defaultValue)
        {
            Add(key, new BooleanParameter { Key = key, DefaultValue = defaultValue, Value = defaultValue, SaveRecallType = SaveRecallType.InstrumentState });
        }

        private void AddInt(string key, int min, int max, int defaultValue)
        {
            Add(key, new IntParameter(min, max, defaultValue) { Key = key, SaveRecallType = SaveRecallType.InstrumentState });
        }

        private void AddDouble(string key, double min, double max, double defaultValue)
        {
            Add(key, new DoubleParameter(min, max, defaultValue) { Key = key, SaveRecallType = SaveRecallType.InstrumentState });
        }

        private void AddEnum<T>(string key, T defaultValue) where T : struct, System.Enum
        {
            Add(key, new EnumParameter<T>(true, defaultValue) { Key = key, SaveRecallType = SaveRecallType.InstrumentState });
        }
    }
}
