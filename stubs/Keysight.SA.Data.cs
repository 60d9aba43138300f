// Stand-in for the analyzer framework: its parameter model (Keysight.SA.Data).
// Plain parameters that keep a value, a default, limits and Enabled, and raise ValueChanged.
using System;
using System.Collections.Generic;
using Keysight.Ccl.Api.UI;

namespace Keysight.SA.Data
{
    public enum SaveRecallType { None, InstrumentState, SOASetting }

    public interface IDataParameter
    {
        string Key { get; set; }
        bool Enabled { get; set; }
        SaveRecallType SaveRecallType { get; set; }
        object ObjectValue { get; set; }
        event EventHandler ValueChanged;
        event EventHandler EnabledChanged;
    }

    public interface IBooleanParameter : IDataParameter
    {
        bool Value { get; set; }
        bool DefaultValue { get; set; }
    }

    public interface IOnOffParameter : IBooleanParameter { }

    public interface INumericParameter : IDataParameter
    {
        double MinimumValue { get; }
        double MaximumValue { get; }
    }

    public interface IIntParameter : INumericParameter
    {
        int Value { get; set; }
        int DefaultValue { get; set; }
        int MinValue { get; set; }
        int MaxValue { get; set; }
    }

    public interface IDoubleParameter : INumericParameter
    {
        double Value { get; set; }
        double DefaultValue { get; set; }
        double MinValue { get; set; }
        double MaxValue { get; set; }
    }

    public interface IFrequencyParameter : IDoubleParameter
    {
        /// <summary>Gives the next value for the step keys.</summary>
        INumericStepProvider<double> StepProvider { get; set; }
        /// <summary>Gives the next value for the knob.</summary>
        INumericStepProvider<double> RpgProvider { get; set; }
        /// <summary>Steps the value up (count &gt; 0) or down, as the step keys do.</summary>
        void Step(int count);
        /// <summary>Turns the knob by the given ticks.</summary>
        void Turn(int ticks);
    }

    public interface IRelativeAmplitudeParameter : IDoubleParameter { }

    public interface ITimeParameter : IDoubleParameter
    {
        Accuracy Accuracy { get; set; }
        bool AllowReentrantCalls { get; set; }
        bool CustomerVisible { get; set; }
        string DisabledErrorMessage { get; set; }
        string DisplayName { get; set; }
        object DynamicMax { get; set; }
        object DynamicMin { get; set; }
        object EntryQuantizer { get; set; }
        string FormatString { get; set; }
        bool NanAllowed { get; set; }
    }

    public interface IEnumParameter : IDataParameter
    {
        object Value { get; set; }
        object DefaultValue { get; set; }
        Type EnumType { get; }
        string DisabledErrorMessage { get; set; }
        IFormatProvider FormatProvider { get; set; }
        bool WrapAround { get; set; }
    }

    public interface IEnumParameter<T> : IEnumParameter
    {
        new T Value { get; set; }
        new T DefaultValue { get; set; }
    }

    /// <summary>Common behaviour of all parameters: value, default, Enabled and change events.</summary>
    public abstract class Parameter<T> : IDataParameter
    {
        private T _value;
        private bool _enabled = true;

        public string Key { get; set; }
        public SaveRecallType SaveRecallType { get; set; }
        public T DefaultValue { get; set; }
        public event EventHandler ValueChanged;
        public event EventHandler EnabledChanged;

