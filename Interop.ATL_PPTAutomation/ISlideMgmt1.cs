namespace ATL_PPTAutomation;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// This interface redeclares every ISlideMgmt member in the same order, because a derived ComImport
/// interface does not inherit its base's vtable slots. New members go only at the end, after the
/// redeclared ones.
/// </summary>
[Guid("94D8C1F3-56FE-4EA7-B1B7-3DB8D42BF420")]
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
public interface ISlideMgmt1 : ISlideMgmt
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  void StartAutomation();

  /// <summary>
  /// The parameter order is height before width, as in the base interface.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void SaveBackgroundToThePath([MarshalAs(UnmanagedType.BStr), In] string newVal, [In] int iHeight_in, [In] int iWidth_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void HideAllShapesOnTheCurrentSlide();

  [MethodImpl(MethodImplOptions.InternalCall)]
  void ShowAllShapesOnTheCurrentSlide();

  [MethodImpl(MethodImplOptions.InternalCall)]
  void CreateXMLStrForGettingShapeCoOrdinatesFromSlideHTMFiles([MarshalAs(UnmanagedType.BStr), In] string bstrSaveAs_in);

  /// <summary>
  /// Width comes before height here, the reverse of SaveBackgroundToThePath.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void SaveAsJPG([In] int iWidth_in, [In] int iHeight_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void SaveAsBMP([In] int iWidth_in, [In] int iHeight_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void SaveAsPNG([In] int iWidth_in, [In] int iHeight_in);

  //For generating images without text
  [MethodImpl(MethodImplOptions.InternalCall)]
  void MakeAllShapeTextsToNull();

  [MethodImpl(MethodImplOptions.InternalCall)]
  void AttachPresentation([MarshalAs(UnmanagedType.BStr), In] string bstrPresentationNameWithFullPath_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void DetachPresentation();

  [MethodImpl(MethodImplOptions.InternalCall)]
  void AttachActivePresentation();

  [MethodImpl(MethodImplOptions.InternalCall)]
  void SaveAsEMF([In] int iWidth_in, [In] int iHeight_in);

  /// <summary>
  /// The JPEG quality is passed as a plain int after the width and height.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void SaveAsEMFtoJPG([In] int iWidth_in, [In] int iHeight_in, [In] int iJpegQuality_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void HideAllShapesOnTheCurrentSlideHavingCAEntrance();

  //lSlideID_in - SlideID will generate, while we add the slide in the PPT. It is the UniqueID
  //Its not the index value. So we are passing the slideID and getting the index for that particular ID.
  [MethodImpl(MethodImplOptions.InternalCall)]
  [SpecialName]
  int get_SlideIndexFromSlideID([In] int lSlideID);

  /// <summary>
  /// This redeclaration hides the base get_TagValue and must keep the same signature, so both
  /// interfaces marshal the BSTR the same way.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_TagValue([MarshalAs(UnmanagedType.BStr), In] string tagName);

  /// <summary>
  /// This is the only method added beyond ISlideMgmt, so it follows the redeclared ones; only the
  /// properties come after it. The slide index is passed as a string to match the intermediate XML.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_SlideTransEffectSoundNameFromIntermediateXML([MarshalAs(UnmanagedType.BStr), In] string bstrIntermediateXMLFilePath_in, [MarshalAs(UnmanagedType.BStr), In] string bstrSlideIndex);

  /// <summary>
  /// Properties follow the methods. CurrentSlide selects the slide (1-based) that every other
  /// member reads, and ImgFileNameWithPath names the file the SaveAs methods write.
  /// </summary>
  short CurrentSlide { [MethodImpl(MethodImplOptions.InternalCall)] set; }
  int TotalSlidesCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int TotalShapesCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  float SlideWidth { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  float SlideHeight { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int IsHidden { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string SlideTransitionName { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int SlideTransEffefctSpeed { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  float AutomaticAdvanceTime { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string SlideNotes { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string SlideOutlineText { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int BackgroundColor { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int FollowMasterBackground { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int OmitBgGraphicsFromMaster { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int DesignIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string DesignName { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string MasterName { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string ImgFileNameWithPath { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
  string PublishedPresentationFolderPath { [MethodImpl(MethodImplOptions.InternalCall)] set; }
  string SlideTransEffectNameFilePath { [MethodImpl(MethodImplOptions.InternalCall)] set; }
  string SlideTransEffectSoundNameFromPublishedHTML { [MethodImpl(MethodImplOptions.InternalCall)] get; }
}
