// Stand-in for the analyzer framework: the main window, the mode's application view and the
// result views (Agilent.Sa.SystemBase, Agilent.SA.Application.Controls, Agilent.SA.Graph).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Application.Controls;
using Agilent.SA.InstInterfaces;
using Keysight.Ccl.Api.UI.Scpi;
using Syncfusion.Windows.Forms.Tools;

namespace Agilent.SA.Application.Controls
{
    public interface IResultsView
    {
        string ViewName { get; }
    }

    /// <summary>A results view: windows of results, laid out by a docking manager.</summary>
    public class ResultsView : UserControl, IResultsView
    {
        protected DockingManager _dockingManager = new DockingManager();
        private readonly List<ResultControl> _windows = new List<ResultControl>();

        public string ViewName { get; set; }
        public int SelectedWindow { get; set; }
        public ResultControl CurrentWindow { get; set; }

        public void AddWindow(ResultControl window)
        {
            _windows.Add(window);
            window.Dock = DockStyle.Fill;
            Controls.Add(window);
        }
    }

    /// <summary>The framework's own result view of a measurement; it names the measurement.</summary>
    public class MeasurementResultsView : ResultsView
    {
        public MeasurementResultsView(IMeasurement measurement)
        {
            ViewName = measurement.Name;
            BackColor = Color.Black;
            Controls.Add(new Label
            {
                Text = measurement.Name + " (" + measurement.ScpiName + ")",
                ForeColor = Color.White,
                Font = new Font(FontFamily.GenericSansSerif, 16F),
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
            });
        }
    }

    public class ResultControl : UserControl
    {
        protected Control _border = new Panel { Visible = false };

        public ResultControl() { Controls.Add(_border); }

        public string Caption { get; set; }
        public object DefaultGraph { get; set; }
        public object DefaultMetrics { get; set; }
        public Size DesiredSize { get; set; }
        public string ResultName { get; set; }
    }

    /// <summary>Holds a measurement's results views and shows one of them.</summary>
    public class MeasurementViewContainer : UserControl
    {
        public MeasurementViewContainer() { }

        public MeasurementViewContainer(IMeasurement measurement, ApplicationView view)
        {
            Measurement = measurement;
        }

        public IMeasurement Measurement { get; internal set; }
        public IResultsView CurrentView { get; private set; }

        public void ActiveView(IResultsView view)
        {
            Control old = CurrentView as Control;
            if (old != null)
                Controls.Remove(old);
            CurrentView = view;
            Control shown = view as Control;
            if (shown != null)
            {
                shown.Dock = DockStyle.Fill;
                Controls.Add(shown);
            }
        }

        internal void ShowDefaultView()
        {
            if (CurrentView == null)
                ActiveView(new MeasurementResultsView(Measurement));
        }
    }

    /// <summary>The mode's display: it shows the view container of the current measurement.</summary>
    public class ApplicationView : UserControl
    {
        private class Registration
        {
            public Type ContainerType;
            public object[] Arguments;
            public MeasurementViewContainer Container;
        }

        private readonly Dictionary<IMeasurement, Registration> _views = new Dictionary<IMeasurement, Registration>();
        private MeasurementViewContainer _activeView;
        protected IDataDictionary _dataDictionary;
        protected IApplication _application;
        protected MeasurementViewContainer _currentMeasView;

        public ApplicationView() { }

        public ApplicationView(InstrumentStyle style, IApplication application)
        {
            _application = application;
            _dataDictionary = application.DataDictionary;
            application.MeasurementSwappedEvent += OnMeasurementSwapped;
        }

        public IApplication Application { get { return _application; } }
        public IDataDictionary DataDictionary { get { return _dataDictionary; } }

        public MeasurementViewContainer ActiveMeasurementView
        {
            get { return _activeView; }
            set
            {
                if (_activeView == value)
                    return;
                if (_activeView != null)
                    Controls.Remove(_activeView);
                _activeView = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    Controls.Add(value);
                }
            }
        }

        public void AddView(IMeasurement measurement, Type containerType)
        {
            AddView(measurement, containerType, null);
        }

        public void AddView(IMeasurement measurement, Type containerType, object[] args)
        {
            _views[measurement] = new Registration { ContainerType = containerType, Arguments = args };
            if (measurement == _application.CurrentMeasurement)
                _currentMeasView = GetContainer(measurement);
        }

        private MeasurementViewContainer GetContainer(IMeasurement measurement)
        {
            Registration registration;
            if (measurement == null || !_views.TryGetValue(measurement, out registration))
                return null;
            if (registration.Container == null)
            {
                registration.Container = (MeasurementViewContainer)Activator.CreateInstance(registration.ContainerType, registration.Arguments);
                registration.Container.Measurement = measurement;
                registration.Container.ShowDefaultView();
            }
            return registration.Container;
        }

