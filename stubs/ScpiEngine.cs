// Stand-in for the analyzer framework's SCPI server: it parses a line of SCPI, finds its node in
// the mode's tree, fills the parameters' data elements and runs the command or query.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Keysight.Ccl.Api.UI.UIAdapters;

namespace Keysight.Ccl.Api.UI.Scpi
{
    public static class ScpiParser
    {
        /// <summary>Runs one command or query; returns the answer of a query, null for a command.
        /// A wrong header or parameter throws a ScpiException and changes nothing.</summary>
        public static string Execute(ScpiTree tree, string line)
        {
            line = line.Trim();
            if (line.Length == 0)
                return null;
            int space = line.IndexOfAny(new[] { ' ', '\t' });
            string header = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            bool query = header.EndsWith("?");
            if (query)
                header = header.Substring(0, header.Length - 1);
            string[] mnemonics = header.StartsWith(":") ? header.Substring(1).Split(':') : header.Split(':');
            ScpiNode node = mnemonics.Any(m => m.Length == 0) ? null : Find(tree.Root, mnemonics, 0, query);
            if (node == null)
                throw new ScpiException(-113, "Undefined header");
            string[] args = rest.Length == 0 ? new string[0] : rest.Split(',').Select(a => a.Trim()).ToArray();
            try
            {
                if (query)
                {
                    Fill(node.Query.Parameters, args);
                    ((QueryUIAction)node.Query.Action).Execute();
                    return string.Join(",", node.Query.Response.Select(r => Format(r.Element.ObjectValue)));
                }
                Fill(node.Command.Parameters, args);
                node.Command.Action.Execute();
                return null;
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException is ScpiException)
                    throw e.InnerException;
                throw new ScpiException(-200, "Execution error");
            }
        }

        /// <summary>Splits a path such as "[:SENSe]:FREQuency:CENTer:STEP[:INCRement]" into node names;
        /// optional ones keep their brackets, as "[:SENSe]".</summary>
        public static IEnumerable<string> SplitPath(string path)
        {
            int i = 0;
            while (i < path.Length)
            {
                if (path[i] == ':')
                {
                    i++;
                }
                else if (path[i] == '[')
                {
                    int end = path.IndexOf(']', i);
                    yield return "[:" + path.Substring(i + 1, end - i - 1).TrimStart(':') + "]";
                    i = end + 1;
                }
                else
                {
                    int end = path.IndexOfAny(new[] { ':', '[' }, i);
                    if (end < 0)
                        end = path.Length;
                    yield return path.Substring(i, end - i);
                    i = end;
                }
            }
        }

        private static bool IsOptional(ScpiNode node) { return node.Name.StartsWith("["); }

        /// <summary>A mnemonic matches a node in its long form or its short form (the upper-case part).</summary>
        private static bool Matches(ScpiNode node, string mnemonic)
        {
            string name = node.Name.Trim('[', ']').TrimStart(':');
            string shortForm = new string(name.TakeWhile(c => char.IsUpper(c) || char.IsDigit(c)).ToArray());
            return string.Equals(mnemonic, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(mnemonic, shortForm, StringComparison.OrdinalIgnoreCase);
        }

        private static ScpiNode Find(ScpiNode node, string[] mnemonics, int index, bool query)
        {
            if (index == mnemonics.Length && (query ? node.Query != null : node.Command != null))
                return node;
            foreach (ScpiNode child in node.Children)
            {
                ScpiNode found = null;
                if (index < mnemonics.Length && Matches(child, mnemonics[index]))
                    found = Find(child, mnemonics, index + 1, query);
                if (found == null && IsOptional(child))
                    found = Find(child, mnemonics, index, query);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static void Fill(ScpiParameter[] parameters, string[] args)
        {
            if (args.Length > parameters.Length)
                throw new ScpiException(-108, "Parameter not allowed");
            object[] values = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].Length == 0)
                    throw new ScpiException(-109, "Missing parameter");
                values[i] = parameters[i].Parse(args[i]);
            }
            for (int i = args.Length; i < parameters.Length; i++)
            {
                if (!parameters[i].IsOptional)
                    throw new ScpiException(-109, "Missing parameter");
            }
            for (int i = 0; i < values.Length; i++)
                parameters[i].Element.ObjectValue = values[i];
        }

        /// <summary>Booleans answer 1 or 0, enums their member name, numbers plainly.</summary>
        private static string Format(object value)
        {
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is Enum)
                return value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).First(f => f.GetValue(null).Equals(value)).Name;
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : Convert.ToString(value);
        }
    }
}
