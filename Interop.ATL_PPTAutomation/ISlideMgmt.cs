namespace ATL_PPTAutomation;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// TypeLibType is FDispatchable together with FDual, so the interface is callable through both
/// the vtable and IDispatch. The DispIds must stay as they are, because late-bound callers resolve
/// members by these numbers.
/// </summary>
[Guid("1D13207E-5DEC-4A56-B95E-33D6B2F5FFC1")]
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
public interface ISlideMgmt
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(2)]
  void StartAutomation();

  /// <summary>
  /// The parameter order is height before width, the reverse of the SaveAs methods below.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(8)]
  void SaveBackgroundToThePath([MarshalAs(UnmanagedType.BStr), In] string newVal, [In] int iHeight_in, [In] int iWidth_in);

  /// <summary>
  /// This changes visibility on the current slide. Call the show method afterward to restore the
  /// slide.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(9)]
  void HideAllShapesOnTheCurrentSlide();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(10)]
  void ShowAllShapesOnTheCurrentSlide();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(17)]
  void CreateXMLStrForGettingShapeCoOrdinatesFromSlideHTMFiles([MarshalAs(UnmanagedType.BStr), In] string bstrSaveAs_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(24)]
  void SaveAsJPG([In] int iWidth_in, [In] int iHeight_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(26)]
  void SaveAsBMP([In] int iWidth_in, [In] int iHeight_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(27)]
  void SaveAsPNG([In] int iWidth_in, [In] int iHeight_in);

  //For generating images without text
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(28)]
  void MakeAllShapeTextsToNull();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(29)]
  void AttachPresentation([MarshalAs(UnmanagedType.BStr), In] string bstrPresentationNameWithFullPath_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(31)]
  void DetachPresentation();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(32)]
  void AttachActivePresentation();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(36)]
  void SaveAsEMF([In] int iWidth_in, [In] int iHeight_in);

  /// <summary>
  /// The JPEG quality is passed as a plain int alongside the size in pixels.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(37)]
  void SaveAsEMFtoJPG([In] int iWidth_in, [In] int iHeight_in, [In] int iJpegQuality_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(43)]
  void HideAllShapesOnTheCurrentSlideHavingCAEntrance();

  //lSlideID_in - SlideID will generate, while we add the slide in the PPT. It is the UniqueID
  //Its not the index value. So we are passing the slideID and getting the index for that particular ID.
  [MethodImpl(MethodImplOptions.InternalCall)]
  [SpecialName]
  [DispId(46)]
  int get_SlideIndexFromSlideID([In] int lSlideID);

  /// <summary>
  /// Tags are looked up by name on the attached presentation.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(47)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_TagValue([MarshalAs(UnmanagedType.BStr), In] string tagName);
}
