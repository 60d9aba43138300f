using System;
using System.Linq;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.TdscdmaApplication;
using Xunit;

// The framework's panels and windows are shared state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TdscdmaApplication.Tests
{
    /// <summary>Starts the mode as Main does: the main form's load starts the application.</summary>
    public sealed class StartedMode : IDisposable
    {
        public static readonly string[] MeasurementNames = { "WAV", "CDPower", "EVM", "ACP", "TXP", "PST", "SEM", "OBW", "SPUR", "Power vs time", "SPEC" };

        private readonly TdscdmaMainForm _form = new TdscdmaMainForm();

        public StartedMode()
        {
            _form.Show();
            Display = _form.Controls.OfType<TdscdmaAppDisplay>().Single();
            App = (Agilent.SA.TdscdmaApplication.TdscdmaApplication)Display.Application;
        }

        public TdscdmaAppDisplay Display { get; private set; }
        public Agilent.SA.TdscdmaApplication.TdscdmaApplication App { get; private set; }

        /// <summary>Runs a line of SCPI through the tree that the program built.</summary>
        public string Scpi(string line) { return Keysight.Ccl.Api.UI.Scpi.ScpiParser.Execute(_form.ScpiTree, line); }

        public T Get<T>(string key) { return App.DataDictionary.SafeGet<T>(key); }

        public Agilent.Sa.SystemBase.FrontPanel FrontPanel { get { return _form.FrontPanel; } }

        public SoftPanelInfo Panel { get { return Agilent.SA.AppCommon.PanelBase.CurrentPanel; } }

        /// <summary>The key of the active panel with this first label line or name.</summary>
        public ISoftKeyInfo Key(string label) { return Panel.Keys.First(k => k.LabelText1 == label || k.Name == label); }

        /// <summary>Presses a key of the active panel and lets the posted key updates run.</summary>
        public void Press(string label)
        {
            FrontPanel.Press(Key(label));
            Application.DoEvents();
        }

        public void Set<T>(string key, T value)
        {
            ((Keysight.SA.Data.Parameter<T>)App.DataDictionary[key]).Value = value;
            Application.DoEvents();
        }

        public void Dispose() { _form.Dispose(); }
    }

    public class StartTests
    {
        [Fact]
        public void StartShowsSpectrumWithElevenMeasurements()
        {
            using (StartedMode mode = new StartedMode())
            {
                Assert.All(StartedMode.MeasurementNames, name => Assert.NotNull(mode.App.GetMeasurement(name)));
                Assert.Equal("SPEC", mode.App.CurrentMeasurement.Name);
                Assert.Equal("SPEC", mode.Display.ActiveMeasurementView.CurrentView.ViewName);
            }
        }

        [Fact]
        public void NetworkAnalyzerFamilyStartsTransmitPowerWithSevenMeasurements()
        {
            Environment.SetEnvironmentVariable("SA_ProductFamily", "XFAMILY_PNA");
            try
            {
                using (StartedMode mode = new StartedMode())
                {
                    Assert.Equal(7, StartedMode.MeasurementNames.Count(name => mode.App.GetMeasurement(name) != null));
                    Assert.Equal("TXP", mode.App.CurrentMeasurement.Name);
                    Assert.Equal("TXP", mode.Display.ActiveMeasurementView.CurrentView.ViewName);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("SA_ProductFamily", null);
            }
        }
    }
}
