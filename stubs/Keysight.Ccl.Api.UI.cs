// Stand-in for the analyzer framework: UI adapters and the SCPI tree (Keysight.Ccl.Api.UI.*).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
    /// <summary>A SCPI error: its number and text, as the instrument reports them.</summary>
    public class ScpiException : Exception
    {
        public ScpiException(int code, string text) : base(code + ",\"" + text + "\"") { Code = code; }
        public int Code { get; private set; }
    }

    /// <summary>One parameter of a command or query: it parses its text into its data element's type.</summary>
    public abstract class ScpiParameter
    {
        public bool IsOptional { get; set; }
        public abstract DataElement Element { get; }
        public abstract object Parse(string text);
    }

    public class BoolParameter : ScpiParameter
    {
        public BoolParameter(BooleanDataElement element) { DataElement = element; }
        public BooleanDataElement DataElement { get; private set; }
        public override DataElement Element { get { return DataElement; } }

        public override object Parse(string text)
        {
            switch (text.ToUpperInvariant())
            {
                case "ON": case "1": return true;
                case "OFF": case "0": return false;
                default: throw new ScpiException(-104, "Data type error");
            }
        }
    }

    public class DecimalNumericParameter<T> : ScpiParameter
    {
        public DecimalNumericParameter(TypedDataElement<T> element) { DataElement = element; }
        public TypedDataElement<T> DataElement { get; private set; }
        public override DataElement Element { get { return DataElement; } }

        public override object Parse(string text)
        {
            int whole;
            double real;
            if (typeof(T) == typeof(int) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
                return whole;
            if (typeof(T) == typeof(double) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                return real;
            throw new ScpiException(-104, "Data type error");
        }
    }

    /// <summary>Takes the text as it is; the command decides what it means.</summary>
    public class TextParameter : ScpiParameter
    {
        public TextParameter(TypedDataElement<string> element) { DataElement = element; }
        public TypedDataElement<string> DataElement { get; private set; }
        public override DataElement Element { get { return DataElement; } }
        public override object Parse(string text) { return text; }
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

        /// <summary>Enum values are given by member name, in any case.</summary>
        public override object Parse(string text)
        {
            string name = Enum.GetNames(DataElement.EnumType).FirstOrDefault(n => string.Equals(n, text, StringComparison.OrdinalIgnoreCase));
            if (name == null)
                throw new ScpiException(-224, "Illegal parameter value");
            return Enum.Parse(DataElement.EnumType, name);
        }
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

        /// <summary>Finds or creates the nodes of a path such as "[:SENSe]:FREQuency:CENTer:STEP[:INCRement]".</summary>
        public ScpiNode FindOrCreatePath(string path)
        {
            ScpiNode node = Root;
            foreach (string name in ScpiParser.SplitPath(path))
            {
                ScpiNode child = node.Children.FirstOrDefault(c => c.Name == name);
                if (child == null)
                {
                    child = new ScpiNode(name, null, null);
                    node.AddChild(child);
                }
                node = child;
            }
            return node;
        }
    }

    /// <summary>Registers parameters and actions of the data dictionary as SCPI commands.</summary>
    public class ScpiExtender
    {
        private class Registration
        {
            public string Path;
            public object Target;
            public bool IsCommand;
            public bool IsQuery;
        }

        private readonly List<Registration> _registrations = new List<Registration>();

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

        /// <summary>Puts the registered commands and queries into the tree.</summary>
        public void AddTo(ScpiTree tree)
        {
            foreach (Registration registration in _registrations)
            {
                ScpiNode node = tree.FindOrCreatePath(registration.Path);
                ImmediateAction action = registration.Target as ImmediateAction;
                IDataParameter parameter = registration.Target as IDataParameter;
                if (action != null)
                    node.Command = new ScpiCommand(null, new CommandUIAction(new Action(action.Execute), null));
                if (parameter != null && registration.IsCommand)
                    node.Command = ParameterCommand(parameter);
                if (parameter != null && registration.IsQuery)
                    node.Query = ParameterQuery(parameter);
            }
        }

        private static ScpiCommand ParameterCommand(IDataParameter parameter)
        {
            ScpiParameter argument = NewScpiParameter(parameter, true);
            Action<object> set = value =>
            {
                if (!parameter.Enabled)
                    throw new ScpiException(-221, "Settings conflict");
                IFrequencyParameter frequency = parameter as IFrequencyParameter;
                string text = value as string;
                if (frequency != null && frequency.StepProvider != null && string.Equals(text, "UP", StringComparison.OrdinalIgnoreCase))
                    frequency.Step(1);
                else if (frequency != null && frequency.StepProvider != null && string.Equals(text, "DOWN", StringComparison.OrdinalIgnoreCase))
                    frequency.Step(-1);
                else if (text != null)
                    frequency.Value = (double)new DecimalNumericParameter(new DoubleDataElement(0, null)).Parse(text);
                else
                    parameter.ObjectValue = value;
            };
            return new ScpiCommand(new[] { argument }, new CommandUIAction(set, null, argument.Element));
        }

        private static ScpiQuery ParameterQuery(IDataParameter parameter)
        {
            ScpiParameter response = NewScpiParameter(parameter, false);
            Func<object> get = () => parameter.ObjectValue;
            return new ScpiQuery(null, new QueryUIAction(get, response.Element), new[] { response });
        }

        private static ScpiParameter NewScpiParameter(IDataParameter parameter, bool command)
        {
            if (command && parameter is IFrequencyParameter)
                return new TextParameter(new TypedDataElement<string>(null));
            if (parameter is IBooleanParameter)
                return new BoolParameter(new BooleanDataElement(false));
            if (parameter is IIntParameter)
                return new DecimalNumericParameter<int>(new IntDataElement(0));
            if (parameter is IEnumParameter)
                return new EnumParameter(new EnumDataElement((Enum)((IEnumParameter)parameter).Value));
            return new DecimalNumericParameter(new DoubleDataElement(0, null));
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
