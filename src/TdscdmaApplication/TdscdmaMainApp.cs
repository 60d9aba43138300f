/*
 * Starts the TD-SCDMA program. Main passes its own type and TdscdmaMainForm to DoMain. Once
 * loaded, the form starts TdscdmaApplication under the name "TD-SCDMA", and CreateView builds its
 * display.
 */
using System;

using System.Windows.Forms;

using Agilent.Sa.SystemBase;

namespace Agilent.SA.TdscdmaApplication
{
    class TdscdmaApplicationMain : ApplicationMainBase
    {
        /// <summary>
        /// Windows Forms requires a single-threaded apartment on the thread that runs the form.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ApplicationMainBase.DoMain<TdscdmaApplicationMain, TdscdmaMainForm>(args);
        }
    }

    class TdscdmaMainForm : ApplicationFormBase
    {
        private System.ComponentModel.IContainer components = null;

        public TdscdmaMainForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad, so the base form finishes its load handling before the
            // application starts.
            base.Start<TdscdmaApplication>("TD-SCDMA");
        }

        protected override void CreateView()
        {
            _theAppView = new TdscdmaAppDisplay(Agilent.SA.InstInterfaces.InstrumentStyle.Analyzer, _theApp);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "TdscdmaMainForm";
        }
    }
}
