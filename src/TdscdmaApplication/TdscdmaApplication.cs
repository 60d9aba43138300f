/*
 * Builds the TD-SCDMA mode as an application that owns its measurements, mode-wide parameters and
 * SCPI commands, all kept in the shared DataDictionary. The constructor creates the mode
 * parameters. Initialize then publishes the platform database, adds the measurements the
 * instrument family allows, and wires parameter sharing, the capture-buffer callback, license
 * events and dependency rules, in that order. The per-channel SCPI handlers map a spreading code
 * length and a code channel to one slot of flat parameter arrays, and copy each write to the GUI
 * parameters when that channel is the one on screen. Start and stop switch amplitude corrections
 * and external gain settings, and each measurement switch decides whether the capture-buffer data
 * source may be selected.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.CommonCCLTypes;
using Agilent.SA.CommonTypes;
using Agilent.SA.Database;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Acpr;
using Agilent.SA.Measurements.Ccdf;
using Agilent.SA.Measurements.ChannelPower;
using Agilent.SA.Measurements.MonitorSpectrum;
using Agilent.SA.Measurements.OccupiedBW;
using Agilent.SA.Measurements.Scpi;
using Agilent.SA.Measurements.Sem;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Measurements.TdCdp;
using Agilent.SA.Measurements.TdEvm;
using Agilent.SA.Measurements.TdPvT;
using Agilent.SA.Measurements.TxPower;
using Agilent.SA.Measurements.Waveform;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.LicenseHandlerInterfaces;
using Agilent.Physics;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Keysight.Ccl.Api.UI.UIAdapters;
using Keysight.Ccl.Api.UI.Scpi;
using Keysight.Ccl.Api.UI.Scpi.FileOps;
using Keysight.SA.MeasCore;
using Keysight.SA.MeasPresentation;
using Keysight.SA.FrameworkCore;
using Keysight.SA.FrameworkPresentation;
using Keysight.SA.InstConfInterfaces;
using Keysight.NativeMemory.Arrays;
using Agilent.SA.FrameworkPresentationCommon.OutputMultiplier;
using Xsa.Measurement.Core;
namespace Agilent.SA.TdscdmaApplication
{
	/// <summary>
	/// Implements IIQCaptureApplication, so measurements that support IQ capture can store raw data
	/// into CaptureBuffer through the STORe action, and the validity flag then follows the buffer's
	/// contents.
	/// </summary>
	public class TdscdmaApplication : ApplicationBase, IIQCaptureApplication
	{
		/// <summary>
		/// Owned by the application: ReleaseCaptureBuffer disposes it and sets it to null.
		/// UpdateStatusForCaptureBuffer treats only a non-null, non-empty buffer as valid.
		/// </summary>
		public SingleArray CaptureBuffer { get; set; }
		public Hashtable IQDataTable { get; set; }
		/// <summary>
		/// Signature of the callback given to the STORe immediate action in
		/// InitializeDataObjectByMode.
		/// </summary>
		public delegate void DoCurrentMeasToCaptureBufferDelegate();

		public TdscdmaApplication()
		{
			base.ApplicationName = "TD-SCDMA";
			HelpContext = 3534;            
			// Runs in the constructor, so parameters such as the STORe action and the data source
			// already exist when Initialize and InitializeDataObjectByMode use them.
			InitializeDataObjects();              
		}

		public override void ReleaseResources()
		{
			// The capture buffer is freed before the base class releases its own resources.
			ReleaseCaptureBuffer();
			base.ReleaseResources();
		}

		/// <summary>
		/// Because the property is set to null after Dispose, a second call, for example from
		/// Dispose after ReleaseResources, does nothing.
		/// </summary>
		private void ReleaseCaptureBuffer()
		{
			if (CaptureBuffer != null)
			{
				CaptureBuffer.Dispose();
				CaptureBuffer = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				// The event handler is removed only on an explicit dispose; the capture buffer is
				// released on both paths.
				MeasurementSwappedEvent -= MeasurementSwitched;
			}
			ReleaseCaptureBuffer();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Starts continuous sweeping. Instruments with a single attenuator use the base behaviour.
		/// Otherwise the current measurement is resumed and ContinuousMode is set directly, with a
		/// confirmation step for Power vs Time.
		/// </summary>
		public override void ContMeas() 
		{
			Hashtable h = DataDictionary.SafeGet<Hashtable>("PlatformDatabase");
			// The cast needs a boxed bool under "SingleAttenuator" in the hashtable that
			// GetPlatformInformation publishes as "PlatformDatabase".
			bool singleAttInstrument = (bool)h["SingleAttenuator"];
			if (singleAttInstrument)
			{
				base.ContMeas();
			}
			else
			{
				CurrentMeasurement.Resume();
				if (CurrentMeasurement is TdscdmaPvTMeasurement)
				{
					// The dialog appears only when switching from single mode. OK sets continuous
					// mode. Cancel or Esc both return Cancel, which keeps single mode.
					if (!ContinuousMode.Value)
					{
						if (DialogResult.OK == MessageBox.Show("Warning!\n\n For optimal dynamic range, the Mechanical Attenuator must change during the measurement cycle.\n This is not allowed in Continuous Mode.\n\n In order to get optimal dynamic range, Please use Single Mode.\n\n Do you still want to go to Continuous mode?\n\n Press OK to enter into Continuous Mode or Cancel(Esc) to stay in Single Mode.\n\n", "Continuous Mode is NOT recommended", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
						{
							ContinuousMode.Value = true;
						}
						else
						{
							ContinuousMode.Value = false;
						}
					}
					else
					{
						// Already continuous: the value is set again so a restart does not leave
						// the measurement reporting single mode.
						ContinuousMode.Value = true; // override measurement status on restart
					}
				}
				else
				{
					ContinuousMode.Value = true; // override measurement status on restart
				}
			}
		}

		/// <summary>
		/// Registers the measurements and then wires the mode. The platform database is published
		/// first because later steps read it: ContMeas reads "SingleAttenuator", and DoStart and
		/// the license handler read "HSDPA8PSKLicense".
		/// </summary>
		public override void Initialize(IApplicationInfo appInfo, string measName)
		{
			base.Initialize(appInfo, measName);

			AssemblySettings assembly = new AssemblySettings();
			string appVer = assembly["ApplicationVersion"];
			GetPlatformInformation();
			InitializeAmplitudeUnits();

			// Network analyzer families get a smaller set without spurious emission, CCDF,
			// waveform or monitor spectrum, and default to transmit power instead of monitor
			// spectrum.
			if(LicenseUtil.InstrumentProductFamily != ProductFamilyEnum.XFAMILY_PNA && LicenseUtil.InstrumentProductFamily != ProductFamilyEnum.XPATH_PNA)
			{
				AddTxpower(appVer);
				this.AddAcpr(appVer);
				this.AddPvT(appVer);
				this.AddSem(appVer);
				// Spurious emission is added only when the product family lacks the PFRF market
				// attribute. Otherwise m_spuriousMeasurement stays null.
				if(!ProductNames.ProductFamilyHasAttribute(LicenseUtil.InstrumentProductFamily, XFamilyMarket.PFRF))
				{
					this.AddSpur(appVer);
				}
				this.AddObw(appVer);
				this.AddCcdf(appVer);
				this.AddCdpTdscdma(appVer);
				this.AddEvmTdscdma(appVer);
				this.AddWaveform(appVer);
				this.AddMonitorSpectrum(appVer);
				// Monitor spectrum is the default, passed together with the requested measurement
				// name.
				this.SetDefaultOrSelectedMeasurement(m_spectrumMeasurement, measName);
			}
			else // VNA
			{
				AddTxpower(appVer);
				this.AddAcpr(appVer);
				this.AddPvT(appVer);
				this.AddSem(appVer);
				this.AddObw(appVer);
				this.AddCdpTdscdma(appVer);
				this.AddEvmTdscdma(appVer);
				this.SetDefaultOrSelectedMeasurement(m_txpMeasurement, measName);
			}
			// These steps run after all measurements are added. DependencyResolver.Init comes
			// last, after AddDependencyInfos has registered every rule.
			InitializeParameterSharing();
			InitializeDataObjectByMode();
			InitializeEvents();
			AddDependencyInfos();
			DependencyResolver.Init();

			// Subscribed at the end of Initialize; Dispose removes this handler.
			MeasurementSwappedEvent += new EventHandler( MeasurementSwitched );
		}

		/// <summary>
		/// True only on the CXA family. It is passed as the first SetupHandler argument for ACPR,
		/// SEM, transmit power, OBW and spurious emission.
		/// </summary>
		private bool SweepAllowFft
		{
			get 
			{
				bool retBool = false;

				if (LicenseUtil.InstrumentProductFamily == ProductFamilyEnum.XFAMILY_CXA)
				{
					retBool = true;
				}

				return retBool;				
			}
		}
		/// <summary>
		/// 1e3 on the CXA family and 0 on any other family. It is passed as the span argument of
		/// the same SetupHandler calls as SweepAllowFft.
		/// </summary>
		private double HandlerSpan
		{
			get 
            {
                double retDouble = 0;

				if(LicenseUtil.InstrumentProductFamily == ProductFamilyEnum.XFAMILY_CXA)
				{
					retDouble = 1e3;                                                   
				}

				return retDouble;
			}
		}
        /// <summary>
        /// Passed to CalcDataCompPeak in AddScpi.
        /// </summary>
        public const int MAX_NUM_OF_TRACE_INDEX = 50; 
        public const double DIVS_TO_CENTER_FREQ_STEP = 1.6e6;//1.6M
        /// <summary>
        /// Also stored as "CFDefault" in the platform database by GetPlatformInformation.
        /// </summary>
        public const double MAX_CENTER_FREQ_STEP = 1e9; //1GHz
        public const double MIN_CENTER_FREQ_STEP = 1000; //1kHz
        public const double STEP_CENTER_FREQ_STEP = 10000; //10kHz
        public const double RPG_CENTER_FREQ_STEP = 1000; //1kHz

		private ParameterSharing m_parameterSharing;

        /// <summary>
        /// Created by GetPlatformInformation. Its indexer is read for "HSDPA8PSKLicense", and its
        /// Items table is published under "PlatformDatabase".
        /// </summary>
        private TdscdmaPlatformDatabase m_platformDB;
        private IOnOffParameter m_noiseFloorExtension;
        private NoiseReducParamEvents m_noiseReducParamEvents;
		
		private TdscdmaWaveformMeas m_waveform;
        private TdCdpMeasurement m_cdpTdscdma;
        private TdEvmMeasurement m_evmTdscdma;

        private TdscdmaAcprMeasurement m_acprMeasurement;
        private TdscdmaPvTMeasurement m_pvtMeasurement;
        private CcdfMeasurement m_ccdfMeasurement;
        private ObwMeasurement m_obwMeasurement;
        private TdscdmaSemMeasurement m_semMeasurement;
        private TxPowerMeas m_txpMeasurement;
        private TdscdmaMonitorSpectrum m_spectrumMeasurement;
        private TdscdmaSpuriousEmissionMeasurement m_spuriousMeasurement;
        private CalcDataCompPeak m_calcDataCompPeak;

		/// <summary>
		/// Settings-screen copy of the frame offset. DoPeriodicTrigOffsetReset adds the main-screen
		/// offset to it.
		/// </summary>
		protected ITimeParameter m_periodicTimerOffsetMUISave;
		private ImmediateAction m_periodicTimerTriggerOffsetReset;	
		private YAxisUnitsStateFactory m_yAxisUnitStateFactory;
		/// <summary>
		/// Mirrors "ExtGainEnum". DoStart sets both to Base or Mobile.
		/// </summary>
		private IEnumParameter<ExtGain> m_extGainValueSelect;

        private CommonPreselectorCenter m_commonPreselCenter;
        private ImmediateAction m_preselectorCenter;      

        private CalcClimitsFail m_calcClimitsFail;
        /// <summary>
        /// Looked up by key after CalcClimitsFail registers its data, and set to true on every
        /// measurement switch.
        /// </summary>
        private IBooleanParameter m_calcClimitsFailResult;

        private IEnumParameter m_optAttenMinClip;
        /// <summary>
        /// Selects between live analyzer data and the capture buffer. MeasurementSwitched enables
        /// it only for IQ-capture measurements.
        /// </summary>
        private IEnumParameter m_dataSource;
        private ImmediateAction m_currentMeasToCaptureBuffer;
        /// <summary>
        /// True only while CaptureBuffer is non-null and non-empty, as computed by
        /// UpdateStatusForCaptureBuffer.
        /// </summary>
        private IBooleanParameter m_isCaptureBufferValid;  

		#region MonitorSpectrum
        /// <summary>
        /// Each Add method follows the same steps: build a MeasConfig, construct the measurement,
        /// tie it to the "Tdscdma." + version context with ConstructRelationWithMac, optionally
        /// call SetupHandler, then register it with AddMeasurement.
        /// </summary>
        private void AddMonitorSpectrum(string appVer)
		{
			m_spectrumMeasurement = new TdscdmaMonitorSpectrum("SPEC", this, new MeasConfig());
			m_spectrumMeasurement.ConstructRelationWithMac("Tdscdma." + appVer);
			this.AddMeasurement(m_spectrumMeasurement);
		}
		#endregion
		#region Waveform
        private void AddWaveform(string appVer)
		{
			Xsa.Measurement.Core.WaveformMeasConfig config = new Xsa.Measurement.Core.WaveformMeasConfig();
			m_waveform = new TdscdmaWaveformMeas( this , config ); 
			m_waveform.ConstructRelationWithMac("Tdscdma." + appVer);
			this.AddMeasurement(m_waveform);
		}
		#endregion
        #region CdpTdscdma
        private void AddCdpTdscdma(string appVer)
		{
			MeasConfig config = new MeasConfig();
			// Baseband IQ input is allowed for code domain power. Transmit power, EVM and CCDF set
			// the same flag.
			config.SupportBBIQ = true;
			m_cdpTdscdma = new TdCdpMeasurement("CDPower", this, config );

			m_cdpTdscdma.ConstructRelationWithMac("Tdscdma." + appVer);
			this.AddMeasurement(m_cdpTdscdma);
		}
        #endregion

        #region EvmTdscdma
		private void AddEvmTdscdma(string appVer)
		{
            MeasConfig config = new MeasConfig();
			config.SupportBBIQ = true;
			m_evmTdscdma = new TdEvmMeasurement("EVM", this, config);
			m_evmTdscdma.ConstructRelationWithMac("Tdscdma." + appVer);
			this.AddMeasurement(m_evmTdscdma);
		}
        #endregion

        #region ACPR
        private void AddAcpr(string appVer)
		{
            MeasConfig config = new MeasConfig();
            m_acprMeasurement = new TdscdmaAcprMeasurement(this, config);			
			m_acprMeasurement.ConstructRelationWithMac("Tdscdma." + appVer);
      		// Only the FFT permission and the span vary by family. The other arguments are the
      		// same for ACPR, SEM, transmit power, OBW and spurious emission.
      		m_acprMeasurement.SetupHandler(SweepAllowFft, true, HandlerSpan, false, OnOffAuto.Auto);
			this.AddMeasurement(m_acprMeasurement);
		}
        #endregion

        #region CCDF
        private void AddCcdf(string appVer)
		{
            // CCDF is the only measurement here that also allows the auxiliary wideband input.
            MeasConfig config = new MeasConfig
                {
                    SupportBBIQ = true,
                    SupportAuxWB = true,
                };
            m_ccdfMeasurement = new TdscdmaCcdfMeasurement(this, config);
            m_ccdfMeasurement.ConstructRelationWithMac("Tdscdma." + appVer);
			this.AddMeasurement(m_ccdfMeasurement);
		}
        #endregion

        #region SEM
		private void AddSem(string appVer)
		{
            MeasConfig config = new MeasConfig();
			m_semMeasurement = new TdscdmaSemMeasurement(this, config);
			m_semMeasurement.ConstructRelationWithMac("Tdscdma." + appVer);
			m_semMeasurement.SetupHandler(SweepAllowFft, true, HandlerSpan, false, OnOffAuto.Auto);
			this.AddMeasurement(m_semMeasurement);
		}
		#endregion

        #region TXPower
		private void AddTxpower(string appVer)
		{
			MeasConfig config = new MeasConfig();
			config.SupportBBIQ = true;
			m_txpMeasurement = new TdscdmaTxPowerMeasurement(this,config);
			m_txpMeasurement.ConstructRelationWithMac("Tdscdma." + appVer);
			m_txpMeasurement.SetupHandler(SweepAllowFft, true, HandlerSpan, false, OnOffAuto.Auto);
			this.AddMeasurement(m_txpMeasurement);
		}
        #endregion

        #region OBW
		private void AddObw(string appVer)
		{
            MeasConfig config = new MeasConfig();
			m_obwMeasurement = new TdscdmaObwMeasurement(this, config);
			m_obwMeasurement.ConstructRelationWithMac("Tdscdma." + appVer);
			m_obwMeasurement.SetupHandler(SweepAllowFft, true, HandlerSpan, false, OnOffAuto.Auto);
			this.AddMeasurement(m_obwMeasurement);
		}
        #endregion

        #region PVT
		private void AddPvT(string appVer)
		{
			// Power vs time gets no SetupHandler call. ContMeas gives it a special continuous-mode
			// prompt.
			m_pvtMeasurement = new TdscdmaPvTMeasurement("Power vs time", this, new MeasConfig());
			m_pvtMeasurement.ConstructRelationWithMac("Tdscdma." + appVer);
			this.AddMeasurement(m_pvtMeasurement);
		}
		#endregion

        #region SPUR
		private void AddSpur(string appVer)
		{
            MeasConfig config = new MeasConfig();
			m_spuriousMeasurement  = new TdscdmaSpuriousEmissionMeasurement(this, config);
			m_spuriousMeasurement.ConstructRelationWithMac("Tdscdma." + appVer);
            m_spuriousMeasurement.SetupHandler(SweepAllowFft, true, HandlerSpan, false, OnOffAuto.Auto);
   			this.AddMeasurement(m_spuriousMeasurement);
		}
		#endregion
		
		/// <summary>
		/// Builds the mode's platform database from the SA physics request factory and publishes
		/// it. The factory is cast to the concrete PhysicsRequestFactory type because the database
		/// constructor takes that type.
		/// </summary>
		private void GetPlatformInformation()
		{
            IPhysicsRequestFactories prf = InstrumentServiceProvider.GetService<IPhysicsRequestFactories>();
			PhysicsRequestFactory pFactory = (Agilent.Physics.PhysicsRequestFactory)prf.SAPhysicsRequestFactory;
                        
			m_platformDB = new TdscdmaPlatformDatabase(pFactory, DataDictionary);
            m_platformDB["CFDefault"] = MAX_CENTER_FREQ_STEP;
			// Only the Items hashtable goes into the DataDictionary. Code in this class that needs
			// indexed values reads m_platformDB directly.
			DataDictionary["PlatformDatabase"] = m_platformDB.Items;
		}

		/// <summary>
		/// The StateFactoryManager is disposed once the factory is added. The field keeps the
		/// factory because AddScpi later calls its AddSCPI.
		/// </summary>
		private void InitializeAmplitudeUnits()
		{
			using (StateFactoryManager stateFactoryManager = new StateFactoryManager(DataDictionary, _scpiExtender))
			{
				m_yAxisUnitStateFactory = new YAxisUnitsStateFactory(DataDictionary);
				stateFactoryManager.Add(m_yAxisUnitStateFactory, true);
			}
		}

		private void InitializeNFE()
		{
			// Noise floor extension is created in the off state, given its SCPI, and connected to
			// the events manager.
			m_noiseFloorExtension = NoiseReducStateFactory.CreateNfeState(false);
			NoiseReducStateFactory.AddNfeScpi(_scpiExtender, m_noiseFloorExtension, null);
			m_noiseReducParamEvents = new NoiseReducParamEvents(m_noiseFloorExtension, EventsManager);
		}

		/// <summary>
		/// Creates the mode-level parameters, registers them under their DataDictionary keys and
		/// SCPI paths, adds the mode state factories, and sets up the limits-fail calculation and
		/// NFE. Callbacks that need Initialize to have run are attached later in
		/// InitializeDataObjectByMode.
		/// </summary>
		private void InitializeDataObjects()
		{            
			// The mode starts in continuous sweep, and the setting is saved with the instrument
			// state.
			ContinuousMode.Value = true;
			ContinuousMode.SaveRecallType = SaveRecallType.InstrumentState;

			m_periodicTimerOffsetMUISave = new TimeParameter();
			m_periodicTimerOffsetMUISave.Accuracy = AccuracyFactory.Fixed(7);
			m_periodicTimerOffsetMUISave.AllowReentrantCalls = false;
			m_periodicTimerOffsetMUISave.CustomerVisible = true;
			m_periodicTimerOffsetMUISave.DefaultValue = 0.0;
			m_periodicTimerOffsetMUISave.DisabledErrorMessage = String.Empty;
			m_periodicTimerOffsetMUISave.DisplayName = "Offset";
			m_periodicTimerOffsetMUISave.DynamicMax = null;
			m_periodicTimerOffsetMUISave.DynamicMin = null;
			m_periodicTimerOffsetMUISave.EntryQuantizer = null;
			m_periodicTimerOffsetMUISave.FormatString =  "{0:A7}s";
			m_periodicTimerOffsetMUISave.MinValue = -10.0;  // permanent constraint now in order to accommodate multiple contexts
			m_periodicTimerOffsetMUISave.MaxValue = 10.0;   // permanent constraint now in order to accommodate multiple contexts
			m_periodicTimerOffsetMUISave.Key = "Periodic Timer Offset MUI Save";
			m_periodicTimerOffsetMUISave.NanAllowed = false;
			m_periodicTimerOffsetMUISave.Value = m_periodicTimerOffsetMUISave.DefaultValue;

            m_periodicTimerTriggerOffsetReset = new ImmediateAction();
			// The reset callback folds the main-screen offset into this saved offset; see
			// DoPeriodicTrigOffsetReset.
			m_periodicTimerTriggerOffsetReset.CallbackDelegate = new PeriodicTimerTrigDelayResetImmDel(DoPeriodicTrigOffsetReset);
            ScpiExtender.SetImmediateActionCommand(m_periodicTimerTriggerOffsetReset, ":TRIGger[:SEQuence]:FRAMe:OFFSet:DISPlay:RESet");

			m_extGainValueSelect = new EnumParameter<ExtGain>(false);
			m_extGainValueSelect.Key = "ExternalGainValueSelection";
			// Preamp is only the initial value; DoStart replaces it with Base or Mobile.
			m_extGainValueSelect.DefaultValue = ExtGain.Preamp;
			m_extGainValueSelect.Value = m_extGainValueSelect.DefaultValue;
			m_extGainValueSelect.SaveRecallType = SaveRecallType.InstrumentState;

            DataDictionary.Add("Periodic Timer Offset MUI Save", m_periodicTimerOffsetMUISave);
            DataDictionary.Add("ExternalGainValueSelection", m_extGainValueSelect);
            
			// Mechanical Attenuator
            m_optAttenMinClip = new EnumParameter<PowRfRangeOptCommandType>(true);
			// Defaults to Auto, wraps around when stepped past its last value, and is saved as an
			// SOA setting rather than instrument state.
			m_optAttenMinClip.DefaultValue = PowRfRangeOptCommandType.Auto;
			m_optAttenMinClip.DisabledErrorMessage = String.Empty;
			m_optAttenMinClip.FormatProvider = null;
			m_optAttenMinClip.Key = "Optimize Mechanical Atten Range";
			m_optAttenMinClip.Value = m_optAttenMinClip.DefaultValue;
			m_optAttenMinClip.WrapAround = true;
			m_optAttenMinClip.SaveRecallType = SaveRecallType.SOASetting;

            // Defaults to the analyzer, is saved with instrument state, and answers FEED:DATA as
            // both command and query, with FEED:SOURce accepted as an alias.
            m_dataSource = new EnumParameter<DataSourceSoapp>(true);
            m_dataSource.Key = "DataSource";
            m_dataSource.DefaultValue = DataSourceSoapp.Analyzer;
            m_dataSource.Value = m_dataSource.DefaultValue;
            m_dataSource.SaveRecallType = SaveRecallType.InstrumentState;
            DataDictionary.Add("DataSource", m_dataSource);
            _scpiExtender.SetScpiCommand(m_dataSource, "[:SENSe]:FEED:DATA");
            _scpiExtender.SetScpiQuery(m_dataSource, "[:SENSe]:FEED:DATA");
            _scpiExtender.SetScpiAlias(m_dataSource, "[:SENSe]:FEED:SOURce", true, true);

            // Starts false because no capture has been stored yet.
            m_isCaptureBufferValid = new BooleanParameter();
            m_isCaptureBufferValid.Key = "IsCaptureBufferValid";
            m_isCaptureBufferValid.DefaultValue = false;
            m_isCaptureBufferValid.Value = m_isCaptureBufferValid.DefaultValue;
            m_isCaptureBufferValid.SaveRecallType = SaveRecallType.SOASetting;
            DataDictionary.Add("IsCaptureBufferValid", m_isCaptureBufferValid);
            
            m_currentMeasToCaptureBuffer = new ImmediateAction();
            DataDictionary.Add("Current Meas To Capture Buffer", m_currentMeasToCaptureBuffer);
            _scpiExtender.SetImmediateActionCommand(m_currentMeasToCaptureBuffer, "[:SENSe]:FEED:DATA:STORe");
            // Both STORe spellings map to the same action; InitializeDataObjectByMode assigns its
            // callback, DoCurrentMeasToCaptureBuffer.
            _scpiExtender.SetImmediateActionCommand(m_currentMeasToCaptureBuffer, "[:SENSe]:FEED:SOURce:STORe");

            m_preselectorCenter = new ImmediateAction();
            DataDictionary.Add("Preselector Center", m_preselectorCenter);
            // The action is always in the DataDictionary, but its SCPI command is registered only
            // when the preselector SCPI is available.
            if (IoUtils.PreselScpiAvailable)
            {
                _scpiExtender.SetImmediateActionCommand(m_preselectorCenter, ScpiStrings.SensPowRfPcen);
            }

            using (StateFactoryManager stateFactoryManager = new StateFactoryManager(DataDictionary, _scpiExtender))
            {
                stateFactoryManager.Add(new StateFactoryTdscdmaModeSetup(DataDictionary, "[:SENSe]"), true);
                // The radio device state is added only if no "Radio Device" entry exists yet.
                // IsBase and the dependency rules read that entry.
                if (!DataDictionary.Contains("Radio Device"))
                {
                    stateFactoryManager.Add(new RadioDeviceStateFactory(DataDictionary), true);
                }
            }

            // The calculation first creates its data and has it collected into the dictionary and
            // SCPI. Only then can "Calculate Climits Fail" be looked up.
            m_calcClimitsFail = new CalcClimitsFail(this);
            m_calcClimitsFail.InitializeDataObject();
            DataCollector.Collect(m_calcClimitsFail, this, false, ScpiExtender);
			m_calcClimitsFailResult = DataDictionary["Calculate Climits Fail"] as IBooleanParameter;

            InitializeNFE();

            GlobalStateUtility.InitGlobalBandLimitExtensionSupportedState(DataDictionary);
		}

        /// <summary>
        /// Typed delegates whose signatures match the SCPI handlers below, so the handlers can be
        /// wrapped by CommandUIAction and QueryUIAction in AddScpi.
        /// </summary>
        private delegate void PeriodicTimerTrigDelayResetImmDel();
        private delegate void modFormatCommandDelegate(int spreadCodeLength, int codeChannel, StateFactoryTdscdmaModeSetup.EnumModFormat modFormat);
        private delegate StateFactoryTdscdmaModeSetup.EnumModFormat modFormatQueryDelegate(int spreadCodeLength, int codeChannel);
        private delegate void chanActiveCommandDelegate(int spreadCodeLength, int codeChannel, bool chanActive);
        private delegate  bool chanActiveQueryDelegate(int spreadCodeLength, int codeChannel);
        private delegate void midShiftCommandDelegate(int spreadCodeLength, int codeChannel, int midShift);
        private delegate int midShiftQueryDelegate(int spreadCodeLength, int codeChannel);
        private delegate void phaseRotateDetectionAutoDelegate(bool detectionAuto);
        private delegate bool phaseRotateDetectionAutoQueryDelegate();
        private delegate void phaseRotateCommandDelegate(int spreadCodeLength, int codeChannel, double phaseRotate);
        private delegate double phaseRotateQueryDelegate(int spreadCodeLength, int codeChannel);

        //Begin support for SCPI in invalid states March2016
        private void modFormatCommand(int spreadCodeLength, int codeChannel, StateFactoryTdscdmaModeSetup.EnumModFormat modFormat)
        {
            //Array index calculated as spreading code length + code channel(0-15)
            int indexValue = 0;
            // The arrays hold 80 slots in five blocks of 16, one block per length 1, 2, 4, 8 and
            // 16. For example, length 8, channel 5 gives block 3, so the index is 48 + 5 = 53.
            switch(spreadCodeLength)
            {
                case 2:
                    indexValue = 1*16;
                    break;
                case 4:
                    indexValue = 2*16;
                    break;
                case 8:
                    indexValue = 3*16;
                    break;
                case 16:
                    indexValue = 4*16;
                    break;

                // Any unlisted length, such as 3, is treated as length 1 and uses block 0. The
                // later clamp and GUI comparison also use the replaced value.
                default:  spreadCodeLength = 1;
                    indexValue = 0;
                    break;
            }

            // A channel beyond the length is clamped to the last channel. Length 4 with channel 6
            // becomes channel 3, giving index 32 + 3 = 35.
            if((codeChannel+1) > spreadCodeLength)
            {
                codeChannel = spreadCodeLength-1;
            }
            int index = indexValue+codeChannel;
            //Synch HSDPA Array with GUI set by scpi
            IBooleanParameter hsdpaSet = DataDictionary["HSDPA/8PSK"] as IBooleanParameter;
            // When HSDPA/8PSK is off, any requested format is stored as QPSK.
            if(hsdpaSet.Value == false)
            {
                modFormat = StateFactoryTdscdmaModeSetup.EnumModFormat.QPSK;
            }
            IEnumParameterArray modFormatArray = DataDictionary["Mod Format Array"] as IEnumParameterArray;
            modFormatArray[index].Value = modFormat;
            
            //Synch shared GUI parameters to be set from array settings
            IIntParameter spreadCodeGui = DataDictionary["Spread Code Length"] as IIntParameter;
            IIntParameter codeChannelGui = DataDictionary["Code Channel"] as IIntParameter;
            IEnumParameter modFormatGui = DataDictionary["Mod Format"] as IEnumParameter;
            // The GUI parameter is updated only when the clamped length and channel match the ones
            // currently on screen. Writes to other channels change only the array.
            if(spreadCodeLength == spreadCodeGui.Value && codeChannel == codeChannelGui.Value)
            {
                modFormatGui.Value = modFormat;
            }
         }

        /// <summary>
        /// Uses the same length-to-block mapping and clamping as modFormatCommand, so a query
        /// addresses the slot that a matching command wrote.
        /// </summary>
        private StateFactoryTdscdmaModeSetup.EnumModFormat modFormatQuery(int spreadCodeLength, int codeChannel)
        {
            int indexValue = 0;
            switch(spreadCodeLength)
            {
                case 2:
                    indexValue = 1*16;
                    break;
                case 4:
                    indexValue = 2*16;
                    break;
                case 8:
                    indexValue = 3*16;
                    break;
                case 16:
                    indexValue = 4*16;
                    break;

                default:  spreadCodeLength = 1;
                    indexValue = 0;
                    break;
            }

            if((codeChannel+1) > spreadCodeLength)
            {
                codeChannel = spreadCodeLength-1;
            }
            int index = indexValue+codeChannel;
            IEnumParameterArray modFormatArray = DataDictionary["Mod Format Array"] as IEnumParameterArray;
            return (StateFactoryTdscdmaModeSetup.EnumModFormat)modFormatArray[index].Value;
        }

        /// <summary>
        /// Stores a channel's active flag with the same index mapping, then mirrors it to "Code
        /// Channel Status" if that channel is on screen.
        /// </summary>
        private void chanActiveCommand(int spreadCodeLength, int codeChannel, bool chanActive)
        {
            int indexValue = 0;
            switch (spreadCodeLength)
            {
                case 2:
                    indexValue = 1 * 16;
                    break;
                case 4:
                    indexValue = 2 * 16;
                    break;
                case 8:
                    indexValue = 3 * 16;
                    break;
                case 16:
                    indexValue = 4 * 16;
                    break;

                default: spreadCodeLength = 1;
                    indexValue = 0;
                    break;
            }

            if ((codeChannel + 1) > spreadCodeLength)
            {
                codeChannel = spreadCodeLength - 1;
            }
            int index = indexValue + codeChannel;

            IBooleanParameterArray chanActiveArr = DataDictionary["Code Channel Status Array"] as IBooleanParameterArray;
            chanActiveArr[index].Value = chanActive;

            //Synch shared GUI parameters to be set from array settings
            IIntParameter spreadCodeGui = DataDictionary["Spread Code Length"] as IIntParameter;
            IIntParameter codeChannelGui = DataDictionary["Code Channel"] as IIntParameter;
            IBooleanParameter chanActiveGui = DataDictionary["Code Channel Status"] as IBooleanParameter;
            if (spreadCodeLength == spreadCodeGui.Value && codeChannel == codeChannelGui.Value)
            {
                chanActiveGui.Value = chanActive;
            }
        }

        /// <summary>
        /// Reads the active flag from the slot that chanActiveCommand writes for the same
        /// arguments.
        /// </summary>
        private bool chanActiveQuery(int spreadCodeLength, int codeChannel)
        {
            int indexValue = 0;
            switch (spreadCodeLength)
            {
                case 2:
                    indexValue = 1 * 16;
                    break;
                case 4:
                    indexValue = 2 * 16;
                    break;
                case 8:
                    indexValue = 3 * 16;
                    break;
                case 16:
                    indexValue = 4 * 16;
                    break;

                default: spreadCodeLength = 1;
                    indexValue = 0;
                    break;
            }

            if ((codeChannel + 1) > spreadCodeLength)
            {
                codeChannel = spreadCodeLength - 1;
            }
            int index = indexValue + codeChannel;
            IBooleanParameterArray chanActiveArr = DataDictionary["Code Channel Status Array"] as IBooleanParameterArray;
            return chanActiveArr[index].Value;
        }
        
        /// <summary>
        /// Stores the midamble shift with the same index mapping, mirroring it to "Midamble Shift"
        /// when the channel is on screen.
        /// </summary>
        private void midShiftCommand(int spreadCodeLength, int codeChannel, int midShift)
        {
            int indexValue = 0;
            switch (spreadCodeLength)
            {
                case 2:
                    indexValue = 1 * 16;
                    break;
                case 4:
                    indexValue = 2 * 16;
                    break;
                case 8:
                    indexValue = 3 * 16;
                    break;
                case 16:
                    indexValue = 4 * 16;
                    break;
                default: spreadCodeLength = 1;
                    indexValue = 0;
                    break;
            }

            if ((codeChannel + 1) > spreadCodeLength)
            {
                codeChannel = spreadCodeLength - 1;
            }
            int index = indexValue + codeChannel;

            IIntParameterArray midShiftArr = DataDictionary["Midamble Shift Array"] as IIntParameterArray;
            midShiftArr[index].Value = midShift;

            //Synch shared GUI parameters to be set from array settings
            IIntParameter spreadCodeGui = DataDictionary["Spread Code Length"] as IIntParameter;
            IIntParameter codeChannelGui = DataDictionary["Code Channel"] as IIntParameter;
            IIntParameter midShiftGui = DataDictionary["Midamble Shift"] as IIntParameter;
            if (spreadCodeLength == spreadCodeGui.Value && codeChannel == codeChannelGui.Value)
            {
                midShiftGui.Value = midShift;
            }
        }

        /// <summary>
        /// Returns the midamble shift stored at the slot chosen by the shared length and channel
        /// mapping.
        /// </summary>
        private int midShiftQuery(int spreadCodeLength, int codeChannel)
        {
            int indexValue = 0;
            switch (spreadCodeLength)
            {
                case 2:
                    indexValue = 1 * 16;
                    break;
                case 4:
                    indexValue = 2 * 16;
                    break;
                case 8:
                    indexValue = 3 * 16;
                    break;
                case 16:
                    indexValue = 4 * 16;
                    break;

                default: spreadCodeLength = 1;
                    indexValue = 0;
                    break;
            }

            if ((codeChannel + 1) > spreadCodeLength)
            {
                codeChannel = spreadCodeLength - 1;
            }
            int index = indexValue + codeChannel;
            IIntParameterArray midShiftArr = DataDictionary["Midamble Shift Array"] as IIntParameterArray;
            return midShiftArr[index].Value;
        }

        /// <summary>
        /// Writes straight to the GUI parameter; auto detection has no per-channel array.
        /// </summary>
        private void phaseRotationDetectionAutoCommand(bool detAuto)
        {
            IBooleanParameter gui = DataDictionary["Phase Shift Detection"] as IBooleanParameter;
            gui.Value = detAuto;
        }

        /// <summary>
        /// Stores the per-channel phase shift with the same index mapping and copies it to "Phase
        /// Shift" when the channel is on screen.
        /// </summary>
        private void phaseRotateCommand(int spreadCodeLength, int codeChannel, double phaseRotate)
        {
            int indexValue = 0;
            switch (spreadCodeLength)
            {
                case 2:
                    indexValue = 1 * 16;
                    break;
                case 4:
                    indexValue = 2 * 16;
                    break;
                case 8:
                    indexValue = 3 * 16;
                    break;
                case 16:
                    indexValue = 4 * 16;
                    break;
     
                default: spreadCodeLength = 1;
                    indexValue = 0;
                    break;
            }

            if ((codeChannel + 1) > spreadCodeLength)
            {
                codeChannel = spreadCodeLength - 1;
            }
            int index = indexValue + codeChannel;

            IDoubleParameterArray phaseRotateArr = DataDictionary["Phase Shift Array"] as IDoubleParameterArray;
            phaseRotateArr[index].Value = phaseRotate;

            //Synch shared GUI parameters to be set from array settings
            IIntParameter spreadCodeGui = DataDictionary["Spread Code Length"] as IIntParameter;
            IIntParameter codeChannelGui = DataDictionary["Code Channel"] as IIntParameter;
            IDoubleParameter phaseRotateGui = DataDictionary["Phase Shift"] as IDoubleParameter;
            if (spreadCodeLength == spreadCodeGui.Value && codeChannel == codeChannelGui.Value)
            {
                phaseRotateGui.Value = phaseRotate;
            }
        }

        private bool phaseRotationDetectionAutoQuery()
        {
            IBooleanParameter gui = DataDictionary["Phase Shift Detection"] as IBooleanParameter;
            return gui.Value;
        }

        /// <summary>
        /// Reads the phase shift from the slot that phaseRotateCommand writes for the same
        /// arguments.
        /// </summary>
        private double phaseRotateQuery(int spreadCodeLength, int codeChannel)
        {
            int indexValue = 0;
            switch (spreadCodeLength)
            {
                case 2:
                    indexValue = 1 * 16;
                    break;
                case 4:
                    indexValue = 2 * 16;
                    break;
                case 8:
                    indexValue = 3 * 16;
                    break;
                case 16:
                    indexValue = 4 * 16;
                    break;
                default: spreadCodeLength = 1;
                    indexValue = 0;
                    break;
            }

            if ((codeChannel + 1) > spreadCodeLength)
            {
                codeChannel = spreadCodeLength - 1;
            }
            int index = indexValue + codeChannel;
            IDoubleParameterArray phaseShiftArr = DataDictionary["Phase Shift Array"] as IDoubleParameterArray;
            return phaseShiftArr[index].Value;
        }
        //End support for SCPI in invalid states March2016

        private void InitializeEvents()
        {            
            ILicenseHandler licenseHandler = LicenseHandlerHelper.GetLicenseHandler();
            // License changes for TD-SCDMA call OnTdscdmaLicenseStateChanged.
            licenseHandler.Subscribe("TD-SCDMA", OnTdscdmaLicenseStateChanged);
        }

        /// <summary>
        /// When the HSDPA/8PSK license is not available, HSDPA/8PSK is switched off. A license that
        /// becomes available does not switch it back on; DoStart handles enabling.
        /// </summary>
        private void OnTdscdmaLicenseStateChanged(object sender, EventArgs e)
        {
            IBooleanParameter hsdpaSet = DataDictionary.SafeGet<IBooleanParameter>("HSDPA/8PSK");
            bool hsdpaAvail = (bool)m_platformDB["HSDPA8PSKLicense"];
            if(!hsdpaAvail)
            {
                hsdpaSet.Value = false;
            }
        }

        //Handler for the ImmediateAction
        private void DoPeriodicTrigOffsetReset()
        {
            ITimeParameter mainScreenDelay = DataDictionary.SafeGet<ITimeParameter>("Periodic Timer Offset MUI");
            ITimeParameter settingsScreenDelay = m_periodicTimerOffsetMUISave;
            // Moves the main-screen offset into the saved offset and zeroes the main one. For
            // example, saved 1 ms and main 0.5 ms give saved 1.5 ms and main 0.
            settingsScreenDelay.Value = settingsScreenDelay.Value + mainScreenDelay.Value;
			mainScreenDelay.Value = 0.0;
        }
		
		private void InitializeParameterSharing()
		{	
			// Uses the base class's sharing table and registers the parameters shared across the
			// mode's measurements.
			m_parameterSharing = new ParameterSharing(this, _sharingTable);
			m_parameterSharing.AddCommonParams();
		}

		private void InitializeDataObjectByMode()
		{
			// The STORe action created in InitializeDataObjects gets its callback here, after the
			// measurements exist.
			m_currentMeasToCaptureBuffer.CallbackDelegate = new DoCurrentMeasToCaptureBufferDelegate(DoCurrentMeasToCaptureBuffer);

			// The step keys, SCPI UP/DOWN and the knob of the center frequency go through the
			// mode's providers.
			IFrequencyParameter centerFreq = DataDictionary.SafeGet<IFrequencyParameter>("Center Frequency");
			centerFreq.StepProvider = new TdscdmaFrequencyStepProvider(DataDictionary);
			centerFreq.RpgProvider = new TdscdmaFrequencyRpgProvider(DataDictionary, this, centerFreq);
		}
		#region IIQCaptureApplication Members
        /// <summary>
        /// Only a current measurement that implements IIQCaptureMeasurement stores raw data. For
        /// any other measurement the call does nothing and the validity flag is left unchanged.
        /// </summary>
        public void DoCurrentMeasToCaptureBuffer()
        {
            IIQCaptureMeasurement iqCaptureMeas = CurrentMeasurement as IIQCaptureMeasurement;
            if (iqCaptureMeas != null)
            {
                iqCaptureMeas.StoreRawdataToCaptureBuffer();
                UpdateStatusForCaptureBuffer();
            }
        }
        public void UpdateStatusForCaptureBuffer()
        {
            // For example, a buffer of Length 0 counts as invalid, exactly like a null buffer.
            m_isCaptureBufferValid.Value = ((CaptureBuffer != null) && (CaptureBuffer.Length > 0));
        }       
        #endregion

        #region Event Handling
        /// <summary>
        /// Runs on every measurement swap. It sets the limits-fail result to true and allows the
        /// capture-buffer data source only for IQ-capture measurements.
        /// </summary>
        private void MeasurementSwitched(object sender, EventArgs e)
        {
            m_calcClimitsFailResult.Value = true;
            IIQCaptureMeasurement iqCaptureMeas = CurrentMeasurement as IIQCaptureMeasurement;

            if (iqCaptureMeas != null)
            {
                m_dataSource.Enabled = true;
            }
            else
            {
                // For other measurements the source is forced back to the analyzer before being
                // disabled, so no stale capture-buffer selection remains.
                m_dataSource.Value = DataSourceSoapp.Analyzer;
                m_dataSource.Enabled = false;
            }
        }
        #endregion

        #region SCPI
        /// <summary>
        /// Adds the mode's SCPI tree. It needs m_yAxisUnitStateFactory and m_calcClimitsFail to
        /// exist already, and it builds the per-channel TDEMod command and query nodes that route
        /// to the handlers above.
        /// </summary>
        protected override void AddScpi(ScpiTree theTree)
        {
            base.AddScpi(theTree);
            AddInitPauResCommands(theTree);
			m_yAxisUnitStateFactory.AddSCPI(theTree);
            
            // Created here rather than in Initialize, sized for 50 trace indices.
            m_calcDataCompPeak = new CalcDataCompPeak(MAX_NUM_OF_TRACE_INDEX, true, this);
            m_calcDataCompPeak.AddScpi(theTree);

            m_calcClimitsFail.AddScpi(theTree);
            //Begin support for SCPI in invalid states March2016
            IIntParameter spreadCodeGui = DataDictionary["Spread Code Length"] as IIntParameter;
            IIntParameter codeChannelGui = DataDictionary["Code Channel"] as IIntParameter;
            IBooleanParameter phaseRotateDet = DataDictionary["Phase Shift Detection"] as IBooleanParameter;

            // These two data elements are shared by every TDEMod command and query below. The
            // leading length and channel arguments always parse into the same elements and reach
            // whichever handler runs. Their initial values come from the GUI parameters' defaults.
            IntDataElement elSpreadCodeLength = new IntDataElement(spreadCodeGui.DefaultValue);  
            IntDataElement elCodeChannel = new IntDataElement(codeChannelGui.DefaultValue);  
            BooleanDataElement elPhaseRotateDet = new BooleanDataElement(phaseRotateDet.DefaultValue);

            DecimalNumericParameter<int> sclengthPara1 = new DecimalNumericParameter<int>(elSpreadCodeLength);
            DecimalNumericParameter<int> chanNumHigh1 = new DecimalNumericParameter<int>(elCodeChannel);
            BoolParameter paraBool1 = new BoolParameter(elPhaseRotateDet);     

            sclengthPara1.IsOptional = false;
            chanNumHigh1.IsOptional = false;
            paraBool1.IsOptional = false;


            ScpiNode measure = FindOrCreateScpiNode(theTree.Root, "[:SENSe]");
            // The path is [:SENSe]:TDEMod. MODFormat and MSHift sit directly under it; ACTive sits
            // under CDCHannel, and SHIFt sits under PHASe.
            ScpiNode channelControl = FindOrCreateScpiNode(measure, "TDEMod");

            EnumDataElement elModFormat = new EnumDataElement(StateFactoryTdscdmaModeSetup.EnumModFormat.QPSK);
            modFormatCommandDelegate dmod = modFormatCommand;
            CommandUIAction cmdMod = new CommandUIAction(dmod, null, elSpreadCodeLength, elCodeChannel, elModFormat);
            EnumParameter modFormatPara = new EnumParameter(elModFormat);
            modFormatPara.IsOptional = false;
            // Commands take three required arguments: spreading code length, code channel and
            // value.
            ScpiParameter[] sphase = new ScpiParameter[3] {sclengthPara1, chanNumHigh1, modFormatPara};
            ScpiCommand cmdModFormat = new ScpiCommand(sphase, cmdMod);

            // Each query has its own response element, so a query result never overwrites the
            // command's value element.
            EnumParameter modFormatQryPara = new EnumParameter(new EnumDataElement(StateFactoryTdscdmaModeSetup.EnumModFormat.QPSK));
            EnumDataElement elModFormatQry = modFormatQryPara.DataElement;
            modFormatQueryDelegate dmodQuery = modFormatQuery;
            UIAction qryModFormat = new QueryUIAction(dmodQuery, elModFormatQry,elSpreadCodeLength,elCodeChannel);

            ScpiParameter[] sphaseQuery = new ScpiParameter[2] { sclengthPara1, chanNumHigh1 };
            ScpiParameter[] sphaseRespn = new ScpiParameter[1] { modFormatQryPara };
            ScpiQuery queryModFormat = new ScpiQuery(sphaseQuery, qryModFormat, sphaseRespn);
            ScpiNode nodeModFormat = new ScpiNode("MODFormat", cmdModFormat, queryModFormat);
            channelControl.AddChild(nodeModFormat);
            
            BooleanDataElement elChanActive = new BooleanDataElement(false);
            chanActiveCommandDelegate dchanActive = chanActiveCommand;
            CommandUIAction cmdChanActive = new CommandUIAction(dchanActive, null, elSpreadCodeLength, elCodeChannel, elChanActive);
            BoolParameter paraChanActive = new BoolParameter(elChanActive); 
            paraChanActive.IsOptional = false;
            ScpiParameter[] sChanActive = new ScpiParameter[3] { sclengthPara1, chanNumHigh1, paraChanActive };
            ScpiCommand cmdChanActv = new ScpiCommand(sChanActive, cmdChanActive);

            BoolParameter paraChanActiveRunmode = new BoolParameter(new BooleanDataElement(false));
            BooleanDataElement elChanActiveStt = paraChanActiveRunmode.DataElement;
            chanActiveQueryDelegate dchanActiveQuery = chanActiveQuery;
            UIAction qryChanActvStt = new QueryUIAction(dchanActiveQuery, elChanActiveStt, elSpreadCodeLength , elCodeChannel);

            ScpiParameter[] sphaseActive = new ScpiParameter[2] { sclengthPara1, chanNumHigh1};
            ScpiParameter[] sphaseActvSttRespn = new ScpiParameter[1] { paraChanActiveRunmode };
            ScpiQuery queryChanActv = new ScpiQuery(sphaseActive, qryChanActvStt, sphaseActvSttRespn);

            ScpiNode nodeChanActive = new ScpiNode("ACTive", cmdChanActv,queryChanActv);
            // ACTive is placed under CDCHannel, giving [:SENSe]:TDEMod:CDCHannel:ACTive.
            ScpiNode nChannelCntrl = FindOrCreateScpiNode(channelControl, "CDCHannel");
           
            nChannelCntrl.AddChild(nodeChanActive);

            IntDataElement elMidShift = new IntDataElement(0);
            midShiftCommandDelegate dMidShift = midShiftCommand;
            CommandUIAction cmdMidshft = new CommandUIAction(dMidShift, null, elSpreadCodeLength, elCodeChannel, elMidShift);
            DecimalNumericParameter<int> paraMidShift = new DecimalNumericParameter<int>(elMidShift);
            paraMidShift.IsOptional = false;
            ScpiParameter[] sMidShift = new ScpiParameter[3] { sclengthPara1, chanNumHigh1, paraMidShift };
            ScpiCommand cmdMidshiftSet = new ScpiCommand(sMidShift, cmdMidshft);

            DecimalNumericParameter<int> paraMidShiftRunmode = new DecimalNumericParameter<int>(new IntDataElement(0));
            TypedDataElement<int> elMidShiftStt = paraMidShiftRunmode.DataElement;
            midShiftQueryDelegate dMidshfQur = midShiftQuery;
            UIAction qryMidshifStt = new QueryUIAction(dMidshfQur, elMidShiftStt, elSpreadCodeLength, elCodeChannel);

            ScpiParameter[] sMidShiftActive = new ScpiParameter[2] { sclengthPara1, chanNumHigh1 };
            ScpiParameter[] sMidShiftNodeResp = new ScpiParameter[1] { paraMidShiftRunmode };
            ScpiQuery queryMidShiftActv = new ScpiQuery(sMidShiftActive, qryMidshifStt, sMidShiftNodeResp);
            
            ScpiNode nodeMidShiftActive = new ScpiNode("MSHift", cmdMidshiftSet, queryMidShiftActv);
            channelControl.AddChild(nodeMidShiftActive);

            // Phase shift values use fixed accuracy with one digit.
            DoubleDataElement elPhaseRotate = new DoubleDataElement(0.0, AccuracyFactory.Fixed(1));
            phaseRotateCommandDelegate dPhaseRotate = phaseRotateCommand;
            CommandUIAction cmdPhaseRotate = new CommandUIAction(dPhaseRotate, null, elSpreadCodeLength, elCodeChannel, elPhaseRotate);
            DecimalNumericParameter paraPhaseRotate = new DecimalNumericParameter(elPhaseRotate);
            paraPhaseRotate.IsOptional = false;
            ScpiParameter[] sPhaseRotate = new ScpiParameter[3] { sclengthPara1, chanNumHigh1, paraPhaseRotate };
            ScpiCommand cmdPhaseRotateSet = new ScpiCommand(sPhaseRotate, cmdPhaseRotate);

            DecimalNumericParameter paraPhaseRotateRunMode = new DecimalNumericParameter(new DoubleDataElement(0.0, AccuracyFactory.Fixed(1)));
            DoubleDataElement elPhaseRotateStt = (DoubleDataElement)(paraPhaseRotateRunMode.DataElement);
            phaseRotateQueryDelegate dPhaseRotateQueryDelegate = phaseRotateQuery;
            UIAction qryPhaseRotateStt = new QueryUIAction(dPhaseRotateQueryDelegate, elPhaseRotateStt, elSpreadCodeLength, elCodeChannel);

            ScpiParameter[] sPhaseRotateActive = new ScpiParameter[2] { sclengthPara1, chanNumHigh1 };
            ScpiParameter[] sphaAngleActvRespn = new ScpiParameter[1] { paraPhaseRotateRunMode };
            ScpiQuery queryPhaseRotate = new ScpiQuery(sPhaseRotateActive, qryPhaseRotateStt, sphaAngleActvRespn);
            
            ScpiNode nodePhase = FindOrCreateScpiNode(channelControl, "PHASe");
            ScpiNode nodePhaseRotate = new ScpiNode("SHIFt", cmdPhaseRotateSet, queryPhaseRotate);
            nodePhase.AddChild(nodePhaseRotate);

            phaseRotateDetectionAutoDelegate dphaseRotateDetectionAutoSet = phaseRotationDetectionAutoCommand;
            CommandUIAction cmdPhaseRotateDetAutoSet = new CommandUIAction(dphaseRotateDetectionAutoSet, null, elPhaseRotateDet);
            ScpiParameter[] sPhaseRotateDetAutoCmd = new ScpiParameter[1] { paraBool1 };
            ScpiCommand cmdPhaseRotateAutoDet = new ScpiCommand(sPhaseRotateDetAutoCmd, cmdPhaseRotateDetAutoSet);

            BooleanDataElement elPhaseRotateQryDetAuto = new BooleanDataElement(false);
            BoolParameter paraPhaseRotateQryDetAuto = new BoolParameter(elPhaseRotateQryDetAuto);            
            phaseRotateDetectionAutoQueryDelegate dphaseRotateDetectionCurrentQuery = phaseRotationDetectionAutoQuery;
            UIAction qryPhaseRotateAuto = new QueryUIAction(dphaseRotateDetectionCurrentQuery, elPhaseRotateQryDetAuto, null);            
            ScpiParameter[] sPhaseRotateCurQryResp = new ScpiParameter[1] { paraPhaseRotateQryDetAuto };
            // The auto-detection query takes no arguments and returns the GUI parameter's current
            // value.
            ScpiQuery queryPhaseRotateAutoDetCur = new ScpiQuery(null, qryPhaseRotateAuto, sPhaseRotateCurQryResp);

            // DETection is created under the SHIFt node, so auto detection is reached as
            // [:SENSe]:TDEMod:PHASe:SHIFt:DETection:AUTO.
            ScpiNode nodePhaseDetect = FindOrCreateScpiNode(nodePhaseRotate, "DETection");
            ScpiNode nodePhaseRotateAuto = new ScpiNode("AUTO", cmdPhaseRotateAutoDet,queryPhaseRotateAutoDetCur);
            nodePhaseDetect.AddChild(nodePhaseRotateAuto);
            //End support for SCPI in invalid states March2016

            MmemCapturedScpiNode.AddScpiMmemCapturedNode(theTree);
        }
        #endregion

        #region Start/Stop
        /// <summary>
        /// Prepares the mode before the base start. It disables the preamp external gain, enables
        /// the MS and BTS gain and loss entries that exist, sets the gain selection to match the
        /// radio device, and gates HSDPA/8PSK on its license.
        /// </summary>
        protected override void DoStart()
        {
			IRelativeAmplitudeParameter pRelAmpParam = DataDictionary["ExtGainPreampDb"] as IRelativeAmplitudeParameter;
			if (pRelAmpParam != null)
			{
				pRelAmpParam.Enabled = false;
			}

			pRelAmpParam = DataDictionary["ExtGainMsDb"] as IRelativeAmplitudeParameter;
			if (pRelAmpParam != null)
			{
				pRelAmpParam.Enabled = true;
			}

			pRelAmpParam = DataDictionary["ExtGainBtsDb"] as IRelativeAmplitudeParameter;
			if (pRelAmpParam != null)
			{
				pRelAmpParam.Enabled = true;
			}

			pRelAmpParam = DataDictionary["ExtGainMsLossDb"] as IRelativeAmplitudeParameter;
			if (pRelAmpParam != null)
			{
				pRelAmpParam.Enabled = true;
			}

			pRelAmpParam = DataDictionary["ExtGainBtsLossDb"] as IRelativeAmplitudeParameter;
			if (pRelAmpParam != null)
			{
				pRelAmpParam.Enabled = true;
			}

			IEnumParameter selectEnum = DataDictionary.SafeGet<IEnumParameter>("ExtGainEnum");
           
			// A BS radio device selects Base; any other device selects Mobile. Both the enum
			// parameter and m_extGainValueSelect get the same value.
			if (IsBase())
			{
				selectEnum.Value = ExtGain.Base;
				m_extGainValueSelect.Value = ExtGain.Base;
			}
			else
			{
				selectEnum.Value = ExtGain.Mobile;
				m_extGainValueSelect.Value = ExtGain.Mobile;
			}

            IBooleanParameter hsdpaSet = DataDictionary.SafeGet<IBooleanParameter>("HSDPA/8PSK");
            hsdpaSet.Enabled = true;
            // Enabled follows the license. Without it, the value is also forced off, so a recalled
            // state cannot keep HSDPA/8PSK on.
            bool hsdpaAvail = Convert.ToBoolean(m_platformDB["HSDPA8PSKLicense"]);
            hsdpaSet.Enabled = hsdpaAvail;
            if(!hsdpaAvail)
            {
                hsdpaSet.Value = false;
            }
			// Amplitude corrections are turned on before the base start and turned off again in
			// DoStop before the base stop.
			SetAmplitudeCorrectionStates(true);
            base.DoStart();
        }

        protected override void DoStop()
        {
			SetAmplitudeCorrectionStates(false);
            base.DoStop();
        }
        #endregion

        #region dependency info.  for AMPCOR
        /// <summary>
        /// Registers the amplitude-correction, radio device and external gain dependency rules.
        /// Initialize calls DependencyResolver.Init only after this method returns.
        /// </summary>
        protected virtual void AddDependencyInfos()
        {
            DependencyResolver.Add(new Common.DR.PureSuperiorDepInfo(DataDictionary, "AmpcorTableEditorState", false));
            DependencyResolver.Add(new CorrectionStateDepInfo(DataDictionary));
            DependencyResolver.Add(new Common.DR.PureSuperiorDepInfo(DataDictionary, "AmpcorApplyCorrections", false));
			DependencyResolver.Add(new TdscdmaAmpCorrAppYAxisUnitAntennaDepInfo(DataDictionary));
			DependencyResolver.Add(new TdscdmaPresetEventDepInfo(this));

            FixedCfStepHelper.ConfigDepInfo(this);

			DependencyResolver.Add(new RadioDeviceDepInfo(DataDictionary));
			// The external gain rule is added after the radio device rule and is given that rule's
			// type.
			DependencyResolver.Add(new ExtGainEnumDepInfo(DataDictionary, typeof(RadioDeviceDepInfo)));
        }
		#endregion
		#region external gain for sense - BTS
		/// <summary>
		/// Casts the "Radio Device" entry directly; it comes from RadioDeviceStateFactory or from
		/// an entry already in the dictionary.
		/// </summary>
		private bool IsBase()
		{
			IEnumParameter<RadioDevice> radioDeviceParam = (IEnumParameter<RadioDevice>)DataDictionary["Radio Device"];
			return radioDeviceParam.Value == RadioDevice.BS;
		}

		#endregion
	}
}
