/*
 * A result panel that holds one mode setup display built on the shared data dictionary. Its two
 * public methods pass repaint and data reload requests to that display.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Agilent.SA.Application.Controls;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;


namespace Agilent.SA.TdscdmaApplication.View
{
    public class ModeSetupResultControl : ResultControl
    {
        private Container components = null;

        private ModeSetupResultDisplay m_modeSetupResultDisplay1;
        private IDataDictionary m_data;

        public ModeSetupResultControl(IDataDictionary data)
        {
            // This must come before InitializeComponent, which passes m_data to the display's
            // constructor.
            m_data = data;

            InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                // Owned components are released only on an explicit dispose. The base class is
                // disposed in both cases.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public void OnResultsUpdated()
        {
            // This repaints the display with the data it already has and does not call
            // RefreshData.
            m_modeSetupResultDisplay1.Refresh();
        }

        public void RefreshData()
        {
            m_modeSetupResultDisplay1.RefreshData();
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_modeSetupResultDisplay1 = new ModeSetupResultDisplay(m_data);
            this.SuspendLayout();
            // 
            // _border
            // 
            this._border.Name = "_border";
            this._border.Size = new System.Drawing.Size(840, 616);
            // 
            // modeSetupResultDisplay1
            // 
            this.m_modeSetupResultDisplay1.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_modeSetupResultDisplay1.DirtyMarkerFont = new System.Drawing.Font("Arial", 30F);
            this.m_modeSetupResultDisplay1.Location = new System.Drawing.Point(8, 8);
            this.m_modeSetupResultDisplay1.MetricsAquaColor = System.Drawing.Color.Aqua;
            this.m_modeSetupResultDisplay1.MetricsBackColor = System.Drawing.Color.Black;
            this.m_modeSetupResultDisplay1.MetricsRedColor = System.Drawing.Color.Red;
            this.m_modeSetupResultDisplay1.MetricsTextColor = System.Drawing.Color.White;
            this.m_modeSetupResultDisplay1.MetricsYellowColor = System.Drawing.Color.Yellow;
            this.m_modeSetupResultDisplay1.Name = "m_modeSetupResultDisplay1";
            this.m_modeSetupResultDisplay1.Size = new System.Drawing.Size(824, 600);
            this.m_modeSetupResultDisplay1.TabIndex = 1;


            // 
            // ModeSetupResultControl
            // 
            this.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.Controls.Add(m_modeSetupResultDisplay1);
            this.Name = "ModeSetupResultControl";
            this.Size = new System.Drawing.Size(840, 616);
            this.Controls.SetChildIndex(this.m_modeSetupResultDisplay1, 0);
            this.Controls.SetChildIndex(this._border, 0);
            this.ResumeLayout(false);
        }
        #endregion 
    }
}