        public T Value
        {
            get { return _value; }
            set
            {
                T limited = Limit(value);
                if (EqualityComparer<T>.Default.Equals(_value, limited))
                    return;
                _value = limited;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                EnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual object ObjectValue
        {
            get { return Value; }
            set { Value = (T)Convert.ChangeType(value, typeof(T)); }
        }

        protected virtual T Limit(T value) { return value; }

        public override string ToString() { return Key + "=" + Value; }
    }

    public class BooleanParameter : Parameter<bool>, IBooleanParameter { }

    public class OnOffParameter : BooleanParameter, IOnOffParameter { }

    /// <summary>A numeric parameter that keeps its value between MinValue and MaxValue.</summary>
    public abstract class NumericParameter<T> : Parameter<T>, INumericParameter where T : IComparable<T>
    {
        public T MinValue { get; set; }
        public T MaxValue { get; set; }
        public double MinimumValue { get { return Convert.ToDouble(MinValue); } }
        public double MaximumValue { get { return Convert.ToDouble(MaxValue); } }

        protected NumericParameter(T min, T max)
        {
            MinValue = min;
            MaxValue = max;
        }

        protected override T Limit(T value)
        {
            if (value.CompareTo(MinValue) < 0) return MinValue;
            if (value.CompareTo(MaxValue) > 0) return MaxValue;
            return value;
        }
    }

    public class IntParameter : NumericParameter<int>, IIntParameter
    {
        public IntParameter() : base(int.MinValue, int.MaxValue) { }
        public IntParameter(int min, int max, int defaultValue) : base(min, max)
        {
            DefaultValue = defaultValue;
            Value = defaultValue;
        }
    }

    public class DoubleParameter : NumericParameter<double>, IDoubleParameter
    {
        public DoubleParameter() : base(double.MinValue, double.MaxValue) { }
        public DoubleParameter(double min, double max, double defaultValue) : base(min, max)
        {
            DefaultValue = defaultValue;
            Value = defaultValue;
        }
    }

    public class FrequencyParameter : DoubleParameter, IFrequencyParameter
    {
        public FrequencyParameter(double min, double max, double defaultValue) : base(min, max, defaultValue) { }

        public INumericStepProvider<double> StepProvider { get; set; }
        public INumericStepProvider<double> RpgProvider { get; set; }

        public void Step(int count)
        {
            Value = StepProvider.GetNextValue(Value, count);
        }

        public void Turn(int ticks)
        {
            Value = RpgProvider.GetNextValue(Value, ticks);
        }
    }

    public class RelativeAmplitudeParameter : DoubleParameter, IRelativeAmplitudeParameter { }

    public class TimeParameter : DoubleParameter, ITimeParameter
    {
        public Accuracy Accuracy { get; set; }
        public bool AllowReentrantCalls { get; set; }
        public bool CustomerVisible { get; set; }
        public string DisabledErrorMessage { get; set; }
        public string DisplayName { get; set; }
        public object DynamicMax { get; set; }
        public object DynamicMin { get; set; }
        public object EntryQuantizer { get; set; }
        public string FormatString { get; set; }
        public bool NanAllowed { get; set; }
    }

    public class EnumParameter<T> : Parameter<T>, IEnumParameter<T> where T : struct, Enum
    {
        public EnumParameter(bool wrapAround)
        {
            WrapAround = wrapAround;
        }

        public EnumParameter(bool wrapAround, T defaultValue) : this(wrapAround)
        {
            DefaultValue = defaultValue;
            Value = defaultValue;
        }

        public Type EnumType { get { return typeof(T); } }
        public string DisabledErrorMessage { get; set; }
        public IFormatProvider FormatProvider { get; set; }
        public bool WrapAround { get; set; }

        public override object ObjectValue
        {
            get { return Value; }
            set { Value = (T)Enum.ToObject(typeof(T), value); }
        }

        object IEnumParameter.Value
        {
            get { return Value; }
            set { ObjectValue = value; }
        }

        object IEnumParameter.DefaultValue
        {
            get { return DefaultValue; }
            set { DefaultValue = (T)Enum.ToObject(typeof(T), value); }
        }
    }

    public interface IBooleanParameterArray { IBooleanParameter this[int index] { get; } int Count { get; } }
    public interface IIntParameterArray { IIntParameter this[int index] { get; } int Count { get; } }
    public interface IDoubleParameterArray { IDoubleParameter this[int index] { get; } int Count { get; } }
    public interface IEnumParameterArray { IEnumParameter this[int index] { get; } int Count { get; } }

    /// <summary>A fixed number of parameters kept under one key.</summary>
    public abstract class ParameterArray<TParam>
    {
        private readonly TParam[] _items;

        protected ParameterArray(string key, int count, Func<int, TParam> create)
        {
            Key = key;
            _items = new TParam[count];
            for (int i = 0; i < count; i++)
                _items[i] = create(i);
        }

        public string Key { get; set; }
        public SaveRecallType SaveRecallType { get; set; }
        public int Count { get { return _items.Length; } }
        public TParam this[int index] { get { return _items[index]; } }
    }

    public class BooleanParameterArray : ParameterArray<IBooleanParameter>, IBooleanParameterArray
    {
        public BooleanParameterArray(string key, int count, bool defaultValue)
            : base(key, count, i => new BooleanParameter { Key = key + "[" + i + "]", DefaultValue = defaultValue, Value = defaultValue }) { }
    }

    public class IntParameterArray : ParameterArray<IIntParameter>, IIntParameterArray
    {
        public IntParameterArray(string key, int count, int min, int max, int defaultValue)
            : base(key, count, i => new IntParameter(min, max, defaultValue) { Key = key + "[" + i + "]" }) { }
    }

    public class DoubleParameterArray : ParameterArray<IDoubleParameter>, IDoubleParameterArray
    {
        public DoubleParameterArray(string key, int count, double min, double max, double defaultValue)
            : base(key, count, i => new DoubleParameter(min, max, defaultValue) { Key = key + "[" + i + "]" }) { }
    }

    public class EnumParameterArray<T> : ParameterArray<IEnumParameter>, IEnumParameterArray where T : struct, Enum
    {
        public EnumParameterArray(string key, int count, T defaultValue)
            : base(key, count, i => new EnumParameter<T>(false, defaultValue) { Key = key + "[" + i + "]" }) { }
    }

    /// <summary>An action without a value; executing it calls its CallbackDelegate.</summary>
    public class ImmediateAction
    {
        public string Key { get; set; }
        public Delegate CallbackDelegate { get; set; }

        public void Execute()
        {
            if (CallbackDelegate != null)
                CallbackDelegate.DynamicInvoke();
        }
    }
}
