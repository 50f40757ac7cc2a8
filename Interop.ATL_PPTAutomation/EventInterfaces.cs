/*
 * Declares the four event dispinterfaces and, for each one, a hidden companion interface that the
 * coclass interfaces inherit. ComEventInterface on each companion ties it to its dispinterface and
 * to a provider type, which the runtime uses to carry out event subscription through that
 * companion.
 */
using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// Source (event) dispinterfaces of the coclasses. Their IIDs are the 16 bytes that the event
    /// providers pass to FindConnectionPoint. The server declares no events on them, so the sink
    /// and _Event interfaces carry no members.
    /// </summary>
    [ComImport, Guid("5A995DED-CBD5-4E10-A109-FC09C2FBCDFA"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IShapeMgmtEvents
    {
    }

    /// <summary>
    /// ComVisible(false) keeps this .NET-only companion out of what COM clients see.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_IShapeMgmtEvents), typeof(_IShapeMgmtEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IShapeMgmtEvents_Event
    {
    }

    /// <summary>
    /// InterfaceIsIDispatch means a server raising events on this interface calls the sink through
    /// IDispatch::Invoke rather than through a vtable.
    /// </summary>
    [ComImport, Guid("39EE216F-089A-480D-A45D-117B2A7A7D77"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICommonEvents
    {
    }

    [ComVisible(false), ComEventInterface(typeof(_ICommonEvents), typeof(_ICommonEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICommonEvents_Event
    {
    }

    [ComImport, Guid("E309DD3F-B938-4F5A-8EB6-D728D31C1BA3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISlideMgmtEvents
    {
    }

    [ComVisible(false), ComEventInterface(typeof(_ISlideMgmtEvents), typeof(_ISlideMgmtEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISlideMgmtEvents_Event
    {
    }

    [ComImport, Guid("DF47188F-B1DF-4A78-8F3B-174F8AFC0517"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IAllPurposeEvents
    {
    }

    /// <summary>
    /// Pairs with _IAllPurposeEvents the same way, and the AllPurpose coclass interface inherits
    /// it.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_IAllPurposeEvents), typeof(_IAllPurposeEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IAllPurposeEvents_Event
    {
    }
}
