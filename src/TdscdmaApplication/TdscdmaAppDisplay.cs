using System;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Application.Controls;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Waveform;
using Keysight.SA.Data;

namespace Agilent.SA.TdscdmaApplication
{
	public sealed class TdscdmaAppDisplay : Agilent.SA.Application.Controls.ApplicationView
	{
		private System.ComponentModel.Container m_components;
		private Agilent.SA.Measurements.SoappExportPanel m_soappExportPanel;
		private Agilent.SA.Measurements.SoappImportPanel m_soappImportPanel;
		private Agilent.SA.Measurements.DataSourcePanel m_dataSourcePanel;
        private Agilent.SA.TdscdmaApplication.View.ModeSetupView m_modeSetupView;
        private Agilent.SA.Application.Controls.IResultsView m_lastView;

		/// <summary>
		/// Constructor for the TdscdmaAppDisplay class.  Since the form is
		/// instantiated by the application host, we need a default constructor.
		/// </summary>
		public TdscdmaAppDisplay() 
		{
			InitializeComponent();
		}

		/// <summary>
		/// The constructor for the TdscdmaAppDisplay class.  This does the normal
		/// initialization of the User Interface, but also calls some application specific
		/// methods.
		/// </summary>
		public TdscdmaAppDisplay(Agilent.SA.InstInterfaces.InstrumentStyle theStyle, Agilent.SA.Application.IApplication theApp) : base(theStyle, theApp)
		{
            InitializeComponent();
			// Create the save/recall panel, and setup the callback for save/recall.
			AddSaveRecallStuff();

			// Create the measurement displays.
			CreateMeasurementDisplay();

			// Setup the save recall panel.
			InitializeSaveRecallSoftPanel();

            // This must run before panels are created, since the data source soft key branches to
            // this panel.
            InitializeDataSource(theApp);
            // The handler is attached after the data source panel exists, because SetupIOPanelInfo
            // hands that panel to the data source soft key.
            PanelBase.PanelInfoCreated += OnPanelCreated;
            m_lastView = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // m_components is created in InitializeComponent; it is checked for null in case
                // disposal runs when that creation did not happen.
                if (m_components != null)
                {
                    m_components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_components = new System.ComponentModel.Container();

            // 
            // TdscdmaAppDisplay
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "TdscdmaAppDisplay";
            this.Text = "Form1";
        }
        #endregion


        #region DllExport

        /// <summary>
        /// Method to create the save/recall panel (SoappPanel), and setup the callback
        /// for when results are being saved.
        /// </summary>
        private void AddSaveRecallStuff()
		{
            // The cast assumes the save/recall service also implements ISaveRecallUI; an invalid
            // cast throws here.
            ISaveRecallUI saveRecallUISrv = (ISaveRecallUI)InstrumentServiceProvider.GetService<ISaveRecallService>();

			m_soappExportPanel = new Agilent.SA.Measurements.SoappExportPanel(DataDictionary, base.Application);
			// Both panels are registered under the application name, so save/recall shows them
			// only for this mode.
			saveRecallUISrv.Register(SaveRecallPanelType.ExportControl, _application.Name, m_soappExportPanel);

			m_soappImportPanel = new Agilent.SA.Measurements.SoappImportPanel(DataDictionary,base.Application);
			saveRecallUISrv.Register(SaveRecallPanelType.ImportControl, _application.Name, m_soappImportPanel);

            m_soappExportPanel.CaptureBufferBtn.HelpContext = 27089;
            m_soappExportPanel.MeasResultBtn.HelpContext = 27088;
            m_soappImportPanel.CaptureBufferBtn.HelpContext = 27087;

        }

        /// <summary>
        /// Instantiates the Data source panel, object.
        /// </summary>
        /// <param name="theApp">The main application.</param>

        private void InitializeDataSource(Agilent.SA.Application.IApplication theApp)
        {
            // The panel is created once and reused every time the data source soft key branches to
            // it.
            m_dataSourcePanel = new Agilent.SA.Measurements.DataSourcePanel(theApp, DataDictionary);
        }

        /// <summary>
        /// This sets up the main display for the specific measurement.
        /// Generic measurements have general names, the actual
        /// specific measurements have the names of the measurements.
        /// </summary>
        private void CreateMeasurementDisplay()
		{
			// With no application, no result views are added.
			if (base.Application != null)
			{
                // Waveform
                IMeasurement waveform = base.Application.GetMeasurement("WAV");
                // Each view is added only when the application provides that measurement, so a
                // missing one is skipped without error.
                if (waveform != null)
                {
                    base.AddView(waveform, typeof(TdscdmaWaveformViewContainer));
                }

                // CDP
                IMeasurement tdCdp = base.Application.GetMeasurement("CDPower");
                if (tdCdp != null)
                {
                    base.AddView(tdCdp, typeof(Agilent.SA.Measurements.TdCdp.TdCdpViewContainer));
                }

                IMeasurement tdEvm = base.Application.GetMeasurement("EVM");
                if (tdEvm != null)
                {
                    base.AddView(tdEvm, typeof(Agilent.SA.Measurements.TdEvm.TdEvmViewContainer));
                }


                

                // ACP
                IMeasurement acpr = base.Application.GetMeasurement("ACP");
                if (acpr != null)
                {
                    base.AddView(acpr, typeof(Agilent.SA.Measurements.Acpr.TdscdmaAcprViewContainer));
                }

                IMeasurement txp = base.Application.GetMeasurement("TXP");
                if (txp != null)
                {
                    // Some containers take the measurement and this display as constructor
                    // arguments, and others use the default construction.
                    base.AddView(txp, typeof(Agilent.SA.Measurements.TxPower.TdscdmaTxPowerViewContainer), new object[] { txp, this });
                }

                // PST
                IMeasurement pst = base.Application.GetMeasurement("PST");
                if (pst != null)
                {
                    base.AddView(pst, typeof(Agilent.SA.Measurements.Ccdf.TdscdmaCcdfViewContainer));
                }

                // Sem
                IMeasurement sem = base.Application.GetMeasurement("SEM");
                if (sem != null)
                {
                    base.AddView(sem, typeof(Agilent.SA.Measurements.Sem.TdscdmaSemMeasurementViewContainer), new object[] { sem, this });
                }

                // Obw
                IMeasurement obw = base.Application.GetMeasurement("OBW");
                if (obw != null)
                {
                    base.AddView(obw, typeof(Agilent.SA.Measurements.OccupiedBW.TdscdmaObwViewContainer));
                }

                // SPUR
                IMeasurement spur = base.Application.GetMeasurement("SPUR");
                if (spur != null)
                {
                    base.AddView(spur, typeof(Agilent.SA.Measurements.SpuriousEmission.TdscdmaSpuriousEmissionViewContainer));
                }

                // Power Vs Time
                IMeasurement powVsTime = base.Application.GetMeasurement("Power vs time");
                if (powVsTime != null)
                {
                    base.AddView(powVsTime, typeof(Agilent.SA.Measurements.TdPvT.TdscdmaPvTViewContainer), new object[] { powVsTime, this });
                }

                // Spec
                IMeasurement spec = base.Application.GetMeasurement("SPEC");
                if (spec != null)
                {
                    base.AddView(spec, typeof(Agilent.SA.Measurements.MonitorSpectrum.TdscdmaMonitoSpecViewContainer));
                }
                // A current view, if one exists, is made active after all views are registered.
                if (_currentMeasView != null)
                    base.ActiveMeasurementView = _currentMeasView;
			}
		}
        /// <summary>
        /// This method handles the initialization of the save/recall soft panel.
        /// It hides the trace update button and clears the state button's
        /// supplemental text.
        /// </summary>
        private void InitializeSaveRecallSoftPanel()
        {
            // The recall panel is adjusted only if it is already in the panel provider; if not,
            // nothing changes.
            if (PanelBase.AppPanelProvider[typeof(Agilent.SA.Application.RecallPanel)] is Agilent.SA.Application.RecallPanel recallPanel)
            {
                recallPanel.TraceUpdateButton.Visible = false;
				// The state button's extra text is cleared so no stale label is shown.
				recallPanel.StateButton.SupplementalText = "";
            }
        }

        #endregion

        private void OnPanelCreated(Object sender, PanelInfoCreatedEventArgs ea)
        {
            if (ea is null)
                return;
            // Only I/O panel infos are changed; all other panels are ignored.
            if (ea.SoftPanelInfo is Agilent.SA.Application.IOPanelInfo info)
                SetupIOPanelInfo(info);
        }

        private void SetupIOPanelInfo(Agilent.SA.Application.IOPanelInfo info)
        {
            // Nothing happens if the I/O panel has no "_dataSourceBtn" branch key.
            if (info.GetSoftKeyInfo("_dataSourceBtn") is Agilent.SA.Application.IBranchSoftKeyInfo branchSoftKeyInfo)
            {
                IEnumParameter dataSource = DataDictionary["DataSource"] as IEnumParameter;
                // Any value other than Inputs shows as "Capture Buffer". The text reflects the
                // data source at the time the panel is created.
                if ((Agilent.SA.Types.DataSourceSoapp)dataSource.Value == Agilent.SA.Types.DataSourceSoapp.Inputs)
                    branchSoftKeyInfo.SupplementalText = "Inputs";
                else
                    branchSoftKeyInfo.SupplementalText = "Capture Buffer";
                branchSoftKeyInfo.Visible = true;
                // Pressing the soft key branches to the single data source panel made in
                // InitializeDataSource.
                branchSoftKeyInfo.BranchContext = new Agilent.SA.Application.SoftPanelActivationInfo(m_dataSourcePanel);
            }
        }

        /// <summary>
        /// Mode setup is opened as a soft panel context on this display rather than by switching
        /// the measurement view, so the active result view is left as it was.
        /// </summary>
        protected override void ProcessModeSetup()
        {
            PanelBase.SetContext(new SoftPanelActivationInfo(typeof(Agilent.SA.Measurements.TdscdmaModeSetupPanelInfo), this));
        }
        /// <summary>
        /// Method gets called when the "Channel Config" OSP tab view is selected.
        /// </summary>
        public void OnShowChannelConfigurationClick(object sender, EventArgs e)
        {
            // Set data 
            Keysight.SA.Data.IIntParameter channelConfigPage = _dataDictionary.SafeGet<IIntParameter>("Current Channel Configuration Page");
            // Every entry starts on the first page, page 0, before the view reads its data.
            channelConfigPage.Value = 0;

            //Create Mode Scheme View
            m_modeSetupView = new Agilent.SA.TdscdmaApplication.View.ModeSetupView(_dataDictionary);
            m_modeSetupView.ViewName = "Mode Scheme View";
            m_modeSetupView.Dock = System.Windows.Forms.DockStyle.Fill;
            // The view is filled from the data dictionary after the page is set, so it opens on
            // page 0.
            m_modeSetupView.RefreshData();

            //Set current view to Mode Scheme View and save the previous view for back navigation
            m_lastView = ((MeasurementViewContainer)ActiveMeasurementView).CurrentView;
            ActiveMeasurementView.ActiveView(m_modeSetupView);

            //Activate OSP tab view for Mode Scheme View
            PanelBase.SetContext(new SoftPanelActivationInfo(typeof(Agilent.SA.Measurements.ChannelConfigViewTogglePanelInfo), this));
        }
        /// <summary>
        /// This method is called when leaving the "Channel Config" OSP tab view.
        /// </summary>
        public void QuitChannelConfigurationViewTogglePanelInfo(Object sender, EventArgs e)
        {
            //Set current view back to previous and dispose the Mode Scheme View
            if (m_lastView != null)
            {
                ActiveMeasurementView.ActiveView(m_lastView);
                // The channel configuration view is rebuilt on every entry, so the one shown is
                // disposed once the previous view is active again.
                m_modeSetupView.Dispose();
                m_lastView = null;
            }
        }
        /// <summary>
        /// Method gets called when the "Previous page" button is clicked on OSP tab view.
        /// </summary>
        public void OnPrevPageButtonClick(object sender, EventArgs e)
        {
            // Set current page in Mode Scheme to 0
            IIntParameter channelConfigPage = (IIntParameter)_dataDictionary["Current Channel Configuration Page"];
            // Only two pages are used: Previous always sets page 0 and Next always sets page 1,
            // whatever the current page is. The view is refreshed so it shows the new page.
            channelConfigPage.Value = 0;

            // Refresh updated data
            m_modeSetupView.RefreshData();
        }
        /// <summary>
        /// Method gets called when the "Next page" button is clicked on OSP tab view.
        /// </summary>
        public void OnNextPageButtonClick(object sender, EventArgs e)
        {
            // Set current page in Mode Scheme to 1
            Keysight.SA.Data.IIntParameter channelConfigPage = _dataDictionary.SafeGet<IIntParameter>("Current Channel Configuration Page");
            // After the change to page 1, the view is refreshed to show it.
            channelConfigPage.Value = 1;

            // Refresh updated data
            m_modeSetupView.RefreshData();
        }
        /// <summary>
        /// Base swapping runs first; afterwards, if the channel configuration view is still the
        /// current view, the view saved on entry is put back so it survives the swap, and the
        /// channel configuration view is disposed. m_lastView is cleared either way, which makes a
        /// later quit from the toggle panel do nothing.
        /// </summary>
        protected override void SwappingMeasurementDisplays()
        {
            base.SwappingMeasurementDisplays();
            // Have to Preserve view while swaping Mode scheme
            if (((MeasurementViewContainer)ActiveMeasurementView).CurrentView == m_modeSetupView)
            {
                ActiveMeasurementView.ActiveView(m_lastView);
                m_modeSetupView.Dispose();
            }
            m_lastView = null;
        }
    }
}
