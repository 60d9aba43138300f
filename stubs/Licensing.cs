// Stand-in for the analyzer framework's licence handling. It always refuses: no licence is
// active and no change event is ever raised.
using System;

namespace Agilent.SA.LicenseHandlerInterfaces
{
    public interface ILicenseHandler
    {
        void Subscribe(string feature, EventHandler handler);
        void UnSubscribe(string feature, EventHandler handler);
    }

    public static class LicenseHandlerHelper
    {
        private static readonly RefusingLicenseHandler _handler = new RefusingLicenseHandler();

        public static Agilent.SA.LogicalLicenseInterfaces.ILogicalLicenseHandler GetLicenseHandler() { return _handler; }

        private class RefusingLicenseHandler : Agilent.SA.LogicalLicenseInterfaces.ILogicalLicenseHandler
        {
            public Agilent.SA.LogicalLicenseInterfaces.ILogicalLicenseInfo GetLicenseInfo(string feature) { return null; }
            public void Subscribe(string feature, EventHandler handler) { }
            public void UnSubscribe(string feature, EventHandler handler) { }
        }
    }
}

namespace Agilent.SA.LogicalLicenseInterfaces
{
    public interface ILogicalLicenseHandler : Agilent.SA.LicenseHandlerInterfaces.ILicenseHandler
    {
        ILogicalLicenseInfo GetLicenseInfo(string feature);
    }

    public interface ILogicalLicenseInfo
    {
        bool State { get; }
        object Property { get; }
    }

    public interface ILicenseState<T>
    {
        bool IsLicensed(T option);
    }

    public class LogicalLicenseChangedEventArgs : EventArgs
    {
        public ILogicalLicenseInfo Info { get; set; }
    }
}
