/*
 * Turns a PowerPoint presentation into Flash XML through PowerPoint automation and a
 * FlashXMLDocWriter. The constructor starts automation and records the PowerPoint version, which
 * later decides between the .ppt and .pptx handling. PublishPresentationToTempFolder publishes the
 * presentation as Original.htm, and
 * CopyTheOriginalPresentationToTempFolderInDifferentNameAndPublishTheSame prepares and publishes a
 * copy named Modified in the same Temp\Publish folder. The Add and Place methods then write
 * definitions and placements into a writer passed by reference, reading shared state such as the
 * movie size strings, the slide background info, the sorted shape list and the text info. The
 * script helpers return ActionScript fragments built from that same state.
 */
namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
	using System;
	using System.Text.RegularExpressions;
	using System.IO;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using ATL_PPTAutomation;
 using ATL_PPTXAutomation;

	using ZendaVik.Utils.ErrorTracker ;
    using ZendaVik.PowerFlashPoint.PFPSoundInfoManip;
    using ZendaVik.PowerFlashPoint.PFPSoundInfoManip2007;
    using ZendaVik.PowerFlashPoint.PFPGeneralFunctions;
    using ZendaVik.Utils.FlashConverter ;
    using ZendaVik.Utils.GeneralFunctions;
    using Microsoft.Office.Core;

    /// <summary>
    /// Raised with a status message while elements are converted; subscribers attach through
    /// OnElementProcessing.
    /// </summary>
    public delegate void ElementProcessing(string message);
    /// <summary>
    /// Raised with a shape index during conversion; subscribers attach through OnShapeProcessing.
    /// </summary>
    public delegate void ShapeProcessing(int index);



	/// <summary>
	/// PPTtoXMLConversion: Class defined to perform
	/// 1)Publish Presentation to temp location
	/// 2)Copy the original presentation to temp location in different name and publish same
	/// 3)Create XMl document with procissed result of publish of 2) above
	/// </summary>

	public partial class PPTtoXMLConversion:PowerPointToXMLConverterGlobalObjects
	{
        /// <summary>
        /// Receives begin and end trace messages from the constructor and the shape loops.
        /// </summary>
        private ErrorTrackerBase m_errorTracker = ErrorTrackerBase.CreateInstance();
		/// <summary>
		/// Root working folder for all temp output; the constructor sets it to the system temp path
		/// followed by PowerFlashPoint\, and Temp\Publish and Temp\PPTtoXML are built under it.
		/// </summary>
		private string m_sPFPTempFolder="";
		/// <summary>
		/// Set to Temp\Publish\Modified_files, the folder PowerPoint fills when Modified.htm is
		/// published.
		/// </summary>
		private string m_sPublishedFilesPath="";
		private string m_sOriginalPresentationName="";
		private string m_sPresNameInTheTempPublish="";
		/// <summary>
		/// Holds numbers for several paragraphs separated by any non-digit text;
		/// PlaceBlankTemplateForTexts picks one by paragraph number through
		/// GetStringItemAtIndexSeparatedByAnonDigitChar.
		/// </summary>
		private string m_sShapeTranslateLeft="";
		/// <summary>
		/// Same layout as m_sShapeTranslateLeft, but for top offsets.
		/// </summary>
		private string m_sShapeTranslateTop="";
		private string m_sMediaPath=@"\Modified\ppt\media"; //consider the saved file name is modified.ppt
		/// <summary>
		/// Movie size is kept as text and read with int.Parse by the background, button and
		/// preloader methods, so a value that is not a whole number makes those methods throw
		/// FormatException.
		/// </summary>
		private string m_sMovieWidth="720";
		private string m_sMovieHeight="540";
		private string m_sMovieVersion="7";
		private string m_sMovieFrameRate="24";
		private string m_sMovieCompressed="true";
		/// <summary>
		/// Copied into the preloader load script as the jpegQuality variable.
		/// </summary>
		private string m_sJpegCompression="100";
		private int m_iMovieCustomAnimationType=1;
		/// <summary>
		/// When true, plain shapes become rectangle sprites filled from PNG images; when false they
		/// load a per-shape SWF from the Temp\PPTtoXML folder.
		/// </summary>
		private bool m_bSaveShapeAsPNG=true;
		private bool m_bSaveShapeAsEMF=false;
		private int m_iShapeTagType=1;
		private int m_iStartingCharPosition=1;
		private int m_iNumberOfTextParagraphs=1;
		/// <summary>
		/// Chooses colour or image fill for the background rectangle written by
		/// AddAndPlaceBackground.
		/// </summary>
		private SlideBackgroundInfo m_theSlideBackgroundInfo=new SlideBackgroundInfo();
		/// <summary>
		/// Holds ShapeInfo values; the loops read them by position with GetByIndex, so shapes are
		/// written in the list's sorted key order.
		/// </summary>
		private SortedList m_shapeInfoList=new SortedList();
		/// <summary>
		/// Replaced in the constructor by the version reported by automation; values below 12 take
		/// the .ppt copy path, and exactly 12 also enables the mixed-fill check in
		/// HasThisShapeDefaultNoFill.
		/// </summary>
		private int m_iPowerPointVersion=10;
		private int m_iCurrentSlide=0;
		private int m_iSlidesCount=0;
		/// <summary>
		/// Source of the shape position and size values written into the sprite script header.
		/// </summary>
		private TextInfo m_theTextInfo=new TextInfo();
		private SoundInfoManip m_soundInfoManip=new SoundInfoManip();
        private SoundInfoManip2007 m_soundInfoManip2007=new SoundInfoManip2007();
		private int m_iTotalShapesCount=0;

		private Rect m_currentShapeRect= new Rect();
		private int m_iMaxDepthOfCurrentSlide=0;
		private int m_iCurrentSlideNumber=0;
		private bool m_bShowBgButton = true;
        private SortedList m_fontInfoList = new SortedList() ;
		private Color m_clrMovieBackgroundColor;
		/// <summary>
		/// When true, CreateOnClipEventScriptHeaderForCATemplate always tells the animation to
		/// resume the parent movie after all animation finishes.
		/// </summary>
		private bool m_bAutoAdvance=false;
        private float m_fSlideAutoAdvanceTime;
        /// <summary>
        /// Selects the simpler release script for the background button and is exposed through
        /// CreateSingleSWFPerSlide.
        /// </summary>
        private bool m_bCreateSingleSWFPerSlide = false;
        private bool m_bTransitionApplied = false;
        private bool includeSlideTransition = true ;
        private string m_sCustomAnimationsXMLFilePath;
        private enumCustomAnimationBehavior m_customAnimationBehavior;
        private ATL_PPTAutomation.ShapeMgmtClass theShapeObject;
        private ATL_PPTXAutomation.ShapeMgmtClass thePPTXShapeObject;
        public bool transitionAppliedForFirstSlide = false;

        public event ElementProcessing OnElementProcessing;
        public event ShapeProcessing OnShapeProcessing;

        /// <summary>
        /// Checked on every pass of the shape loops; once true, the remaining shapes are skipped.
        /// </summary>
        private bool stopConversion = false;

        private int m_followMasterBg;

        public bool demoVersion;
        public string demoSWFFile;
        private int freeLogoSWFWidth;
        private int freeLogoSWFHeight;
        private int rightSideGap;
        private int bottomSideGap;
        public string m_sSettingsXMLfile;
        public SettingsDoc settingsDoc;
        public string pfpTargetFolder = "";
		/// <summary>
		/// Constructor
		/// </summary>

		public PPTtoXMLConversion()
		{
            // Trace messages bracket the constructor so a failure inside automation start-up can
            // be located.
            m_errorTracker.TrackError("Begin PPTtoXMLConversion Constructor") ;
            PowerFlashPointGeneralClass.GetPFPTempFolder(ref m_sPFPTempFolder) ;
            m_sPFPTempFolder = Path.GetTempPath() ;
            // The folder must end in a separator before PowerFlashPoint\ is appended, or the two
            // names would run together.
            GeneralFunctions.AppendSlashIfNecessary(ref m_sPFPTempFolder) ;
            m_sPFPTempFolder += @"PowerFlashPoint\";

            ATL_PPTAutomation.CommonClass oCommon = new ATL_PPTAutomation.CommonClass() ;
            // Automation must be started before PowerPointVersionNumber is read.
            oCommon.StartAutomation();
            m_iPowerPointVersion = oCommon.PowerPointVersionNumber;
            m_errorTracker.TrackError("End PPTtoXMLConversion Constructor") ;
		}

		/// <summary>
		/// Free text on set; nothing is checked until a method parses it with int.Parse.
		/// </summary>
		public string MovieWidth
		{
			get 
			{
				return m_sMovieWidth;
			}
			set
			{
				m_sMovieWidth=value;
			}
		}
		public string MovieHeight
		{
			get 
			{
				return m_sMovieHeight;
			}
			set
			{
				m_sMovieHeight=value;
			}
		}
		public Color MovieBackgroundColor
		{
			get
			{
				return m_clrMovieBackgroundColor;
			}
			set
			{
				m_clrMovieBackgroundColor = value;
			}
		}
		public string MovieFrameRate
		{
			get 
			{
				return m_sMovieFrameRate;
			}
			set
			{
				m_sMovieFrameRate=value;
			}
		}
		public string MovieVersion
		{
			get 
			{
				return m_sMovieVersion;
			}
			set
			{
				m_sMovieVersion=value;
			}
		}
		public string MovieCompressed
		{
			get 
			{
				return m_sMovieCompressed;
			}
			set
			{
				m_sMovieCompressed=value;
			}
		}
		
		public string JpegCompression
		{
			get 
			{
				return m_sJpegCompression;
			}
			set
			{
				m_sJpegCompression=value;
			}
		}

		public string PublishedFolderPath
		{
			get 
			{
				return m_sPublishedFilesPath;
			}
		}
		
		public string OriginalPresentationPath
		{
			get 
			{
				return m_sOriginalPresentationName;
			}
		}
		
		public string DuplicatePresentationPath
		{
			get 
			{
				return m_sPresNameInTheTempPublish;
			}
		}
        /// <summary>
        /// Joins pfpTargetFolder and the file name through AppendSlashIfNecessary, so a folder
        /// given with or without a trailing separator gives the same path, for example Target and
        /// Target\ both give Target\transitionidtoeffectnames.txt.
        /// </summary>
        public string FileTransitionsEffectNames
        {
            get
            {
                string sRetValue = pfpTargetFolder;
                GeneralFunctions.AppendSlashIfNecessary(ref sRetValue);
                sRetValue = sRetValue + "transitionidtoeffectnames.txt"; 
                return sRetValue;
            }
        }
        /// <summary>
        /// Built the same way as FileTransitionsEffectNames, but naming the custom animation effect
        /// list.
        /// </summary>
        public string FileCustomAnimationEffectNames
        {
            get
            {
                string sRetValue = pfpTargetFolder;
                GeneralFunctions.AppendSlashIfNecessary(ref sRetValue);
                sRetValue = sRetValue + "customanimationidtoeffectnames.txt"; 
                return sRetValue;
            }
        }
		/// <summary>
		/// Write-only; the value forces bPlayParentMovieAfterAllAnimation to true in custom
		/// animation script headers.
		/// </summary>
		public bool AutoPlay
		{
			set
			{
				m_bAutoAdvance=value;
			}
		}

		public SoundInfoManip SoundInfoManipObj
		{
			set
			{
				m_soundInfoManip=value;
			}
		}
		 public SoundInfoManip2007 SoundInfoManip2007obj
        {
            set
            {
                m_soundInfoManip2007 = value;
            }
        }
        public string CustomAnimationsXMLFilePath
        {
            get
            {
                return m_sCustomAnimationsXMLFilePath;
            }
            set
            {
                m_sCustomAnimationsXMLFilePath = value;
            }
        }
        public bool CreateSingleSWFPerSlide
        {
            get
            {
                return m_bCreateSingleSWFPerSlide;
            }
            set
            {
                m_bCreateSingleSWFPerSlide = value ;
            }
        }
        public enumCustomAnimationBehavior CustomAnimationBehavior
        {
            set
            {
                m_customAnimationBehavior = value;
            }
        }
        public bool ShowBgButton
        {
            get
            {
                return m_bShowBgButton;
            }
            set
            {
                m_bShowBgButton=value;
            }
        }
        public bool IncludeSlideTransition
        {
            set
            {
                includeSlideTransition = value;
            }
        }
        /// <summary>
        /// Publish the selected presentation to temp folder
        /// </summary>
        /// <returns></returns>
        public int PublishPresentationToTempFolder()
        {
            // Nothing below changes this value, so the method always returns 0.
            int iRetValue = 0;
            string sTempPublishedFolder = "";
            sTempPublishedFolder = m_sPFPTempFolder;
            // Records where the publish output lives for other users of the global objects; the
            // Original.htm publish goes into that same folder.
            PowerPointToXMLConverterGlobalObjects.publishedFolder = sTempPublishedFolder + @"Temp\Publish";
            sTempPublishedFolder += @"Temp\Publish\Original.htm";

            // A fresh automation object is started for each publish call rather than reusing the
            // one from the constructor.
            ATL_PPTAutomation.CommonClass oCommon = new ATL_PPTAutomation.CommonClass();
            oCommon.StartAutomation();
            oCommon.PublishPresentationToThePath(sTempPublishedFolder);

            return iRetValue;
        }

		
		/// <summary>
		/// This Method Copy the original presentation to temp location in different name and publish same

		/// </summary>
		/// <param name="sOrigPresSaveNameWithPath_in">Original presentation Name With </param>
		public void CopyTheOriginalPresentationToTempFolderInDifferentNameAndPublishTheSame( string sOrigPresSaveNameWithPath_in)
		{
            string sPres = "";
            string sHTMPath = "";
			// Kept so OriginalPresentationPath can report the source file after the copy is made.
			m_sOriginalPresentationName = sOrigPresSaveNameWithPath_in;

            sPres = m_sPFPTempFolder + @"Temp\Publish";

			// CreateDirectory also succeeds when the folder already exists, so a repeated run
			// reuses Temp\Publish.
			DirectoryInfo theTempPublishInfo = Directory.CreateDirectory(sPres);
            GeneralFunctions.AppendSlashIfNecessary(ref sPres);
            // PowerPoint writes the slides of Modified.htm into this Modified_files folder next to
            // the page.
            m_sPublishedFilesPath = sPres + @"Modified_files";
			sHTMPath=sPres;

            sPres = sPres + "Modified.ppt";

            // Built with a literal backslash rather than AppendSlashIfNecessary, so it depends on
            // m_sPFPTempFolder already ending in a separator, as the constructor makes sure.
            string pptxPath = m_sPFPTempFolder + @"Temp\Publish\Modified.pptx";
            if(m_iPowerPointVersion < 12)
            {
                // Overwrites any Modified.ppt left by an earlier run; for version 12 or later no
                // copy is made here.
                File.Copy(sOrigPresSaveNameWithPath_in, sPres, true);
            }

            ATL_PPTAutomation.CommonClass oCommon = new ATL_PPTAutomation.CommonClass();

			oCommon.StartAutomation();
            // The presentation is attached before editing, and the steps that follow must run in
            // this order: edit, save, publish, clean up, detach.
            oCommon.AttachPresentation(sPres);
			// Runs on the copy, so the original presentation keeps its shape texts and animation.
			oCommon.AddCustAnimIfNotThereAndDeleteShapeTextsFromAllSlides() ;
			oCommon.Save() ;
			string sPublishFolderPath = sHTMPath ;

            sHTMPath = sHTMPath + "Modified.htm";
			// Publishing to Modified.htm produces the Modified_files folder recorded in
			// m_sPublishedFilesPath.
			oCommon.PublishPresentationToThePath(sHTMPath);
            if(m_iPowerPointVersion < 12)
            {
                m_sPresNameInTheTempPublish = sPres;
            }
            else
            {
                m_sPresNameInTheTempPublish = pptxPath;
                // For version 12 and later the gfxdata is removed from both published slide sets;
                // Original_files comes from the Original.htm publish, so
                // PublishPresentationToTempFolder is expected to have run first.
                oCommon.Remove_gfxdata_FromAllPublishedHTMSlides(sPublishFolderPath + "Modified_files");
                oCommon.Remove_gfxdata_FromAllPublishedHTMSlides(sPublishFolderPath + "Original_files");
            }
            // Detach ends the session opened by AttachPresentation.
            oCommon.DetachPresentation();
		}

		/// <summary>
		/// Returns the iIndex_in-th run of digits in sNumberText_in, counting from 1, and returns
		/// an empty string when there is no match or the index is below 1 or past the last run; for
		/// example index 2 of "12, 340;7" gives "340".
		/// </summary>
		public string GetStringItemAtIndexSeparatedByAnonDigitChar(int iIndex_in, string sNumberText_in)
		{
			
			Match theMatch=null;
			MatchCollection theMatchCollection=null;
			Regex theRegex=null;
			int i=0;
			string sRetValue="";
			
			
			// Only unsigned digit runs are matched, so a minus sign acts as a separator and "-5"
			// yields "5".
			theRegex = new Regex("[0-9]+");
			theMatch = theRegex.Match(sNumberText_in);
			theMatchCollection= theRegex.Matches(sNumberText_in);
			// The separate Match call only confirms that at least one run exists before the
			// collection is walked.
			if(theMatch.Success)
			{
				foreach(Match matchItem in theMatchCollection)
				{
					i++;
					if(i == iIndex_in)
					{
						sRetValue = matchItem.Value;
						break;
					}
				}
			}
		
			return sRetValue;
		}
		

		

		/// <summary>
		/// This will place back ground image for frame 
		/// </summary>
		/// <param name="theFlashXMLWriter_in"></param>
		public void AddAndPlaceBackground( ref FlashXMLDocWriter theFlashXMLWriter_in)
		{
            // The background is a full-movie rectangle at 0,0 sized from the movie width and
            // height, 720 by 540 by default.
            ShapeNodeInfo shapeInfo = new ShapeNodeInfo() ;
			shapeInfo.id = "BkgShpID";
			shapeInfo.type="rectangle";
			shapeInfo.rectangle.X=0;
			shapeInfo.rectangle.Y=0;
			shapeInfo.rectangle.Width = int.Parse(m_sMovieWidth );
			shapeInfo.rectangle.Height = int.Parse(m_sMovieHeight );

			FillStyleNodeInfo theFillStyleNodeInfo = new FillStyleNodeInfo( ) ;
			// A colour background keeps its alpha; any other background type is taken as an image
			// stretched over the whole movie.
			if(m_theSlideBackgroundInfo.m_enmBackgroundType==enumSlideBackgroundType.BG_COLOR)
			{
				theFillStyleNodeInfo.style=PPTtoXMLConstants.ShapeFillStyleColor;
				theFillStyleNodeInfo.hasAlpha=true;
				theFillStyleNodeInfo.color= m_theSlideBackgroundInfo.m_theColor ;
			}
			else
			{
				theFillStyleNodeInfo.style = PPTtoXMLConstants.ShapeFillStyleImage;
				theFillStyleNodeInfo.imageFillMode = PPTtoXMLConstants.ShapeImageFillModeStretch;
				theFillStyleNodeInfo.imageFileName = m_theSlideBackgroundInfo.m_sBackgroundImageFileName ;
			}
			shapeInfo.fillInfo = theFillStyleNodeInfo ;
			theFlashXMLWriter_in.AddRectangleShapeNode(shapeInfo);
			// Placed at the fixed background depth on the root timeline so slide shapes can sit
			// above it.
			theFlashXMLWriter_in.AddPlaceObjectNode("BkgShpID",PPTtoXMLConstants.BackgroundShapeDepth,"Shape",true);
		}

		public bool AddAndPlaceBackgroundButton( ref FlashXMLDocWriter theFlashXMLDocWriter_in)
		{
			Color backgroundColor;

			// Builds a full-movie rectangle that only serves as the button hit area.
			ShapeNodeInfo shapeInfo = new ShapeNodeInfo();
			FillStyleNodeInfo fillStyleNodeInfo = new FillStyleNodeInfo();

			shapeInfo.id = "BkBtnShapeID";
			shapeInfo.type="rectangle";
			shapeInfo.rectangle.X=0;
			shapeInfo.rectangle.Y=0;
			shapeInfo.rectangle.Width = int.Parse(m_sMovieWidth );
			shapeInfo.rectangle.Height = int.Parse(m_sMovieHeight ); 

			fillStyleNodeInfo.style=PPTtoXMLConstants.ShapeFillStyleColor;
			// Alpha 0 makes the hit area invisible while it still takes clicks.
			backgroundColor = Color.FromArgb(0, 255, 255, 255);
			fillStyleNodeInfo.color =backgroundColor;
			fillStyleNodeInfo.hasAlpha =true;
			shapeInfo.fillInfo =fillStyleNodeInfo;

			theFlashXMLDocWriter_in.AddRectangleShapeNode(shapeInfo);
			
			ButtonNodeInfo theButtonNodeInfo=new ButtonNodeInfo();
			theButtonNodeInfo.id = "BkBtnID";
			theButtonNodeInfo.hasMenu="false";
			theButtonNodeInfo.advanceMode="true";
			// Empty up, down and over states leave the button with no visible look; only the
			// hit-test shape is used.
			theButtonNodeInfo.objectIDUp = theButtonNodeInfo.objectIDDown=theButtonNodeInfo.objectIDOver= "" ;
			theButtonNodeInfo.objectIDHitTest = "BkBtnShapeID";
            // With one SWF per slide, a click always resumes the movie.
            if (m_bCreateSingleSWFPerSlide)
            {
                theButtonNodeInfo.script = "on(release){_global.transCompleted=true ;_global.btnClicked=true;play(); _global.stopMovie = false;}";
            }
            else
            {
                // Otherwise the click resumes play only while more than four frames remain after
                // the current one, or while the ancestor's loaded-slide count is at least that
                // ancestor's current frame; for example, with 20 total frames a click on frame 15
                // plays (16 > 15), while on frame 16 it depends on the loaded-slide check and may
                // only set bClickedForNextSlide.
                theButtonNodeInfo.script = "on(release){if( ((this._totalframes-4) >this._currentframe ) or (_parent._parent._parent._parent.NoSlidesLoaded >= _parent._parent._parent._parent._currentframe) ){_global.transCompleted=true ;_global.btnClicked=true;play(); _global.stopMovie = false;}else{_global.bClickedForNextSlide=true;}}";
            }
			theFlashXMLDocWriter_in.AddButtonNode( theButtonNodeInfo );
			theFlashXMLDocWriter_in.AddPlaceObjectNode( "BkBtnID" , PPTtoXMLConstants.BackgroundButtonDepth , "Button" , true );
			// The translate at 0,0 pins the placed button to the movie's top-left corner.
			theFlashXMLDocWriter_in.AddTranslateNode(0, 0, true);
			return true;
		}


		/// <summary>
		/// This will add answer shape
		/// </summary>
		/// <param name="theFlashXMLDocWriter_in"></param>
		public void AddShapeTag(ref FlashXMLDocWriter theFlashXMLDocWriter_in)
		{
			m_errorTracker.TrackError("PPTtoXMLConverter.cs", "AddShapeTag)", "End");
			ShapeNodeInfo shapeInfo = new ShapeNodeInfo();
			FillStyleNodeInfo fillStyleNodeInfo = new FillStyleNodeInfo();
			ShapeInfo theShapeInfo=new ShapeInfo();
			int iTotalShapes = 0;

			// Every shape in the list gets an image-filled rectangle named by its shapeXMLID, in
			// sorted order, unless stopConversion ends the loop early.
			iTotalShapes = m_shapeInfoList.Count;

			for(int iCounter=1; iCounter<=iTotalShapes && !stopConversion; iCounter++)
			{
				// The loop counter is 1-based while GetByIndex is 0-based, hence the minus one.
				theShapeInfo = (ShapeInfo)m_shapeInfoList.GetByIndex(iCounter-1);
				shapeInfo.id = theShapeInfo.shapeXMLID ;
				shapeInfo.type="rectangle";
				// The rectangle starts at 0,0 with the shape's own size; its position on the slide
				// is not set here.
				shapeInfo.rectangle.X=0;
				shapeInfo.rectangle.Y=0;
				shapeInfo.rectangle.Width = theShapeInfo.shapeDimension.width;
				shapeInfo.rectangle.Height = theShapeInfo.shapeDimension.height;
				fillStyleNodeInfo.style=PPTtoXMLConstants.ShapeFillStyleImage;
				fillStyleNodeInfo.imageFileName = theShapeInfo.shapeImageFileName ;
				fillStyleNodeInfo.imageFillMode = PPTtoXMLConstants.ShapeImageFillModeStretch;
				shapeInfo.fillInfo =fillStyleNodeInfo;
				theFlashXMLDocWriter_in.AddRectangleShapeNode(shapeInfo);
			}
		}

        /// <summary>
        /// Returns true when the shape's auto shape type is mixed or, on version 12 only, when its
        /// fill type is mixed; such shapes are always drawn from their image in
        /// AddSpriteForThisShape.
        /// </summary>
        private bool HasThisShapeDefaultNoFill(ShapeInfo shpInfo)
        {
            bool bRetValue = false ;

            if ( (int)AutoShapeType.msoShapeMixed == shpInfo.autoShapeType)
            {
                bRetValue = true ;
            }

            if (m_iPowerPointVersion == 12)
            {
                if (MsoFillType.msoFillMixed == shpInfo.fillType )
                {
                    bRetValue = true ;
                }
            }

            return bRetValue ;
        }

		/// <summary>
		/// This will add dummy shape tag
		/// </summary>
		/// <param name="theFlashXMLWriter_in"></param>
        /// <param name="theShapeInfo_in"></param>
        private void AddSpriteForThisShape(ref FlashXMLDocWriter theFlashXMLWriter_in, ShapeInfo theShapeInfo_in)
		{
            // Defines a rectangle for one shape, wraps it in a sprite named by shapeXMLID, and
            // places the rectangle inside that sprite at depth 0.
            ShapeNodeInfo shapeInfo = new ShapeNodeInfo();
			FillStyleNodeInfo fillStyleNodeInfo = new FillStyleNodeInfo();


            shapeInfo.id = theShapeInfo_in.shapeID;
			shapeInfo.type="rectangle";
			shapeInfo.rectangle.X=0;
			shapeInfo.rectangle.Y=0;
			// The rectangle is two units wider and taller than the shape, so a 100 by 50 shape
			// gives a 102 by 52 rectangle.
			shapeInfo.rectangle.Width = theShapeInfo_in.shapeDimension.width + 2;
			shapeInfo.rectangle.Height = theShapeInfo_in.shapeDimension.height + 2;
            // A shape with no grouped items, hidden fill and hidden line, and no mixed type or
            // fill, has nothing to draw, so it gets a fully transparent colour fill and needs no
            // image.
            if (theShapeInfo_in.groupedItemsCount == 0 && theShapeInfo_in.fillVisible == 0 && theShapeInfo_in.lineVisible == 0 && !HasThisShapeDefaultNoFill(theShapeInfo_in))
            {
                fillStyleNodeInfo.style = PPTtoXMLConstants.ShapeFillStyleColor;
                Color theColor = Color.FromArgb( 0, 255, 0, 0);
                fillStyleNodeInfo.color = theColor;
                fillStyleNodeInfo.SetColorFillInfo(Color.FromArgb(0,0,0,0), true);
            }
            else
            {
			fillStyleNodeInfo.style=PPTtoXMLConstants.ShapeFillStyleImage;
                // Every other shape is filled from its image, the stored file name with .png
                // added.
                fillStyleNodeInfo.imageFileName = theShapeInfo_in.shapeImageFileName + ".png";
			fillStyleNodeInfo.imageFillMode = PPTtoXMLConstants.ShapeImageFillModeStretch;
            }
			shapeInfo.fillInfo =fillStyleNodeInfo;
			theFlashXMLWriter_in.AddRectangleShapeNode(shapeInfo);
            // The rectangle must already be defined before the sprite that places it is added.
            theFlashXMLWriter_in.AddSpriteNode(theShapeInfo_in.shapeXMLID) ;
            theFlashXMLWriter_in.AddPlaceObjectNode(theShapeInfo_in.shapeID,"0","Shape",false);
		}

        private bool IsItYouTubeMovieURL(string sURL)
        {
            bool bRetValue = false ;
            if (sURL != null)
            {
                if (sURL.Contains("www.youtube.com"))
                {
                    bRetValue = true;
                }
            }
            return bRetValue;
        }

		/// <summary>
		/// This will add shape externalsprite tag
		/// </summary>
		/// <param name="theFlashXMLWriter_in"></param>
		public void AddExtSpriteTagsForShapes(ref FlashXMLDocWriter theFlashXMLWriter_in)
		{
			
			m_errorTracker.TrackError("PPTtoXMLConverter.cs", "AddExtSpriteTagsForShapes)", "Begin");
			ShapeInfo theShapeInfo=new ShapeInfo();
			int iTotalShapes = 0;
			string sSWFFileName = "";
			string sShapeTempFolder="";

            // Pre-rendered shape SWFs are looked up in Temp\PPTtoXML under the working folder when
            // PNG output is off.
            sShapeTempFolder = m_sPFPTempFolder + @"Temp\";
            sShapeTempFolder += "PPTtoXML";
            GeneralFunctions.AppendSlashIfNecessary(ref sShapeTempFolder);

			iTotalShapes= m_shapeInfoList.Count;

			// Each shape gets exactly one kind of sprite, chosen in this order: video SWF, GIF
			// SWF, Flash OLE movie, then the plain image or SWF form.
			for(int iCounter=1; iCounter<=iTotalShapes && !stopConversion; iCounter++)
			{
				theShapeInfo = (ShapeInfo)m_shapeInfoList.GetByIndex(iCounter-1);

                // bIsYouTubeMovie is true only for a Flash OLE object whose movie path is a YouTube URL;
                // such a shape is served by youtubesupporter.swf even though no local file exists.
                bool bIsYouTubeMovie = false ;
                if (theShapeInfo.oleFormatProgID != null)
                {
                    if (theShapeInfo.oleFormatProgID.Contains("ShockwaveFlash"))
                    {
                        bIsYouTubeMovie = IsItYouTubeMovieURL(theShapeInfo.flashMoviePath);
                    }
                }

                #region add Movie Sprite
                // A non-null video path of three characters or fewer adds nothing for the shape,
                // because the else-if branches that follow are not tried.
                if (theShapeInfo.videoSWFFilePath != null)
                {
                    if ((theShapeInfo.videoSWFFilePath.Length) > 3)
                    {
                        // The external video gets its own _Video id so the wrapping sprite can use
                        // the shape's own shapeXMLID.
                        string sOriginalMovieSWFID = theShapeInfo.shapeXMLID + "_Video";
                        string movieClipName = "MovieObj";

                        theFlashXMLWriter_in.AddExtSpriteNode(sOriginalMovieSWFID, theShapeInfo.videoSWFFilePath);
                        theFlashXMLWriter_in.AddSpriteNode(theShapeInfo.shapeXMLID);
                        // The instance name MovieObj is given to the video inside the wrapper at
                        // depth 1.
                        theFlashXMLWriter_in.AddPlaceObjectNode(sOriginalMovieSWFID, movieClipName, "1", "Sprite", false);

                        //stop on load and place the movie into the global space
                        theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(load){this.stop();_global." + sOriginalMovieSWFID + " = this;}", false);
                        //check for movie's completion and stop
                        theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(enterFrame){if(this._currentframe == this._totalframes){this.stop();}}", false);
                        //on button, start playing the movie
                        theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){this.gotoAndPlay(1);this.bPlaying = true;}", false);
                    }
                }
                #endregion add Movie Sprite

                else if (theShapeInfo.gifSwfPath != null)
                {
                    if ((theShapeInfo.gifSwfPath.Length) > 3)
                    {

                        // GIF animations already converted to SWF are wrapped the same way as
                        // video, but without the play and stop scripts.
                        string sOriginalMovieSWFID = theShapeInfo.shapeXMLID + "_Video";
                        string movieClipName = "MovieObj";

                        theFlashXMLWriter_in.AddExtSpriteNode(sOriginalMovieSWFID, theShapeInfo.gifSwfPath);

                        theFlashXMLWriter_in.AddSpriteNode(theShapeInfo.shapeXMLID);

                        theFlashXMLWriter_in.AddPlaceObjectNode(sOriginalMovieSWFID, movieClipName, "1", "Sprite", false);


                    }
                }
                else if (theShapeInfo.oleFormatProgID != null && theShapeInfo.oleFormatProgID.Contains("ShockwaveFlash") && (File.Exists(theShapeInfo.flashMoviePath) || bIsYouTubeMovie))
                {
                    if (bIsYouTubeMovie)
                    {
                        // YouTube shapes load the shared youtubesupporter.swf from the target
                        // folder's Templates instead of the movie path.
                        theFlashXMLWriter_in.AddExtSpriteNode(theShapeInfo.shapeXMLID, pfpTargetFolder + "Templates\\youtubesupporter.swf");
                        
                    }
                    else
                    {
                        theFlashXMLWriter_in.AddExtSpriteNode(theShapeInfo.shapeXMLID, theShapeInfo.flashMoviePath);
                    }
                }
                else
                {
                    if (m_bSaveShapeAsPNG)
                    {
                        AddSpriteForThisShape(ref theFlashXMLWriter_in, theShapeInfo);
                    }
                    else
                    {
                        // Without PNG output, each shape loads a SWF named by its shapeXMLID from
                        // the temp shape folder.
                        sSWFFileName = sShapeTempFolder + theShapeInfo.shapeXMLID + ".swf";
                        theFlashXMLWriter_in.AddExtSpriteNode(theShapeInfo.shapeXMLID, sSWFFileName);
                    }
                }

			}

			m_errorTracker.TrackError("PPTtoXMLConverter.cs", "AddExtSpriteTagsForShapes)", "End");
		}

        public void AddExtSpriteTagForFont(ref FlashXMLDocWriter theFlashXMLWriter_in)
        {
            string sFontSWFFileName = "";

            // The font SWF is expected at Temp\font.swf under the working folder, registered under
            // the fixed id fontID.
            sFontSWFFileName = m_sPFPTempFolder + @"Temp\";
            sFontSWFFileName += "font.swf";
            theFlashXMLWriter_in.AddExtSpriteNode("fontID", sFontSWFFileName, "seimResource");
        }

        private void AddPreloader(ref FlashXMLDocWriter flashXMLWriter_in, string id, string depth)
        {
            ZendaVik.PowerFlashPoint.PFPXmlGenerator.PreloaderInfo preloaderInfo = new ZendaVik.PowerFlashPoint.PFPXmlGenerator.PreloaderInfo();

            preloaderInfo.preloaderSWFFile = pfpTargetFolder + @"Templates\preloader.swf";
            // Centres the preloader: with the default 720 by 540 movie, left is 360 - 108 = 252
            // and top is 270 - 20 = 250.
            preloaderInfo.left = int.Parse(m_sMovieWidth) / 2 - 108;
            preloaderInfo.top = int.Parse(m_sMovieHeight) / 2 - 20;
            preloaderInfo.formatString = "Slide %d loaded";
            // If the preloader template is missing, nothing is written and no error is raised.
            if (System.IO.File.Exists(preloaderInfo.preloaderSWFFile))
            {
                flashXMLWriter_in.AddExtSpriteNode(id, preloaderInfo.preloaderSWFFile);
                flashXMLWriter_in.AddPlaceObjectNode(id, depth, "Sprite", true);
                flashXMLWriter_in.AddTranslateNode(preloaderInfo.left, preloaderInfo.top, true);
                // The load script passes the caption format and the JPEG quality to the preloader
                // and clears _global.slideLoaded.
                flashXMLWriter_in.AddSpriteScriptNode("onClipEvent(load){ _global.slideLoaded=false; var loadFormatString = \"" + preloaderInfo.formatString + "\";var jpegQuality=" + m_sJpegCompression + ";}", true);
                    // The frame script holds the timeline until the preloader sets
                    // _global.slideLoaded to true.
                    flashXMLWriter_in.AddScriptNode("if( _global.slideLoaded != true ) {stop();}", true);
                flashXMLWriter_in.AddShowFrameNode(1, true);
            }

        }
		
		/// <summary>
		/// Defines the shared text template sprite under the fixed id BlnkTmpltz4TxtsID; it must be
		/// added before PlaceBlankTemplateForTexts places it.
		/// </summary>
		public void AddBlankTemplateForTexts( ref FlashXMLDocWriter theFlashXMLWriter_in )
		{
            // Each step makes sure a separator is present before the next name is joined, giving
            // target\Templates\TextTemplate.swf.
            string sTextTemplateFile = "";
            sTextTemplateFile=pfpTargetFolder;
            GeneralFunctions.AppendSlashIfNecessary(ref sTextTemplateFile);
            sTextTemplateFile += "Templates";
            GeneralFunctions.AppendSlashIfNecessary(ref sTextTemplateFile);
            sTextTemplateFile += "TextTemplate.swf";
			theFlashXMLWriter_in.AddExtSpriteNode("BlnkTmpltz4TxtsID", sTextTemplateFile);
		}
		
		public void PlaceBlankTemplateForTexts( ref FlashXMLDocWriter theFlashXMLWriter_in, int iDepth_in, int iPara_in, bool bAddtoRoot_in)
		{
			int iPositionValue=0;
			int iShpLeft = 0;
			int iShpTop = 0;

			// The placement comes before the translate node so the translate applies to this
			// placed template.
			theFlashXMLWriter_in.AddPlaceObjectNode("BlnkTmpltz4TxtsID", iDepth_in.ToString(), "Sprite", bAddtoRoot_in);

            // Reads the iPara_in-th number from the left and top strings; if fewer numbers exist,
            // Int32.Parse receives an empty string and throws FormatException.
            iPositionValue = Int32.Parse(GetStringItemAtIndexSeparatedByAnonDigitChar(iPara_in,m_sShapeTranslateLeft));
            iShpLeft = iPositionValue;
            iPositionValue = Int32.Parse(GetStringItemAtIndexSeparatedByAnonDigitChar(iPara_in, m_sShapeTranslateTop));
            iShpTop = iPositionValue;

			theFlashXMLWriter_in.AddTranslateNode(iShpLeft, iShpTop, false);
		}
        private string CreateOnClipEventScriptHeaderForBlankTextTemplate()
        {
            
            // Returns only the opening of a load handler, with no letter delay and no
            // per-character mode; the brace is left open for the caller to add statements and
            // close it.
            string sHeaderText="onClipEvent(load){ ";
            sHeaderText += "var nLetterDelay="; //just a dummy script part
            sHeaderText += 0;
            sHeaderText += ";var bCharByChar = ";
            
            sHeaderText += "false;";

            return sHeaderText;
        }
        
        /// <summary>
        /// Builds the opening of a load handler for a custom animation template; like the blank
        /// template header it leaves the brace open.
        /// </summary>
        private string CreateOnClipEventScriptHeaderForCATemplate(ref CustomAnimDocReader customAnimDocReader, bool isNextCAafterPrev)
        {
            string sHeaderText = "onClipEvent(load){ _global.bStopAnimation = false; _global.bAnimStoped=false;";
            float fSpeed = customAnimDocReader.GetSpeed() ;
            // Speeds below 1 are raised to 1, so 0.5 becomes 1 while 2.5 is kept.
            if (fSpeed < 1)
            {
                fSpeed = 1;
            }
            long soundID = 1;
            
            string sAnimateText = customAnimDocReader.GetAnimateText().ToString() ;

            // Auto advance overrides the caller's flag so the parent movie always continues after
            // the animation.
            if (m_bAutoAdvance)
            {
                isNextCAafterPrev = true;
            }

            sHeaderText += "var movieWidth= ";
            sHeaderText += MovieWidth;
            sHeaderText += ";var movieHeight= ";
            sHeaderText += MovieHeight;

            sHeaderText += ";var bPlayParentMovieAfterAllAnimation = ";
            // Lower-cased because C# gives True or False while ActionScript needs true or false.
            sHeaderText += isNextCAafterPrev.ToString().ToLower();

            sHeaderText += ";var exportSoundName=";
            // The export sound name is always s1, since soundID is fixed at 1.
            sHeaderText += ("s" + soundID.ToString());
            sHeaderText += ";var nLetterDelay=";
            sHeaderText += customAnimDocReader.GetDelayBetweenLetters();
            sHeaderText += ";var nSpeed =";
            // Invariant culture keeps a dot as decimal mark, so 1.5 is written as 1.5 and not 1,5
            // under a comma-decimal locale, which would break the script.
            sHeaderText += fSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture);
            sHeaderText += ";var animateText = ";
            sHeaderText += customAnimDocReader.GetAnimateText();
            sHeaderText += ";";
            return sHeaderText;
        }

        /// <summary>
        /// Returns variable declarations for the current text shape's position, size and centring
        /// value, ending with stringData set to "&lt;Line&gt;"; it has no handler wrapper, so it is
        /// meant to be placed inside one.
        /// </summary>
        public string GetSpriteScriptHeaderInfo()
        {
            string sHeaderText = "";
            sHeaderText = "var shapeLeft=" ;
            sHeaderText += m_theTextInfo.iShapeLeft;
            sHeaderText += ";var shapeTop=";
            sHeaderText += m_theTextInfo.iShapeTop;
            sHeaderText += ";var shapeWidth=";
            sHeaderText += m_theTextInfo.iShapeWidth;
            sHeaderText += ";var shapeHeight = ";
            sHeaderText += m_theTextInfo.iShapeHeight ;

            sHeaderText += ";var valueTocentreAnimation = ";
            sHeaderText += m_theTextInfo.iValueToCenterAnimation ;
            sHeaderText += ";var stringData =\"<Line>\";";
            return sHeaderText;
        }
    }
}
