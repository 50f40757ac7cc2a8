using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Security;
using Microsoft.Win32;

using ZendaVik.Utils.XML;
using ZendaVik.Utils.ErrorTracker;
using ZendaVik.PowerFlashPoint.PFPGeneralFunctions;
using ZendaVik.Utils.FlashConverter;
using ZendaVik.PowerFlashPoint.PFPXmlGenerator;
using ZendaVik.PowerFlashPoint.PFPSoundInfoManip;
using ZendaVik.PowerFlashPoint.PFPSoundInfoManip2007;

namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
	public partial class PPTtoXMLConversion: PowerPointToXMLConverterGlobalObjects
	{
		private const int msoTextOrientationUpward = 2;
		private const int msoTextOrientationDownward = 3;
		private const int msoTextOrientationVerticalFarEast = 4;
		private const int msoTextOrientationHorizontalRotatedFarEast = 6;

		/// <summary>
		/// This function creatse a sprite for the paragrpah in the shape in the current slide or the master slide.The parameters
		/// The member function is used by character by character word writing style
		/// </summary>
		/// <param name="theShapeInfo"></param>
		/// <param name="theFlashXMLWriter_in"></param>
		/// <param name="paragraphManip"></param>
		private void AddSpriteForParagraphsInThisShapeByWordByWord(ShapeInfo theShapeInfo, 
			ref FlashXMLDocWriter theFlashXMLWriter_in, 
			ref ShapeParagraphsManip paragraphManip) {

			int iWordCount = 0;

			// Each call starts its own automation session for the current slide and shape, and
			// every later query depends on the slide and shape set just after.
			ATL_PPTAutomation.IShapeMgmt2 theShapeMgmt = (ATL_PPTAutomation.IShapeMgmt2)new ATL_PPTAutomation.ShapeMgmtClass();
			theShapeMgmt.StartAutomation();

			theShapeMgmt.CurrentSlide = (Int16)m_iCurrentSlide;
			theShapeMgmt.CurrentShape = (Int16)theShapeInfo.shapeIndex;

			int iParasCount = theShapeMgmt.ParagraphsCount;
			int iCharactersCountOfThisShape = theShapeMgmt.CharactersCount; //the shape count is also equal to the tota text present in the shape

			for (int iPara = 1; (iPara <= iParasCount) && (!stopConversion); iPara++) {
				int iParagraphWidth = (int)theShapeMgmt.get_ParagraphWidth(iPara);
				int iParagraphHeight = (int)theShapeMgmt.get_ParagraphHeight(iPara);

				float left = 0;
				float top = 0;
				float width = 0;
				float height = 0;
				float min_left = 0;
				float min_top = 0;
				float max_right = 0;
				float max_bottom = 0;
				// Vertical and rotated far east text records the first letter's bounds with the
				// paragraph node, so the later per-character positions can be related to them.
				if (theShapeInfo.textOrientation == msoTextOrientationVerticalFarEast
					|| theShapeInfo.textOrientation == msoTextOrientationDownward
					|| theShapeInfo.textOrientation == msoTextOrientationUpward
					|| theShapeInfo.textOrientation == msoTextOrientationHorizontalRotatedFarEast) {
					theShapeMgmt.GetFirstLetteBoundInParagraph(iPara, out left, out top, out width, out height, out min_left, out min_top,
																								 out max_right, out max_bottom);
					paragraphManip.CreateParagraphNode(iPara, iParagraphWidth, iParagraphHeight, Convert.ToInt32(left), Convert.ToInt32(top),
																			Convert.ToInt32(width), Convert.ToInt32(height), Convert.ToInt32(min_left),
																			Convert.ToInt32(min_top), Convert.ToInt32(max_right), Convert.ToInt32(max_bottom));
				} else {
					left = theShapeMgmt.get_ParagraphRotatedLeft(iPara);
					top = theShapeMgmt.get_ParagraphRotatedTop(iPara);

					// With a rotated shape the paragraph origin comes from the first letter rather
					// than the rotated paragraph box, rounded to whole units.
					if (theShapeInfo.rotationAngle != 0) {
						theShapeMgmt.GetFirstLetterPositionInParagraph(iPara, out left, out top);
						left = Convert.ToInt32(left);
						top = Convert.ToInt32(top);
					}
					paragraphManip.CreateParagraphNode(iPara, iParagraphWidth, iParagraphHeight, Convert.ToInt32(left), Convert.ToInt32(top));
				}

				// The current paragraph must be set before bullet information is read for it.
				theShapeMgmt.CurrentParagraph = (Int16)iPara;
				theShapeMgmt.GetBulletInfo(iPara);
				if (theShapeMgmt.get_ParagraphBulletType(iPara) != 0) {
					structBlockNodeInfo structBulletInfo = new structBlockNodeInfo();
					AddSpriteForBullet(theShapeInfo, ref theFlashXMLWriter_in, ref paragraphManip, iPara, ref structBulletInfo);
					// The bullet block is created before any character blocks of the paragraph, so
					// it gets the first index when the paragraph sprite is built.
					structBulletInfo.SetBlockInfo(structBulletInfo.left.ToString(), structBulletInfo.top.ToString(), "0", structBulletInfo.m_sSpriteID, "Text", "");
					paragraphManip.CreateBlockNode(structBulletInfo);
				}

				int iLinesCountInThePara = theShapeMgmt.get_LinesCountInTheParagraph(iPara);
				for (int iLine = 1; (iLine <= iLinesCountInThePara) && (!stopConversion); iLine++) {
					int iWordsCountInTheLine = theShapeMgmt.get_WordsCountInTheLine(iLine);
					theShapeMgmt.CurrentLine = (Int16)iLine;
					for (int iWord = 1; (iWord <= iWordsCountInTheLine) && (!stopConversion); iWord++) {
						iWordCount++;
						int iCharactersCountInTheWord = theShapeMgmt.get_CharactersCountOnParaLineWord(iPara, iLine, iWord);
						theShapeMgmt.CurrentWord = (Int16)iWord;
						for (int iChar = 1; (iChar <= iCharactersCountInTheWord) && (!stopConversion); iChar++) {
							theShapeMgmt.CurrentCharacter = (Int16)iChar;
							CallElementProcessingEvent("Processing text information for line " + iLine + " of shape " + theShapeInfo.shapeID);

							// Each character gets its own small movie, saved as XML, converted to
							// SWF and then linked into the main movie as an external sprite.
							FlashXMLDocWriter theLetterFormatXMLWriter = new FlashXMLDocWriter();
							//The movie header node
							MovieAttributes movieAtts = new MovieAttributes();
							movieAtts.SetAttributes(0, 0, 100, 100, float.Parse(m_sMovieFrameRate), byte.Parse(m_sMovieVersion), bool.Parse(m_sMovieCompressed),
								int.Parse(m_sJpegCompression));
							theLetterFormatXMLWriter.CreateMovieHeaderNode(movieAtts);

							string sTextToDraw = theShapeMgmt.get_CharacterTextOnParaLineWord(iPara, iLine, iWord, iChar);

							// find out the hyperlink action and add the coresponding action code
							string sHyperLink = theShapeMgmt.get_CharHyperLinkOnParaLineWord(iChar);
							int sldNo = -1;
							sldNo = GetSldIndexFromHyperlinkSubAddress(sHyperLink, m_iCurrentSlide, m_iSlidesCount);
							//Get the font info
							theShapeMgmt.RetrieveFontInfoForTheCharacterOnParaLineWord(iChar);

							int iUnderlineStatus = theShapeMgmt.CharacterFontUnderlineStatus;

							int iTextSize = (int)theShapeMgmt.CharacterFontSize;

							int iTextHeight = (int)theShapeMgmt.get_CharacterHeightOnParaLineWord(iChar);
							
							theShapeMgmt.get_CharacterLeftOnParaLineWord(iChar);
														
							int iTextWidth = (int)theShapeMgmt.get_CharacterWidthOnParaLineWord(iChar);
							
							if (1 == iChar)	{
								int iBulletType = theShapeMgmt.get_ParagraphBulletType(iPara);
							}
							// remove whitespaces before text
							int ilen = sTextToDraw.Length;

							if (ilen > 0)
							{
								String sTempChar = "";
								
								sTempChar = sTextToDraw.Substring( ilen - 1 , 1 );

								// Only a trailing vertical tab (char 11) or tab (char 9) is
								// stripped here, and then a leading one below; at most one of each
								// end is removed before the final Trim.
								if (( sTempChar.IndexOf( (char)11 )) >= 0 ||
									( sTempChar.IndexOf( (char)9 )) >= 0 )
								{
									if (ilen == 1)
										sTextToDraw = "";
									else
										sTextToDraw = sTextToDraw.Substring( 0, ilen -1 );
								}

								ilen = sTextToDraw.Length;
								
								if (ilen > 0)
								{
									sTempChar = sTextToDraw.Substring( 0 , 1 );

									if (( sTempChar.IndexOf( (char)11 )) >= 0 ||
										( sTempChar.IndexOf( (char)9 )) >= 0 )
									{
										if (ilen == 1)
											sTextToDraw = "";
										else
											sTextToDraw = sTextToDraw.Substring( 1 ,ilen -1  );
									}
								}
							}

							// Trim runs after the tab checks, so a character that was only
							// whitespace becomes empty and is skipped entirely, producing no
							// sprite and no block node.
							sTextToDraw = sTextToDraw.Trim();
							
							if ((sTextToDraw != null) && (sTextToDraw != "")) {
								// The font id uses the character index within the word but no word
								// index, so characters at the same position in different words of
								// one line share a font id.
								string sFontChar = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iPara + "line" +
									iLine + "font" + iChar;
								AddFontIntoMovieForLetterByLetterAndWordByWord(sFontChar, theShapeMgmt.CharacterFontName, theShapeMgmt.CharacterFontBoldStatus,
									theShapeMgmt.CharacterFontItalicStatus, theShapeMgmt.CharacterFontUnderlineStatus, iTextSize, ref theLetterFormatXMLWriter);
								// The sprite id includes slide, shape, paragraph, line, word and
								// character, so it is unique within the shape and also names the
								// temporary XML and SWF files.
								string sChar = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iPara + "line" +
									iLine + "word" + iWord + "char" + iChar;
								Text2NodeInfo theTextNode = new Text2NodeInfo();
								bool bDoesShapeHavingHyperlink = false;
								bDoesShapeHavingHyperlink = ((sHyperLink != "") && (sHyperLink != null));
								theTextNode.alpha = 255;
								theTextNode.contentText = sTextToDraw;
								theTextNode.fontID = sFontChar;
								theTextNode.id = sChar;
								theTextNode.textAlignment = enumTextAlignment.tjJustify;
								Color theColor = Color.FromArgb(theShapeMgmt.CharacterFontColor);
								if (bDoesShapeHavingHyperlink) {
									// Hyperlinked characters are always drawn in this fixed color,
									// overriding the character's own font color.
									theColor = Color.FromArgb(153, 153, 0);
								}
								// The automation color comes back with red in the low byte, so R
								// and B are swapped here to rebuild the ARGB color with full
								// alpha; the underline below repeats the same swap so both match.
								theTextNode.textColor = Color.FromArgb(255, theColor.B, theColor.G, theColor.R);
								theTextNode.left = 0;
								theTextNode.top = 0;
								theLetterFormatXMLWriter.AddText2Node(theTextNode);

								if (iUnderlineStatus != 0 || bDoesShapeHavingHyperlink) {
									FillStyleNodeInfo fillStyleInfo = new FillStyleNodeInfo();
									ShapeNodeInfo theShapeNode = new ShapeNodeInfo();
									theShapeNode.id = "idUnderline";
									// The underline is a one pixel high bar one pixel wider than
									// the character, placed at depth 2 above the text.
									theShapeNode.rectangle = new Rectangle(0, 0, iTextWidth + 1, 1);
									Color theUnderlineColor = Color.FromArgb(theColor.B, theColor.G, theColor.R);
									fillStyleInfo.SetColorFillInfo(theUnderlineColor, false);
									theShapeNode.fillInfo = fillStyleInfo;
									theLetterFormatXMLWriter.AddRectangleShapeNode(theShapeNode);

									string sShapeBlankId = "shpBlankID";
									if (bDoesShapeHavingHyperlink) {
										//Draw the bounding box
										FillStyleNodeInfo shapeBlankFillInfo = new FillStyleNodeInfo();
										ShapeNodeInfo shapeBlankNode = new ShapeNodeInfo();
										// A fully transparent box the size of the character gives
										// the hyperlink sprite a hit area, so clicks register
										// between the glyph strokes too.
										Color blankFillColor = Color.FromArgb(0, 255, 255, 255);
										shapeBlankNode.id = sShapeBlankId;
										shapeBlankNode.rectangle = new Rectangle(0, 0, iTextWidth, iTextHeight);
										shapeBlankFillInfo.SetColorFillInfo(blankFillColor, true);
										shapeBlankNode.fillInfo = shapeBlankFillInfo;
										theLetterFormatXMLWriter.AddRectangleShapeNode(shapeBlankNode);
									}

									string sSpriteId = "sprtTxtWithUnderlineID";
									theLetterFormatXMLWriter.AddSpriteNode(sSpriteId);
									if (bDoesShapeHavingHyperlink) {
										theLetterFormatXMLWriter.AddPlaceObjectNode(sShapeBlankId, "0", "Shape", false);
									}
									theLetterFormatXMLWriter.AddPlaceObjectNode(theTextNode.id, "1", "Text", false);
									theLetterFormatXMLWriter.AddPlaceObjectNode(theShapeNode.id, "2", "Shape", false);

									//align with the baseline
									theLetterFormatXMLWriter.AddTranslateNode(0, iTextHeight, false);
									theLetterFormatXMLWriter.AddPlaceObjectNode(sSpriteId, "1", "Sprite", true);
									if (bDoesShapeHavingHyperlink) {
										// A slide index of -1 means the link did not resolve to a
										// slide in this presentation, so it opens as an external
										// URL; otherwise the one-based frame is the zero-based
										// slide index plus one.
										if (sldNo == -1) {
											// The link is escaped so quotes, backslashes and line
											// breaks in it cannot end the ActionScript string
											// early.
											theLetterFormatXMLWriter.AddSpriteScriptNode("onClipEvent(release){ getURL(\"" + EscapeActionScriptString(sHyperLink) + "\",\"_blank\"); }",true); 
										}
										else {
											theLetterFormatXMLWriter.AddSpriteScriptNode("onClipEvent(release){_global.PFPPres.gotoAndStop(" + (sldNo + 1) + "); }",false );
										}
									}
								}
								else
									theLetterFormatXMLWriter.AddPlaceObjectNode(theTextNode.id, "1", "Text", true);

								if (theShapeMgmt.RotationAngle != 0 ||
									theShapeMgmt.TextFrameOrientation == msoTextOrientationVerticalFarEast ||
									theShapeMgmt.TextFrameOrientation == msoTextOrientationDownward ||
									theShapeMgmt.TextFrameOrientation == msoTextOrientationUpward ||
									theShapeMgmt.TextFrameOrientation == msoTextOrientationHorizontalRotatedFarEast) {
									// The shape rotation is negated for the Flash rotate node, and
									// vertical orientations add a further offset; for example a 30
									// degree shape with downward text gives -30 - 90 = -120.
									int iRotationAngle = -(int)theShapeInfo.rotationAngle;
									if (theShapeMgmt.TextFrameOrientation == msoTextOrientationVerticalFarEast
										|| theShapeMgmt.TextFrameOrientation == msoTextOrientationDownward) {
										iRotationAngle -= 90;
									} else if (theShapeMgmt.TextFrameOrientation == msoTextOrientationUpward) {
										iRotationAngle -= 270;
									}
									theLetterFormatXMLWriter.AddRotateNode(iRotationAngle, false);
								}

								//create the temp directory in the temp folder
								string sRootFolder = m_sPFPTempFolder + "PPTtoXML";
								if (!(Directory.Exists(sRootFolder))) {
									Directory.CreateDirectory(sRootFolder);
								}
								string sTempXMLFileToCreate = m_sPFPTempFolder + "PPTtoXML\\" + sChar + ".xml";
								string sTempSWFFileToCreate = m_sPFPTempFolder + "PPTtoXML\\" + sChar + ".swf";
								//Save the file as XML for the letter format in the temp folder
								theLetterFormatXMLWriter.SaveDocument(sTempXMLFileToCreate);
								// XML To Flash Conversion is done for creating the sprite
								XMLToFlashConverter theConv = new XMLToFlashConverter();
								theConv.SetFileNames(sTempXMLFileToCreate, sTempSWFFileToCreate);
								theConv.StartConversion();
								// Insertion of sprites in to the original movie is to done here
								theFlashXMLWriter_in.AddExtSpriteNode(sChar, sTempSWFFileToCreate);

								//Paragraph and Line Information also need to be saved to structure,
								//So the set the structure variable and call the FUnction to give it to the Share paragraph manip File
								structBlockNodeInfo structTempInfo = new structBlockNodeInfo();
								int iCharLeft = (int)theShapeMgmt.get_CharacterLeftOnParaLineWord(iChar);
								structTempInfo.m_iParagraphIndex = iPara;
								structTempInfo.m_iLineIndex = iLine;
								// This is the running word count across the whole shape, not the
								// word index within the line.
								structTempInfo.m_iWordIndex = iWordCount;
								structTempInfo.m_iCharHeight = (int)theShapeMgmt.get_CharacterHeightOnParaLineWord(iChar);
								structTempInfo.m_iCharWidth = (int)theShapeMgmt.get_CharacterWidthOnParaLineWord(iChar);
								// The word width runs from the left of the first character to the
								// left of the last one; the last word on a line adds the width of
								// its final character so the line's extent is covered.
								structTempInfo.m_iWordWidth = (int)theShapeMgmt.get_CharacterLeftOnParaLineWord(iCharactersCountInTheWord) -
									(int)theShapeMgmt.get_CharacterLeftOnParaLineWord(1);
								structTempInfo.m_iLastWord = 0;

								// this is to add word lenght for the last character in the word
								if (iWord == iWordsCountInTheLine) {
									structTempInfo.m_iWordWidth = structTempInfo.m_iWordWidth + (int)theShapeMgmt.get_CharacterWidthOnParaLineWord(
										iCharactersCountInTheWord);

									// make word as the lat word in the shape, if last word of the last line
									if (iLine == iLinesCountInThePara) {
										structTempInfo.m_iLastWord = 1;
									}
								}
								structTempInfo.m_sSpriteID = sChar;

								int iBlockLeft = iCharLeft;
								int iBlockTop = (int)theShapeMgmt.get_CharacterTopOnParaLineWord(iChar);

								if (theShapeMgmt.RotationAngle != 0 ||
									theShapeMgmt.TextFrameOrientation == msoTextOrientationVerticalFarEast ||
									theShapeMgmt.TextFrameOrientation == msoTextOrientationDownward ||
									theShapeMgmt.TextFrameOrientation == msoTextOrientationUpward ||
									theShapeMgmt.TextFrameOrientation == msoTextOrientationDownward ||
									theShapeMgmt.TextFrameOrientation == msoTextOrientationHorizontalRotatedFarEast) {
									float cleft = 0f;
									float ctop = 0f;
									float cwidth = 0f;
									float cheight = 0f;
									float minLeft = 0f;
									float minTop = 0f;
									float maxRight = 0f;
									float maxBottom = 0f;
									theShapeMgmt.GetCharacterRotatedBounds(iChar, out cleft, out ctop, out cwidth, out cheight, out minLeft, out minTop, out maxRight,
																												 out maxBottom);
									// For vertical orientations the rotated bounds are used
									// instead of the plain left and top; downward and far east
									// vertical text take the width and height outputs, upward text
									// takes the right and bottom edges.
									if (theShapeMgmt.TextFrameOrientation == msoTextOrientationVerticalFarEast
										|| theShapeMgmt.TextFrameOrientation == msoTextOrientationDownward) {
										iBlockLeft = (int)cwidth;
										iBlockTop = (int)cheight;
									} else if (theShapeMgmt.TextFrameOrientation == msoTextOrientationUpward) {
										iBlockLeft = (int)maxRight;
										iBlockTop = (int)maxBottom;
									} else {
										iBlockLeft = (int)theShapeMgmt.get_CharacterRotatedLeft(iChar);
										iBlockTop = (int)theShapeMgmt.get_CharacterRotatedTop(iChar);
									}
								}

								structTempInfo.SetBlockInfo(iBlockLeft.ToString(), iBlockTop.ToString(), iChar.ToString(), sChar, "Text", "");

								paragraphManip.CreateBlockNode(structTempInfo);
							}

						}
					}
				}
			}

			// Reading restarts at the beginning, after every paragraph and block node has been
			// written in the loops above.
			paragraphManip.InitDocReading();
			for (int iPara = 1; (iPara <= iParasCount) && (!stopConversion); iPara++) {
				structBlockNodeInfo structTempInfo = new structBlockNodeInfo();
				string sParaSpriteId = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iPara + "sprt";
				paragraphManip.CurrentParagraphIndex = iPara;
				// Paragraphs with no drawable characters get no sprite at all.
				if (paragraphManip.GetBlockNodesCountInCurrentPara() >= 1) {
					int blockNodesCount = paragraphManip.GetBlockNodesCountInCurrentPara();

					int paraLeft = 0;
					int paraTop = 0;
					paragraphManip.GetParagraphPosition(ref paraLeft, ref paraTop);

					theFlashXMLWriter_in.AddSpriteNode(sParaSpriteId, "export_" + sParaSpriteId);
					for (int index = 1; (index <= blockNodesCount) && (!stopConversion); index++) {
						structTempInfo = paragraphManip.GetBlockNodeInfo(index);
						// Depths follow the block order within the paragraph, starting at 1.
						theFlashXMLWriter_in.AddPlaceObjectNode(structTempInfo.id, index.ToString(), "Sprite", false);
						// Block positions are stored as strings and made relative to the paragraph
						// position here; for example a character at left 140 in a paragraph at
						// left 100 is placed at 40.
						int iLeft = int.Parse(structTempInfo.left) - paraLeft;
						int iTop = int.Parse(structTempInfo.top) - paraTop;
						theFlashXMLWriter_in.AddTranslateNode(iLeft, iTop, false);
					}
				}
			}
		}

		/// <summary>
		/// This function creatse a sprite for the paragrpah in the shape in the current slide or the master slide.The parameters
		/// The member function is used by character by character text node creation style
		/// </summary>
		/// <param name="theShapeInfo"></param>
		/// <param name="theFlashXMLWriter_in"></param>
		/// <param name="paragraphManip"></param>
		private void AddSpriteForParagraphsInThisShapeByCharByChar(ShapeInfo theShapeInfo, 
			ref FlashXMLDocWriter theFlashXMLWriter_in, 
			ref ShapeParagraphsManip paragraphManip) {

			ATL_PPTAutomation.ShapeMgmtClass theShapeMgmt = new ATL_PPTAutomation.ShapeMgmtClass();
			theShapeMgmt.StartAutomation();

			theShapeMgmt.CurrentSlide = (Int16)m_iCurrentSlide;
			theShapeMgmt.CurrentShape = (Int16)theShapeInfo.shapeIndex;

			int iParasCount = theShapeMgmt.ParagraphsCount;

			// In this style every character on a line shares one top, starting from the first
			// character's top.
			int iCharacterTop = (int)theShapeMgmt.get_CoordinateCharacterTop(1);

			for (int iPara = 1; (iPara <= iParasCount) && (!stopConversion); iPara++) {
				int iParagraphWidth = (int)theShapeMgmt.get_ParagraphWidth(iPara);
				int iParagraphHeight = (int)theShapeMgmt.get_ParagraphHeight(iPara);
				paragraphManip.CreateParagraphNode(iPara, iParagraphWidth, iParagraphHeight);
				// The line and character calls below read the current paragraph and line.
				theShapeMgmt.CurrentParagraph = (Int16)iPara;

				int iLinesCountInThePara = theShapeMgmt.get_LinesCountInTheParagraph(iPara);
				for (int iLine = 1; (iLine <= iLinesCountInThePara) && (!stopConversion); iLine++) {
					theShapeMgmt.CurrentLine = (Int16)iLine;
					int iCharactersCountInTheLine = theShapeMgmt.get_CharactersCountInTheLine(iLine);
					for (int iChar = 1; (iChar <= iCharactersCountInTheLine) && (!stopConversion); iChar++) {
						CallElementProcessingEvent("Processing text information for line " + iLine + " of shape " + theShapeInfo.shapeID);

						FlashXMLDocWriter theLetterFormatXMLWriter = new FlashXMLDocWriter();
						//The movie header node
						MovieAttributes movieAtts = new MovieAttributes();
						movieAtts.SetAttributes(0, 0, 100, 100, float.Parse(m_sMovieFrameRate), byte.Parse(m_sMovieVersion), bool.Parse(m_sMovieCompressed),
							int.Parse(m_sJpegCompression));
						theLetterFormatXMLWriter.CreateMovieHeaderNode(movieAtts);

						string sTextToDraw = theShapeMgmt.get_CharacterText(iChar);
						string sHyperLink = theShapeMgmt.get_CharacterHyperLink(iChar);
						//Get the font info
						theShapeMgmt.RetrieveFontInfoForTheCharacter(iChar);

						int iUnderlineStatus = theShapeMgmt.CharacterFontUnderlineStatus;

						int iTextSize = (int)theShapeMgmt.CharacterFontSize;

						theShapeMgmt.BulletType.ToString();

						// remove whitespaces before text
						int ilen = sTextToDraw.Length;

						if (ilen > 0)
						{
							String sTempChar = "";
							
							sTempChar = sTextToDraw.Substring( ilen - 1 , 1 );

							if (( sTempChar.IndexOf( (char)11 )) >= 0 ||
								( sTempChar.IndexOf( (char)9 )) >= 0 )
							{
								if (ilen == 1)
									sTextToDraw = "";
								else
									sTextToDraw = sTextToDraw.Substring( 0, ilen -1 );
							}

							ilen = sTextToDraw.Length;
							
							if (ilen > 0)
							{
								sTempChar = sTextToDraw.Substring( 0 , 1 );

								if (( sTempChar.IndexOf( (char)11 )) >= 0 ||
									( sTempChar.IndexOf( (char)9 )) >= 0 )
								{
									if (ilen == 1)
										sTextToDraw = "";
									else
										sTextToDraw = sTextToDraw.Substring( 1 ,ilen -1  );
								}
							}
						}
						sTextToDraw = sTextToDraw.Trim();
						if ((sTextToDraw != null) && (sTextToDraw != "")) {
							string sFontChar = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iPara + "line" +
								iLine + "font" + iChar;
							AddFontIntoMovieForLetterByLetterAndWordByWord(sFontChar, theShapeMgmt.CharacterFontName, theShapeMgmt.CharacterFontBoldStatus,
								theShapeMgmt.CharacterFontItalicStatus, theShapeMgmt.CharacterFontUnderlineStatus, iTextSize, ref theLetterFormatXMLWriter);
							string sChar = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iPara + "line" +
								iLine + "char" + iChar;
							// Underlined or linked characters become HTML edit text so the
							// underline and link are rendered by the text itself rather than by
							// separate shapes.
							if (iUnderlineStatus != 0 || (sHyperLink != "" && sHyperLink != null)) {
								TextEditNodeInfo theTextNode = new TextEditNodeInfo();
								Color theTextColor = Color.FromArgb(theShapeMgmt.get_GroupFontColorHavingSameFormatInTheLine(iChar));
								// The red and blue bytes are swapped to rebuild the color the same
								// way as for plain text.
								theTextNode.color = Color.FromArgb(255, theTextColor.B, theTextColor.G, theTextColor.R);
								theTextNode.fontID = sFontChar;
								theTextNode.id = sChar;
								Rectangle theBounds = new Rectangle(0, 0, 200, 100);
								theTextNode.rectangle = theBounds;
								theTextNode.readOnly = true;
								theTextNode.noSelect = true;
								theTextNode.autoSize = true;
								theTextNode.isContentHTML = true;
								// The character and link are escaped before being embedded, so
								// markup characters in the text or the address cannot break the
								// HTML.
								sTextToDraw = "<u>" + SecurityElement.Escape(sTextToDraw) + "</u>";
								if (sHyperLink != "" && sHyperLink != null) {
									sTextToDraw = "<font color='#009999' size='" + iTextSize + "' ><a href='" + SecurityElement.Escape(sHyperLink) + "' target=\"_blank\">" + sTextToDraw + "</a></font>";
								}
								else {
									sTextToDraw = "<font size= '" + iTextSize + "' >" + sTextToDraw + "</font>";
								}
								theTextNode.contentText = sTextToDraw;
								theLetterFormatXMLWriter.AddHTMLTextEditNode(theTextNode);
								theLetterFormatXMLWriter.AddPlaceObjectNode(theTextNode.id, "1", "Text", true);
							}
							else {
								Text2NodeInfo theTextNode = new Text2NodeInfo();
								Color theColor = Color.FromArgb(theShapeMgmt.CharacterFontColor);
								theTextNode.alpha = 255;
								theTextNode.contentText = sTextToDraw;
								theTextNode.fontID = sFontChar;
								theTextNode.id = sChar;
								theTextNode.textAlignment = enumTextAlignment.tjJustify;
								theTextNode.textColor = Color.FromArgb(255, theColor.B, theColor.G, theColor.R);
								theTextNode.left = 0;
								theTextNode.top = 0;
								theLetterFormatXMLWriter.AddText2Node(theTextNode);
								theLetterFormatXMLWriter.AddPlaceObjectNode(theTextNode.id, "1", "Text", true);
							}
							// These paths assume the PPTtoXML folder already exists in the
							// temporary folder; this method does not create it.
							string sTempXMLFileToCreate = m_sPFPTempFolder + "PPTtoXML\\" + sChar + ".xml";
							string sTempSWFFileToCreate = m_sPFPTempFolder + "PPTtoXML\\" + sChar + ".swf";
							//Save the file as XML for the letter format in the temp folder
							theLetterFormatXMLWriter.SaveDocument(sTempXMLFileToCreate);
							// XML To Flash Conversion is done for creating the sprite
							XMLToFlashConverter theConv = new XMLToFlashConverter();
							theConv.SetFileNames(sTempXMLFileToCreate, sTempSWFFileToCreate);
							theConv.StartConversion();
							// Insertion of sprites in to the original movie is to done here
							theFlashXMLWriter_in.AddExtSpriteNode(sChar, sTempSWFFileToCreate);

							//Paragraph and Line Information also need to be saved to structure,
							//So the set the structure variable and call the FUnction to give it to the Share paragraph manip File
							structBlockNodeInfo structTempInfo = new structBlockNodeInfo();
							int left = (int)theShapeMgmt.get_CoordinateCharacterLeft(iChar);
							theShapeMgmt.get_CharacterRotatedLeft(iChar);
							theShapeMgmt.get_CharacterRotatedTop(iChar);
							structTempInfo.m_iParagraphIndex = iPara;
							structTempInfo.m_iLineIndex = iLine;
							structTempInfo.m_iCharHeight = (int)theShapeMgmt.get_CharacterHeight(iChar);
							structTempInfo.m_iCharWidth = (int)theShapeMgmt.get_CharacterWidth(iChar);
							structTempInfo.m_sSpriteID = sChar;
							structTempInfo.SetBlockInfo(left.ToString(), iCharacterTop.ToString(), iChar.ToString(), sChar, "Text", "");
							paragraphManip.CreateBlockNode(structTempInfo);
						}
					}
					// The top moves down by the height of the first character after each line, so
					// all lines are assumed to have that height.
					iCharacterTop += (int)theShapeMgmt.get_CharacterHeight(1);
				}
			}
			paragraphManip.InitDocReading();
			for (int iPara = 1; (iPara <= iParasCount) && (!stopConversion); iPara++) {
				structBlockNodeInfo structTempInfo = new structBlockNodeInfo();
				string sParaSpriteId = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iPara + "sprt";
				paragraphManip.CurrentParagraphIndex = iPara;
				if (paragraphManip.GetBlockNodesCountInCurrentPara() >= 1) {
					int blockNodesCount = paragraphManip.GetBlockNodesCountInCurrentPara();

					int paraLeft = 0;
					int paraTop = 0;
					paragraphManip.GetParagraphPosition(ref paraLeft, ref paraTop);

					theFlashXMLWriter_in.AddSpriteNode(sParaSpriteId, "export_" + sParaSpriteId);
					for (int index = 1; (index <= blockNodesCount) && (!stopConversion); index++) {
						structTempInfo = paragraphManip.GetBlockNodeInfo(index);
						theFlashXMLWriter_in.AddPlaceObjectNode(structTempInfo.id, index.ToString(), "Sprite", false);
						int iLeft = int.Parse(structTempInfo.left) - paraLeft;
						int iTop = int.Parse(structTempInfo.top) - paraTop;
						theFlashXMLWriter_in.AddTranslateNode(iLeft, iTop, false);
					}
				}
			}
		}

	/// <summary>
	/// This is used by the XMlConv Exe to Create Text for the particular text in the prticular shape in the
	/// current slide.
	/// </summary>
	/// <param name="iIndex_in"></param>
	/// <param name="theShapeMgmt_in"></param>
	/// <param name="xmlWriter_in"></param>
	public void CreateCurrentShapeTextXMLForTheParaWithByLetterByWord(int iIndex_in, ref ATL_PPTAutomation.ShapeMgmtClass theShapeMgmt_in, 
		ref XmlTextWriter xmlWriter_in) {
			// The paragraph is built as a DOM node by CreateCurrentShapeTextXMLForThePara and
			// copied into the text writer.
			XMLDocWriter paraXMLWriter = new XMLDocWriter();
			paraXMLWriter.CreateRootNode(PPTtoXMLConstants.XMLNodeParagraph);
			CreateCurrentShapeTextXMLForThePara(iIndex_in, ref theShapeMgmt_in, ref paraXMLWriter);
			paraXMLWriter.xmlDocumentObject.DocumentElement.FirstChild.WriteTo(xmlWriter_in);
		}
	}
}
