// Stand-in for the VectorDraw CAD engine: namespaces that the program only imports. A C# namespace
// exists only when it holds a type, so each gets one empty public marker class.
namespace VectorDraw.Actions.ActionItems { public static class vdNamespaceMarker { } }
namespace VectorDraw.Serialize { public static class vdNamespaceMarker { } }
namespace VectorDraw.Professional.ActionUtilities { public static class vdNamespaceMarker { } }
namespace VectorDraw.Professional.vdViews { public static class vdNamespaceMarker { } }
namespace VectorDraw.Professional.vdSnaps { public static class vdNamespaceMarker { } }
namespace VectorDraw.Professional.vdDocumentAccess { public static class vdNamespaceMarker { } }
namespace VectorDraw.Professional.dSettingStructs { public static class vdNamespaceMarker { } }
namespace VectorDraw.Professional.TextObjects { public static class vdNamespaceMarker { } }
namespace VectorDraw.Professional.ComponentModel { public static class vdNamespaceMarker { } }
namespace VectorDraw.Professional.PrdComponents { public static class vdNamespaceMarker { } }
namespace VectorDraw.Professional.PrdComboBoxes { public static class vdNamespaceMarker { } }
namespace VectorDraw.Professional.ISFacility { public static class vdNamespaceMarker { } }
namespace VectorDraw.Professional.ConstantCollection { public static class vdNamespaceMarker { } }
