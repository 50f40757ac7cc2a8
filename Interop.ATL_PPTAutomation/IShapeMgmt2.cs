/*
 * Declares the managed side of a COM interface that works on shapes in a presentation. A caller
 * attaches a presentation, selects a slide, shape and text position through the setter-only
 * properties, then reads counts, text, coordinates and font data or saves the shape as an image.
 * Each member is an InternalCall stub, so the runtime forwards the call to the native object and
 * raises a failing HRESULT as an exception. Some getters take paragraph, line and word indices as
 * arguments. Others take one index and rely on state the native object keeps between calls.
 */
namespace ATL_PPTAutomation;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Methods must stay in this exact order because COM calls through this interface by vtable slot.
/// Inserting, removing or reordering a member shifts every later slot, so calls land on the wrong
/// native method. TypeLibType FDispatchable marks the interface as dispatchable.
/// </summary>
[Guid("F4C66482-7D34-44F9-B447-D2B8B6DDED70")]
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
public interface IShapeMgmt2 : IShapeMgmt1
{
  /// <summary>
  /// No InterfaceType attribute is given, so the runtime treats the interface as dual, and this
  /// first declared member sits after the IUnknown and IDispatch slots. None of the members uses
  /// PreserveSig, so a failing HRESULT from any of them is thrown rather than returned.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void StartAutomation();

  /// <summary>
  /// The four Save methods share one signature: width and height as 32-bit ints passed by value. No
  /// path is passed, so where the image is written is decided outside these arguments.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void SaveShapeAsPNG([In] int iWidth_in, [In] int iHeight_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void SaveShapeAsJPG([In] int iWidth_in, [In] int iHeight_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void SaveShapeImageAsBMP([In] int iWidth_in, [In] int iHeight_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void SaveShapeAsEMF([In] int iWidth_in, [In] int iHeight_in);

  /// <summary>
  /// The get_ methods marked SpecialName are parameterized COM property getters exposed as plain
  /// methods, because C# cannot declare named indexed properties. These counts return short, so a
  /// value above 32767 cannot be represented.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  short get_LinesCountInTheParagraph([In] int iParagraphIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  short get_WordsCountInTheLine([In] int iLineIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  short get_WordsCountInTheParagraph([In] int iParagraphIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  short get_CharactersCountInTheParagraph([In] int iParagraphIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  short get_CharactersCountInTheLine([In] int iLineIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  short get_CharactersCountInTheWord([In] int iWordIndex_in);

  /// <summary>
  /// The returned BSTR is converted to a managed string and freed by the marshaler, and a null BSTR
  /// arrives as null.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_LineText([In] int iLineIndex_in);

  /// <summary>
  /// Unlike get_LineText, this takes the paragraph and the line together, so the line index is
  /// given relative to a named paragraph.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_LineTextInTheParagraph([In] int iParagraph_in, [In] int iLineIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_WordText([In] int iWordIndex_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void RetrieveFontInfoForTheCharacter([In] int iCharacterIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_LeftParagraphCoOrdinate([In] int iParagraphIndex_in);

  /// <summary>
  /// The parameter is declared without [In], which changes nothing about marshaling for an int
  /// passed by value.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_TopParagraphCoOrdinates(int iParagraphIndex);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_ParagraphHeight([In] int iParagraphIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_ParagraphWidth([In] int iParagraphIndex_in);

  /// <summary>
  /// The full path is marshaled as a BSTR, and a null string passes a null BSTR. The Detach and
  /// AttachActivePresentation calls that follow take no path at all.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void AttachPresentation([MarshalAs(UnmanagedType.BStr), In] string bstrPresentationNameWithFullPath_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void DetachPresentation();

