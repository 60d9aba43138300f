/*
 * A results view that holds a single ModeSetupResultControl built from the view's data dictionary.
 * RefreshData and DrawResults forward straight to that control. InitializeComponent creates and
 * lays out the control inside the docking manager. AssignResultControls then registers it as the
 * view's window and current window.
 */
using System.ComponentModel;
using System.Drawing;
using Keysight.SA.Data;
using Agilent.SA.Application;
using Agilent.SA.Application.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.AppCommon;
using Agilent.SA.Frame;
using Agilent.SA.Physics;
using Agilent.SA.Graph;
using Agilent.SA.InstInterfaces;
using Agilent.SA.TdscdmaApplication.View;

namespace Agilent.SA.TdscdmaApplication.View
{
	public class ModeSetupView : Agilent.SA.Application.Controls.ResultsView
	{
		/// <summary>
		/// The only result window in this view, created in InitializeComponent from m_data.
		/// </summary>
		private ModeSetupResultControl m_modeSetupResultControl1;
		private System.ComponentModel.Container components = null;
		private Agilent.SA.InstInterfaces.IDataDictionary m_data;

		//-------------------------------
		// Constructor
		//-------------------------------
		public ModeSetupView(Agilent.SA.InstInterfaces.IDataDictionary data)
		{
			// This must be stored before InitializeComponent, which passes m_data to the
			// ModeSetupResultControl it creates.
			m_data = data;

			InitializeComponent();
			// Runs after InitializeComponent, because it registers the control that call creates.
			AssignResultControls();
		}

		//----------------------------------
		// Dispose
		//----------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		//---------------------------------
		// Refresh
		//---------------------------------
		public void RefreshData()
		{
			// Forwards to the control.
			m_modeSetupResultControl1.RefreshData();
		}

        //-------------------------------------
        // Draw
        //-------------------------------------
        public void DrawResults()
        {
            // Tells the control new results are ready so it redraws them.
            m_modeSetupResultControl1.OnResultsUpdated();
        }

		//-----------------------------------
		// Set up the error and results controls
		//-----------------------------------
		private void AssignResultControls()
		{
			// Registers the single control as a window of the view, then selects it and makes it
			// current.
			AddWindow(m_modeSetupResultControl1);

			SelectedWindow = 1;
			CurrentWindow = m_modeSetupResultControl1;
		}

        //--------------------------------------
        // Set control properties
        //--------------------------------------
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ModeSetupView));

            m_modeSetupResultControl1 = new Agilent.SA.TdscdmaApplication.View.ModeSetupResultControl(m_data);

            ((System.ComponentModel.ISupportInitialize)(this._dockingManager)).BeginInit();
            this._dockingManager.DockLayoutStream = ((System.IO.MemoryStream)(resources.GetObject("_dockingManager.DockLayoutStream")));
            this._dockingManager.SetDockLabel(this.m_modeSetupResultControl1, "ModeSetupResultControl");

            this.m_modeSetupResultControl1.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.m_modeSetupResultControl1.Caption = "";
            this.m_modeSetupResultControl1.DefaultGraph = null;
            this.m_modeSetupResultControl1.DefaultMetrics = null;
            this.m_modeSetupResultControl1.DesiredSize = new System.Drawing.Size(120, 232);
            this._dockingManager.SetEnableDocking(this.m_modeSetupResultControl1, true);
            this.m_modeSetupResultControl1.Location = new System.Drawing.Point(1, 21);
            this.m_modeSetupResultControl1.Name = "modeSetupResultControl1";
            this.m_modeSetupResultControl1.ResultName = "ModeSetupResultControl";
            this.m_modeSetupResultControl1.Size = new System.Drawing.Size(134, 114);
            this.m_modeSetupResultControl1.TabIndex = 0;
            // 
            // ModeSetupView
            // 
            this.Name = "ModeSetupView";
            this.Size = new System.Drawing.Size(136, 136);
            ((System.ComponentModel.ISupportInitialize)(this._dockingManager)).EndInit();
        }
	}
}
