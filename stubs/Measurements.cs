// Stand-in for the analyzer framework: measurement bases, state factories, save/recall and data
// source panels, and the framework's helpers that a mode calls (Agilent.SA.Measurements).
using System;
using System.Collections;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI.Scpi;
using Keysight.NativeMemory.Arrays;
using Keysight.SA.Data;
using Keysight.SA.FrameworkCore;
using Keysight.SA.MeasCore;
using Xsa.Measurement.Core;

namespace Agilent.SA.Measurements
{
    /// <summary>A measurement of the analyzer: its names, its own dictionary and its runs.</summary>
    public class MeasurementBase : IMeasurement
    {
        public MeasurementBase(string name, string scpiName, IApplication application, MeasConfig config)
        {
            Name = name;
            ScpiName = scpiName;
            Application = application;
            Config = config;
            DataDictionary = new DataDictionary();
        }

        public string Name { get; private set; }
        public string ScpiName { get; private set; }
        public IApplication Application { get; private set; }
        public MeasConfig Config { get; private set; }
        public IDataDictionary DataDictionary { get; private set; }
        public string MacRelation { get; private set; }

        public void ConstructRelationWithMac(string relation) { MacRelation = relation; }

        /// <summary>The IQ record of the last run; null when the hardware delivered none.</summary>
        public float[] AcquiredIQ { get; private set; }

        /// <summary>Goes on measuring after a pause.</summary>
        public virtual void Resume() { Restart(); }

        /// <summary>Starts a new measurement cycle: the hardware acquires an IQ record.</summary>
        public virtual void Restart() { AcquiredIQ = IQAcquisition.Acquire(); }
    }