  [MethodImpl(MethodImplOptions.InternalCall)]
  void AttachActivePresentation();

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_CharacterText([In] int iIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_CoordinateCharacterLeft([In] int iIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_CoordinateCharacterTop([In] int iIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_CharacterHeight([In] int iIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_CharacterWidth([In] int iIndex_in);

  /// <summary>
  /// RetrieveBulletInfo and GetBulletInfo have the same signature and both return nothing. A
  /// paragraph's bullet type and bullet string can also be read directly through
  /// get_ParagraphBulletType and get_ParagraphBulletString.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void RetrieveBulletInfo([In] int iParagraphIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_CharacterHyperLink([In] int iIndex_in);

  /// <summary>
  /// Only this member names the paragraph and the line. The Group getters that follow take just a
  /// group index and have no line argument of their own.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int get_CountOfGroupsHavingSameFormatsInTheLine([In] int iParagraph_in, [In] int iLineIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_GroupStringHavingSameFormatInTheLine([In] int iGroupIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_GroupFontNameHavingSameFormatInTheLine([In] int iGroupIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_GroupFontSizeHavingSameFormatInTheLine([In] int iGroupIndex_in);

  /// <summary>
  /// Colour and the bold, italic and underline statuses come back as raw ints, not enums or bools,
  /// so their meaning is the native object's own encoding.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int get_GroupFontColorHavingSameFormatInTheLine([In] int iGroupIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int get_GroupFontBoldStatusHavingSameFormatInTheLine([In] int iGroupIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int get_GroupFontItalicStatusHavingSameFormatInTheLine([In] int iGroupIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int get_GroupFontUnderlineStatusHavingSameFormatInTheLine([In] int iGroupIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_GroupCoOrdinateLeftHavingSameFormatInTheLine([In] int iGroupIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_GroupCoOrdinateTopHavingSameFormatInTheLine([In] int iGroupIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_GroupHyperLinkHavingSameFormatInTheLine([In] int iGroupIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int get_IsTheGroupStringHavingSameFormatInTheLineBulleted([In] int iGroupIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int get_ParagraphBulletType([In] int iParagraphIndex_in);

  /// <summary>
  /// This count returns int, not short like the other character counts. It takes all three indices
  /// at once instead of working from a current position.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  int get_CharactersCountOnParaLineWord([In] int iPara_in, [In] int iLine_in, [In] int iWord_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_ShapeIDFromPublishedHTMLForPowerPoint2007([In] int iShapeIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_CharacterWidthOnParaLineWord([In] int iCharIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_CharacterHeightOnParaLineWord([In] int iCharIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_CharacterTopOnParaLineWord([In] int iCharIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_CharacterLeftOnParaLineWord([In] int iCharIndex_in);

  /// <summary>
  /// This getter takes all four indices explicitly, while the OnParaLineWord geometry getters above
  /// take only the character index.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_CharacterTextOnParaLineWord([In] int iPara_in, [In] int iLine_in, [In] int iWord_in, [In] int iChar_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void RetrieveFontInfoForTheCharacterOnParaLineWord([In] int iCharacterIndex_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void GetBulletInfo([In] int iParagraphIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_CharHyperLinkOnParaLineWord([In] int iCharIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_ParagraphBulletString([In] int iParagraphIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_GroupHeightHavingSameFormat([In] int iGroupIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_GroupWidthHavingSameFormat([In] int iGroupIndex_in);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void CopyShape();

  /// <summary>
  /// The flag is a plain int passed as is, so any nonzero value reaches the native code unchanged
  /// rather than being normalized like a managed bool.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void CalculateRectOnSlideForShapeIMG([In] int bWithoutText);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void SaveShapeAsPNGAndCalcThePNGRectOnSlide([In] int iWidth, [In] int iHeight, [In] int bWithoutText);

  /// <summary>
  /// All three inputs, including the slide index and the shape ID, are passed as BSTR strings
  /// rather than numbers.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  string get_ImagePathNameFromInterMediateXML([MarshalAs(UnmanagedType.BStr), In] string bstrInterMediateXmlFilePath, [MarshalAs(UnmanagedType.BStr), In] string bstrSlideIndex, [MarshalAs(UnmanagedType.BStr), In] string bstrShapeID);

  /// <summary>
  /// These rotated variants return single-precision floats like the unrotated coordinate getters.
  /// iParaIndex has no [In], which makes no difference for a by-value int.
  /// </summary>
  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_ParagraphRotatedLeft(int iParaIndex);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_ParagraphRotatedTop(int iParaIndex);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_CharacterRotatedLeft([In] int iIndex_in);

  [SpecialName]
  [MethodImpl(MethodImplOptions.InternalCall)]
  float get_CharacterRotatedTop([In] int iIndex_in);

  /// <summary>
  /// The eight out floats are written by the native call and copied back when it returns, forming
  /// four X/Y pairs numbered 1 to 4. A caller must supply variables for all eight, for example out
  /// var x1 through out var y4.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void GetParagraphRotatedBounds([In] int iParaIndex, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void GetCharacterRotatedBounds([In] int iCharIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);

  /// <summary>
  /// This returns only two values, left and top, for the paragraph's first letter.
  /// GetFirstLetteBoundInParagraph below returns the full four-pair outline.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void GetFirstLetterPositionInParagraph([In] int iParaIndex_in, out float fLeft_out, out float fTop_out);

  [MethodImpl(MethodImplOptions.InternalCall)]
  void GetFirstLetteBoundInParagraph([In] int iParaIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);

  /// <summary>
  /// Properties follow the methods. CurrentSlide and CurrentShape (1-based) select the shape the
  /// other members read; CurrentParagraph, CurrentLine and CurrentWord select the text that the
  /// OnParaLineWord getters take their character index in. The CharacterFont values are those of
  /// the character last passed to a RetrieveFontInfo method.
  /// </summary>
  short CurrentSlide { [MethodImpl(MethodImplOptions.InternalCall)] set; }
  /// <summary>
  /// The selection properties have no getter, so the managed side cannot read back the current
  /// shape, paragraph, line, word or character. Callers must track what they last set themselves.
  /// </summary>
  short CurrentShape { [MethodImpl(MethodImplOptions.InternalCall)] set; }
  short CurrentParagraph { [MethodImpl(MethodImplOptions.InternalCall)] set; }
  short CurrentLine { [MethodImpl(MethodImplOptions.InternalCall)] set; }
  short CurrentWord { [MethodImpl(MethodImplOptions.InternalCall)] set; }
  short CurrentCharacter { [MethodImpl(MethodImplOptions.InternalCall)] set; }
  /// <summary>
  /// These string setters are marshaled as BSTR, and both paths are write-only through this
  /// interface.
  /// </summary>
  string PublishPath { [MethodImpl(MethodImplOptions.InternalCall)] set; }
  string CustomAnimationEffectsDatabasePath { [MethodImpl(MethodImplOptions.InternalCall)] set; }
  /// <summary>
  /// The read-only properties return what the native object reports for the current selection. The
  /// Is, Has and Visible values come back as ints, not bools.
  /// </summary>
  int ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string ShapeType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string PlaceHolderType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int IsAutoShape { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int AutoShapeType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  float TransparencyPercentage { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  float RotationAngle { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  short TextFrameOrientation { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int IsWordWrapText { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int FillVisible { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int LineVisible { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int ForeColor { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int GroupedItems { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int HasText { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int IsCustomAnimationApplied { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  /// <summary>
  /// ParagraphsCount, WordsCount and CharactersCount return int, which is wider than the short
  /// per-paragraph and per-line counts declared above.
  /// </summary>
  int ParagraphsCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int WordsCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int CharactersCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string TextAssociatedWithShape { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string alternativeText { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string filePath_linkedMedia { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string ProgID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string FlashMoviePath { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int EmbeddedFlashMovie { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  string CharacterFontName { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  float CharacterFontSize { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int CharacterFontBoldStatus { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int CharacterFontItalicStatus { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int CharacterFontUnderlineStatus { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  int CharacterFontColor { [MethodImpl(MethodImplOptions.InternalCall)] get; }
  /// <summary>
  /// BulletType takes no index, unlike get_ParagraphBulletType, which receives the paragraph index
  /// explicitly.
  /// </summary>
  int BulletType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
}
