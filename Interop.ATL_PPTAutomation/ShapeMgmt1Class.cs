/*
 * Exposes a creatable COM class to managed code so callers can attach to a presentation, measure a
 * shape's text by paragraph, line, word and character, read runs of shared formatting, bullets and
 * hyperlinks, and export a shape as an image. No member has a managed body: the runtime routes
 * every call through COM interop to the native object, converting strings to and from BSTR.
 * Several getters receive only one index and not the paragraph, line or word it belongs to, so any
 * such context lives in the native object between calls and depends on the order callers use.
 * Because no method sets PreserveSig, a failing HRESULT from any call reaches the caller as an
 * exception rather than a return code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{
	/// <summary>
	/// ComImport with this Guid makes `new ShapeMgmt1Class()` create the native object through COM.
	/// FCanCreate marks the class as creatable, and ClassInterfaceType.None means no class
	/// interface is generated, so only the two listed interfaces are exposed.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("2663885C-54D7-418E-8639-0082CD10D99D")]
	public class ShapeMgmt1Class : IShapeMgmt1, ShapeMgmt1
	{
		/// <summary>
		/// InternalCall with MethodCodeType.Runtime means the method has no IL body; the runtime
		/// supplies the call into the COM object. Every extern member below follows this pattern,
		/// and virtual keeps them overridable and dispatchable through the interfaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void StartAutomation();
		/// <summary>
		/// The image export methods take only a width and a height and return nothing, so no output
		/// path is passed here. Whatever file they write is decided on the native side, and the
		/// managed caller learns of a failure only through an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SaveShapeAsPNG(int iWidth_in, int iHeight_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SaveShapeAsJPG(int iWidth_in, int iHeight_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SaveShapeImageAsBMP(int iWidth_in, int iHeight_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SaveShapeAsEMF(int iWidth_in, int iHeight_in);
		/// <summary>
		/// The count getters return short, so they can report values only from -32768 to 32767.
		/// SpecialName marks the get_ methods as accessors of parameterized properties declared by
		/// the interfaces.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern short get_LinesCountInTheParagraph(int iParagraphIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern short get_WordsCountInTheLine(int iLineIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern short get_WordsCountInTheParagraph(int iParagraphIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern short get_CharactersCountInTheParagraph(int iParagraphIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern short get_CharactersCountInTheLine(int iLineIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern short get_CharactersCountInTheWord(int iWordIndex_in);
		/// <summary>
		/// The BStr return attribute makes the marshaler convert the BSTR handed back by the native
		/// method into a managed string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern string get_LineText(int iLineIndex_in);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern string get_LineTextInTheParagraph(int iParagraph_in, int iLineIndex_in);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern string get_WordText(int iWordIndex_in);
		/// <summary>
		/// The method returns nothing, so the font information it gathers does not come back from
		/// this call. Any of it that reaches a caller must do so through another member or through
		/// state kept by the native object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void RetrieveFontInfoForTheCharacter(int iCharacterIndex_in);
		/// <summary>
		/// Positions and sizes come back as single-precision floats. Their units and origin are set
		/// by the native component and are not visible here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_LeftParagraphCoOrdinate(int iParagraphIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_TopParagraphCoOrdinates(int iParagraphIndex);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_ParagraphHeight(int iParagraphIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_ParagraphWidth(int iParagraphIndex_in);
		/// <summary>
		/// The path is marshaled as an In-only BSTR, so changes the native side makes to it are
		/// never copied back into the managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr), In] string bstrPresentationNameWithFullPath_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void DetachPresentation();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AttachActivePresentation();
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern string get_CharacterText(int iIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_CoordinateCharacterLeft(int iIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_CoordinateCharacterTop(int iIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_CharacterHeight(int iIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_CharacterWidth(int iIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void RetrieveBulletInfo(int iParagraphIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName]
		public virtual extern string get_CharacterHyperLink(int iIndex_in);
		/// <summary>
		/// The count takes both a paragraph and a line, while the group getters that follow take
		/// only a group index. Those getters therefore rely on the native object to know which line
		/// the groups belong to.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_CountOfGroupsHavingSameFormatsInTheLine(int iParagraph_in, int iLineIndex_in);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern string get_GroupStringHavingSameFormatInTheLine(int iGroupIndex_in);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern string get_GroupFontNameHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_GroupFontSizeHavingSameFormatInTheLine(int iGroupIndex_in);
		/// <summary>
		/// Color and the bold, italic and underline states come back as plain ints, not bools, so
		/// callers must interpret each value themselves; the encoding is not defined here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_GroupFontColorHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_GroupFontBoldStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_GroupFontItalicStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName]
		public virtual extern string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in);
		/// <summary>
		/// Like the other group getters, the bullet check takes only a group index and returns an
		/// int rather than a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_ParagraphBulletType(int iParagraphIndex_in);
		/// <summary>
		/// Unlike the other count getters, this one returns int, not short, and takes the full
		/// paragraph, line and word position in a single call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern int get_CharactersCountOnParaLineWord(int iPara_in, int iLine_in, int iWord_in);
		/// <summary>
		/// Takes an integer shape index but returns the shape's identifier as a string converted
		/// from a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName]
		public virtual extern string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in);
		/// <summary>
		/// The OnParaLineWord character metrics take only a character index. The paragraph, line
		/// and word they refer to are not passed here and must already be known to the native
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_CharacterWidthOnParaLineWord(int iCharIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_CharacterHeightOnParaLineWord(int iCharIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_CharacterTopOnParaLineWord(int iCharIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_CharacterLeftOnParaLineWord(int iCharIndex_in);
		/// <summary>
		/// Takes all four position indices at once, so, unlike the metric getters above, it does
		/// not need earlier calls to supply paragraph, line or word.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern string get_CharacterTextOnParaLineWord(int iPara_in, int iLine_in, int iWord_in, int iChar_in);
		/// <summary>
		/// Returns nothing, in the same way as RetrieveFontInfoForTheCharacter. GetBulletInfo below
		/// likewise produces no return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetBulletInfo(int iParagraphIndex_in);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern string get_CharHyperLinkOnParaLineWord(int iCharIndex_in);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern string get_ParagraphBulletString(int iParagraphIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_GroupHeightHavingSameFormat(int iGroupIndex_in);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		public virtual extern float get_GroupWidthHavingSameFormat(int iGroupIndex_in);
		/// <summary>
		/// CopyShape takes no argument, so the shape it acts on is fixed by native state, not by
		/// the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void CopyShape();
		/// <summary>
		/// bWithoutText is a plain 32-bit int, not a bool, so the caller's value reaches the native
		/// method unchanged with no bool conversion. The calculated rectangle is not returned by
		/// this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void CalculateRectOnSlideForShapeIMG(int bWithoutText);
		/// <summary>
		/// Takes the width and height of the image exports plus the same int flag as
		/// CalculateRectOnSlideForShapeIMG, and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
		/// <summary>
		/// All three arguments are In-only BSTR strings, including the slide index, which is passed
		/// as text rather than as a number. The returned BSTR becomes a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName]
		public virtual extern string get_ImagePathNameFromInterMediateXML([MarshalAs(UnmanagedType.BStr), In] string bstrInterMediateXmlFilePath, [In, MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [MarshalAs(UnmanagedType.BStr), In] string bstrShapeID);
	}
}
