// Stand-in for the analyzer framework's front panel: the soft key column, the hard keys and the
// entry box of the active function, drawn as plain Windows Forms controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Application.Controls;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Keysight.SA.Data;

namespace Agilent.Sa.SystemBase
{
    /// <summary>The front panel: hard keys, the soft key column of the active panel and the entry
    /// box of the active function.</summary>
    public class FrontPanel
    {
        public const int KeysPerPage = 6;

        private readonly ApplicationBase _app;
        private readonly ApplicationView _view;
        private readonly CommonSoftPanel _column = new CommonSoftPanel();
        private readonly Label _title = new Label();
        private readonly Button[] _keys = new Button[KeysPerPage];
        private Button _more;
        private Button _return;
        private readonly Label _entryLabel = new Label();
        private readonly TextBox _entry = new TextBox();
        private readonly List<ISoftKeyInfo> _shownKeys = new List<ISoftKeyInfo>();
        private readonly List<IDataParameter> _watched = new List<IDataParameter>();
        private int _page;
        private bool _redrawPosted;
        private INumericParameter _target;

        public FrontPanel(ApplicationBase app, ApplicationView view)
        {
            _app = app;
            _view = view;
        }

        /// <summary>Lays the key column and the hard keys out beside the application view.</summary>
        public void Attach(Form form)
        {
            Panel side = new Panel { Dock = DockStyle.Right, Width = 180 };
            _title.SetBounds(2, 2, 176, 40);
            _title.TextAlign = ContentAlignment.MiddleCenter;
            _title.Font = new Font(FontFamily.GenericSansSerif, 10F, FontStyle.Bold);
            _column.Controls.Add(_title);
            for (int i = 0; i < KeysPerPage; i++)
            {
                int slot = i;
                _keys[i] = NewKey(46 + i * 68, () => Press(slot));
            }
            _more = NewKey(46 + KeysPerPage * 68, () => { _page++; Redraw(); });
            _return = NewKey(46 + (KeysPerPage + 1) * 68, PanelBase.ReturnToPrevious);
            _return.Text = "Return";
            _column.Dock = DockStyle.Fill;
            side.Controls.Add(_column);

            Panel entry = new Panel { Dock = DockStyle.Top, Height = 52 };
            _entryLabel.SetBounds(2, 2, 176, 20);
            _entry.SetBounds(2, 24, 176, 24);
            _entry.Enabled = false;
            _entry.KeyDown += OnEntryKeyDown;
            _entry.MouseWheel += (sender, e) => Turn(e.Delta / 120);
            entry.Controls.Add(_entryLabel);
            entry.Controls.Add(_entry);
            side.Controls.Add(entry);

            FlowLayoutPanel hardKeys = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40 };
            AddHardKey(hardKeys, "Freq", Frequency);
            AddHardKey(hardKeys, "Mode Setup", ModeSetup);
            AddHardKey(hardKeys, "Meas", Meas);
            AddHardKey(hardKeys, "Input/Output", InputOutput);
            AddHardKey(hardKeys, "Save", Save);
            AddHardKey(hardKeys, "Recall", Recall);
            AddHardKey(hardKeys, "Single", Single);
            AddHardKey(hardKeys, "Cont", _app.ContMeas);

            form.Controls.Add(side);
            form.Controls.Add(hardKeys);
            PanelBase.SoftPanel = _column;
            EventHandler contextChanged = (sender, e) => { _page = 0; Redraw(); };
            PanelBase.ContextChanged += contextChanged;
            form.Disposed += (sender, e) => PanelBase.ContextChanged -= contextChanged;
            Redraw();
        }

        private Button NewKey(int top, Action press)
        {
            Button key = new Button { TextAlign = ContentAlignment.MiddleLeft, Font = new Font(FontFamily.GenericSansSerif, 8F) };
            key.SetBounds(2, top, 176, 64);
            key.Click += (sender, e) => press();
            _column.Controls.Add(key);
            return key;
        }

        private static void AddHardKey(FlowLayoutPanel bar, string text, Action press)
        {
            Button key = new Button { Text = text, Width = 100, Height = 32 };
            key.Click += (sender, e) => press();
            bar.Controls.Add(key);
        }

