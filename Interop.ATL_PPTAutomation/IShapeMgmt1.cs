/*
 * Declares a COM interface through which managed code drives a native PowerPoint automation
 * object. It attaches to a named presentation or the active one, and reads a shape's text layout
 * by paragraph, line, word and character: text, counts, coordinates, sizes, fonts, bullets and
 * hyperlinks. It also reads runs of like formatting within a line and exports the shape as an
 * image. No member has a body, so every call crosses into the COM server, and this declaration
 * fixes only names, types and marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// ComImport with this Guid makes the runtime query the COM object for this interface ID
    /// instead of building a managed type. Calls bind to vtable slots in declaration order, so
    /// adding, removing or reordering members shifts every later slot and sends calls to the wrong
    /// native method.
    /// </summary>
    [ComImport, Guid("939E3F3E-5EA0-476C-A1B0-C8FB2895CF20"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IShapeMgmt1 : IShapeMgmt
    {
        void StartAutomation();
        void SaveShapeAsPNG(int iWidth_in, int iHeight_in);
        void SaveShapeAsJPG(int iWidth_in, int iHeight_in);
        void SaveShapeImageAsBMP(int iWidth_in, int iHeight_in);
        void SaveShapeAsEMF(int iWidth_in, int iHeight_in);
        /// <summary>
        /// Counts come back as 16-bit shorts, so the largest value a caller can receive is 32767.
        /// </summary>
        short get_LinesCountInTheParagraph(int iParagraphIndex_in);
        short get_WordsCountInTheLine(int iLineIndex_in);
        short get_WordsCountInTheParagraph(int iParagraphIndex_in);
        short get_CharactersCountInTheParagraph(int iParagraphIndex_in);
        short get_CharactersCountInTheLine(int iLineIndex_in);
        short get_CharactersCountInTheWord(int iWordIndex_in);
        /// <summary>
        /// The interop marshaller converts the returned BSTR into a managed string and releases the
        /// native copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LineText(int iLineIndex_in);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LineTextInTheParagraph(int iParagraph_in, int iLineIndex_in);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_WordText(int iWordIndex_in);
        void RetrieveFontInfoForTheCharacter(int iCharacterIndex_in);
        float get_LeftParagraphCoOrdinate(int iParagraphIndex_in);
        float get_TopParagraphCoOrdinates(int iParagraphIndex);
        float get_ParagraphHeight(int iParagraphIndex_in);
        float get_ParagraphWidth(int iParagraphIndex_in);
        /// <summary>
        /// The path is marshalled as a BSTR for the length of the call.
        /// </summary>
        void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
        void DetachPresentation();
        void AttachActivePresentation();
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharacterText(int iIndex_in);
        float get_CoordinateCharacterLeft(int iIndex_in);
        float get_CoordinateCharacterTop(int iIndex_in);
        float get_CharacterHeight(int iIndex_in);
        float get_CharacterWidth(int iIndex_in);
        void RetrieveBulletInfo(int iParagraphIndex_in);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharacterHyperLink(int iIndex_in);
        /// <summary>
        /// The group getters below take only a group index, while this count takes a paragraph and
        /// a line. Which line a group index refers to is therefore not carried in their signatures.
        /// </summary>
        int get_CountOfGroupsHavingSameFormatsInTheLine(int iParagraph_in, int iLineIndex_in);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_GroupStringHavingSameFormatInTheLine(int iGroupIndex_in);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_GroupFontNameHavingSameFormatInTheLine(int iGroupIndex_in);
        float get_GroupFontSizeHavingSameFormatInTheLine(int iGroupIndex_in);
        int get_GroupFontColorHavingSameFormatInTheLine(int iGroupIndex_in);
        /// <summary>
        /// Bold, italic and underline statuses come back as plain ints rather than bools, so
        /// callers must test the numeric value themselves.
        /// </summary>
        int get_GroupFontBoldStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        int get_GroupFontItalicStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int iGroupIndex_in);
        float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int iGroupIndex_in);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in);
        int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in);
        int get_ParagraphBulletType(int iParagraphIndex_in);
        int get_CharactersCountOnParaLineWord(int iPara_in, int iLine_in, int iWord_in);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in);
        float get_CharacterWidthOnParaLineWord(int iCharIndex_in);
        float get_CharacterHeightOnParaLineWord(int iCharIndex_in);
        float get_CharacterTopOnParaLineWord(int iCharIndex_in);
        float get_CharacterLeftOnParaLineWord(int iCharIndex_in);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharacterTextOnParaLineWord(int iPara_in, int iLine_in, int iWord_in, int iChar_in);
        void RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in);
        void GetBulletInfo(int iParagraphIndex_in);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CharHyperLinkOnParaLineWord(int iCharIndex_in);
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParagraphBulletString(int iParagraphIndex_in);
        float get_GroupHeightHavingSameFormat(int iGroupIndex_in);
        float get_GroupWidthHavingSameFormat(int iGroupIndex_in);
        void CopyShape();
        /// <summary>
        /// The flag is declared as a 32-bit int and passed through unchanged, so callers supply a
        /// number rather than a bool.
        /// </summary>
        void CalculateRectOnSlideForShapeIMG(int bWithoutText);
        void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
        /// <summary>
        /// All three arguments, including the slide index, are passed as BSTR strings, so callers
        /// must turn numeric indices into text before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ImagePathNameFromInterMediateXML([MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
    }
}
