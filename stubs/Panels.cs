// Stand-in for the analyzer framework: soft keys and soft panels (Agilent.SA.AppCommon and
// Agilent.SA.Application). A panel describes a column of keys; the front panel shows the
// current one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;

namespace Agilent.SA.AppCommon
{
    public enum ActiveFunctionStyle { Button, Range, Numeric, Single, Dual, Binary, Auto }
    public enum RotaryStyle { Normal, Coupled, Default, TwoPosition, DualTopSwitching, SingleSwitching, BasicSingleSwitching, DualLeftDedicated, NoLabel, OnLabel }
    public enum BranchStyle { Small, Normal, Default }
    public enum OneOfNBranchStyle { Normal, ListSelect, Other }
    public enum ImmediateActionStyle { NA, Push, Normal }
    public enum SoftKeyStates { None, Normal, Stopped }

    /// <summary>The column of soft keys on the front panel.</summary>
    public class CommonSoftPanel : Panel { }

    public class PanelInfoCreatedEventArgs : EventArgs
    {
        public PanelInfoCreatedEventArgs(SoftPanelInfo panel) { SoftPanelInfo = panel; }
        public SoftPanelInfo SoftPanelInfo { get; private set; }
    }

    public delegate void PanelInfoCreatedEventHandler(object sender, PanelInfoCreatedEventArgs ea);

    /// <summary>Panels that the framework itself provides, by type.</summary>
    public class AppPanelProvider
    {
        private readonly Dictionary<Type, SoftPanelInfo> _panels = new Dictionary<Type, SoftPanelInfo>();

        public object this[Type type]
        {
            get { SoftPanelInfo panel; return _panels.TryGetValue(type, out panel) ? panel : null; }
        }

        public void Register(SoftPanelInfo panel) { _panels[panel.GetType()] = panel; }
    }

    /// <summary>Keeps the active soft panel and the panels to return to.</summary>
    public static class PanelBase
    {
        private static readonly Stack<SoftPanelInfo> _previous = new Stack<SoftPanelInfo>();

        public static event PanelInfoCreatedEventHandler PanelInfoCreated;
        public static event EventHandler ContextChanged;

        public static AppPanelProvider AppPanelProvider { get; } = new AppPanelProvider();
        public static IDataDictionary DataDictionary { get; set; }
        public static CommonSoftPanel SoftPanel { get; set; }
        public static SoftPanelInfo CurrentPanel { get; private set; }

        public static void SetContext(SoftPanelActivationInfo info)
        {
            if (info == null)
                return;
            if (info == SoftPanelInfo.ReturnToPrevious)
            {
                ReturnToPrevious();
                return;
            }
            SoftPanelInfo panel = info.Panel ?? Create(info.PanelType, info.Arguments);
            if (CurrentPanel != null)
                _previous.Push(CurrentPanel);
            Show(panel);
        }

        /// <summary>Starts a new chain of panels, as a hard key does.</summary>
        public static void SetRootContext(SoftPanelActivationInfo info)
        {
            Reset();
            SetContext(info);
        }

        /// <summary>Leaves the active panel and forgets the panels to return to.</summary>
        public static void Reset()
        {
            _previous.Clear();
            Show(null);
        }

        public static void ReturnToPrevious()
        {
            Show(_previous.Count > 0 ? _previous.Pop() : null);
        }

        private static SoftPanelInfo Create(Type type, object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            SoftPanelInfo panel;
            if (type.GetConstructor(flags, null, new[] { typeof(IDataDictionary), typeof(object[]) }, null) != null)
                panel = (SoftPanelInfo)Activator.CreateInstance(type, flags, null, new object[] { DataDictionary, args }, null);
            else
                panel = (SoftPanelInfo)Activator.CreateInstance(type, flags, null, new object[] { DataDictionary }, null);
            PanelInfoCreated?.Invoke(null, new PanelInfoCreatedEventArgs(panel));
            return panel;
        }

        private static void Show(SoftPanelInfo panel)
        {
            if (CurrentPanel != null)
                CurrentPanel.Deactivate();
            CurrentPanel = panel;
            if (panel != null)
                panel.Activate(SoftPanel);
            ContextChanged?.Invoke(null, EventArgs.Empty);
        }
    }
}

namespace Agilent.SA.Application
{
    using Agilent.SA.AppCommon;

