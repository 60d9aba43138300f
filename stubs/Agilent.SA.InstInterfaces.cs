// Stand-in for the analyzer framework: instrument interfaces, the data dictionary and services.
using System;
using System.Collections.Generic;
using Agilent.Physics;
using Agilent.SA.Application;

namespace Agilent.SA.InstInterfaces
{
    /// <summary>The keyed store that holds a mode's parameters, tables and sub-dictionaries.</summary>
    public interface IDataDictionary
    {
        object this[string key] { get; set; }
        void Add(string key, object value);
        bool Contains(string key);
        object SafeGet(string key);
        T SafeGet<T>(string key);
    }

    public class DataDictionary : IDataDictionary
    {
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();

        public object this[string key]
        {
            get { return SafeGet(key); }
            set { _items[key] = value; }
        }

        public void Add(string key, object value) { _items.Add(key, value); }

        public bool Contains(string key) { return _items.ContainsKey(key); }

        public object SafeGet(string key)
        {
            object value;
            return key != null && _items.TryGetValue(key, out value) ? value : null;
        }

        public T SafeGet<T>(string key)
        {
            object value = SafeGet(key);
            return value is T ? (T)value : default(T);
        }
    }

    public enum InstrumentStyle { Analyzer }

    public interface IMeasurement
    {
        string Name { get; }
        string ScpiName { get; }
        IDataDictionary DataDictionary { get; }
    }

    public interface ISaveRecallService { }

    /// <summary>Hands out the framework's services by their interface.</summary>
    public static class InstrumentServiceProvider
    {
        private static readonly Dictionary<Type, object> _services = new Dictionary<Type, object>
        {
            { typeof(IPhysicsRequestFactories), new PhysicsRequestFactories() },
            { typeof(ISaveRecallService), new SaveRecallService() },
        };

        public static T GetService<T>()
        {
            object service;
            return _services.TryGetValue(typeof(T), out service) ? (T)service : default(T);
        }
    }
}
