// Stand-in for the analyzer framework: UI adapters and the SCPI tree (Keysight.Ccl.Api.UI.*).
using System;
using System.Collections.Generic;
using Keysight.Ccl.Api.UI.UIAdapters;
using Keysight.SA.Data;

namespace Keysight.Ccl.Api.UI
{
    public interface INumericStepProvider { }

    public interface INumericStepProvider<T>
    {
        T GetNextValue(T current, int ticks);
    }

    public class Accuracy
    {
        public Accuracy(int digits) { Digits = digits; }
        public int Digits { get; private set; }
    }

    public static class AccuracyFactory
    {
        public static Accuracy Fixed(int digits) { return new Accuracy(digits); }
    }
}

namespace Keysight.Ccl.Api.UI.UIAdapters
{
    /// <summary>A value that a SCPI parameter fills and a UI action reads.</summary>
    public abstract class DataElement
    {
        public abstract object ObjectValue { get; set; }
        public abstract Type ValueType { get; }
    }

    public class TypedDataElement<T> : DataElement
    {
        public TypedDataElement(T value) { Value = value; }
        public T Value { get; set; }
        public override object ObjectValue
        {
            get { return Value; }
            set { Value = (T)value; }
        }
        public override Type ValueType { get { return typeof(T); } }
    }

    public class IntDataElement : TypedDataElement<int>
    {
        public IntDataElement(int value) : base(value) { }
    }

    public class BooleanDataElement : TypedDataElement<bool>
    {
        public BooleanDataElement(bool value) : base(value) { }
    }

    public class DoubleDataElement : TypedDataElement<double>
    {
        public DoubleDataElement(double value, Accuracy accuracy) : base(value) { Accuracy = accuracy; }
        public Accuracy Accuracy { get; private set; }
    }

    public class EnumDataElement : TypedDataElement<Enum>
    {
        public EnumDataElement(Enum value) : base(value) { EnumType = value.GetType(); }
        public Type EnumType { get; private set; }
        public override Type ValueType { get { return EnumType; } }
        public override object ObjectValue
        {
            get { return Value; }
            set { Value = (Enum)Enum.ToObject(EnumType, value); }
        }
    }

    /// <summary>Calls its delegate with the values of its data elements.</summary>
    public class UIAction
    {
        protected UIAction(Delegate action, DataElement[] arguments)
        {
            Action = action;
            Arguments = arguments ?? new DataElement[0];
        }

        public Delegate Action { get; private set; }
        public DataElement[] Arguments { get; private set; }

        protected object Invoke()
        {
            object[] values = new object[Arguments.Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = Arguments[i].ObjectValue;
            return Action.DynamicInvoke(values);
        }
    }

    public class CommandUIAction : UIAction
    {
        public CommandUIAction(Delegate action, object context, params DataElement[] arguments) : base(action, arguments) { }

        public void Execute() { Invoke(); }
    }

    public class QueryUIAction : UIAction
    {
        public QueryUIAction(Delegate action, DataElement result, params DataElement[] arguments) : base(action, arguments)
        {
            Result = result;
        }

        public DataElement Result { get; private set; }

        public void Execute() { Result.ObjectValue = Invoke(); }
    }
}

namespace Keysight.Ccl.Api.UI.Scpi
{
    public abstract class ScpiParameter
    {
        public bool IsOptional { get; set; }
        public abstract DataElement Element { get; }
    }

    public class BoolParameter : ScpiParameter
    {
        public BoolParameter(BooleanDataElement element) { DataElement = element; }
        public BooleanDataElement DataElement { get; private set; }
        public override DataElement Element { get { return DataElement; } }
    }

    public class DecimalNumericParameter<T> : ScpiParameter
    {
        public DecimalNumericParameter(TypedDataElement<T> element) { DataElement = element; }
        public TypedDataElement<T> DataElement { get; private set; }
        public override DataElement Element { get { return DataElement; } }
    }

    public class DecimalNumericParameter : DecimalNumericParameter<double>
    {
        public DecimalNumericParameter(DoubleDataElement element) : base(element) { }
    }

    public class EnumParameter : ScpiParameter
    {
        public EnumParameter(EnumDataElement element) { DataElement = element; }
        public EnumDataElement DataElement { get; private set; }
        public override DataElement Element { get { return DataElement; } }
    }

    public class ScpiCommand
    {
        public ScpiCommand(ScpiParameter[] parameters, CommandUIAction action)
        {
            Parameters = parameters ?? new ScpiParameter[0];
            Action = action;
        }
        public ScpiParameter[] Parameters { get; private set; }
        public CommandUIAction Action { get; private set; }
    }

    public class ScpiQuery
    {
        public ScpiQuery(ScpiParameter[] parameters, UIAction action, ScpiParameter[] response)
        {
            Parameters = parameters ?? new ScpiParameter[0];
            Action = action;
            Response = response ?? new ScpiParameter[0];
        }
        public ScpiParameter[] Parameters { get; private set; }
        public UIAction Action { get; private set; }
        public ScpiParameter[] Response { get; private set; }
    }

    /// <summary>A node of the SCPI tree: a mnemonic such as "FREQuency" or "[:SENSe]".</summary>
    public class ScpiNode
    {
        private readonly List<ScpiNode> _children = new List<ScpiNode>();

        public ScpiNode(string name, ScpiCommand command, ScpiQuery query)
        {
            Name = name;
            Command = command;
            Query = query;
        }

        public string Name { get; private set; }
        public ScpiCommand Command { get; set; }
        public ScpiQuery Query { get; set; }
        public IList<ScpiNode> Children { get { return _children; } }

        public void AddChild(ScpiNode child) { _children.Add(child); }
    }

    public class ScpiTree
    {
        public ScpiTree() { Root = new ScpiNode("", null, null); }
        public ScpiNode Root { get; private set; }
    }

    /// <summary>Registers parameters and actions of the data dictionary as SCPI commands.</summary>
    public class ScpiExtender
    {
        public class Registration
        {
            public string Path;
            public object Target;
            public bool IsCommand;
            public bool IsQuery;
        }

        private readonly List<Registration> _registrations = new List<Registration>();
        public IList<Registration> Registrations { get { return _registrations; } }

        public void SetImmediateActionCommand(ImmediateAction action, string path)
        {
            _registrations.Add(new Registration { Path = path, Target = action, IsCommand = true });
        }

        public void SetScpiCommand(IDataParameter parameter, string path)
        {
            _registrations.Add(new Registration { Path = path, Target = parameter, IsCommand = true });
        }

        public void SetScpiQuery(IDataParameter parameter, string path)
        {
            _registrations.Add(new Registration { Path = path, Target = parameter, IsQuery = true });
        }

        public void SetScpiAlias(IDataParameter parameter, string path, bool command, bool query)
        {
            _registrations.Add(new Registration { Path = path, Target = parameter, IsCommand = command, IsQuery = query });
        }
    }
}

namespace Keysight.Ccl.Api.UI.Scpi.FileOps
{
    public static class MmemCapturedScpiNode
    {
        public static void AddScpiMmemCapturedNode(Keysight.Ccl.Api.UI.Scpi.ScpiTree tree) { }
    }
}