        private void OnMeasurementSwapped(object sender, EventArgs e)
        {
            SwappingMeasurementDisplays();
            _currentMeasView = GetContainer(_application.CurrentMeasurement);
            ActiveMeasurementView = _currentMeasView;
        }

        protected virtual void ProcessModeSetup() { }

        protected virtual void SwappingMeasurementDisplays() { }

        internal void ModeSetup() { ProcessModeSetup(); }
    }
}

namespace Agilent.SA.Graph
{
    /// <summary>A panel of result metrics drawn in the framework's colours.</summary>
    public class MetricsDisplayBase : UserControl
    {
        public Font DirtyMarkerFont { get; set; }
        public Color MetricsAquaColor { get; set; }
        public Color MetricsBackColor { get; set; }
        public Color MetricsRedColor { get; set; }
        public Color MetricsTextColor { get; set; }
        public Color MetricsYellowColor { get; set; }

        /// <summary>Mono draws no line of text that does not fit its label, so a label is made as
        /// tall as its font needs.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            Label label = e.Control as Label;
            if (label != null && label.Height < label.PreferredHeight)
                label.Height = label.PreferredHeight;
        }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>Stand-in for the docking manager of the framework's result views: it keeps the
    /// labels and docking flags of the windows; the windows themselves fill their view.</summary>
    public class DockingManager : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        private readonly Dictionary<Control, string> _labels = new Dictionary<Control, string>();
        private readonly Dictionary<Control, bool> _docking = new Dictionary<Control, bool>();

        public System.IO.MemoryStream DockLayoutStream { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
        public void SetDockLabel(Control control, string label) { _labels[control] = label; }
        /// <summary>
        /// Only records the flag, so the window gets no docking caption and cannot be dragged,
        /// floated or tabbed; in Syncfusion's DockingManager, enabling docking turns the control
        /// into a dockable window with those behaviours.
        /// </summary>
        public void SetEnableDocking(Control control, bool enable) { _docking[control] = enable; }
    }
}

namespace Agilent.Sa.SystemBase
{
    public class ApplicationMainBase
    {
        public static void DoMain<TMain, TForm>(string[] args) where TMain : ApplicationMainBase where TForm : ApplicationFormBase, new()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            TForm form = new TForm();
            form.Shown += (sender, e) => ScpiConsole.Start(form, form.ScpiTree);
            System.Windows.Forms.Application.Run(form);
        }
    }

    /// <summary>Reads SCPI from standard input, a command or query a line, and runs each on the
    /// window's thread: answers go to standard output, errors to standard error.</summary>
    public static class ScpiConsole
    {
        public static void Start(Control owner, ScpiTree tree)
        {
            System.Threading.Thread reader = new System.Threading.Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    string text = line;
                    try
                    {
                        owner.Invoke(new Action(() => Run(tree, text)));
                    }
                    catch (Exception e) when (e is ObjectDisposedException || e is InvalidOperationException)
                    {
                        return;
                    }
                }
            });
            reader.IsBackground = true;
            reader.Start();
        }

        private static void Run(ScpiTree tree, string line)
        {
            try
            {
                string answer = ScpiParser.Execute(tree, line);
                if (answer != null)
                {
                    Console.Out.WriteLine(answer);
                    Console.Out.Flush();
                }
            }
            catch (ScpiException e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.Flush();
            }
        }
    }

    /// <summary>The analyzer's main window: it starts a mode and shows the mode's view.</summary>
    public class ApplicationFormBase : Form
    {
        protected ApplicationBase _theApp;
        protected ApplicationView _theAppView;

        public ApplicationFormBase()
        {
            ClientSize = new Size(1024, 700);
        }

        public ScpiTree ScpiTree { get; private set; }
        public FrontPanel FrontPanel { get; private set; }

        protected virtual void CreateView() { }

        protected void Start<TApp>(string modeName) where TApp : ApplicationBase, new()
        {
            _theApp = new TApp();
            PanelBase.Reset();
            PanelBase.DataDictionary = _theApp.DataDictionary;
            PanelBase.AppPanelProvider.Register(new RecallPanel(_theApp.DataDictionary));
            _theApp.Initialize(new ApplicationInfo(modeName), null);
            ScpiTree = new ScpiTree();
            _theApp.BuildScpi(ScpiTree);
            CreateView();
            _theAppView.Dock = DockStyle.Fill;
            Controls.Add(_theAppView);
            FrontPanel = new FrontPanel(_theApp, _theAppView);
            FrontPanel.Attach(this);
            Text = modeName;
            _theApp.Start();
        }
    }
}
