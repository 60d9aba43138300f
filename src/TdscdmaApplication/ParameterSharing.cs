/*
 * Registers the TD-SCDMA application's shared instrument settings. AddCommonParams fills a
 * caller-supplied Hashtable with entries keyed by a parameter name, each holding a SharingInfo
 * built from a SCPI command path. It then passes the filled table, with the application, to
 * StateSharing.Configure. The constructor only stores the table and the application, so nothing is
 * registered until AddCommonParams runs. Some entries choose their command from IoUtils hardware
 * flags at call time. Helper classes for backplane, internal, stepped-bucket and gate settings
 * write into the same table between the direct Add calls.
 */
using System;
using System.Collections;
using System.IO;

using Keysight.SA.Data;

using Agilent.SA.Measurements;
using Agilent.SA.Utils;

using Agilent.SA.Application;

namespace Agilent.SA.TdscdmaApplication
{
    public class ParameterSharing
    {
        /// <summary>
        /// Table owned by the caller and filled in place. Hashtable.Add throws ArgumentException on
        /// an existing key, so the table must not already hold any name added here, and
        /// AddCommonParams can run only once per table.
        /// </summary>
        private Hashtable m_sharingTable;
        /// <summary>
        /// Kept only to hand to StateSharing.Configure at the end of AddCommonParams.
        /// </summary>
        private TdscdmaApplication m_application;