        public void ModeSetup()
        {
            PanelBase.Reset();
            _view.ModeSetup();
        }

        public void Frequency() { PanelBase.SetRootContext(new SoftPanelActivationInfo(new FrequencyPanel(_app.DataDictionary))); }

        public void Meas() { PanelBase.SetRootContext(new SoftPanelActivationInfo(new MeasurementPanel(_app))); }

        public void InputOutput() { PanelBase.SetRootContext(new SoftPanelActivationInfo(typeof(IOPanelInfo))); }

        public void Save() { PanelBase.SetRootContext(new SoftPanelActivationInfo(new SavePanel(_app))); }

        public void Recall()
        {
            RecallPanel recall = (RecallPanel)PanelBase.AppPanelProvider[typeof(RecallPanel)];
            recall.ImportButton.BranchContext = SaveRecallService.PanelOf(SaveRecallPanelType.ImportControl, _app.Name);
            PanelBase.SetRootContext(new SoftPanelActivationInfo(recall));
        }

        public void Single()
        {
            _app.ContinuousMode.Value = false;
            _app.CurrentMeasurement.Restart();
        }

        /// <summary>The keys of the active panel, in pages of six: each page in the order of its
        /// keys' positions.</summary>
        public IList<ISoftKeyInfo> PageKeys(SoftPanelInfo panel, int page)
        {
            return panel.Keys.Skip(page * KeysPerPage).Take(KeysPerPage).OrderBy(k => k.Position).ToList();
        }

        private int PageCount(SoftPanelInfo panel)
        {
            return Math.Max(1, (panel.Keys.Count + KeysPerPage - 1) / KeysPerPage);
        }

        private void Redraw()
        {
            _redrawPosted = false;
            foreach (ISoftKeyInfo key in _shownKeys)
                key.Changed -= OnKeyChanged;
            foreach (IDataParameter parameter in _watched)
                parameter.ValueChanged -= OnKeyChanged;
            _shownKeys.Clear();
            _watched.Clear();

            SoftPanelInfo panel = PanelBase.CurrentPanel;
            _title.Text = panel == null ? string.Empty : panel.Title;
            if (panel != null)
            {
                _page %= PageCount(panel);
                _shownKeys.AddRange(PageKeys(panel, _page));
                foreach (OneOfNInfoList list in panel.OneOfNInfoListCollection.Where(l => l.BindParameter != null))
                    _watched.Add(list.BindParameter);
            }
            for (int i = 0; i < KeysPerPage; i++)
            {
                ISoftKeyInfo key = i < _shownKeys.Count ? _shownKeys[i] : null;
                _keys[i].Visible = key != null && key.Visible;
                if (key == null)
                    continue;
                _keys[i].Text = KeyText(panel, key);
                _keys[i].Enabled = key.Enabled;
                key.Changed += OnKeyChanged;
            }
            foreach (IDataParameter parameter in _watched)
                parameter.ValueChanged += OnKeyChanged;
            _more.Visible = panel != null && PageCount(panel) > 1;
            _more.Text = "More " + (_page + 1) + " of " + (panel == null ? 1 : PageCount(panel));
            _return.Visible = panel != null;
        }

        private void OnKeyChanged(object sender, EventArgs e)
        {
            if (_redrawPosted)
                return;
            _redrawPosted = true;
            Agilent.SA.Utils.ControlsHelper.SafeBeginInvoke(_column, Redraw);
        }

