// Stand-in for the analyzer framework: the application base that a mode derives from, and the
// services it hands to the mode (Agilent.SA.Application).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI.Scpi;
using Keysight.Ccl.Api.UI.UIAdapters;
using Keysight.SA.Data;
using Keysight.SA.FrameworkCore;
using Keysight.SA.MeasCore;

namespace Agilent.SA.Application
{
    public interface IApplication
    {
        string Name { get; }
        IDataDictionary DataDictionary { get; }
        IMeasurement CurrentMeasurement { get; }
        IMeasurement GetMeasurement(string name);
        event EventHandler MeasurementSwappedEvent;
    }

    public interface IApplicationInfo
    {
        string ModeName { get; }
    }

    public class ApplicationInfo : IApplicationInfo
    {
        public ApplicationInfo(string modeName) { ModeName = modeName; }
        public string ModeName { get; private set; }
    }

    /// <summary>The framework side of a measurement mode: its data, measurements and SCPI.</summary>
    public class ApplicationBase : IApplication, IDisposable
    {
        private readonly List<MeasurementBase> _measurements = new List<MeasurementBase>();
        protected ScpiExtender _scpiExtender = new ScpiExtender();
        protected Hashtable _sharingTable = new Hashtable();

        public ApplicationBase()
        {
            DataDictionary = new DataDictionary();
            EventsManager = new EventsManager();
            DependencyResolver = new DependencyResolver();
            ContinuousMode = new BooleanParameter { Key = "Continuous Mode", DefaultValue = true, Value = true };
            CenterFrequency = new FrequencyParameter(0, 26.5e9, 1e9) { Key = "Center Frequency" };
            DataDictionary.Add("Center Frequency", CenterFrequency);
            DataDictionary.Add("Center Frequency Step", new FrequencyParameter(1e3, 1e9, 1.6e6) { Key = "Center Frequency Step" });
            DataDictionary.Add("Periodic Timer Offset MUI", new TimeParameter { Key = "Periodic Timer Offset MUI", MinValue = -10, MaxValue = 10 });
            DataDictionary.Add("ExtGainEnum", new EnumParameter<ExtGain>(false, ExtGain.Preamp) { Key = "ExtGainEnum" });
        }

        public string ApplicationName { get; set; }
        public string Name { get { return ApplicationName; } }
        public int HelpContext { get; set; }
        public IDataDictionary DataDictionary { get; private set; }
        public IBooleanParameter ContinuousMode { get; private set; }
        public IFrequencyParameter CenterFrequency { get; private set; }
        public MeasurementBase CurrentMeasurement { get; private set; }
        public IList<MeasurementBase> Measurements { get { return _measurements; } }
        public ScpiExtender ScpiExtender { get { return _scpiExtender; } }
        public EventsManager EventsManager { get; private set; }
        public DependencyResolver DependencyResolver { get; private set; }
        public event EventHandler MeasurementSwappedEvent;

        IMeasurement IApplication.CurrentMeasurement { get { return CurrentMeasurement; } }

        public IMeasurement GetMeasurement(string name)
        {
            return _measurements.FirstOrDefault(m => m.Name == name);
        }

        /// <summary>Keeps the measurement and its dictionary, under its name, in the mode's dictionary.</summary>
        public void AddMeasurement(MeasurementBase measurement)
        {
            _measurements.Add(measurement);
            measurement.DataDictionary["Center Frequency"] = CenterFrequency;
            DataDictionary[measurement.Name] = measurement.DataDictionary;
        }

        public void SetDefaultOrSelectedMeasurement(MeasurementBase defaultMeasurement, string measName)
        {
            CurrentMeasurement = (MeasurementBase)GetMeasurement(measName) ?? defaultMeasurement;
        }

        /// <summary>Makes the measurement current, as the Meas key does.</summary>
        public void SelectMeasurement(IMeasurement measurement)
        {
            CurrentMeasurement = (MeasurementBase)measurement;
            MeasurementSwappedEvent?.Invoke(this, EventArgs.Empty);
            CurrentMeasurement.Restart();
        }

        public virtual void Initialize(IApplicationInfo appInfo, string measName) { }

        public virtual void ContMeas()
        {
            ContinuousMode.Value = true;
            CurrentMeasurement.Restart();
        }

        public virtual void ReleaseResources() { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }

        /// <summary>The framework's own commands: CONFigure:&lt;measurement&gt; selects a measurement.</summary>
        protected virtual void AddScpi(ScpiTree theTree)
        {
            ScpiNode configure = FindOrCreateScpiNode(theTree.Root, "CONFigure");
            foreach (MeasurementBase measurement in _measurements)
            {
                MeasurementBase selected = measurement;
                Action select = () => SelectMeasurement(selected);
                configure.AddChild(new ScpiNode(measurement.ScpiName, new ScpiCommand(null, new CommandUIAction(select, null)), null));
            }
        }

        protected virtual void DoStart() { CurrentMeasurement.Restart(); }

        protected virtual void DoStop() { }

        /// <summary>:INITiate:CONTinuous ON goes to ContMeas; OFF stops continuous measuring.</summary>
        protected void AddInitPauResCommands(ScpiTree theTree)
        {
            BooleanDataElement state = new BooleanDataElement(false);
            Action<bool> set = on => { if (on) ContMeas(); else ContinuousMode.Value = false; };
            theTree.FindOrCreatePath(":INITiate:CONTinuous").Command = new ScpiCommand(new ScpiParameter[] { new BoolParameter(state) }, new CommandUIAction(set, null, state));
            _scpiExtender.SetScpiQuery(ContinuousMode, ":INITiate:CONTinuous");
        }

        protected void SetAmplitudeCorrectionStates(bool on) { }

        protected ScpiNode FindOrCreateScpiNode(ScpiNode parent, string name)
        {
            ScpiNode node = parent.Children.FirstOrDefault(n => n.Name == name);
            if (node == null)
            {
                node = new ScpiNode(name, null, null);
                parent.AddChild(node);
            }
            return node;
        }

        internal void BuildScpi(ScpiTree tree)
        {
            AddScpi(tree);
            _scpiExtender.AddTo(tree);
        }
        internal void Start() { DoStart(); }
        internal void Stop() { DoStop(); }
    }
}

namespace Keysight.SA.MeasCore
{
    public class EventsManager { }
}

namespace Keysight.SA.FrameworkCore
{
    /// <summary>A rule between parameters that the framework's resolver keeps.</summary>
    public abstract class DependencyInfo
    {
        protected DependencyInfo(IDataDictionary data) { DataDictionary = data; }
        protected IDataDictionary DataDictionary { get; private set; }
    }

    public class DependencyResolver
    {
        private readonly List<DependencyInfo> _infos = new List<DependencyInfo>();

        public void Add(DependencyInfo info) { _infos.Add(info); }
        public void Init() { }
    }
}

namespace Agilent.SA.Common.DR
{
    public class PureSuperiorDepInfo : DependencyInfo
    {
        public PureSuperiorDepInfo(IDataDictionary data, string key, bool value) : base(data) { }
    }
}
