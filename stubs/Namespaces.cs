// Stand-in for the analyzer framework: namespaces that the mode imports but takes nothing from.
// Each holds one marker so that the import resolves.
namespace Agilent.SA.CommonCCLTypes { internal static class NamespaceMarker { } }
namespace Agilent.SA.CommonTypes { internal static class NamespaceMarker { } }
namespace Agilent.SA.Database { internal static class NamespaceMarker { } }
namespace Agilent.SA.Measurements.ChannelPower { internal static class NamespaceMarker { } }
namespace Agilent.SA.Measurements.Scpi { internal static class NamespaceMarker { } }
namespace Keysight.SA.MeasPresentation { internal static class NamespaceMarker { } }
namespace Keysight.SA.FrameworkPresentation { internal static class NamespaceMarker { } }
namespace Agilent.SA.FrameworkPresentationCommon.OutputMultiplier { internal static class NamespaceMarker { } }
namespace Agilent.SA.Physics { internal static class NamespaceMarker { } }
namespace Agilent.SA.Graphing { internal static class NamespaceMarker { } }
namespace Agilent.SA.Frame { internal static class NamespaceMarker { } }
namespace Agilent.SA.Data { internal static class NamespaceMarker { } }
namespace Agilent.SA.Application.Common { internal static class NamespaceMarker { } }