        private static string KeyText(SoftPanelInfo panel, ISoftKeyInfo key)
        {
            string labels = string.Join("\n", new[] { key.LabelText1, key.LabelText2, key.LabelText3 }.Where(l => !string.IsNullOrEmpty(l)));
            string value = null;
            if (key is ActiveFunctionSoftKeyInfo active)
            {
                value = Format(active.SelectedDataParameter);
                if (active.ButtonStyle == ActiveFunctionStyle.Binary && active.SelectedBooleanParameter != null)
                    value = (active.SelectedBooleanParameter.Value ? "[" + active.BinaryLeftText + "] " + active.BinaryRightText : active.BinaryLeftText + " [" + active.BinaryRightText + "]") + "  " + value;
            }
            else if (key is RotarySoftKeyInfo rotary)
            {
                if (rotary.SelectedEnumParameter != null)
                    value = string.Join(" ", rotary.Elements.Select(e => Equals(e.Value, rotary.SelectedEnumParameter.Value) ? "[" + e.Key + "]" : e.Key));
                else if (rotary.SelectedBooleanParameter != null)
                    value = rotary.SelectedBooleanParameter.Value ? "[" + rotary.OnText + "] " + rotary.OffText : rotary.OnText + " [" + rotary.OffText + "]";
            }
            else if (key is BranchSoftKeyInfo branch)
            {
                value = branch.SupplementalText;
            }
            else if (key is OneOfNBranchSoftKeyInfo oneOfNBranch)
            {
                value = Format(oneOfNBranch.SelectedDataParameter ?? oneOfNBranch.SelectedEnumParameter) ?? oneOfNBranch.Readback1;
            }
            else if (key is OneOfNSelectionSoftKeyInfo selection)
            {
                OneOfNInfoList list = ListOf(panel, selection);
                if (list != null && list.BindParameter != null && Equals(list.BindParameter.Value, selection.ButtonData))
                    labels = "\u25CF " + labels;
            }
            return value == null ? labels : labels + "\n" + value;
        }

        private static OneOfNInfoList ListOf(SoftPanelInfo panel, IOneOfNSelectionInfo key)
        {
            return panel.OneOfNInfoListCollection.FirstOrDefault(l => l.Selections.Contains(key));
        }

