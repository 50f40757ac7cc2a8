using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// Coclass interfaces: each carries the IID of its default interface and names its class in
    /// CoClass, so "new Common()" creates a CommonClass. They add no members of their own; the
    /// event interface in the list only makes the class's events reachable through it.
    /// </summary>
    [ComImport, Guid("552A967B-43AD-4C07-957A-0DDDE8FF36EE"), CoClass(typeof(CommonClass))]
    public interface Common : ICommon1, _ICommonEvents_Event
    {
    }

    [ComImport, Guid("552A967B-43AD-4C07-957A-0DDDE8FF36EE"), CoClass(typeof(Common1Class))]
    public interface Common1 : ICommon1
    {
    }

    [ComImport, Guid("94D8C1F3-56FE-4EA7-B1B7-3DB8D42BF420"), CoClass(typeof(SlideMgmtClass))]
    public interface SlideMgmt : ISlideMgmt1, _ISlideMgmtEvents_Event
    {
    }

    [ComImport, Guid("F4C66482-7D34-44F9-B447-D2B8B6DDED70"), CoClass(typeof(ShapeMgmtClass))]
    public interface ShapeMgmt : IShapeMgmt2, _IShapeMgmtEvents_Event
    {
    }

    [ComImport, Guid("939E3F3E-5EA0-476C-A1B0-C8FB2895CF20"), CoClass(typeof(ShapeMgmt1Class))]
    public interface ShapeMgmt1 : IShapeMgmt1
    {
    }

    [ComImport, Guid("F4C66482-7D34-44F9-B447-D2B8B6DDED70"), CoClass(typeof(ShapeMgmt2Class))]
    public interface ShapeMgmt2 : IShapeMgmt2
    {
    }

    /// <summary>
    /// Coclass interface of AllPurposeClass. IAllPurpose's IID is not known, so it has neither
    /// ComImport nor CoClass and cannot be created with new.
    /// </summary>
    public interface AllPurpose : IAllPurpose, _IAllPurposeEvents_Event
    {
    }
}
