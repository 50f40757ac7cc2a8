/*
 * Declares two COM interfaces that an external COM server implements; .NET code only calls them
 * and holds no state or logic here. IShapeMgmt exposes queries on a shape's paragraphs, lines,
 * words, characters and same-format groups, plus image export and attach/detach calls. ICommon1
 * extends ICommon with presentation file, XML export, toolbar and VBA add-in calls. Every string
 * crossing the boundary is a BSTR. Both are ComImport interfaces with no InterfaceType attribute,
 * so the default dual layout applies and the order of declarations fixes the vtable slots the
 * server is called through.
 */
using System.Runtime.InteropServices;
namespace ATL_PPTAutomation
{

    /// <summary>
    /// ComImport tells the runtime the interface is defined by COM. The GUID must equal the
    /// server's interface ID, or casting a COM object to IShapeMgmt fails with
    /// InvalidCastException.
    /// </summary>
    [ComImport(), 
     Guid("A65E4FE4-4307-4F1D-B4D2-2D789846E3E7"), 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual),
    ]
	public interface IShapeMgmt
	{
	
		/// <summary>
		/// DispId records each member's dispatch ID. It only matters when the runtime invokes the
		/// member through IDispatch, and it must then equal the server's ID. The numbers skip
		/// values; only the match with the server matters.
		/// </summary>
		[DispId(2)]
		void StartAutomation();
		[DispId(15)] 
		void SaveShapeAsPNG(int iWidth_in,int iHeight_in);
		[DispId(16)]
		void SaveShapeAsJPG(int iWidth_in,int iHeight_in);
		[DispId(18)]
		void SaveShapeImageAsBMP(int iWidth_in,int iHeight_in);
		[DispId(20)]
		void SaveShapeAsEMF(int iWidth_in,int iHeight_in);
		/// <summary>
		/// The get_ members are plain methods, not C# properties, so they take an index argument
		/// and return the value directly. Counts come back as 16-bit short, so they cannot exceed
		/// 32767.
		/// </summary>
		[DispId(25)]
		short get_LinesCountInTheParagraph(int iParagraphIndex_in);
		[DispId(27)]
		short get_WordsCountInTheLine(int iLineIndex_in);
		[DispId(28)]
		short get_WordsCountInTheParagraph(int iParagraphIndex_in);
		[DispId(29)]
		short get_CharactersCountInTheParagraph(int iParagraphIndex_in);
		[DispId(31)]
		short get_CharactersCountInTheLine(int iLineIndex_in);
		[DispId(32)]
		short get_CharactersCountInTheWord(int iWordIndex_in);
		/// <summary>
		/// With BStr on the return value, the marshaler copies the returned COM BSTR into a .NET
		/// string and frees the BSTR.
		/// </summary>
		[DispId(33)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_LineText(int iLineIndex_in);
		[DispId(34)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_LineTextInTheParagraph(int iParagraph_in,int iLineIndex_in);
		[DispId(35)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_WordText(int iWordIndex_in);
		[DispId(36)]
		void RetrieveFontInfoForTheCharacter(int iCharacterIndex_in);
		/// <summary>
		/// Positions and sizes come back as 32-bit float, the COM single type.
		/// </summary>
		[DispId(45)]
		float get_LeftParagraphCoOrdinate(int iParagraphIndex_in);
		[DispId(46)]
		float get_TopParagraphCoOrdinates(int iParagraphIndex);
		[DispId(47)]
		float get_ParagraphHeight(int iParagraphIndex_in);
		[DispId(48)]
		float get_ParagraphWidth(int iParagraphIndex_in);
		/// <summary>
		/// The path is marshaled as a BSTR that is allocated for the call and freed after it
		/// returns.
		/// </summary>
		[DispId(53)]
		void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationNameWithFullPath_in);
		[DispId(54)]
		void DetachPresentation();
		[DispId(55)]
		void AttachActivePresentation();
		[DispId(56)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_CharacterText(int iIndex_in);
		[DispId(57)]
		float get_CoordinateCharacterLeft(int iIndex_in);
		[DispId(58)]
		float get_CoordinateCharacterTop(int iIndex_in);
		[DispId(59)]
		float get_CharacterHeight(int iIndex_in);
		[DispId(60)]
		float get_CharacterWidth(int iIndex_in);


		[DispId(67)]
		void RetrieveBulletInfo(int iParagraphIndex_in);
		[DispId(78)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_CharacterHyperLink(int iIndex_in);
		/// <summary>
		/// This count returns a 32-bit int, unlike the short counts declared earlier.
		/// </summary>
		[DispId(83)]
		int get_CountOfGroupsHavingSameFormatsInTheLine(int iParagraph_in, int iLineIndex_in);
		[DispId(84)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_GroupStringHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(85)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_GroupFontNameHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(86)]
		float get_GroupFontSizeHavingSameFormatInTheLine(int iGroupIndex_in);
		/// <summary>
		/// The color comes back as a plain int; nothing here defines how its bits are laid out.
		/// </summary>
		[DispId(87)]
		int get_GroupFontColorHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(88)]
		int get_GroupFontBoldStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(89)]
		int get_GroupFontItalicStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(90)]
		int get_GroupFontUnderlineStatusHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(91)]
		float get_GroupCoOrdinateLeftHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(92)]
		float get_GroupCoOrdinateTopHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(99)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_GroupHyperLinkHavingSameFormatInTheLine(int iGroupIndex_in);
		[DispId(100)]
		int get_IsTheGroupStringHavingSameFormatInTheLineBulleted(int iGroupIndex_in);
		
		[DispId(112)]
		int get_ParagraphBulletType(int iParagraphIndex_in);
		[DispId(114)]
		int get_CharactersCountOnParaLineWord(int iPara_in,int iLine_in,int iWord_in);
		[DispId(115)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ShapeIDFromPublishedHTMLForPowerPoint2007(int iShapeIndex_in);
		[DispId(116)]
		float get_CharacterWidthOnParaLineWord(int iCharIndex_in);
		[DispId(117)]
		float get_CharacterHeightOnParaLineWord(int iCharIndex_in);
		[DispId(118)]
		float get_CharacterTopOnParaLineWord(int iCharIndex_in);
		[DispId(119)]
		float get_CharacterLeftOnParaLineWord(int iCharIndex_in);
		/// <summary>
		/// Takes all four indexes in one call, while the neighbouring OnParaLineWord getters take
		/// only a character index.
		/// </summary>
		[DispId(124)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_CharacterTextOnParaLineWord(int iPara_in,int iLine_in,int iWord_in,int iChar_in);
		[DispId(125)]
		void RetrieveFontInfoForTheCharacterOnParaLineWord(int iCharacterIndex_in);
		[DispId(126)]
		void GetBulletInfo(int iParagraphIndex_in);
		[DispId(127)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_CharHyperLinkOnParaLineWord(int iCharIndex_in);
		[DispId(128)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ParagraphBulletString(int iParagraphIndex_in);
		[DispId(129)]
		float get_GroupHeightHavingSameFormat(int iGroupIndex_in);
		[DispId(130)]
		float get_GroupWidthHavingSameFormat(int iGroupIndex_in);
		/// <summary>
		/// As the last declaration, new members added after it leave every earlier vtable slot
		/// unchanged. Inserting a member anywhere above would shift the slots of all members below
		/// it.
		/// </summary>
		[DispId(134)]
		void CopyShape();
	}
	/// <summary>
	/// The TypeLibType flags are metadata describing the type library entry and do not change how
	/// calls are bound. No member of ICommon1 carries a DispId.
	/// </summary>
	[ComImport,
	 TypeLibType(TypeLibTypeFlags.FDispatchable),
	 Guid("552A967B-43AD-4C07-957A-0DDDE8FF36EE")]
	public interface ICommon1 : ICommon
	{
		#region ICommon1 Members
		/// <summary>
		/// Shares names with IShapeMgmt members, but the interfaces have separate GUIDs, so each
		/// call goes to the slot of whichever interface the object was cast to.
		/// </summary>
		void StartAutomation();
		void PublishPresentationToThePath([MarshalAs(UnmanagedType.BStr)] string newVal);
		void SaveAs([MarshalAs(UnmanagedType.BStr)] string sFullPath_in);
		void Save();
		void DeleteTextsOfAllShapesInAllSlides();
		void AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides();

		void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);
		void DetachPresentation();
		void AttachActivePresentation();
		/// <summary>
		/// Both paths are separate BSTR arguments matched by position. Swapping them at a call site
		/// still compiles but hands each value to the wrong parameter.
		/// </summary>
		void CreateMainSequenceInfoXMLFile([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in,
			[MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in);
		void CreatePresentationInfoXMLfile([MarshalAs(UnmanagedType.BStr)] string bstrXMLFilePath_in);
		void CreateToolBar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in);
		void InsertButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in,
			[MarshalAs(UnmanagedType.BStr)] string bstrButtonCaption_in,
			[MarshalAs(UnmanagedType.BStr)] string bstrButtonOnAction_in,
			int iButtonID_in);
		void InsertIconButtonToTheToolbar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in,
			[MarshalAs(UnmanagedType.BStr)] string bstrBmpFilePath_in,
			[MarshalAs(UnmanagedType.BStr)] string bstrButtonCaption_in,
			[MarshalAs(UnmanagedType.BStr)] string bstrButtonOnAction_in,
			int iButtonID_in);
		void AddVBAaddin([MarshalAs(UnmanagedType.BStr)] string bstrVBAAddinFilePath_in);
		void RemoveVBAAddin([MarshalAs(UnmanagedType.BStr)] string bstrVBAAddinFileName_in);
		void RemoveToolBar([MarshalAs(UnmanagedType.BStr)] string bstrToolBarCaption_in);
		void UnloadVBAAddin([MarshalAs(UnmanagedType.BStr)] string bstrVABAddinName_in);
		void SetSavedOn();
		/// <summary>
		/// Sets the saved status of the Presentation to false
		/// </summary>
		void SetSavedOff();
		void CreateMainSequenceInfoXMLFileForPowerPoint2007([MarshalAs(UnmanagedType.BStr)] string bstrEffectInfoDatabaseFilePath_in,
			[MarshalAs(UnmanagedType.BStr)] string bstrFilePath_in);
		void Remove_gfxdata_FromAllPublishedHTMSlides([MarshalAs(UnmanagedType.BStr)] string bstrPublishedPath_in);
		
		/// <summary>
		/// Unlike SaveAs, this returns a 32-bit I4 result; the interface does not say what its
		/// values mean.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I4)] 
		int get_SavePresentationAs([MarshalAs(UnmanagedType.BStr)] string bstrFullPath_in);
		void CreateMainSequenceInfoXMLUsingIntermediateXML2007([MarshalAs(UnmanagedType.BStr)]   string bstrEffectInfoDatabaseFilePath_in , 
			[MarshalAs(UnmanagedType.BStr)]  string bstrFilePath_in,
			[MarshalAs(UnmanagedType.BStr)]  string bstrIntermediateXMLFilePath_in );
		void CreateIntermediateXMLForPPT2007([MarshalAs(UnmanagedType.BStr)]  string bstrPPTXZipFilePath , 
			[MarshalAs(UnmanagedType.BStr)]   string bstrInterMediateXmlFilePath);
		/// <summary>
		/// Version of the running PowerPoint (11 is 2003, 12 is 2007) and the name of the
		/// presentation the server works on, with and without its folder.
		/// </summary>
		int PowerPointVersionNumber { get; }
		/// <summary>
		/// These getters take the vtable slots after the methods, in the order listed. They have no
		/// MarshalAs, so their strings use the default BSTR marshaling for COM interfaces.
		/// </summary>
		string PresentationName { get; }
		string PresentationNameWithFullPath { get; }
		#endregion
	}
}
