using System;
using System.IO;
using System.Xml;
using System.Collections;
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

			// Static shows every shape as placed above; the other behaviours play the animations.
			if (m_customAnimationBehavior != enumCustomAnimationBehavior.Static)
			{
				AddCustomAnimations(ref theFlashXMLWriter);
			}

			// With no shape on the slide the shape loop never set the highest depth; the objects
			// added from here on take the depths after the fixed ones.
			if (m_shapeInfoList.Count == 0)
			{
				m_iMaxDepthOfCurrentSlide = PPTtoXMLConstants.DepthOfFirstShapeStartFrom - 1;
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
				PlaceAutoAdvanceDelayController(ref theFlashXMLWriter, m_fSlideAutoAdvanceTime, PPTtoXMLConstants.DelayTemplateForAutoAdvanceDepth, false);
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

			this.m_iMaxDepthOfCurrentSlide += 1;
			theFlashXMLWriter_in.AddExtSpriteNode("FreeLogoID", demoSWFFile);
			theFlashXMLWriter_in.AddPlaceObjectNode("FreeLogoID", this.m_iMaxDepthOfCurrentSlide.ToString(), "Sprite", true);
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
		public void AttachTempPPTToShapeObject()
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
		/// Releases the shape objects created by AttachTempPPTToShapeObject.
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

			if (GifSupport.GifToSwfDLL.GifToSwfConvertion(sGifFilePath_in, sSWFFilePath,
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
			int iSequenceCount = caReader.GetSequenceCount();
			for (int iSequence = 1; iSequence <= iSequenceCount; iSequence++)
			{
				caReader.SequenceIndex = iSequence;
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
		private void AddParagraphsInShapeHavingNoCAAndFirstCANotEntrance(ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in, ref ShapeParagraphsManip paragraphManip)
		{
			CustomAnimDocReader caReader = CreateCustomAnimDocReaderForCurrentSlide();
			int iSequenceCount = caReader.GetSequenceCount();
			int iShapeID = int.Parse(theShapeInfo.shapeID);

			for (int iPara = 1; iPara <= paragraphManip.GetParagraphsCount() && !stopConversion; iPara++)
			{
				bool bFirstCAIsEntrance = false;
				// Sequences come in playing order, so the first one on this paragraph decides.
				for (int iSequence = 1; iSequence <= iSequenceCount; iSequence++)
				{
					caReader.SequenceIndex = iSequence;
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
		private void CreateCurrentShapeTextXMLForThePara(int iIndex_in, ref ATL_PPTAutomation.ShapeMgmtClass theShapeMgmt_in, ref XMLDocWriter xmlWriter_in)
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
			/// <summary>
		/// Plays the custom animations of the current slide, in the order of its main sequence. A
		/// step on a click (TriggerType 1) ends the frame and the slide waits there for the click;
		/// a step with the previous one (2) joins its frame; a step after the previous one (3) ends
		/// the frame, which the effects before it play on from when they end. The steps of one
		/// frame on the same shape (or paragraph) are chained into one animation. With the Appear
		/// behaviour a shape (or paragraph) only appears at its entrance and goes at its exit, and
		/// the slide plays on by itself after previous steps.
		/// </summary>
		private void AddCustomAnimations(ref FlashXMLDocWriter theFlashXMLWriter_in)
		{
			CustomAnimDocReader caReader = CreateCustomAnimDocReaderForCurrentSlide();
			int iSequenceCount = caReader.GetSequenceCount();
			bool bAppearOnly = (m_customAnimationBehavior == enumCustomAnimationBehavior.AppearAtTimingWithNoTransition);
			ArrayList exportedShapes = new ArrayList();
			int iSeq = 1;
			while (iSeq <= iSequenceCount && !stopConversion)
			{
				caReader.SequenceIndex = iSeq;
				int iTrigger = caReader.GetTriggerType();
				int iNextGroup = iSeq + 1;
				for (caReader.SequenceIndex = iNextGroup; iNextGroup <= iSequenceCount && caReader.GetTriggerType() == 2; caReader.SequenceIndex = ++iNextGroup)
				{
				}
				bool bIsNextCAAfterPrev = (iNextGroup <= iSequenceCount && caReader.GetTriggerType() == 3);

				// The first step starts with the slide unless it waits for a click.
				if (iTrigger == 1 || (iTrigger == 3 && iSeq > 1))
				{
					if (iTrigger == 1 || !bAppearOnly)
					{
						theFlashXMLWriter_in.AddScriptNode("stop();", true);
					}
					theFlashXMLWriter_in.AddShowFrameNode(1, true);
				}

				// Steps of this frame on the same shape, text and paragraph go together; a motion
				// path always goes alone.
				bool[] bDone = new bool[iNextGroup];
				for (int iFirst = iSeq; iFirst < iNextGroup && !stopConversion; iFirst++)
				{
					if (bDone[iFirst])
					{
						continue;
					}
					caReader.SequenceIndex = iFirst;
					string sKey = caReader.GetShapeID() + caReader.GetEffectAppliedTo() + caReader.GetParagraphIndex();
					bool bMotionPath = caReader.GetMotionPathData() != "";
					ArrayList sequences = new ArrayList();
					for (int iOther = iFirst; iOther < iNextGroup; iOther++)
					{
						caReader.SequenceIndex = iOther;
						if (!bDone[iOther] && !bMotionPath && caReader.GetMotionPathData() == ""
							&& sKey == caReader.GetShapeID() + caReader.GetEffectAppliedTo() + caReader.GetParagraphIndex() || iOther == iFirst)
						{
							sequences.Add(iOther);
							bDone[iOther] = true;
						}
					}
					caReader.SequenceIndex = iFirst;
					// A step on a shape that is not on the slide is left out, and so is a media step:
					// its media shape plays the sound when clicked.
					if (!m_shapeInfoList.ContainsKey(caReader.GetShapeID().ToString()) || caReader.GetPublishedMediaFileName() != "")
					{
						continue;
					}
					ShapeInfo shapeInfo = (ShapeInfo)m_shapeInfoList[caReader.GetShapeID().ToString()];
					if (bAppearOnly)
					{
						AddAppearAtTimingWithNoTransition(ref theFlashXMLWriter_in, ref caReader, shapeInfo);
					}
					else
					{
						AddCustomAnimationStep(ref theFlashXMLWriter_in, ref caReader, ref shapeInfo, (int[])sequences.ToArray(typeof(int)), bIsNextCAAfterPrev, bMotionPath, exportedShapes);
						m_shapeInfoList[shapeInfo.shapeID] = shapeInfo;
					}
				}
				iSeq = iNextGroup;
			}
		}

		/// <summary>
		/// Adds the animation of one shape or paragraph made of the steps given, which run together;
		/// the reader is on the first of them.
		/// </summary>
		private void AddCustomAnimationStep(ref FlashXMLDocWriter theFlashXMLWriter_in, ref CustomAnimDocReader caReader, ref ShapeInfo shapeInfo,
			int[] withPreviousSeqArray, bool bIsNextCAAfterPrev, bool bMotionPath, ArrayList exportedShapes)
		{
			int iSeqIndex = withPreviousSeqArray[0];
			int iSequenceCount = withPreviousSeqArray.Length;
			int iAfterCustomAnimation = caReader.GetAfterAnimation();
			int iPara = caReader.GetParagraphIndex();
			string sMultiAnimSpriteExportName = "";
			string sHolderName = "CA_Slide" + m_iCurrentSlide + "_Effect" + iSeqIndex;
			bIsNextCAAfterPrev = bIsNextCAAfterPrev || m_bAutoAdvance;

			if (caReader.GetEffectAppliedTo() == "Text" && caReader.GetAnimateText() != 0)
			{
				// Letter by letter or word by word: one text movie of its own for the paragraph.
				string sTemplate = caReader.CreateSWFTemplateNameWithPathForThisEffect(pfpTargetFolder);
				string sSound = caReader.GetPublishedSoundFileName();
				string sExportSoundName = AddSoundTagForCustomAnim(ref theFlashXMLWriter_in, sSound == "" ? "" : m_sPublishedFilesPath + "\\" + sSound, m_iCurrentSlide, iSeqIndex);
				if (bMotionPath)
				{
					CreateMotionPathTemplate(ref caReader, ref shapeInfo, sHolderName);
				}
				int iMovingEffectSeq = 0;
				ArrangeSeqIndexForMultiEffectCustomAnimation(ref withPreviousSeqArray, iSequenceCount, ref caReader, ref iMovingEffectSeq);
				AddMultiEffectCustomAnimationForLetterByLetterOrWordByWord(iMovingEffectSeq, ref m_sPublishedFilesPath, ref withPreviousSeqArray, ref iSequenceCount,
					ref caReader, ref shapeInfo, sTemplate, bIsNextCAAfterPrev, sExportSoundName, ref theFlashXMLWriter_in, bMotionPath, iMovingEffectSeq != 0, iSeqIndex);
				return;
			}

			int iDepth = shapeInfo.shapeDepth;
			int iLeft = shapeInfo.shapeDimension.left;
			int iTop = shapeInfo.shapeDimension.top;
			string sContentExportName = "export_Sprite_" + shapeInfo.shapeXMLID;
			if (caReader.GetEffectAppliedTo() == "Text")
			{
				iDepth += iPara;
				shapeInfo.paragraphsManip.CurrentParagraphIndex = iPara;
				shapeInfo.paragraphsManip.GetParagraphPosition(ref iLeft, ref iTop);
				sContentExportName = "export_sld" + m_iCurrentSlide + "shp" + shapeInfo.shapeID + "para" + iPara + "sprt";
			}
			else if (!exportedShapes.Contains(shapeInfo.shapeID))
			{
				// The shape sprite, exported so that the effect templates can attach it.
				exportedShapes.Add(shapeInfo.shapeID);
				theFlashXMLWriter_in.AddSpriteNode("CA_Sprite_" + shapeInfo.shapeXMLID, sContentExportName);
				theFlashXMLWriter_in.AddPlaceObjectNode("Sprite_" + shapeInfo.shapeXMLID, "1", "Sprite", false);
			}

			theFlashXMLWriter_in.AddRemoveObjectNode(iDepth, true);
			if (bMotionPath)
			{
				// The path movie moves its "effect" sprite, and the content in it, from where the
				// shape is now; afterwards the shape stays where the path ends.
				string sPathSWFFile = CreateMotionPathTemplate(ref caReader, ref shapeInfo, sHolderName);
				theFlashXMLWriter_in.AddExtSpriteNode(sHolderName, sPathSWFFile);
				theFlashXMLWriter_in.AddPlaceObjectNode(sHolderName, sHolderName, iDepth.ToString(), "Sprite", true);
				theFlashXMLWriter_in.AddTranslateNode(iLeft, iTop, true);
				theFlashXMLWriter_in.AddSpriteScriptNode(CreateOnClipEventScriptHeaderForCATemplate(ref caReader, bIsNextCAAfterPrev) + "var CADelay=" + caReader.GetDelay().ToString(System.Globalization.CultureInfo.InvariantCulture) + ";}", true);
				theFlashXMLWriter_in.AddScriptNode(sHolderName + ".effect.temp.attachMovie(\"" + sContentExportName + "\",\"temp1\",2);", true);
				shapeInfo.shapeDimension = caReader.GetShapeInfoAfterMotionPathEffect().shapeDimension;
				return;
			}

			if (caReader.GetEffectAppliedTo() == "Text")
			{
				AddMultiEffectCustomAnimationToParagraph(ref sMultiAnimSpriteExportName, "", sContentExportName, withPreviousSeqArray, iSequenceCount, iSeqIndex,
					m_sPublishedFilesPath, ref bIsNextCAAfterPrev, ref iAfterCustomAnimation, ref shapeInfo.paragraphsManip, ref shapeInfo, ref theFlashXMLWriter_in, ref caReader);
			}
			else
			{
				int iColor = shapeInfo.foreColor;
				string sFrontColor = "0x" + (((iColor & 0xFF) << 16) | (iColor & 0xFF00) | ((iColor >> 16) & 0xFF)).ToString("X6");
				int iSoundSeqIndex = iSeqIndex - 1;
				AddMultiEffectCustomAnimationToShape(ref sMultiAnimSpriteExportName, ref sContentExportName, ref withPreviousSeqArray, ref iSequenceCount, ref shapeInfo,
					ref sFrontColor, ref bIsNextCAAfterPrev, ref iAfterCustomAnimation, ref iSoundSeqIndex, ref m_sPublishedFilesPath, ref theFlashXMLWriter_in, ref caReader);
			}

			// An empty sprite at the shape's place holds the chain of effects.
			theFlashXMLWriter_in.AddSpriteNode(sHolderName);
			theFlashXMLWriter_in.AddPlaceObjectNode(sHolderName, sHolderName, iDepth.ToString(), "Sprite", true);
			theFlashXMLWriter_in.AddTranslateNode(iLeft, iTop, true);
			theFlashXMLWriter_in.AddScriptNode(sHolderName + ".attachMovie(\"" + sMultiAnimSpriteExportName + "\",\"effect\",1);", true);
		}

		/// <summary>
		/// Writes and converts the motion path movie of the step the reader is on, for the shape
		/// where it is now; returns the movie file.
		/// </summary>
		private string CreateMotionPathTemplate(ref CustomAnimDocReader caReader, ref ShapeInfo shapeInfo, string sName_in)
		{
			if (!shapeInfo.IsInitialPositionSet)
			{
				shapeInfo.Initial_Left = shapeInfo.shapeDimension.left;
				shapeInfo.Initial_Top = shapeInfo.shapeDimension.top;
				shapeInfo.IsInitialPositionSet = true;
			}
			string sFolder = caReader.CreateMotionPathSWFTemplatesXMLAndReturnOutputFilePath(shapeInfo, float.Parse(m_sMovieHeight), float.Parse(m_sMovieWidth),
				float.Parse(m_sMovieFrameRate), m_sPFPTempFolder, pfpTargetFolder, sName_in + ".xml");
			XMLToFlashConverter converter = new XMLToFlashConverter();
			converter.SetFileNames(sFolder + sName_in + ".xml", sFolder + sName_in + ".swf");
			converter.StartConversion();
			// The next path of the shape starts where this one ends.
			shapeInfo.Initial_Left = caReader.GetShapeInfoAfterMotionPathEffect().shapeDimension.left;
			shapeInfo.Initial_Top = caReader.GetShapeInfoAfterMotionPathEffect().shapeDimension.top;
			return sFolder + sName_in + ".swf";
		}

		/// <summary>
		/// The Appear behaviour: an entrance places the shape (or paragraph) sprite as it is, an
		/// exit removes it, other effects change nothing.
		/// </summary>
		private void AddAppearAtTimingWithNoTransition(ref FlashXMLDocWriter theFlashXMLWriter_in, ref CustomAnimDocReader caReader, ShapeInfo shapeInfo)
		{
			int iDepth = shapeInfo.shapeDepth;
			int iLeft = shapeInfo.shapeDimension.left;
			int iTop = shapeInfo.shapeDimension.top;
			string sSpriteID = "Sprite_" + shapeInfo.shapeXMLID;
			if (caReader.GetEffectAppliedTo() == "Text")
			{
				iDepth += caReader.GetParagraphIndex();
				shapeInfo.paragraphsManip.CurrentParagraphIndex = caReader.GetParagraphIndex();
				shapeInfo.paragraphsManip.GetParagraphPosition(ref iLeft, ref iTop);
				sSpriteID = "sld" + m_iCurrentSlide + "shp" + shapeInfo.shapeID + "para" + caReader.GetParagraphIndex() + "sprt";
			}
			if (caReader.GetEffectMainGroup() == "Entrance")
			{
				theFlashXMLWriter_in.AddPlaceObjectNode(sSpriteID, iDepth.ToString(), "Sprite", true);
				theFlashXMLWriter_in.AddTranslateNode(iLeft, iTop, true);
			}
			else if (caReader.GetEffectMainGroup() == "Exit")
			{
				theFlashXMLWriter_in.AddRemoveObjectNode(iDepth, true);
			}
		}
	}
}
