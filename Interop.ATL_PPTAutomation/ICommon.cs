using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// First version of the Common interface; ICommon1 derives from it and redeclares everything
    /// it needs, so nothing is called through this one. Its IID does not appear anywhere in the
    /// sources, so it is declared without ComImport.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ICommon
    {
    }

    /// <summary>
    /// Default interface of AllPurposeClass; DispId(1) matches the class's only member. Its IID is
    /// not known either.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IAllPurpose
    {
        [DispId(1)]
        void CalculatePictureFileWidthAndHeight([MarshalAs(UnmanagedType.BStr)] string bstrFileNameWithPath_in);
    }
}
