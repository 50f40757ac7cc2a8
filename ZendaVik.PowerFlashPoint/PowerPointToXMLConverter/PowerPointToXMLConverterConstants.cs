/*
 * Holds the shared string constants for clip IDs, Flash depths, file names, fill styles and XML
 * node names, along with the string codes for shape kinds. ShapeInfo gathers everything known
 * about one slide shape, and its helper methods test shapeType against the MsoShapeType codes to
 * classify placeholders and text boxes. TextInfo holds integer distances used to place text, and
 * SlideBackgroundInfo describes a slide background with defaults set in its constructor.
 */
using System;
using System.Drawing ; 
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
#pragma warning disable 618
namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
	////////////////////////////////////////////
	//Constants
	/////////////////////////////////////////////
	public class PPTtoXMLConstants
	{
		public const string BackgroundShapeID = "BkgShpID";
		public const string BackgroundButtonShapeID = "BkBtnShapeID";
		public const string BackgroundButtonID = "BkBtnID";
		public const string BlankTemplateForTextsID = "BlnkTmpltz4TxtsID";
		public const string PreloaderID = "SlidePreloaderID";
		public const string TransWaitMovieClipID = "TransWaitID";

		/// <summary>
		/// Fixed Flash depths for the slide's framework clips: preloader 0, background shape 1,
		/// background button 2, transition wait 3, autoadvance delay 4.
		/// </summary>
		public const string TransWaitMovieClipDepth = "3";
		/// <summary>
		/// These depths are strings, while DepthOfFirstShapeStartFrom below is an int, so depth
		/// arithmetic needs parsing on one side.
		/// </summary>
		public const string BackgroundButtonDepth = "2";
		public const string BackgroundShapeDepth = "1";
		public const string DelayTemplateForAutoAdvanceDepth = "4";
		public const string PreloaderDepth = "0";

		/// <summary>
		/// Unlike the numeric MsoShapeType codes, these shape type values are words.
		/// </summary>
		public const string ShapeTypeRectangle = "rectangle";
		public const string ShapeTypeSprite = "sprite";
		/// <summary>
		/// Fill style codes are compared as text: image is "2" and color is "1".
		/// </summary>
		public const string ShapeFillStyleImage = "2";
		public const string ShapeFillStyleColor = "1";

		public const string fontID = "fontID";
		public const string fontSWFFileName = "font.swf";
		public const string includeModeResource = "seimResource";
		/// <summary>
		/// The %d is a printf-style placeholder, which .NET string.Format does not fill in.
		/// </summary>
		public const string SlidePreloaderFormatString = "Slide %d loaded";

		/// <summary>
		/// XMLHeaderInfo holds the version 1.0 and UTF-8 encoding text in XML declaration form.
		/// </summary>
		public const string XMLNodeChar = "Char";
		public const string XMLHeaderInfo = "version='1.0' encoding='UTF-8'";
		public const string XML = "xml";
		public const string XMLNodeLine = "Line";
		public const string XMLCharNodeX = "X";
		public const string XMLCharNodeY = "Y";
		public const string XMLCharNodeSize = "Size";
		public const string XMLCharNodeFont = "Font";
		public const string XMLCharNodeColor = "Color";
		public const string XMLCharNodeBold = "Bold";
		public const string XMLCharNodeItalic = "Italic";
		public const string XMLCharNodeUnderline = "Underline";
		public const string XMLCharNodeText = "Text";
		public const string XMLNodeParagraph = "Paragraph";
		public const string XMLNodeSpriteScript = "SpriteScript";
		public const string XMLCharHyperLink = "Hyperlink";
		/// <summary>
		/// Only bare file names are held here, with no directory part.
		/// </summary>
		public const string TransitionEffectNamesList = "transitionidtoeffectnames.txt";
		public const string CustomAnimationEffectNamesList = "customanimationidtoeffectnames.txt";

		public const string BlankTemplateNameForTexts = "TextTemplate.swf";
		public const string TransWaitMovieClipName = "TransWait.swf";
		/// <summary>
		/// Unlike the string fill style codes above, this fill mode is an int.
		/// </summary>
		public const int ShapeImageFillModeStretch = 1;

        /// <summary>
        /// Shape depths start at 5, above the fixed framework depths 0 to 4, so shapes do not
        /// collide with them.
        /// </summary>
        public const int DepthOfFirstShapeStartFrom=5;
        public const string SoundSupportSpriteID = "SoundSpriteID";

        public const string YoutubeSupportTemplate = "youtubesupporter.swf"; 
	}

	////////////////// EndofConstants
	
	public class MsoShapeType
	{
		/// <summary>
		/// The codes are decimal strings so that they compare directly with ShapeInfo.shapeType,
		/// which is also a string.
		/// </summary>
		public const string msoPicture="13";
		public const string msoTextEffect="15";
		public const string msoEmbeddedOLEObject ="7";
		public const string msoGroup="6";
		public const string msoPlaceholder="14";
		public const string msoTextBox="17";
	}

	/// <summary>
	/// As a struct, ShapeInfo is copied by assignment, so changes made to a copy do not reach the
	/// original. However, paragraphsManip is a class reference, so every copy shares the same
	/// ShapeParagraphsManip.
	/// </summary>
	public struct ShapeInfo
	{
		public string shapeID;
		public string shapeXMLID;
		public string shapeCustomAnimationType;
		public string shapeImageFileName;
		public string shapeFillStyle;
		public string shapeType;
		public string shapeTextXMLFilePath;
		/// <summary>
		/// Position and size are stored as strings here, separately from the Rect in
		/// shapeDimension.
		/// </summary>
		public string Left;
		public string Top;
		public string Width;
		public string Height;
		public string Text;

		public string translateLeft;
		public string translateTop;
		public string shapeHyperLink;
		public string oleFormatProgID;
		public string flashMoviePath;
		public string alternativeText;
		/// <summary>
		/// rotationAngle is a float, while the text orientation and word wrap settings below are
		/// stored as short.
		/// </summary>
		public float rotationAngle;
		public short textOrientation;
		public short wordWrapText;  

		public Rect shapeDimension;
		public int shapeIsCustomAnimated;
		public int shapeHasText;
		public int shapeHyperLinkSubAddressToTheSld;
		public int shapeDepth;
		public int shapeIndex;
		public int numberOfTextParagraphs;
		public int autoShape;
		public int autoShapeType;
		public int shapeTextCustomAnimated;
		public float shapeTransparencyPercentage;
		public int foreColor;
		public ShapeParagraphsManip paragraphsManip;
		public MsoFillType fillType ;
		public PpPlaceholderType placeHolderType;
		public int fillVisible;
		public int lineVisible;
		public int groupedItemsCount;
		/// <summary>
		/// In a default ShapeInfo these are 0 and IsInitialPositionSet is false, so the flag tells
		/// a real zero from an unset position.
		/// </summary>
		public int Initial_Top;
		public int Initial_Left;
		public bool IsInitialPositionSet;

		public string videoFilePath;
		public string videoSWFFilePath;
		
		public int IsWordArtApplied;
        
        public int iWordsCount;
        public int iCharactersCount;

		public string gifSwfPath;
		public string gifFilePath;
		
		/// <summary>
		/// True only when the shape is a placeholder whose placeholder type is center title.
		/// </summary>
		public bool IsThisPlaceHolderCentreTitle()
		{
			bool returnValue = false;
			// String == compares values, so a shapeType of "14" matches msoPlaceholder even when
			// it is a different string instance.
			if( (this.shapeType == MsoShapeType.msoPlaceholder) &&
				(this.placeHolderType == PpPlaceholderType.ppPlaceholderCenterTitle))
			{
				returnValue = true;
			}
			return returnValue;
		}
		/// <summary>
		/// Counts as a text box only when no placeholder type is set, that is when placeHolderType
		/// is 0.
		/// </summary>
		public bool IsThisTextBox()
		{
			bool returnValue = false;
			if( (this.shapeType == MsoShapeType.msoTextBox) &&
				(this.placeHolderType == 0))
			{
				returnValue = true;
			}
			return returnValue;
		}
		/// <summary>
		/// Only the plain title type matches, so a center title placeholder returns false here and
		/// is handled by IsThisPlaceHolderCentreTitle instead.
		/// </summary>
		public bool IsThisPlaceHolderTitle()
		{
			bool returnValue = false;
			if( (this.shapeType == MsoShapeType.msoPlaceholder) &&
				(this.placeHolderType == PpPlaceholderType.ppPlaceholderTitle))
			{
				returnValue = true;
			}
			return returnValue;
		}
	}

	/// <summary>
	/// TextInfo is a class, so unlike ShapeInfo it is passed by reference, and any holder of it
	/// sees the same changes.
	/// </summary>
	public class TextInfo
	{
		public int iDistBetShapeAndFirstCharLeft;
		public int iDistBetShapeAndCurrentCharLeft;
		public int iDistBetFirstAndLastCharLeft;
		public int iDistBetCurrentAndLastCharLeft;
		public int iCurrentCharTopMargin;
		public int iShapeLeft;
		public int iShapeTop;
		public int iShapeWidth;
		public int iShapeHeight;
		public int iValueToCenterAnimation;
	}

	public class SlideBackgroundInfo
	{
		public enumSlideBackgroundType m_enmBackgroundType;
		/// <summary>
		/// System.Drawing.Color from the using directive at the top.
		/// </summary>
		public Color m_theColor;
		public string m_sBackgroundImageFileName;

		/// <summary>
		/// By default the background type is Picture, the color is the empty Color, and the image
		/// file name is an empty string.
		/// </summary>
		public SlideBackgroundInfo()
		{
			m_theColor = new Color();
			m_sBackgroundImageFileName = "";
			m_enmBackgroundType = enumSlideBackgroundType.Picture;
		}
	}
}