        public ParameterSharing(IApplication theApp, Hashtable sharingTable)
        {
            // The cast throws InvalidCastException for a non-null theApp that is not a
            // TdscdmaApplication, so a wrong application type fails at construction rather than
            // later.
            m_application = (TdscdmaApplication)theApp;
            m_sharingTable = sharingTable;
        }
        /// <summary>
        /// Every entry goes in through Hashtable.Add, so a name repeated here or in the helper
        /// classes stops the method with ArgumentException. That leaves the table partly filled and
        /// StateSharing.Configure never called.
        /// </summary>
        public void AddCommonParams()
        {
            // Center Frequency SharingInfo
            m_sharingTable.Add("Center Frequency",
                 new SharingInfo("[:SENSe]:FREQuency:CENTer"));

            // Most entries use the one-argument SharingInfo constructor with a literal SCPI path,
            // where bracketed nodes such as [:SENSe] are optional parts of the command under SCPI
            // syntax.
            m_sharingTable.Add("Center Frequency Step",
                new SharingInfo("[:SENSe]:FREQuency:CENTer:STEP[:INCRement]"));

            m_sharingTable.Add("Center Frequency Step State",
                new SharingInfo("[:SENSe]:FREQuency:CENTer:STEP:AUTO"));

            m_sharingTable.Add("Video Trigger Level",
                new SharingInfo(":TRIGger[:SEQuence]:VIDeo:LEVel"));

            m_sharingTable.Add("Video Trigger Slope",
                new SharingInfo(":TRIGger[:SEQuence]:VIDeo:SLOPe"));

            m_sharingTable.Add("Video Trigger Delay",
                new SharingInfo(":TRIGger[:SEQuence]:VIDeo:DELay"));

            m_sharingTable.Add("Video Trigger Delay State",
                new SharingInfo(":TRIGger[:SEQuence]:VIDeo:DELay:STATe"));

            m_sharingTable.Add("Line Trigger Slope",
                new SharingInfo(":TRIGger[:SEQuence]:LINE:SLOPe"));

            m_sharingTable.Add("Line Trigger Delay",
                new SharingInfo(":TRIGger[:SEQuence]:LINE:DELay"));

            m_sharingTable.Add("Line Trigger Delay State",
                new SharingInfo(":TRIGger[:SEQuence]:LINE:DELay:STATe"));

            // From here the external-trigger and protocol-event entries take their command paths
            // from ScpiStrings constants instead of literals.
            m_sharingTable.Add("External Array Trigger Level",
                new SharingInfo(ScpiStrings.TrigSeqExtLev));

            m_sharingTable.Add("External Array Trigger Slope",
                new SharingInfo(ScpiStrings.TrigSeqExtSlop));

            m_sharingTable.Add("External Array Trigger Delay",
                new SharingInfo(ScpiStrings.TrigSeqExtDel));

            m_sharingTable.Add("External Array Trigger Delay State",
                new SharingInfo(ScpiStrings.TrigSeqExtDelStat));

            m_sharingTable.Add("External Array Trigger Zero Span Delay Comp",
                new SharingInfo(ScpiStrings.TrigSeqExtDelComp));

            // protocol event
            m_sharingTable.Add("Protocol Event Delay",
                new SharingInfo(ScpiStrings.TrigSeqProtEvtDel));

            m_sharingTable.Add("Protocol Event Delay State",
                new SharingInfo(ScpiStrings.TrigSeqProtEvtDelStat));

            // protocol channel detection event
            m_sharingTable.Add("Protocol ChanDetection Event Delay",
                new SharingInfo(ScpiStrings.TrigSeqProtChDetDel));

            m_sharingTable.Add("Protocol ChanDetection Event Delay State",
                new SharingInfo(ScpiStrings.TrigSeqProtChDetDelStat));

            // protocol frame event
            m_sharingTable.Add("Protocol FrameAligned Event Delay",
                new SharingInfo(ScpiStrings.TrigSeqProtFrameDel));

            m_sharingTable.Add("Protocol FrameAligned Event Delay State",
                new SharingInfo(ScpiStrings.TrigSeqProtFrameDelStat));

            // RF burst Trigger

            m_sharingTable.Add("RFBurst Trigger Level Abs",
                new SharingInfo(":TRIGger[:SEQuence]:RFBurst:LEVel:ABSolute"));

            // The RF burst trigger level is split into three entries: an absolute value, a level
            // type and a relative value, each registered separately.
            m_sharingTable.Add("RFBurst Trigger Level Type",
                new SharingInfo(":TRIGger[:SEQuence]:RFBurst:LEVel:TYPE"));

            m_sharingTable.Add("RFBurst Trigger Level Rel",
                new SharingInfo(":TRIGger[:SEQuence]:RFBurst:LEVel:RELative"));

            m_sharingTable.Add("RFBurst Trigger Slope",
                new SharingInfo(":TRIGger[:SEQuence]:RFBurst:SLOPe"));

            m_sharingTable.Add("RFBurst Trigger Delay",
                new SharingInfo(":TRIGger[:SEQuence]:RFBurst:DELay"));

            m_sharingTable.Add("RFBurst Trigger Delay State",
               new SharingInfo(":TRIGger[:SEQuence]:RFBurst:DELay:STATe"));

            m_sharingTable.Add("RFBurst Trigger Zero Span Delay Comp",
               new SharingInfo(":TRIGger[:SEQuence]:RFBurst:DELay:COMPensation"));

            m_sharingTable.Add("RFBurst Trigger Freq Selectivity",
               new SharingInfo(":TRIGger[:SEQuence]:RFBurst:FSELectivity[:STATe]"));

            // Periodic timer and gate control
            m_sharingTable.Add("Periodic Timer Period",
                new SharingInfo(":TRIGger[:SEQuence]:FRAMe:PERiod"));

            // This is the only entry in the method that passes the extra false and true arguments
            // to SharingInfo; the MUI counterpart just below uses the one-argument form with the
            // FRAMe:OFFSet path.
            m_sharingTable.Add("Periodic Timer Offset RUI",
                new SharingInfo(":TRIGger[:SEQuence]:FRAMe:ADJust", false, true));  // CC UNIQUE

            m_sharingTable.Add("Periodic Timer Offset MUI",
                new SharingInfo(":TRIGger[:SEQuence]:FRAMe:OFFSet"));

            m_sharingTable.Add("Periodic Timer Reset Offset Display",
                new SharingInfo(":TRIGger[:SEQuence]:FRAMe:OFFSet:DISPlay:RESet"));

            m_sharingTable.Add("Periodic Timer Sync Source",
                new SharingInfo(":TRIGger[:SEQuence]:FRAMe:SYNC"));

            m_sharingTable.Add("Periodic Timer Trigger Delay",
                new SharingInfo(":TRIGger[:SEQuence]:FRAMe:DELay"));

            m_sharingTable.Add("Periodic Timer Trigger Delay State",
                new SharingInfo(":TRIGger[:SEQuence]:FRAMe:DELay:STATe"));

            // Automatic trigger control
            m_sharingTable.Add("Automatic Trigger Time",
                new SharingInfo("TRIGger[:SEQuence]:ATRigger[:TIME]"));

            m_sharingTable.Add("Automatic Trigger Time State",
                new SharingInfo(":TRIGger[:SEQuence]:ATRigger:STATe"));

            m_sharingTable.Add("Trigger Holdoff",
                new SharingInfo("TRIGger[:SEQuence]:HOLDoff"));

            m_sharingTable.Add("Trigger Holdoff State",
                new SharingInfo(":TRIGger[:SEQuence]:HOLDoff:STATe"));

            m_sharingTable.Add("GateFrameSyncHoldoff",
                new SharingInfo("TRIGger[:SEQuence]:FRAMe:SYNC:HOLDoff"));

            m_sharingTable.Add("Trigger Holdoff Type",
                new SharingInfo(ScpiStrings.TrigSeqHoldType));

            m_sharingTable.Add("GateFrameSyncHoldoffState",
                new SharingInfo("TRIGger[:SEQuence]:FRAMe:SYNC:HOLDoff:STATe"));

            // The bandwidth entries come in pairs, a PATH value and its AUTO switch, first for the
            // RF burst trigger and then for the periodic timer's FRAMe trigger.
            m_sharingTable.Add("RFBurst Trigger Bandwidth",
                new SharingInfo(":TRIGger[:SEQuence]:RFBurst:PATH"));
            m_sharingTable.Add("RFBurst Trigger Bandwidth Auto",
                new SharingInfo(":TRIGger[:SEQuence]:RFBurst:PATH:AUTO"));

            m_sharingTable.Add("Period Timer RfBurst Trigger Bandwidth",
                new SharingInfo(":TRIGger[:SEQuence]:FRAMe:PATH"));

            m_sharingTable.Add("Period Timer RfBurst Trigger Bandwidth Auto",
                new SharingInfo(":TRIGger[:SEQuence]:FRAMe:PATH:AUTO"));


            // Backplane Triggering
            BackplaneTriggerParamSharing.AddSharingInfo(m_sharingTable);


            // Internal Triggering...
            InternalTriggerParamSharing.AddSharingInfo(m_sharingTable);


            // Stepped Buckets...
            SteppedBucketsParamSharing.AddSharingInfo(m_sharingTable);

            // These attenuator entries are added after the three helper classes have written their
            // keys, so those helpers must not use any of these names. Each ternary is evaluated
            // once, when AddCommonParams runs. For example, if IoUtils.AttenIsAvailable is false,
            // "Mechanical Atten" still exists in the table but is built with string.Empty instead
            // of ScpiStrings.SensPowRfAtt.
            m_sharingTable.Add("Mechanical Atten",
                 new SharingInfo(IoUtils.AttenIsAvailable ? ScpiStrings.SensPowRfAtt : string.Empty));

            m_sharingTable.Add("Mechanical Atten Auto",
                 new SharingInfo(IoUtils.AttenIsAvailable ? ScpiStrings.SensPowRfAttAuto : string.Empty));

            m_sharingTable.Add("Mechanical Atten Step Size",
                 new SharingInfo(IoUtils.AttenIsAvailable ? ScpiStrings.SensPowRfAttStep : string.Empty));

            m_sharingTable.Add("Electrical Atten",
                 new SharingInfo(IoUtils.AttenIsAvailable ? ScpiStrings.SensPowRfEatt : string.Empty));

            m_sharingTable.Add("Electrical Atten State",
                 new SharingInfo(IoUtils.AttenIsAvailable ? ScpiStrings.SensPowRfEattStat : string.Empty));

            // Pre-Adjust Atten and the two front-end gain entries after it are registered with
            // their commands unconditionally, unlike the flag-gated attenuator entries around
            // them.
            m_sharingTable.Add("Pre-Adjust Atten",
                 new SharingInfo(ScpiStrings.SensPowRfRangOptAtt));

            m_sharingTable.Add("FrontEnd Gain",
                new SharingInfo(ScpiStrings.ServPowFeGain));

            m_sharingTable.Add("FrontEnd Gain Mode",
                new SharingInfo(ScpiStrings.ServPowFeGainMode));

            // Gated by IoUtils.RFInputPowerRangingAvailable, like Mixer Level Offset. "RF Input
            // Range", two entries below, follows IoUtils.AttenIsAvailable instead.
            m_sharingTable.Add("RangeInDbm",
                new SharingInfo(IoUtils.RFInputPowerRangingAvailable ? ScpiStrings.SensPowRfRange : string.Empty));

            m_sharingTable.Add("Mixer Level Offset",
                new SharingInfo(IoUtils.RFInputPowerRangingAvailable ? ScpiStrings.SensPowRfRangeMixOffset : string.Empty));

            m_sharingTable.Add("RF Input Range",
                new SharingInfo(IoUtils.AttenIsAvailable ? ScpiStrings.SensPowRfRangAuto : string.Empty));

            // Both preamp entries follow IoUtils.InternalPreampAvailable. Preselector Adjust after
            // them and the two microwave entries at the end follow IoUtils.PreselScpiAvailable.
            m_sharingTable.Add("Internal Preamp",
                new SharingInfo(IoUtils.InternalPreampAvailable ? ScpiStrings.SensPowRfGainStat : string.Empty));

            m_sharingTable.Add("Internal Preamp Band",
                new SharingInfo(IoUtils.InternalPreampAvailable ? ScpiStrings.SensPowRfGainBand : string.Empty));

            m_sharingTable.Add("Preselector Adjust",
                new SharingInfo(IoUtils.PreselScpiAvailable ? ScpiStrings.SensPowRfPadj : string.Empty));

           // Added with an empty command whatever the hardware flags are, so this name is present
           // in the table on every instrument.
           m_sharingTable.Add("IsBandZero",
                new SharingInfo(""));

            // Common place for the gate sharing info so that all gate sweeps are linked together
            GateParamFactory.AddStateSharing(m_sharingTable, true);

            // BBIQ parameters
            m_sharingTable.Add("BBIQ Mag Trigger Level",
                 new SharingInfo(":TRIGger[:SEQuence]:IQMag:LEVel"));

            // GateParamFactory has just added the gate state sharing, with true as its second
            // argument. The baseband I/Q trigger entries follow in groups of level, slope, delay
            // and delay state for each source. The auxiliary magnitude group adds a centre and a
            // bandwidth entry.
            m_sharingTable.Add("BBIQ Mag Trigger Slope",
                 new SharingInfo(":TRIGger[:SEQuence]:IQMag:SLOPe"));

            m_sharingTable.Add("BBIQ Mag Trigger Delay",
                 new SharingInfo(":TRIGger[:SEQuence]:IQMag:DELay"));

            m_sharingTable.Add("BBIQ Mag Trigger Delay State",
                 new SharingInfo(":TRIGger[:SEQuence]:IQMag:DELay:STATe"));

            m_sharingTable.Add("BBIQ I Trigger Level",
                 new SharingInfo(":TRIGger[:SEQuence]:IDEMod:LEVel"));

            m_sharingTable.Add("BBIQ I Trigger Slope",
                 new SharingInfo(":TRIGger[:SEQuence]:IDEMod:SLOPe"));

            m_sharingTable.Add("BBIQ I Trigger Delay",
                 new SharingInfo(":TRIGger[:SEQuence]:IDEMod:DELay"));

            m_sharingTable.Add("BBIQ I Trigger Delay State",
                 new SharingInfo(":TRIGger[:SEQuence]:IDEMod:DELay:STATe"));

            m_sharingTable.Add("BBIQ Q Trigger Level",
                 new SharingInfo(":TRIGger[:SEQuence]:QDEMod:LEVel"));

            m_sharingTable.Add("BBIQ Q Trigger Slope",
                 new SharingInfo(":TRIGger[:SEQuence]:QDEMod:SLOPe"));

            m_sharingTable.Add("BBIQ Q Trigger Delay",
                 new SharingInfo(":TRIGger[:SEQuence]:QDEMod:DELay"));

            m_sharingTable.Add("BBIQ Q Trigger Delay State",
                 new SharingInfo(":TRIGger[:SEQuence]:QDEMod:DELay:STATe"));

            m_sharingTable.Add("BBIQ I Input Trigger Level",
                 new SharingInfo(":TRIGger[:SEQuence]:IINPut:LEVel"));

            m_sharingTable.Add("BBIQ I Input Trigger Slope",
                 new SharingInfo(":TRIGger[:SEQuence]:IINPut:SLOPe"));

            m_sharingTable.Add("BBIQ I Input Trigger Delay",
                 new SharingInfo(":TRIGger[:SEQuence]:IINPut:DELay"));

            m_sharingTable.Add("BBIQ I Input Trigger Delay State",
                 new SharingInfo(":TRIGger[:SEQuence]:IINPut:DELay:STATe"));

            m_sharingTable.Add("BBIQ Q Input Trigger Level",
                 new SharingInfo(":TRIGger[:SEQuence]:QINPut:LEVel"));

            m_sharingTable.Add("BBIQ Q Input Trigger Slope",
                 new SharingInfo(":TRIGger[:SEQuence]:QINPut:SLOPe"));

            m_sharingTable.Add("BBIQ Q Input Trigger Delay",
                 new SharingInfo(":TRIGger[:SEQuence]:QINPut:DELay"));

            m_sharingTable.Add("BBIQ Q Input Trigger Delay State",
                 new SharingInfo(":TRIGger[:SEQuence]:QINPut:DELay:STATe"));

            m_sharingTable.Add("BBIQ Aux Mag Trigger Level",
                 new SharingInfo(":TRIGger[:SEQuence]:AIQMag:LEVel"));

            m_sharingTable.Add("BBIQ Aux Mag Trigger Slope",
                 new SharingInfo(":TRIGger[:SEQuence]:AIQMag:SLOPe"));

            m_sharingTable.Add("BBIQ Aux Mag Trigger Delay",
                 new SharingInfo(":TRIGger[:SEQuence]:AIQMag:DELay"));

            m_sharingTable.Add("BBIQ Aux Mag Trigger Delay State",
                 new SharingInfo(":TRIGger[:SEQuence]:AIQMag:DELay:STATe"));

            m_sharingTable.Add("BBIQ Aux Mag Trigger CF",
                 new SharingInfo(":TRIGger[:SEQuence]:AIQMag:CENTer"));

            m_sharingTable.Add("BBIQ Aux Mag Trigger BW",
                 new SharingInfo(":TRIGger[:SEQuence]:AIQMag:BANDwidth"));

            // Unlike the trigger groups above, these four entries address the [:SENSe]:VOLTage:IQ
            // range settings rather than :TRIGger paths.
            m_sharingTable.Add("BBIQ Range Auto",
                 new SharingInfo("[:SENSe]:VOLTage:IQ:RANGe:AUTO"));

            m_sharingTable.Add("BBIQ Range QSameAsI",
                 new SharingInfo("[:SENSe]:VOLTage:IQ:MIRRored"));

            m_sharingTable.Add("BBIQ I Range",
                 new SharingInfo("[:SENSe]:VOLTage:IQ:I:RANGe:LEVel"));

            m_sharingTable.Add("BBIQ Q Range",
                 new SharingInfo("[:SENSe]:VOLTage:IQ:Q:RANGe:LEVel"));

            // Microwave BWC
            m_sharingTable.Add("Microwave Path Control",
                 new SharingInfo(IoUtils.PreselScpiAvailable ? "[:SENSe]:POWer[:RF]:MW:PATH" : string.Empty));

            // This is the last entry before the table is handed to StateSharing.Configure. Every
            // Add above completes first, so Configure receives the fully populated table, and any
            // new entry meant to be included belongs above that call.
            m_sharingTable.Add("Microwave Preselector Bypass BWC", // BWC only
               new SharingInfo(IoUtils.PreselScpiAvailable ? "[:SENSe]:POWer[:RF]:MW:PRESelector[:STATe]" : string.Empty));

            // Needed to make sure MeasAPI can get setting
            StateSharing.Configure(m_application, m_sharingTable);
        }
    }
}
