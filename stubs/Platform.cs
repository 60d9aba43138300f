// Stand-in for the analyzer framework: physics services, the platform database, the message
// logger. The platform database's instrument facts come from settings (AssemblySettings).
using System;
using System.Collections;
using System.Diagnostics;
using Agilent.Physics;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;

namespace Agilent.Physics
{
    public class PhysicsRequestFactory { }

    public interface IPhysicsRequestFactories
    {
        object SAPhysicsRequestFactory { get; }
    }

    internal class PhysicsRequestFactories : IPhysicsRequestFactories
    {
        private readonly PhysicsRequestFactory _factory = new PhysicsRequestFactory();
        public object SAPhysicsRequestFactory { get { return _factory; } }
    }
}

namespace Agilent.SA.PlatformDatabase
{
    public class PhysicsRequesetFactoryWrapper
    {
        public PhysicsRequesetFactoryWrapper(PhysicsRequestFactory factory) { Factory = factory; }
        public PhysicsRequestFactory Factory { get; private set; }
    }

    /// <summary>Keeps the instrument's facts in the Hashtable that Items returns.</summary>
    public class PlatformDatabase
    {
        private readonly Hashtable _items = new Hashtable();

        public PlatformDatabase(PhysicsRequesetFactoryWrapper physics, IDataDictionary data)
        {
            AssemblySettings settings = new AssemblySettings();
            _items["SingleAttenuator"] = settings.GetBool("SingleAttenuator");
            _items["MEQCapability"] = settings.GetBool("MEQCapability");
        }

        public Hashtable Items { get { return _items; } }

        public object this[string key]
        {
            get { return _items[key]; }
            set { _items[key] = value; }
        }
    }
}

namespace Agilent.SA.SystemInternal
{
    public class MessageLogger
    {
        public static readonly MessageLogger Instance = new MessageLogger();

        public void Publish(string source, EventLogEntryType type, string[] messages)
        {
            Console.Error.WriteLine(type + " " + source + ": " + string.Join(" ", messages));
        }
    }
}

namespace Keysight.NativeMemory.Arrays
{
    /// <summary>An array of single-precision samples that is released with Dispose.</summary>
    public class SingleArray : IDisposable
    {
        private float[] _data;

        public SingleArray(float[] data) { _data = data; }

        public long Length { get { return _data == null ? 0 : _data.Length; } }
        public float this[long index] { get { return _data[index]; } }

        public void Dispose() { _data = null; }
    }
}

namespace Xsa.Measurement.Core
{
    public class MeasConfig
    {
        public bool SupportBBIQ { get; set; }
        public bool SupportAuxWB { get; set; }
    }

    public class WaveformMeasConfig : MeasConfig { }
}