        /// <summary>The text of a parameter's value, as a key or the entry shows it.</summary>
        public static string Format(IDataParameter parameter)
        {
            if (parameter == null)
                return null;
            object value = parameter.ObjectValue;
            if (parameter is IFrequencyParameter)
                return ((double)value / 1e6).ToString("0.######", CultureInfo.InvariantCulture) + " MHz";
            if (value is bool)
                return (bool)value ? "On" : "Off";
            if (value is double)
                return ((double)value).ToString("0.######", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Presses the key in the given slot of the shown page.</summary>
        public void Press(int slot)
        {
            if (slot < _shownKeys.Count)
                Press(_shownKeys[slot]);
        }

        /// <summary>Presses a key of the active panel.</summary>
        public void Press(ISoftKeyInfo key)
        {
            SoftPanelInfo panel = PanelBase.CurrentPanel;
            if (panel == null || !key.Enabled)
                return;
            if (key is BranchSoftKeyInfo branch)
            {
                PanelBase.SetContext(branch.BranchContext);
            }
            else if (key is OneOfNBranchSoftKeyInfo oneOfNBranch)
            {
                PanelBase.SetContext(oneOfNBranch.BranchContext);
            }
            else if (key is RotarySoftKeyInfo rotary)
            {
                if (rotary.SelectedEnumParameter != null && rotary.Elements.Count > 0)
                {
                    int index = rotary.Elements.Select(e => e.Value).ToList().FindIndex(v => Equals(v, rotary.SelectedEnumParameter.Value));
                    rotary.SelectedEnumParameter.Value = rotary.Elements[(index + 1) % rotary.Elements.Count].Value;
                }
                else if (rotary.SelectedBooleanParameter != null)
                {
                    rotary.SelectedBooleanParameter.Value = !rotary.SelectedBooleanParameter.Value;
                }
            }
            else if (key is ActiveFunctionSoftKeyInfo active)
            {
                if (active.ButtonStyle == ActiveFunctionStyle.Binary && active.SelectedBooleanParameter != null)
                    active.SelectedBooleanParameter.Value = !active.SelectedBooleanParameter.Value;
                SetTarget(active.SelectedDataParameter as INumericParameter, key.LabelText1 + " " + key.LabelText2);
            }
            else if (key is OneOfNSelectionSoftKeyInfo selection)
            {
                OneOfNInfoList list = ListOf(panel, selection);
                if (list != null && list.BindParameter != null)
                    list.BindParameter.Value = selection.ButtonData;
                PanelBase.SetContext(selection.BranchContext);
            }
            else if (key is ImmediateActionSoftKeyInfo immediate)
            {
                immediate.Click?.Invoke(immediate, EventArgs.Empty);
            }
        }

        private void SetTarget(INumericParameter target, string label)
        {
            _target = target;
            _entryLabel.Text = target == null ? string.Empty : label.Trim();
            _entry.Enabled = target != null;
            ShowTarget();
            if (target != null)
                _entry.Focus();
        }

        private void ShowTarget()
        {
            _entry.Text = _target == null ? string.Empty : Format(_target);
            _entry.SelectAll();
        }

        private void OnEntryKeyDown(object sender, KeyEventArgs e)
        {
            if (_target == null)
                return;
            if (e.KeyCode == Keys.Enter)
                Enter(_entry.Text);
            else if (e.KeyCode == Keys.Up)
                Step(1);
            else if (e.KeyCode == Keys.Down)
                Step(-1);
            else
                return;
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        /// <summary>Sets the active function from typed text; the parameter keeps it within its limits.</summary>
        public void Enter(string text)
        {
            double value;
            string number = new string(text.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-' || c == '+' || c == 'e' || c == 'E').ToArray());
            if (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                if (_target is IFrequencyParameter && text.IndexOf("MHz", StringComparison.OrdinalIgnoreCase) >= 0)
                    value *= 1e6;
                _target.ObjectValue = _target is IIntParameter ? (object)(int)Math.Round(value) : value;
            }
            ShowTarget();
        }

        /// <summary>The arrow keys: the frequency's step provider, else one unit of the value.</summary>
        public void Step(int count)
        {
            IFrequencyParameter frequency = _target as IFrequencyParameter;
            if (frequency != null && frequency.StepProvider != null)
                frequency.Step(count);
            else if (_target is IIntParameter)
                ((IIntParameter)_target).Value += count;
            else if (_target is IDoubleParameter)
                ((IDoubleParameter)_target).Value += count * Increment(_target);
            ShowTarget();
        }

        /// <summary>The knob: the frequency's knob provider, else steps.</summary>
        public void Turn(int ticks)
        {
            IFrequencyParameter frequency = _target as IFrequencyParameter;
            if (frequency != null && frequency.RpgProvider != null)
            {
                frequency.Turn(ticks);
                ShowTarget();
            }
            else if (_target != null)
            {
                Step(ticks);
            }
        }

        private static double Increment(INumericParameter parameter)
        {
            double span = parameter.MaximumValue - parameter.MinimumValue;
            return span > 0 && span < 1e12 ? Math.Pow(10, Math.Floor(Math.Log10(span / 10))) : 1;
        }
    }

    /// <summary>The Freq hard key's panel: the center frequency and its step.</summary>
    public class FrequencyPanel : SoftPanelInfo
    {
        public FrequencyPanel(IDataDictionary data) : base(data, null)
        {
            Add(new ActiveFunctionSoftKeyInfo { Name = "Center Freq", LabelText1 = "Center Freq", SelectedDataParameter = data.SafeGet<IDataParameter>("Center Frequency") });
            Add(new ActiveFunctionSoftKeyInfo { Name = "CF Step", LabelText1 = "CF Step", SelectedDataParameter = data.SafeGet<IDataParameter>("Center Frequency Step") });
            Title = "Frequency";
        }
    }

    /// <summary>The Meas hard key's panel: one key per registered measurement.</summary>
    public class MeasurementPanel : SoftPanelInfo
    {
        public MeasurementPanel(ApplicationBase app) : base(app.DataDictionary, null)
        {
            foreach (MeasurementBase measurement in app.Measurements)
            {
                MeasurementBase selected = measurement;
                Add(new ImmediateActionSoftKeyInfo
                {
                    Name = measurement.Name,
                    LabelText1 = measurement.Name,
                    LabelText2 = measurement.ScpiName,
                    Click = (sender, e) => app.SelectMeasurement(selected),
                });
            }
            Title = "Meas";
        }
    }

    /// <summary>The Save hard key's panel: the export panel that the running mode registered.</summary>
    public class SavePanel : SoftPanelInfo
    {
        public SavePanel(ApplicationBase app) : base(app.DataDictionary, null)
        {
            Add(new BranchSoftKeyInfo { Name = "Export", LabelText1 = "Data (Export)", BranchContext = SaveRecallService.PanelOf(SaveRecallPanelType.ExportControl, app.Name) });
            Title = "Save";
        }
    }
}