    /// <summary>Stand-in for the analyzer's acquisition hardware: the IQ record comes from the file
    /// named by the setting "IQFile", whitespace-separated numbers with I and Q interleaved.</summary>
    public static class IQAcquisition
    {
        public static float[] Acquire()
        {
            string path = new Agilent.SA.Utils.AssemblySettings()["IQFile"];
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
                return null;
            string[] fields = System.IO.File.ReadAllText(path).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            return Array.ConvertAll(fields, f => float.Parse(f, System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>A swept measurement, whose sweep handler the mode sets up.</summary>
    public class SweptMeasurementBase : MeasurementBase
    {
        public SweptMeasurementBase(string name, string scpiName, IApplication application, MeasConfig config)
            : base(name, scpiName, application, config) { }

        public bool AllowFft { get; private set; }
        public double HandlerSpan { get; private set; }

        public void SetupHandler(bool allowFft, bool autoCoupled, double span, bool zeroSpan, OnOffAuto fftMode)
        {
            AllowFft = allowFft;
            HandlerSpan = span;
        }
    }

    public enum StepDirection { UP, DOWN }

    public interface IIQCaptureApplication
    {
        SingleArray CaptureBuffer { get; set; }
        void DoCurrentMeasToCaptureBuffer();
        void UpdateStatusForCaptureBuffer();
    }

    public interface IIQCaptureMeasurement
    {
        void StoreRawdataToCaptureBuffer();
    }

    /// <summary>Creates a group of parameters in the dictionary.</summary>
    public abstract class StateFactoryBase
    {
        protected StateFactoryBase(IDataDictionary data) { DataDictionary = data; }
        protected IDataDictionary DataDictionary { get; private set; }
        public abstract void CreateState(ScpiExtender scpi);
    }

    public class StateFactoryManager : IDisposable
    {
        private readonly ScpiExtender _scpi;

        public StateFactoryManager(IDataDictionary data, ScpiExtender scpi) { _scpi = scpi; }

        public void Add(StateFactoryBase factory, bool withScpi) { factory.CreateState(withScpi ? _scpi : null); }

        public void Dispose() { }
    }

    public class YAxisUnitsStateFactory : StateFactoryBase
    {
        public YAxisUnitsStateFactory(IDataDictionary data) : base(data) { }
        public override void CreateState(ScpiExtender scpi) { }
        public void AddSCPI(ScpiTree tree) { }
    }

    public class RadioDeviceStateFactory : StateFactoryBase
    {
        public RadioDeviceStateFactory(IDataDictionary data) : base(data) { }

        public override void CreateState(ScpiExtender scpi)
        {
            DataDictionary.Add("Radio Device", new EnumParameter<RadioDevice>(true, RadioDevice.BTS) { Key = "Radio Device" });
        }
    }

    public static class NoiseReducStateFactory
    {
        public static IOnOffParameter CreateNfeState(bool value)
        {
            return new OnOffParameter { Key = "Noise Floor Extension", DefaultValue = value, Value = value };
        }

        public static void AddNfeScpi(ScpiExtender scpi, IOnOffParameter nfe, object context) { }
    }

    public class NoiseReducParamEvents
    {
        public NoiseReducParamEvents(IOnOffParameter nfe, EventsManager events) { }
    }

    /// <summary>Keeps "Calculate Climits Fail", the pass/fail summary of the limits.</summary>
    public class CalcClimitsFail
    {
        private readonly ApplicationBase _application;

        public CalcClimitsFail(ApplicationBase application) { _application = application; }

        public IBooleanParameter Result { get; private set; }

        public void InitializeDataObject()
        {
            Result = new BooleanParameter { Key = "Calculate Climits Fail" };
            _application.DataDictionary.Add(Result.Key, Result);
        }

        public void AddScpi(ScpiTree tree)
        {
            ScpiExtender scpi = new ScpiExtender();
            scpi.SetScpiQuery(Result, ":CALCulate:CLIMits:FAIL");
            scpi.AddTo(tree);
        }
    }

    public class CalcDataCompPeak
    {
        public CalcDataCompPeak(int maxTraceIndex, bool enabled, ApplicationBase application) { }
        public void AddScpi(ScpiTree tree) { }
    }

    public class CommonPreselectorCenter { }

    public static class DataCollector
    {
        public static void Collect(object source, ApplicationBase application, bool collect, ScpiExtender scpi) { }
    }

    public static class GlobalStateUtility
    {
        public static void InitGlobalBandLimitExtensionSupportedState(IDataDictionary data) { }
    }

    public static class FixedCfStepHelper
    {
        public static void ConfigDepInfo(ApplicationBase application) { }
    }

    public class CorrectionStateDepInfo : DependencyInfo
    {
        public CorrectionStateDepInfo(IDataDictionary data) : base(data) { }
    }

    public class RadioDeviceDepInfo : DependencyInfo
    {
        public RadioDeviceDepInfo(IDataDictionary data) : base(data) { }
    }

    public class ExtGainEnumDepInfo : DependencyInfo
    {
        public ExtGainEnumDepInfo(IDataDictionary data, Type superior) : base(data) { }
    }

    public static class BackplaneTriggerParamSharing { public static void AddSharingInfo(Hashtable table) { } }
    public static class InternalTriggerParamSharing { public static void AddSharingInfo(Hashtable table) { } }
    public static class SteppedBucketsParamSharing { public static void AddSharingInfo(Hashtable table) { } }
    public static class GateParamFactory { public static void AddStateSharing(Hashtable table, bool shared) { } }

    public class SoappExportPanel : SoftPanelInfo
    {
        public SoappExportPanel(IDataDictionary data, IApplication application) : base(data, null)
        {
            CaptureBufferBtn = new ImmediateActionSoftKeyInfo { Name = "CaptureBuffer", LabelText1 = "Capture Buffer" };
            MeasResultBtn = new ImmediateActionSoftKeyInfo { Name = "MeasResult", LabelText1 = "Meas Results" };
            Add(CaptureBufferBtn);
            Add(MeasResultBtn);
            Title = "Export Data";
        }

        public IImmediateActionSoftKeyInfo CaptureBufferBtn { get; private set; }
        public IImmediateActionSoftKeyInfo MeasResultBtn { get; private set; }
    }

    public class SoappImportPanel : SoftPanelInfo
    {
        public SoappImportPanel(IDataDictionary data, IApplication application) : base(data, null)
        {
            CaptureBufferBtn = new ImmediateActionSoftKeyInfo { Name = "CaptureBuffer", LabelText1 = "Capture Buffer" };
            Add(CaptureBufferBtn);
            Title = "Import Data";
        }

        public IImmediateActionSoftKeyInfo CaptureBufferBtn { get; private set; }
    }

    /// <summary>Offers the data sources: the inputs, or the capture buffer while it is valid.</summary>
    public class DataSourcePanel : SoftPanelInfo
    {
        private readonly IOneOfNSelectionSoftKeyInfo _inputs;
        private readonly IOneOfNSelectionSoftKeyInfo _captureBuffer;
        private IBooleanParameter _valid;

        public DataSourcePanel(IApplication application, IDataDictionary data) : base(data, null)
        {
            _inputs = new OneOfNSelectionSoftKeyInfo { Name = "Inputs", LabelText1 = "Inputs", ButtonData = DataSourceSoapp.Inputs, BranchContext = ReturnToPrevious };
            _captureBuffer = new OneOfNSelectionSoftKeyInfo { Name = "CaptureBuffer", LabelText1 = "Capture Buffer", ButtonData = DataSourceSoapp.CaptureBuffer, BranchContext = ReturnToPrevious };
            Add(_inputs);
            Add(_captureBuffer);
            OneOfNInfoListCollection.Add(new OneOfNInfoList(new IOneOfNSelectionInfo[] { _inputs, _captureBuffer }));
            Title = "Data Source";
            Name = "DataSourcePanel";
        }

        protected override void ConnectEvents()
        {
            OneOfNInfoListCollection[0].BindParameter = _dataDictionary.SafeGet<IEnumParameter>("DataSource");
            _valid = _dataDictionary.SafeGet<IBooleanParameter>("IsCaptureBufferValid");
            if (_valid != null)
                _valid.ValueChanged += OnValidityChanged;
            OnValidityChanged(this, EventArgs.Empty);
        }

        protected override void DisconnectEvents()
        {
            if (_valid != null)
                _valid.ValueChanged -= OnValidityChanged;
        }

        private void OnValidityChanged(object sender, EventArgs e)
        {
            _captureBuffer.Enabled = _valid != null && _valid.Value;
        }
    }
}

namespace Agilent.SA.Measurements.Ccdf
{
    public class CcdfMeasurement : MeasurementBase
    {
        public CcdfMeasurement(string name, string scpiName, IApplication application, MeasConfig config)
            : base(name, scpiName, application, config) { }
    }
}

namespace Agilent.SA.Measurements.OccupiedBW
{
    public class ObwMeasurement : SweptMeasurementBase
    {
        public ObwMeasurement(string name, string scpiName, IApplication application, MeasConfig config)
            : base(name, scpiName, application, config) { }
    }
}

namespace Agilent.SA.Measurements.TxPower
{
    public class TxPowerMeas : SweptMeasurementBase
    {
        public TxPowerMeas(string name, string scpiName, IApplication application, MeasConfig config)
            : base(name, scpiName, application, config) { }
    }
}

namespace Agilent.SA.Measurements.Common
{
    public enum MEqualizerMode { Off, On }

    /// <summary>The framework's equalizer mode panel: one key per mode, bound to "MEqualizer Mode".</summary>
    public class MEqualizerModePanelInfo : SoftPanelInfo
    {
        public MEqualizerModePanelInfo(IDataDictionary data, object[] args) : base(data, args)
        {
            OneOfNSelectionSoftKeyInfo off = new OneOfNSelectionSoftKeyInfo { Name = "Off", LabelText1 = "Off", ButtonData = MEqualizerMode.Off, BranchContext = ReturnToPrevious };
            OneOfNSelectionSoftKeyInfo on = new OneOfNSelectionSoftKeyInfo { Name = "On", LabelText1 = "On", ButtonData = MEqualizerMode.On, BranchContext = ReturnToPrevious };
            Add(off);
            Add(on);
            OneOfNInfoListCollection.Add(new OneOfNInfoList(new IOneOfNSelectionInfo[] { off, on }) { BindParameter = data.SafeGet<IEnumParameter>("MEqualizer Mode") });
            Title = "Equalizer Mode";
        }
    }
}
