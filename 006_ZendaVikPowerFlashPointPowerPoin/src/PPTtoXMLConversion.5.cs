using System;
using System.IO;
using System.Xml;
using System.Drawing;
using ATL_PPTAutomation;
using ZendaVik.Utils.XML;
using ZendaVik.Utils.FlashConverter;

namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
	public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
	{
		/// <summary>
		/// Writes the Flash XML of the current slide from the shapes collected in m_shapeInfoList.
		/// Frame 1 holds the preloader; the next frame holds the background, the background button,
		/// the shapes with their texts, the sounds and the demo logo, and stops until the slide
		/// advances (on a click, or after the auto-advance delay); one empty frame follows.
		/// </summary>
		/// <param name="theSlideObject">The slide being converted</param>
		/// <param name="sSlideXMLFileName_in">The Flash XML file to write</param>
		private void CreateFlashXMLFile(SlideMgmtClass theSlideObject, string sSlideXMLFileName_in)
		{
			m_errorTracker.TrackError("PPTtoXMLConverter.cs", "CreateFlashXMLFile()", "Begin");
			FlashXMLDocWriter theFlashXMLWriter = new FlashXMLDocWriter();

			MovieAttributes movieAttributes = new MovieAttributes();
			movieAttributes.SetAttributes(0, 0,
				int.Parse(m_sMovieWidth), int.Parse(m_sMovieHeight),
				float.Parse(m_sMovieFrameRate),
				byte.Parse(m_sMovieVersion),
				bool.Parse(m_sMovieCompressed),
				int.Parse(m_sJpegCompression));
			theFlashXMLWriter.CreateMovieHeaderNode(movieAttributes);

			AddPreloader(ref theFlashXMLWriter, PPTtoXMLConstants.PreloaderID, PPTtoXMLConstants.PreloaderDepth);

			AddAndPlaceBackground(ref theFlashXMLWriter);
			if (m_bShowBgButton)
			{
				AddAndPlaceBackgroundButton(ref theFlashXMLWriter);
			}

			AddExtSpriteTagForFont(ref theFlashXMLWriter);
			AddExtSpriteTagsForShapes(ref theFlashXMLWriter);
			AddBlankTemplateForTexts(ref theFlashXMLWriter);
			AddPlaceTags(ref theFlashXMLWriter);

			AddScriptForStoppingSounds(ref theFlashXMLWriter);

			// With no shape on the slide the shape loop never set the highest depth; the objects
			// added from here on take the depths after the fixed ones.
			if (m_shapeInfoList.Count == 0)
			{
				m_iMaxDepthofCurentSlide = PPTtoXMLConstants.DepthOfFirstShapeStartFrom - 1;
			}

			// A slide movie of its own carries the sounds inserted on the slide; otherwise the
			// presentation movie plays them.
			if (m_bCreateSingleSWFPerSlide)
			{
				AddSoundPlayTagsForInsertedSoundsInThisSlide(ref theFlashXMLWriter);
			}

			if (demoVersion)
			{
				AddAndPlaceFreeLogo(ref theFlashXMLWriter);
			}

			if (m_bAutoAdvance)
			{
				theFlashXMLWriter.AddExtSpriteNode("ID_DelayBetweenAutoAdvances", pfpTargetFolder + "Templates\\Delay.swf");
				PlaceAutoAdvanceDelayController(ref theFlashXMLWriter, m_fSlideAutoAdvaceTime, PPTtoXMLConstants.DelayTemplateForAutoadvaceDepth, false);
			}
			else
			{
				// The slide waits here until the background button plays it on.
				theFlashXMLWriter.AddScriptNode("stop();", true);
				theFlashXMLWriter.AddShowFrameNode(1, true);
			}
			theFlashXMLWriter.AddShowFrameNode(1, true);

			theFlashXMLWriter.SaveDocument(sSlideXMLFileName_in);
			m_errorTracker.TrackError("PPTtoXMLConverter.cs", "CreateFlashXMLFile()", "End");
		}

		/// <summary>
		/// Places one sound supporter sprite for every sound inserted on the current slide.
		/// </summary>
		private void AddSoundPlayTagsForInsertedSoundsInThisSlide(ref FlashXMLDocWriter theFlashXMLWriter_in)
		{
			int iSoundsCount = 0;
			if (m_iPowerPointVersion < 12)
			{
				iSoundsCount = m_soundInfoManip.GetNumberOfSoundsInThisSlide(m_iCurrentSlide);
			}
			else
			{
				iSoundsCount = m_soundInfoManip2007.GetNumberOfSoundsInThisSlide(m_iCurrentSlide);
			}

			if (iSoundsCount > 0)
			{
				// An inserted sound starts with the slide, so it plays through the Appear template.
				string sAppearTemplate = CreateCustomAnimDocReaderForCurrentSlide().GetAppearEffectTemplateNameWithPath(pfpTargetFolder);
				for (int iSound = 1; iSound <= iSoundsCount && !stopConversion; iSound++)
				{
					AddSoundPlayTagForInsertedSound(sAppearTemplate, "", ref theFlashXMLWriter_in, m_iCurrentSlide, iSound, m_bAutoAdvance, 0, 0);
				}
			}
		}

		/// <summary>
		/// Places the demo logo in the bottom right corner of the slide, above every other object.
		/// </summary>
		private void AddAndPlaceFreeLogo(ref FlashXMLDocWriter theFlashXMLWriter_in)
		{
			int iLogoLeft = int.Parse(m_sMovieWidth) - freeLogoSWFWidth - rightSideGap;
			int iLogoTop = int.Parse(m_sMovieHeight) - freeLogoSWFHeight - bottomSideGap;

			this.m_iMaxDepthofCurentSlide += 1;
			theFlashXMLWriter_in.AddExtSpriteNode("FreeLogoID", demoSWFFile);
			theFlashXMLWriter_in.AddPlaceObjectNode("FreeLogoID", this.m_iMaxDepthofCurentSlide.ToString(), "Sprite", true);
			theFlashXMLWriter_in.AddTranslateNode(iLogoLeft, iLogoTop, true);
		}

		/// <summary>
		/// Sets the demo logo movie placed on every slide and its size and distance from the
		/// right and bottom edges of the slide. Setting it makes the conversion a demo conversion.
		/// </summary>
		public void SetFreeLogoInfo(string sLogoSWFFile_in, int iWidth_in, int iHeight_in, int iRightSideGap_in, int iBottomSideGap_in)
		{
			demoVersion = true;
			demoSWFFile = sLogoSWFFile_in;
			freeLogoSWFWidth = iWidth_in;
			freeLogoSWFHeight = iHeight_in;
			rightSideGap = iRightSideGap_in;
			bottomSideGap = iBottomSideGap_in;
		}

		/// <summary>
		/// Creates the shape objects used while the slides are converted. Below version 12 the
		/// shape object works on the temp copy of the presentation (Modified.ppt, the copy whose
		/// shape texts are deleted), so the shape images carry no text; from version 12 on the
		/// PPTX shape object renders the shape images.
		/// </summary>
		public void AttachTempPPtoShapeObject()
		{
			theShapeObject = new ATL_PPTAutomation.ShapeMgmtClass();
			theShapeObject.StartAutomation();
			if (m_iPowerPointVersion < 12)
			{
				theShapeObject.AttachPresentation(m_sPresNameInTheTempPublish);
			}
			else
			{
				thePPTXShapeObject = new ATL_PPTXAutomation.ShapeMgmtClass();
			}
		}

		/// <summary>
		/// Releases the shape objects created by AttachTempPPtoShapeObject.
		/// </summary>
		public void DetachTempPPTFromShapeObject()
		{
			if (m_iPowerPointVersion < 12)
			{
				theShapeObject.DetachPresentation();
			}
			theShapeObject = null;
			thePPTXShapeObject = null;
		}

		private void CallElementProcessingEvent(string sMessage_in)
		{
			if (OnElementProcessing != null)
			{
				OnElementProcessing(sMessage_in);
			}
		}

		private void CallShapeProcessingEvent(int iShapeIndex_in)
		{
			if (OnShapeProcessing != null)
			{
				OnShapeProcessing(iShapeIndex_in);
			}
		}

		/// <summary>
		/// Returns the 0-based index of the slide a hyperlink jumps to, or -1 when it does not go
		/// to a slide of this presentation. PowerPoint writes the sub-address of a link to a slide
		/// as "slideID,slideIndex,title", e.g. "257,3,Results" for slide 3; anything else (no
		/// sub-address, a URL) gives -1, as does a slide index outside 1 to the slides count.
		/// </summary>
		private int GetSldIndexFromHyperlinkSubAddress(string sSubAddress_in, int iCurrentSlide_in, int iSlidesCount_in)
		{
			int iRetValue = -1;
			int iSlideIndex = 0;
			if (sSubAddress_in != null)
			{
				string[] sParts = sSubAddress_in.Split(',');
				if (sParts.Length >= 2 && int.TryParse(sParts[1], out iSlideIndex) && iSlideIndex >= 1 && iSlideIndex <= iSlidesCount_in)
				{
					iRetValue = iSlideIndex - 1;
				}
			}
			return iRetValue;
		}

		/// <summary>
		/// A reader of the custom animation document positioned on the current slide.
		/// </summary>
		private CustomAnimDocReader CreateCustomAnimDocReaderForCurrentSlide()
		{
			CustomAnimDocReader caReader = new CustomAnimDocReader();
			caReader.LoadCustomAnimDoc(m_sCustomAnimationsXMLFilePath);
			caReader.SlideIndex = m_iCurrentSlide;
			return caReader;
		}

		/// <summary>
		/// True when the first custom animation applied to the shape itself (not to its text) is
		/// an entrance effect, so the shape must stay hidden until that effect runs.
		/// </summary>
		public bool IsThisShapeFirstCAEntrance(ShapeInfo theShapeInfo_in)
		{
			return CreateCustomAnimDocReaderForCurrentSlide().IsThisShapeFirstCAEntrance(theShapeInfo_in.shapeID, true);
		}

		private bool IsAnyOneOfParagraphInThisShapeHasCustomAnimation(string sShapeID_in)
		{
			return CreateCustomAnimDocReaderForCurrentSlide().IsAnyOneOfParagraphInThisShapeHasCustomAnimation(sShapeID_in);
		}

		/// <summary>
		/// Converts an animated GIF of a shape into a movie in the PPTtoXML temp folder, sized and
		/// rotated like the shape; on success the shape is shown through that movie.
		/// </summary>
		private void GifToSwf(string sGifFilePath_in, ref ShapeInfo theShapeInfo_in)
		{
			string sSWFFolder = m_sPFPTempFolder + "PPTtoXML";
			Directory.CreateDirectory(sSWFFolder);
			string sSWFFilePath = sSWFFolder + "\\Sld" + m_iCurrentSlide + theShapeInfo_in.shapeID + "gif.swf";

			if (GifSupport.myDLL.GifToSwfConvertion(sGifFilePath_in, sSWFFilePath,
				float.Parse(theShapeInfo_in.Width), float.Parse(theShapeInfo_in.Height),
				theShapeInfo_in.rotationAngle, float.Parse(m_sMovieFrameRate)))
			{
				theShapeInfo_in.gifFilePath = sGifFilePath_in;
				theShapeInfo_in.gifSwfPath = sSWFFilePath;
			}
		}

		/// <summary>
		/// Makes a media shape that is not a video play its sound when clicked. The sound is the
		/// media file published for the shape's effect in the custom animation document; a shape
		/// with no such file gets no script.
		/// </summary>
		public void AddSpriteScriptForMediaShapeForPlayingSound(ref FlashXMLDocWriter theFlashXMLWriter_in, string sShapeID_in)
		{
			CustomAnimDocReader caReader = CreateCustomAnimDocReaderForCurrentSlide();
			int iSequanceCount = caReader.GetSequanceCount();
			for (int iSequance = 1; iSequance <= iSequanceCount; iSequance++)
			{
				caReader.SequanceIndex = iSequance;
				string sMediaFile = caReader.GetPublishedMediaFileName();
				if (caReader.GetShapeID().ToString() == sShapeID_in && sMediaFile != "")
				{
					sMediaFile = m_sPublishedFilesPath + "\\" + sMediaFile;
					if (File.Exists(sMediaFile))
					{
						string sSoundName = "slide" + m_iCurrentSlide + "_media" + sShapeID_in;
						theFlashXMLWriter_in.AddSoundNode(sSoundName, sMediaFile, "export_" + sSoundName);
						theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){var mediaSound = new Sound(this);mediaSound.attachSound(\"export_" + sSoundName + "\");mediaSound.start();}", true);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Places every paragraph sprite of the shape into the shape sprite opened last.
		/// </summary>
		private void AddParagraphSpriteIntoShapeSprite(ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in)
		{
			for (int iPara = 1; iPara <= theShapeInfo.paragraphsManip.GetParagraphsCount() && !stopConversion; iPara++)
			{
				PlaceParagraphSpriteInShapeSprite(theShapeInfo, ref theFlashXMLWriter_in, theShapeInfo.paragraphsManip, iPara);
			}
		}

		/// <summary>
		/// Places into the shape sprite the paragraphs that are visible from the start: those with
		/// no custom animation and those whose first custom animation is not an entrance. The
		/// others are placed when their entrance effect runs.
		/// </summary>
		private void AddParagraphsInShapeHavingNoCAAndFirstCANotEntrance2(ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in, ref ShapeParagraphsManip paragraphManip)
		{
			CustomAnimDocReader caReader = CreateCustomAnimDocReaderForCurrentSlide();
			int iSequanceCount = caReader.GetSequanceCount();
			int iShapeID = int.Parse(theShapeInfo.shapeID);

			for (int iPara = 1; iPara <= paragraphManip.GetParagraphsCount() && !stopConversion; iPara++)
			{
				bool bFirstCAIsEntrance = false;
				// Sequences come in playing order, so the first one on this paragraph decides.
				for (int iSequance = 1; iSequance <= iSequanceCount; iSequance++)
				{
					caReader.SequanceIndex = iSequance;
					if (caReader.GetShapeID() == iShapeID && caReader.GetEffectAppliedTo() == "Text" && caReader.GetParagraphIndex() == iPara)
					{
						bFirstCAIsEntrance = (caReader.GetEffectMainGroup() == "Entrance");
						break;
					}
				}

				if (!bFirstCAIsEntrance)
				{
					PlaceParagraphSpriteInShapeSprite(theShapeInfo, ref theFlashXMLWriter_in, paragraphManip, iPara);
				}
			}
		}

		/// <summary>
		/// Places the sprite of one paragraph (built by AddSpriteForParagraphsInThisShape or
		/// ...ByWordByWord) at depth iPara_in of the shape sprite, moved from the shape's top left
		/// corner to the paragraph's position. A paragraph with no text block has no sprite.
		/// </summary>
		private void PlaceParagraphSpriteInShapeSprite(ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in, ShapeParagraphsManip paragraphManip, int iPara_in)
		{
			paragraphManip.CurrentParagraphIndex = iPara_in;
			if (paragraphManip.GetBlockNodesCountInCurrentPara() >= 1)
			{
				int iParaLeft = 0;
				int iParaTop = 0;
				paragraphManip.GetParagraphPosition(ref iParaLeft, ref iParaTop);

				string sParaSpriteID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iPara_in + "sprt";
				theFlashXMLWriter_in.AddPlaceObjectNode(sParaSpriteID, iPara_in.ToString(), "Sprite", false);
				theFlashXMLWriter_in.AddTranslateNode(iParaLeft - theShapeInfo.shapeDimension.left, iParaTop - theShapeInfo.shapeDimension.top, false);
			}
		}

		/// <summary>
		/// Adds to the document a SpriteScript node for the paragraph iIndex_in of the shape, with
		/// one Line node per line and in it one Char node per character. A Char carries the
		/// character's position relative to the shape (X, Y), its font (Size, Font, Color as
		/// 0xRRGGBB, Bold, Italic, Underline), its Text and its Hyperlink, as attributes.
		/// </summary>
		private void CreateCurrentShapeTextXMLForThePara2(int iIndex_in, ref ATL_PPTAutomation.ShapeMgmtClass theShapeMgmt_in, ref XMLDocWriter xmlWriter_in)
		{
			xmlWriter_in.AddChildNodeToRoot(PPTtoXMLConstants.XMLNodeSpriteScript, true);
			XmlNode spriteScriptNode = xmlWriter_in.CurrentNode;

			theShapeMgmt_in.CurrentParagraph = (short)iIndex_in;
			int iLinesCount = theShapeMgmt_in.get_LinesCountInTheParagraph(iIndex_in);
			for (int iLine = 1; iLine <= iLinesCount && !stopConversion; iLine++)
			{
				xmlWriter_in.CurrentNode = spriteScriptNode;
				xmlWriter_in.AddChildNode(PPTtoXMLConstants.XMLNodeLine, true);
				XmlNode lineNode = xmlWriter_in.CurrentNode;

				theShapeMgmt_in.CurrentLine = (short)iLine;
				int iWordsCount = theShapeMgmt_in.get_WordsCountInTheLine(iLine);
				for (int iWord = 1; iWord <= iWordsCount && !stopConversion; iWord++)
				{
					theShapeMgmt_in.CurrentWord = (short)iWord;
					int iCharsCount = theShapeMgmt_in.get_CharactersCountOnParaLineWord(iIndex_in, iLine, iWord);
					for (int iChar = 1; iChar <= iCharsCount && !stopConversion; iChar++)
					{
						theShapeMgmt_in.RetrieveFontInfoForTheCharacterOnParaLineWord(iChar);
						// The automation colour is BGR, so red and blue are swapped back.
						Color theColor = Color.FromArgb(theShapeMgmt_in.CharacterFontColor);

						xmlWriter_in.CurrentNode = lineNode;
						xmlWriter_in.AddChildNode(PPTtoXMLConstants.XMLNodeChar, true);
						xmlWriter_in.AddAttribute(PPTtoXMLConstants.XMLCharNodeX, ((int)theShapeMgmt_in.get_CharacterLeftOnParaLineWord(iChar) - m_theTextInfo.iShapeLeft).ToString());
						xmlWriter_in.AddAttribute(PPTtoXMLConstants.XMLCharNodeY, ((int)theShapeMgmt_in.get_CharacterTopOnParaLineWord(iChar) - m_theTextInfo.iShapeTop).ToString());
						xmlWriter_in.AddAttribute(PPTtoXMLConstants.XMLCharNodeSize, ((int)theShapeMgmt_in.CharacterFontSize).ToString());
						xmlWriter_in.AddAttribute(PPTtoXMLConstants.XMLCharNodeFont, theShapeMgmt_in.CharacterFontName);
						xmlWriter_in.AddAttribute(PPTtoXMLConstants.XMLCharNodeColor, "0x" + theColor.B.ToString("X2") + theColor.G.ToString("X2") + theColor.R.ToString("X2"));
						xmlWriter_in.AddAttribute(PPTtoXMLConstants.XMLCharNodeBold, (-1 == theShapeMgmt_in.CharacterFontBoldStatus).ToString().ToLower());
						xmlWriter_in.AddAttribute(PPTtoXMLConstants.XMLCharNodeItalic, (-1 == theShapeMgmt_in.CharacterFontItalicStatus).ToString().ToLower());
						xmlWriter_in.AddAttribute(PPTtoXMLConstants.XMLCharNodeUnderline, (0 != theShapeMgmt_in.CharacterFontUnderlineStatus).ToString().ToLower());
						xmlWriter_in.AddAttribute(PPTtoXMLConstants.XMLCharNodeText, theShapeMgmt_in.get_CharacterTextOnParaLineWord(iIndex_in, iLine, iWord, iChar));
						xmlWriter_in.AddAttribute(PPTtoXMLConstants.XMLCharHyperLink, theShapeMgmt_in.get_CharHyperLinkOnParaLineWord(iChar));
					}
				}
			}
		}
	}
}