    public interface ISoftKeyInfo
    {
        string Name { get; set; }
        string LabelText1 { get; set; }
        string LabelText2 { get; set; }
        string LabelText3 { get; set; }
        bool Enabled { get; set; }
        bool UserEnabled { get; set; }
        bool Visible { get; set; }
        int HelpContext { get; set; }
        int Position { get; set; }
        SoftKeyStates KeyState { get; set; }
        event EventHandler Changed;
    }

    public interface IActiveFunctionSoftKeyInfo : ISoftKeyInfo
    {
        ActiveFunctionStyle ButtonStyle { get; set; }
        string DataText { get; set; }
        string BinaryLeftText { get; set; }
        string BinaryRightText { get; set; }
        bool BinaryVisible { get; set; }
        IDataParameter SelectedDataParameter { get; set; }
        IBooleanParameter SelectedBooleanParameter { get; set; }
    }

    public interface IRotarySoftKeyInfo : ISoftKeyInfo
    {
        RotaryStyle ButtonStyle { get; set; }
        void AddElement(string label, object value);
        void AddElement(string onText, string offText);
        IBooleanParameter SelectedBooleanParameter { get; set; }
        IEnumParameter SelectedEnumParameter { get; set; }
    }

    public interface IBranchSoftKeyInfo : ISoftKeyInfo
    {
        BranchStyle ButtonStyle { get; set; }
        SoftPanelActivationInfo BranchContext { get; set; }
        string SupplementalText { get; set; }
    }

    public interface IOneOfNBranchSoftKeyInfo : ISoftKeyInfo
    {
        OneOfNBranchStyle ButtonStyle { get; set; }
        SoftPanelActivationInfo BranchContext { get; set; }
        string Readback1 { get; set; }
        IDataParameter SelectedDataParameter { get; set; }
        IEnumParameter SelectedEnumParameter { get; set; }
        void SetMultilineLabels(string labels);
    }

    public interface IOneOfNSelectionInfo
    {
        object ButtonData { get; set; }
    }

    public interface IOneOfNSelectionSoftKeyInfo : IOneOfNSelectionInfo, ISoftKeyInfo
    {
        ImmediateActionStyle ButtonStyle { get; set; }
        SoftPanelActivationInfo BranchContext { get; set; }
    }

    public interface IImmediateActionSoftKeyInfo : ISoftKeyInfo
    {
        ImmediateActionStyle ButtonStyle { get; set; }
        EventHandler Click { get; set; }
    }

    /// <summary>Common state of every soft key; Changed tells the key column to redraw it.</summary>
    public class SoftKeyInfo : ISoftKeyInfo
    {
        private bool _enabled = true;
        private bool _visible = true;

