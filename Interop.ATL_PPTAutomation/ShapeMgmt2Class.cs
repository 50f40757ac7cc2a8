/*
 * Exposes a COM coclass to managed code. Every member is an extern stub whose body the runtime
 * supplies, so each call goes into the native object named by the class Guid and no C# runs. The
 * members fall into groups: attaching to a presentation by path or to the active one; write-only
 * position properties for slide, shape, paragraph, line, word and character; index-taking getters
 * for shape geometry, text, fonts, hyperlinks and bullets; and image exports. The class declares
 * no fields, so any state linking these calls lives inside the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL_PPTAutomation
{
    /// <summary>
    /// ComImport makes constructing this class with new ask COM to activate the coclass registered
    /// under this Guid, and FCanCreate records that the type library allows that creation.
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the members
    /// through IShapeMgmt2 or ShapeMgmt2. If the coclass is not registered on the machine,
    /// construction fails at run time with a COMException.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("313F2FE3-04A5-4665-8FED-6B16A9D695A9")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ShapeMgmt2Class : IShapeMgmt2, ShapeMgmt2
    {
        /// <summary>
        /// InternalCall with extern means the runtime routes the call to the COM object. A failing
        /// HRESULT from the native method surfaces as a thrown exception, not as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartAutomation();
        /// <summary>
        /// The Save methods receive only a target width and height and return nothing. No file name
        /// is passed and no path or status comes back, so where the image goes is decided inside
        /// the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveShapeAsPNG(int iWidth_in, int iHeight_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveShapeAsJPG(int iWidth_in, int iHeight_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveShapeImageAsBMP(int iWidth_in, int iHeight_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveShapeAsEMF(int iWidth_in, int iHeight_in);
        /// <summary>
        /// SpecialName get_ methods are parameterized property getters from the type library. C#
        /// cannot declare such properties, so they appear as plain methods taking an index. These
        /// counts return short, so no value above 32767 can be reported through them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern short get_LinesCountInTheParagraph(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern short get_WordsCountInTheLine(int iLineIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern short get_WordsCountInTheParagraph(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern short get_CharactersCountInTheParagraph(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern short get_CharactersCountInTheLine(int iLineIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern short get_CharactersCountInTheWord(int iWordIndex_in);
        /// <summary>
        /// BStr marshalling turns the returned COM BSTR into a managed string and frees the native
        /// copy. A null BSTR arrives as null, so callers should check before using the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LineText(int iLineIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_LineTextInTheParagraph(int iParagraph_in, int iLineIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_WordText(int iWordIndex_in);
        /// <summary>
        /// Returns nothing and has no out parameters, so the character index can only affect state
        /// inside the COM object. The parameterless CharacterFont* getters near the end of the
        /// class are the members that expose font data without an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RetrieveFontInfoForTheCharacter(int iCharacterIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_LeftParagraphCoOrdinate(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_TopParagraphCoOrdinates(int iParagraphIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_ParagraphHeight(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_ParagraphWidth(int iParagraphIndex_in);
        /// <summary>
        /// The path is marshalled as a BSTR. A missing or unreadable file reaches the caller only
        /// as a thrown exception, and only if the native method returns a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DetachPresentation();
        /// <summary>
        /// Unlike AttachPresentation, this takes no path, so which presentation is used is chosen
        /// entirely on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachActivePresentation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CharacterText(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_CoordinateCharacterLeft(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_CoordinateCharacterTop(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_CharacterHeight(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_CharacterWidth(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RetrieveBulletInfo(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CharacterHyperLink(int iIndex_in);
        /// <summary>
        /// Returns int, unlike the short counts above, and takes both a paragraph and a line index.
        /// The Group* getters that follow take only a group index, so the paragraph and line they
        /// refer to are not passed with them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_CountOfGroupsHavingSameFormatsInTheLine(int iParagraph_in, int iLineIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_GroupStringHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_GroupFontNameHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_GroupFontSizeHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_GroupFontColorHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_GroupFontBoldStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_GroupFontItalicStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_ParagraphBulletType(int iParagraphIndex_in);
        /// <summary>
        /// Takes paragraph, line and word together and returns int. The OnParaLineWord width,
        /// height, top and left getters below take only a character index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_CharactersCountOnParaLineWord(int iPara_in, int iLine_in, int iWord_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_CharacterWidthOnParaLineWord(int iCharIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_CharacterHeightOnParaLineWord(int iCharIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_CharacterTopOnParaLineWord(int iCharIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_CharacterLeftOnParaLineWord(int iCharIndex_in);
        /// <summary>
        /// This is the only OnParaLineWord member that takes all four indexes (paragraph, line,
        /// word and character) in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CharacterTextOnParaLineWord(int iPara_in, int iLine_in, int iWord_in, int iChar_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetBulletInfo(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_CharHyperLinkOnParaLineWord(int iCharIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParagraphBulletString(int iParagraphIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_GroupHeightHavingSameFormat(int iGroupIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_GroupWidthHavingSameFormat(int iGroupIndex_in);
        /// <summary>
        /// Has no parameters and returns nothing, so which shape is copied and where the copy goes
        /// are determined inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyShape();
        /// <summary>
        /// bWithoutText is declared int, not bool, so no boolean conversion happens and any integer
        /// value reaches the native method unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CalculateRectOnSlideForShapeIMG(int bWithoutText);
        /// <summary>
        /// Takes the width and height of SaveShapeAsPNG plus the bWithoutText argument of
        /// CalculateRectOnSlideForShapeIMG. Like both, it returns nothing and has no out
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
        /// <summary>
        /// All three arguments, including the slide index and shape ID, are BSTR strings rather
        /// than numbers, so callers must format them as text before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ImagePathNameFromInterMediateXML([MarshalAs(UnmanagedType.BStr)] string bstrInterMediateXmlFilePath, [MarshalAs(UnmanagedType.BStr)] string bstrSlideIndex, [MarshalAs(UnmanagedType.BStr)] string bstrShapeID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_ParagraphRotatedLeft(int iParaIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_ParagraphRotatedTop(int iParaIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_CharacterRotatedLeft(int iIndex_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern float get_CharacterRotatedTop(int iIndex_in);
        /// <summary>
        /// Returns eight floats through out parameters, read as four X/Y pairs. The [In] on the
        /// by-value int only restates the default direction and changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetParagraphRotatedBounds([In] int iParaIndex, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCharacterRotatedBounds([In] int iCharIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
        /// <summary>
        /// Reports a single left and top pair for the paragraph. GetFirstLetteBoundInParagraph
        /// below reports eight values for the same index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFirstLetterPositionInParagraph([In] int iParaIndex_in, out float fLeft_out, out float fTop_out);
        /// <summary>
        /// Uses the same eight-float out layout as GetParagraphRotatedBounds and
        /// GetCharacterRotatedBounds, so one routine reading four X/Y pairs can handle all three
        /// results.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFirstLetteBoundInParagraph([In] int iParaIndex_in, out float fX1, out float fY1, out float fX2, out float fY2, out float fX3, out float fY3, out float fX4, out float fY4);
        /// <summary>
        /// The properties appended to IShapeMgmt2, in the same order.
        /// </summary>
        public virtual extern short CurrentSlide { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Like CurrentSlide above, these position properties are set-only, so a written value
        /// cannot be read back through this class. Callers that need the current position must
        /// track it themselves. Being short, each accepts at most 32767.
        /// </summary>
        public virtual extern short CurrentShape { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern short CurrentParagraph { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern short CurrentLine { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern short CurrentWord { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern short CurrentCharacter { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// These set-only strings carry no MarshalAs, so they use the default COM string
        /// marshalling, which is BSTR. The value is handed to the native object and not kept on the
        /// managed side.
        /// </summary>
        public virtual extern string PublishPath { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public virtual extern string CustomAnimationEffectsDatabasePath { [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// From here to the end every property is get-only. Each read is a separate call into the
        /// COM object, so two reads of the same property can differ if the native state changed
        /// between them.
        /// </summary>
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string ShapeType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string PlaceHolderType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Values such as IsAutoShape, IsWordWrapText, FillVisible, LineVisible and HasText are
        /// typed int, not bool. C# will not convert them to bool implicitly, so using one in a
        /// condition needs an explicit comparison.
        /// </summary>
        public virtual extern int IsAutoShape { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int AutoShapeType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern float TransparencyPercentage { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern float RotationAngle { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern short TextFrameOrientation { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int IsWordWrapText { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int FillVisible { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int LineVisible { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int ForeColor { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int GroupedItems { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int HasText { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int IsCustomAnimationApplied { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// These totals are int, while the per-paragraph and per-line counts above are short, so a
        /// total can exceed what those counts are able to report.
        /// </summary>
        public virtual extern int ParagraphsCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int WordsCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int CharactersCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string TextAssociatedWithShape { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string alternativeText { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string filePath_linkedMedia { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string ProgID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string FlashMoviePath { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int EmbeddedFlashMovie { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The CharacterFont* getters take no index, unlike the indexed Group font getters above,
        /// so the character they describe is fixed by state in the COM object rather than by an
        /// argument.
        /// </summary>
        public virtual extern string CharacterFontName { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern float CharacterFontSize { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int CharacterFontBoldStatus { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int CharacterFontItalicStatus { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int CharacterFontUnderlineStatus { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int CharacterFontColor { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Takes no index, whereas get_ParagraphBulletType above takes a paragraph index; both
        /// return int.
        /// </summary>
        public virtual extern int BulletType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