        public string Name { get; set; }
        public string LabelText1 { get; set; }
        public string LabelText2 { get; set; }
        public string LabelText3 { get; set; }
        public bool UserEnabled { get; set; }
        public int HelpContext { get; set; }
        public int Position { get; set; }
        public SoftKeyStates KeyState { get; set; }
        public event EventHandler Changed;

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; OnChanged(); }
        }

        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Follows a bound parameter: its value and Enabled changes redraw the key.</summary>
        protected void Watch(IDataParameter oldParameter, IDataParameter newParameter)
        {
            if (oldParameter != null)
            {
                oldParameter.ValueChanged -= OnParameterChanged;
                oldParameter.EnabledChanged -= OnParameterChanged;
            }
            if (newParameter != null)
            {
                newParameter.ValueChanged += OnParameterChanged;
                newParameter.EnabledChanged += OnParameterChanged;
            }
            OnChanged();
        }

        private void OnParameterChanged(object sender, EventArgs e) { OnChanged(); }
    }

    public class ActiveFunctionSoftKeyInfo : SoftKeyInfo, IActiveFunctionSoftKeyInfo
    {
        private IDataParameter _data;
        private IBooleanParameter _boolean;

        public ActiveFunctionStyle ButtonStyle { get; set; }
        public string DataText { get; set; }
        public string BinaryLeftText { get; set; }
        public string BinaryRightText { get; set; }
        public bool BinaryVisible { get; set; }

        public IDataParameter SelectedDataParameter
        {
            get { return _data; }
            set { Watch(_data, value); _data = value; }
        }

        public IBooleanParameter SelectedBooleanParameter
        {
            get { return _boolean; }
            set { Watch(_boolean, value); _boolean = value; }
        }
    }

    public class RotarySoftKeyInfo : SoftKeyInfo, IRotarySoftKeyInfo
    {
        private readonly List<KeyValuePair<string, object>> _elements = new List<KeyValuePair<string, object>>();
        private IBooleanParameter _boolean;
        private IEnumParameter _enum;

        public RotaryStyle ButtonStyle { get; set; }
        public IList<KeyValuePair<string, object>> Elements { get { return _elements; } }
        public string OnText { get; private set; }
        public string OffText { get; private set; }

        public void AddElement(string label, object value) { _elements.Add(new KeyValuePair<string, object>(label, value)); }

        public void AddElement(string onText, string offText)
        {
            OnText = onText;
            OffText = offText;
        }

        public IBooleanParameter SelectedBooleanParameter
        {
            get { return _boolean; }
            set { Watch(_boolean, value); _boolean = value; }
        }

        public IEnumParameter SelectedEnumParameter
        {
            get { return _enum; }
            set { Watch(_enum, value); _enum = value; }
        }
    }

    public class BranchSoftKeyInfo : SoftKeyInfo, IBranchSoftKeyInfo
    {
        private string _supplementalText;

        public BranchStyle ButtonStyle { get; set; }
        public SoftPanelActivationInfo BranchContext { get; set; }

        public string SupplementalText
        {
            get { return _supplementalText; }
            set { _supplementalText = value; OnChanged(); }
        }
    }

    public class OneOfNBranchSoftKeyInfo : SoftKeyInfo, IOneOfNBranchSoftKeyInfo
    {
        private IDataParameter _data;
        private IEnumParameter _enum;

        public OneOfNBranchStyle ButtonStyle { get; set; }
        public SoftPanelActivationInfo BranchContext { get; set; }
        public string Readback1 { get; set; }

        public IDataParameter SelectedDataParameter
        {
            get { return _data; }
            set { Watch(_data, value); _data = value; }
        }

        public IEnumParameter SelectedEnumParameter
        {
            get { return _enum; }
            set { Watch(_enum, value); _enum = value; }
        }

        public void SetMultilineLabels(string labels)
        {
            string[] lines = labels.Split('\n');
            LabelText1 = lines[0];
            LabelText2 = lines.Length > 1 ? lines[1] : null;
        }
    }

    public class OneOfNSelectionSoftKeyInfo : SoftKeyInfo, IOneOfNSelectionSoftKeyInfo
    {
        public object ButtonData { get; set; }
        public ImmediateActionStyle ButtonStyle { get; set; }
        public SoftPanelActivationInfo BranchContext { get; set; }
    }

    public class ImmediateActionSoftKeyInfo : SoftKeyInfo, IImmediateActionSoftKeyInfo
    {
        public ImmediateActionStyle ButtonStyle { get; set; }
        public EventHandler Click { get; set; }
    }

    public static class SoftKeyInfoFactory
    {
        private static readonly Dictionary<Type, Type> _classes = new Dictionary<Type, Type>
        {
            { typeof(IActiveFunctionSoftKeyInfo), typeof(ActiveFunctionSoftKeyInfo) },
            { typeof(IRotarySoftKeyInfo), typeof(RotarySoftKeyInfo) },
            { typeof(IBranchSoftKeyInfo), typeof(BranchSoftKeyInfo) },
            { typeof(IOneOfNBranchSoftKeyInfo), typeof(OneOfNBranchSoftKeyInfo) },
            { typeof(IOneOfNSelectionSoftKeyInfo), typeof(OneOfNSelectionSoftKeyInfo) },
            { typeof(IImmediateActionSoftKeyInfo), typeof(ImmediateActionSoftKeyInfo) },
        };

        public static T CreateInstance<T>(T template) where T : ISoftKeyInfo
        {
            return (T)Activator.CreateInstance(_classes[typeof(T)]);
        }
    }

    /// <summary>Names the panel a key branches to: a panel type with its arguments, or a panel.</summary>
    public class SoftPanelActivationInfo
    {
        public SoftPanelActivationInfo(Type panelType, params object[] args)
        {
            PanelType = panelType;
            Arguments = args;
        }

        public SoftPanelActivationInfo(SoftPanelInfo panel) { Panel = panel; }

        public Type PanelType { get; private set; }
        public object[] Arguments { get; private set; }
        public SoftPanelInfo Panel { get; private set; }
    }

    /// <summary>A group of one-of-N keys; the key whose ButtonData equals the bound value is selected.</summary>
    public class OneOfNInfoList
    {
        public OneOfNInfoList(IOneOfNSelectionInfo[] selections) { Selections = selections; }
        public IOneOfNSelectionInfo[] Selections { get; private set; }
        public IEnumParameter BindParameter { get; set; }
    }

    public class SoftPanelInfo
    {
        public static readonly SoftPanelActivationInfo ReturnToPrevious = new SoftPanelActivationInfo((Type)null);

        private readonly List<ISoftKeyInfo> _keys = new List<ISoftKeyInfo>();
        protected IDataDictionary _dataDictionary;

        public SoftPanelInfo(IDataDictionary dict, object[] args)
        {
            _dataDictionary = dict;
            OneOfNInfoListCollection = new List<OneOfNInfoList>();
        }

        public string Title { get; set; }
        public string Name { get; set; }
        public int HelpContext { get; set; }
        public IList<ISoftKeyInfo> Keys { get { return _keys; } }
        public IList<OneOfNInfoList> OneOfNInfoListCollection { get; private set; }
        public Control ParentControl { get; set; }
        public EventHandler InactiveContext { get; set; }

        public void Add(ISoftKeyInfo key) { _keys.Add(key); }

        public void AddBlankKey() { _keys.Add(new SoftKeyInfo { Name = "", Visible = false }); }

        public ISoftKeyInfo GetSoftKeyInfo(string name) { return _keys.FirstOrDefault(k => k.Name == name); }

        protected virtual void ConnectEvents() { }
        protected virtual void DisconnectEvents() { }

        internal virtual void Activate(Agilent.SA.AppCommon.CommonSoftPanel softPanel)
        {
            ParentControl = softPanel;
            ConnectEvents();
        }

        internal void Deactivate()
        {
            DisconnectEvents();
            InactiveContext?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The framework's Mode Setup panel: Demod, Radio, Restore Mode Defaults and Global Settings.</summary>
    public class ModeSetupPanelInfo : SoftPanelInfo
    {
        public ModeSetupPanelInfo(IDataDictionary dict, object[] args, bool demodKeyVisible, bool radioKeyVisible)
            : base(dict, args)
        {
            DemodKey = new BranchSoftKeyInfo { Name = "Demod", LabelText1 = "Demod", Visible = demodKeyVisible };
            RadioKey = new BranchSoftKeyInfo { Name = "Radio", LabelText1 = "Radio", Position = 4, Visible = radioKeyVisible };
            RestoreModeDefaultsKey = new ImmediateActionSoftKeyInfo { Name = "RestoreModeDefaults", LabelText1 = "Restore Mode", LabelText2 = "Defaults", Position = 5 };
            GlobalSettingsKey = new BranchSoftKeyInfo { Name = "GlobalSettings", LabelText1 = "Global", LabelText2 = "Settings", Position = 6 };
            Add(DemodKey);
            Add(RadioKey);
            Add(RestoreModeDefaultsKey);
            Add(GlobalSettingsKey);
            Title = "Mode Setup";
            Name = "ModeSetupPanel";
        }

        public IBranchSoftKeyInfo DemodKey { get; private set; }
        public IBranchSoftKeyInfo RadioKey { get; private set; }
        public IImmediateActionSoftKeyInfo RestoreModeDefaultsKey { get; private set; }
        public IBranchSoftKeyInfo GlobalSettingsKey { get; private set; }

        public virtual void BindPanel(Agilent.SA.AppCommon.CommonSoftPanel sp, int page) { }

        internal override void Activate(Agilent.SA.AppCommon.CommonSoftPanel softPanel)
        {
            base.Activate(softPanel);
            BindPanel(softPanel, 0);
        }
    }

    public class GlobalSettingsSoftPanelInfo : SoftPanelInfo
    {
        protected IRotarySoftKeyInfo _useGlobalCF = new RotarySoftKeyInfo { Name = "_useGlobalCF", LabelText1 = "Global Center Freq" };

        public GlobalSettingsSoftPanelInfo(IDataDictionary data) : base(data, null)
        {
            _useGlobalCF.AddElement("On", "Off");
            Add(_useGlobalCF);
            Title = "Global Settings";
            Name = "GlobalSettingsPanel";
        }
    }

    public class RecallPanel : SoftPanelInfo
    {
        public RecallPanel(IDataDictionary data) : base(data, null)
        {
            StateButton = new BranchSoftKeyInfo { Name = "State", LabelText1 = "State", SupplementalText = "From File" };
            TraceUpdateButton = new RotarySoftKeyInfo { Name = "TraceUpdate", LabelText1 = "Trace Update" };
            ImportButton = new BranchSoftKeyInfo { Name = "Import", LabelText1 = "Data (Import)" };
            TraceUpdateButton.AddElement("On", "Off");
            Add(StateButton);
            Add(TraceUpdateButton);
            Add(ImportButton);
            Title = "Recall";
            Name = "RecallPanel";
        }

        public IBranchSoftKeyInfo StateButton { get; private set; }
        public IRotarySoftKeyInfo TraceUpdateButton { get; private set; }
        /// <summary>Branches to the import panel of the running mode.</summary>
        public IBranchSoftKeyInfo ImportButton { get; private set; }
    }

    /// <summary>The Input/Output panel; its "_dataSourceBtn" key is hidden until a mode shows it.</summary>
    public class IOPanelInfo : SoftPanelInfo
    {
        public IOPanelInfo(IDataDictionary data) : base(data, null)
        {
            Add(new BranchSoftKeyInfo { Name = "_dataSourceBtn", LabelText1 = "Data Source", Visible = false });
            Title = "Input/Output";
            Name = "IOPanel";
        }
    }

    public enum SaveRecallPanelType { ExportControl, ImportControl }

    public interface ISaveRecallUI
    {
        void Register(SaveRecallPanelType type, string applicationName, SoftPanelInfo panel);
    }

    /// <summary>Keeps the save and recall panels that each mode registers.</summary>
    public class SaveRecallService : ISaveRecallService, ISaveRecallUI
    {
        private readonly Dictionary<string, SoftPanelInfo> _panels = new Dictionary<string, SoftPanelInfo>();

        public void Register(SaveRecallPanelType type, string applicationName, SoftPanelInfo panel)
        {
            _panels[type + "/" + applicationName] = panel;
        }

        public SoftPanelInfo GetPanel(SaveRecallPanelType type, string applicationName)
        {
            SoftPanelInfo panel;
            return _panels.TryGetValue(type + "/" + applicationName, out panel) ? panel : null;
        }

        /// <summary>Where a save or recall key branches to: the panel that the mode registered.</summary>
        public static SoftPanelActivationInfo PanelOf(SaveRecallPanelType type, string applicationName)
        {
            SoftPanelInfo panel = ((SaveRecallService)InstrumentServiceProvider.GetService<ISaveRecallService>()).GetPanel(type, applicationName);
            return panel == null ? null : new SoftPanelActivationInfo(panel);
        }
    }

    public class SharingInfo
    {
        public SharingInfo(string scpi) : this(scpi, true, false) { }

        public SharingInfo(string scpi, bool shared, bool unique)
        {
            Scpi = scpi;
            Shared = shared;
            Unique = unique;
        }

        public string Scpi { get; private set; }
        public bool Shared { get; private set; }
        public bool Unique { get; private set; }
    }

    public static class StateSharing
    {
        /// <summary>Shared parameters that the mode holds get the SCPI command and query of their entry.</summary>
        public static void Configure(IApplication application, System.Collections.Hashtable sharingTable)
        {
            ApplicationBase app = (ApplicationBase)application;
            foreach (System.Collections.DictionaryEntry entry in sharingTable)
            {
                IDataParameter parameter = app.DataDictionary[(string)entry.Key] as IDataParameter;
                string scpi = ((SharingInfo)entry.Value).Scpi;
                if (parameter != null && !string.IsNullOrEmpty(scpi))
                {
                    app.ScpiExtender.SetScpiCommand(parameter, scpi);
                    app.ScpiExtender.SetScpiQuery(parameter, scpi);
                }
            }
        }
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    public static class SoftpanelResources
    {
        public static string MEQ { get { return "Equalizer\nMode"; } }
    }
}
