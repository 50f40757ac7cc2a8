using System;
using System.Xml;
using System.Drawing;
using System.Runtime.InteropServices;

using ZendaVik.Utils.XML;
using ZendaVik.Utils.FlashConverter;

namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
	public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
	{
		/// <summary>
		/// Writes a "Paragraph" root element for the shape; paragraph children are only written
		/// when the shape has letter-by-letter or word-by-word animation, otherwise the file holds
		/// an empty root.
		/// </summary>
		public void SaveShapeTextDetailsInXMLFile(string sFilePath_in, int iIndex_in)
		{
			// Create XMLTextWriter:
			XmlTextWriter objXMLWriter = new XmlTextWriter( sFilePath_in, System.Text.Encoding.UTF8 );

			try
			{
				// Helper vars
				int iParaCount = 0;
		
				// create and start ShapeMgmt class	
				ATL_PPTAutomation.ShapeMgmtClass theShapeMgmt = new ATL_PPTAutomation.ShapeMgmtClass();
				theShapeMgmt.StartAutomation();

				// The slide must be set before the shape index, because the shape index is read within
				// the current slide.
				theShapeMgmt.CurrentSlide = (short)m_iCurrentSlide;

				// set to shape which contains text
				theShapeMgmt.CurrentShape = (short)iIndex_in;

				// Get the left,top,height and width of the shape 
				m_theTextInfo.iShapeLeft	= m_currentShapeRect.left;
				// Left and top come from the stored shape rectangle, while height and width come from
				// automation; the second variant reads all four from automation.
				m_theTextInfo.iShapeTop		= m_currentShapeRect.top; 
				m_theTextInfo.iShapeHeight	= (int) theShapeMgmt.Height;
				m_theTextInfo.iShapeWidth	= (int) theShapeMgmt.Width;

				// Begin writing document
				objXMLWriter.Formatting = Formatting.Indented;
				objXMLWriter.WriteStartDocument();
				objXMLWriter.WriteStartElement( "Paragraph" );
			
				iParaCount = theShapeMgmt.ParagraphsCount;
				// The paragraph count is stored on the instance even when no paragraph details are
				// written.
				m_iNumberOfTextParagraphs = iParaCount;

				CustomAnimDocReader objCustomAnimDocReader = new CustomAnimDocReader();
				objCustomAnimDocReader.LoadCustomAnimDoc( m_sCustomAnimationsXMLFilePath );
				objCustomAnimDocReader.SlideIndex = m_iCurrentSlide;

				bool bContainsLetterByLetter = objCustomAnimDocReader.DoesThisShapeContainsLetterByLetterOrWordByWordCustomAnimation(
					theShapeMgmt.ID );

				// Paragraph details are only written for shapes with letter-by-letter or word-by-word animation
				if( bContainsLetterByLetter )
				{
					// Loop through all paragraph elements that need to create XML			
					for( int iCurPara = 1; iCurPara <= iParaCount && ! stopConversion; iCurPara ++ )
					{	
						CreateCurrentShapeTextXMLForTheParaWithByLetterByWord( iCurPara, ref theShapeMgmt, ref objXMLWriter );
					}
				}

				// Write Closing Elements of Document in the file.
				objXMLWriter.WriteEndElement();
				objXMLWriter.WriteEndDocument();
			}
			finally
			{
				// Closing the writer flushes the file to disk and releases it, also when an
				// automation call or the animation document throws.
				objXMLWriter.Close();
			}
		}

		/// <summary>
		/// Same as the first variant, except that every paragraph is always written through the DOM
		/// writer and saved in one step at the end.
		/// </summary>
		public void SaveShapeTextDetailsInXMLFile2(string sFilePath_in, int iIndex_in)
		{
			//create xml writer
			XMLDocWriter objXMLWriter = new XMLDocWriter();

			// Helper vars
			int iParaCount = 0;
		
			// create and start ShapeMgmt class	
			ATL_PPTAutomation.ShapeMgmtClass theShapeMgmt = new ATL_PPTAutomation.ShapeMgmtClass();
			theShapeMgmt.StartAutomation();

			theShapeMgmt.CurrentSlide = (short)m_iCurrentSlide;

			// set to shape which contains text
			theShapeMgmt.CurrentShape = (short)iIndex_in;

			// Get the left,top,height and width of the shape 
			m_theTextInfo.iShapeLeft	= (int) theShapeMgmt.Left;
			m_theTextInfo.iShapeTop		= (int) theShapeMgmt.Top;
			m_theTextInfo.iShapeHeight	= (int) theShapeMgmt.Height;
			m_theTextInfo.iShapeWidth	= (int) theShapeMgmt.Width;

			// create xml root node
			objXMLWriter.CreateRootNode( "Paragraph" );
			
			iParaCount = theShapeMgmt.ParagraphsCount;
			m_iNumberOfTextParagraphs = iParaCount;

			// Loop through all paragraph elements that need to create XML			
			for( int iCurPara = 1; iCurPara <= iParaCount && ! stopConversion; iCurPara ++ )
			{	
				CreateCurrentShapeTextXMLForThePara( iCurPara, ref theShapeMgmt, ref objXMLWriter );
			}

			// save xml file
			objXMLWriter.SaveDocument( sFilePath_in );
		}


		/*
		 * This method add font node into the movie node
		 * 
		 * */
		private void AddFontIntoMovie( string fontID, ATL_PPTAutomation.ShapeMgmtClass theShapeMgmt, ref FlashXMLDocWriter theFlashXMLWriter_in, int groupIndex )
		{
			//Get the font properties				
			string strFontName = "";
			int iFontSize = 10;
			bool bIsFontBold = false;
			bool bIsFontItalic = false;
						
			FontInfo fontInfo = new FontInfo();

			strFontName = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine( groupIndex );

			//Use the Unicode variant of Arial in the SWF
			if(strFontName=="Arial")
			{
				strFontName="Arial Unicode MS";
			}
			
			iFontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine( groupIndex );

			int iBold = theShapeMgmt.get_GroupFontBoldStatusHavingSameFormatInTheLine( groupIndex );			
			// Bold and italic are treated as on only when the status is -1; any other value, mixed
			// values included, is read as off.
			if( -1 == iBold )
			{
				bIsFontBold = true;
			}
			
			int iItalic = theShapeMgmt.get_GroupFontItalicStatusHavingSameFormatInTheLine( groupIndex );
			if( -1 == iItalic )
			{
				bIsFontItalic = true;
			}
			
			int iUnderline = theShapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine( groupIndex );
						
			//Now set the font name, font size, the flags for bold, italic
			fontInfo.SetFontInfo( strFontName, iFontSize, bIsFontBold, bIsFontItalic, true, true, 0 );

			//Create the font node in the flash XML 
			theFlashXMLWriter_in.AddFontNode( fontInfo, fontID );
		}

		private void AddFontIntoMovieForLetterByLetterAndWordByWord( string fontID, string fontName, int iBold, int iItalic, int 
			iUnderline, int fontSize, ref FlashXMLDocWriter theFlashXMLWriter_in )
		{
			bool bIsFontBold = false;
			bool bIsFontItalic = false;
						
			if( -1 == iBold )
				bIsFontBold = true;
			
			if( -1 == iItalic )
				bIsFontItalic = true;
			
			FontInfo fontInfo = new FontInfo();

			fontInfo.SetFontInfo( fontName, fontSize, bIsFontBold, bIsFontItalic, true, true, 0 );
			theFlashXMLWriter_in.AddFontNode( fontInfo, fontID );
		}

		/*
		 * This method add font node into the movie node after checking the existing
		 * font list
		 * 
		 * */
		private void CheckAndAddFontIntoMovie( ref string fontID, ATL_PPTAutomation.ShapeMgmtClass theShapeMgmt, ref FlashXMLDocWriter theFlashXMLWriter_in, int groupIndex )
		{
			//Get the font properties				
			string strFontName = "";
			int iFontSize = 10;
			bool bIsFontBold = false;
			bool bIsFontItalic = false;
						
			FontInfo fontInfo = new FontInfo();

			strFontName = theShapeMgmt.get_GroupFontNameHavingSameFormatInTheLine( groupIndex );
			iFontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine( groupIndex );

			int iBold = theShapeMgmt.get_GroupFontBoldStatusHavingSameFormatInTheLine( groupIndex );			
			if( -1 == iBold )
				bIsFontBold = true;
			
			int iItalic = theShapeMgmt.get_GroupFontItalicStatusHavingSameFormatInTheLine( groupIndex );
			if( -1 == iItalic )
				bIsFontItalic = true;
			
			int iUnderline = theShapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine( groupIndex );

			//Now set the font name, font size, the flags for bold, italic
			fontInfo.SetFontInfo( strFontName, iFontSize, bIsFontBold, bIsFontItalic, true, true, 0 );

			string alreadyAddedFontID = "";

			// A font counts as a match when name, bold, italic and size agree; underline plays no
			// part, and the ID passed in is replaced by the ID of the font already stored.
			if( GetFontIDIsThisFontAlreadyAdded( fontInfo, ref alreadyAddedFontID ) ) //If the font is already added then we just return old font ID
			{
				fontID = alreadyAddedFontID;
				return;
			}
			else //We need to add font info in both flash xml and font list
			{
				theFlashXMLWriter_in.AddFontNode( fontInfo, fontID );
				// The list is keyed by font ID, so reusing an ID that is already present would
				// make Add throw.
				m_fontInfoList.Add( fontID, fontInfo );
			}
		}

		private bool GetFontIDIsThisFontAlreadyAdded( FontInfo fontInfo, ref string alreadyAddedFontID )
		{
			bool bIsFontAlreadyAdded = false;
			FontInfo curFontInfo = null;
			
			// Stopping the conversion ends the search early and reports no match.
			for( int iCurFontIndex = 0; iCurFontIndex < m_fontInfoList.Count && ! stopConversion; iCurFontIndex ++ )
			{	
				curFontInfo = (FontInfo)m_fontInfoList.GetByIndex( iCurFontIndex );

				//Check if current font attibutes and added font Attibute are same
				if( (curFontInfo.Name == fontInfo.Name) && (curFontInfo.Bold == fontInfo.Bold) && 
					(curFontInfo.Italic == fontInfo.Italic) && (curFontInfo.Size == fontInfo.Size) )
				{
					//In this case we will change the fontID of the font
					alreadyAddedFontID = (string)m_fontInfoList.GetKey(iCurFontIndex);
					bIsFontAlreadyAdded = true;
					break;
				}
			}

			return bIsFontAlreadyAdded;
		}

		private void AddSpriteForParagraphsInThisShape( ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in, ref ShapeParagraphsManip paragraphManip )
		{
			ATL_PPTAutomation.IShapeMgmt2 theShapeMgmt = (ATL_PPTAutomation.IShapeMgmt2)new ATL_PPTAutomation.ShapeMgmtClass();
			theShapeMgmt.StartAutomation();
			
			theShapeMgmt.CurrentSlide = (short)m_iCurrentSlide;

			// set to shape which contains text
			theShapeMgmt.CurrentShape = (short)theShapeInfo.shapeIndex;
			int iParaCount = theShapeMgmt.ParagraphsCount;			

			//For Each Paragraph 
			for( int iCurParaIndex = 1; iCurParaIndex <= iParaCount && ! stopConversion; iCurParaIndex ++ )
			{
				int paraWidth = (int) theShapeMgmt.get_ParagraphWidth( iCurParaIndex );
				int paraHeight = (int) theShapeMgmt.get_ParagraphHeight( iCurParaIndex );

                float paraRotatedLeft = 0;
                float paraRotatedTop = 0;

                float LeftTopX = 0;
                float LeftTopY = 0;
                float RightTopX = 0;
                float RightTopY = 0; 
                float RightBottomX = 0; 
                float RightBottomY = 0; 
                float LeftBottomX = 0;
                float LeftBottomY = 0;
                
                // Orientation 1 stores only the rotated left/top corner; any other orientation
                // stores all four rotated corners of the paragraph bounds.
                if( theShapeMgmt.TextFrameOrientation == 1 )
                { 
                paraRotatedLeft = theShapeMgmt.get_ParagraphRotatedLeft( iCurParaIndex );
                paraRotatedTop = theShapeMgmt.get_ParagraphRotatedTop( iCurParaIndex );
				paragraphManip.CreateParagraphNode( iCurParaIndex, paraWidth, paraHeight, System.Convert.ToInt32( paraRotatedLeft ), System.Convert.ToInt32( paraRotatedTop ) );
                }
				else
				{
                theShapeMgmt.GetParagraphRotatedBounds( iCurParaIndex, out LeftTopX, out LeftTopY, out RightTopX, out RightTopY, out RightBottomX, out RightBottomY, out LeftBottomX, out LeftBottomY);
                paragraphManip.CreateParagraphNode( iCurParaIndex, paraWidth, paraHeight, System.Convert.ToInt32( LeftTopX ), System.Convert.ToInt32( LeftTopY ), System.Convert.ToInt32( RightTopX ), System.Convert.ToInt32( RightTopY ), System.Convert.ToInt32( RightBottomX ), System.Convert.ToInt32( RightBottomY ), System.Convert.ToInt32(LeftBottomX), System.Convert.ToInt32( LeftBottomY));
				}

				//Now get the lines info

				//One line can contain several text blocks with different formatting. 
				//So first get the number of lines in this paragraph
				//For each line get the no of blocks having same formatting
				//for each block get the following
				//a text string, font type , font color, style(like bold,italic), 
				//underline, hyperlink

				//Now get the number of lines in this paragraph

				int iLinesCount = theShapeMgmt.get_LinesCountInTheParagraph( iCurParaIndex );
				
				for( int iCurLineIndex = 1; iCurLineIndex <= iLinesCount && ! stopConversion; iCurLineIndex ++ )
				{
					int iCountOfGroupsHavingSameFormatInTheLine = theShapeMgmt.get_CountOfGroupsHavingSameFormatsInTheLine( iCurParaIndex, iCurLineIndex );

					//for each block create basic info about font, styles, text
					for( int iCurGroupIndex = 1; iCurGroupIndex <= iCountOfGroupsHavingSameFormatInTheLine && ! stopConversion; iCurGroupIndex ++ )
					{
						CallElementProcessingEvent("Processing text information for line " + iCurLineIndex + " of shape " + theShapeInfo.shapeID);

						// Every formatting group gets its own small movie, with a fixed 100 by 100
						// frame, compiled on its own to a SWF.
						FlashXMLDocWriter objFlashBlockCreator = new FlashXMLDocWriter();
						
						MovieAttributes movieAttrib = new MovieAttributes();
						int iHyperlinkPagenum = -1; 

						movieAttrib.SetAttributes( 0, 0, 100, 
							100, float.Parse(m_sMovieFrameRate), byte.Parse(m_sMovieVersion), bool.Parse(m_sMovieCompressed), int.Parse(m_sJpegCompression) );
						objFlashBlockCreator.CreateMovieHeaderNode( movieAttrib );

						string sGroupStringHavingSameFormatInTheLine = "";
						sGroupStringHavingSameFormatInTheLine = theShapeMgmt.get_GroupStringHavingSameFormatInTheLine( iCurGroupIndex );
						string sGroupHyperLinkHavingSameFormatInTheLine = theShapeMgmt.get_GroupHyperLinkHavingSameFormatInTheLine( iCurGroupIndex );
						iHyperlinkPagenum = GetSldIndexFromHyperlinkSubAddress( sGroupHyperLinkHavingSameFormatInTheLine, m_iCurrentSlide, m_iSlidesCount );
						int iUnderline = theShapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine( iCurGroupIndex );
						int iFontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine( iCurGroupIndex );
						int iIsThisGroupABullet =  theShapeMgmt.get_IsTheGroupStringHavingSameFormatInTheLineBulleted( iCurGroupIndex );
						int heightLine = (int) theShapeMgmt.get_GroupHeightHavingSameFormat( iCurGroupIndex );
						int iTextLeft = (int) theShapeMgmt.get_GroupCoOrdinateLeftHavingSameFormatInTheLine( iCurGroupIndex );
						int widthLine = (int) theShapeMgmt.get_GroupWidthHavingSameFormat( iCurGroupIndex );
						int iStringLen = 0;

						if( null != sGroupStringHavingSameFormatInTheLine )
							iStringLen = sGroupStringHavingSameFormatInTheLine.Length;
						
						if ( iStringLen > 0 )
						{
							string tempString = "";
							tempString = sGroupStringHavingSameFormatInTheLine.Substring( iStringLen-1, 1 );
							
							// A trailing vertical tab (char 11) or tab (char 9) is dropped first;
							// only one character is removed at each end, and Trim below removes
							// the rest of the whitespace.
							if ( ( tempString.IndexOf( (char)11  ) ) >= 0 ||
								( tempString.IndexOf( (char)9  ) ) >= 0 )
							{
								if (iStringLen == 1 )
									sGroupStringHavingSameFormatInTheLine = "";
								else
									sGroupStringHavingSameFormatInTheLine = sGroupStringHavingSameFormatInTheLine.Substring( 0, iStringLen-1 );
							}

							// The length is read again because the trailing strip may have
							// shortened or emptied the string; without it the leading check could
							// index past the end.
							iStringLen = sGroupStringHavingSameFormatInTheLine.Length;
							if ( iStringLen > 0 )
							{
								tempString = "";
								tempString = sGroupStringHavingSameFormatInTheLine.Substring( 0, 1 );
							
								if ( ( tempString.IndexOf( (char)11  ) ) >= 0 ||
									( tempString.IndexOf( (char)9  ) ) >= 0 )
								{
									if (iStringLen == 1 )
										sGroupStringHavingSameFormatInTheLine = "";
									else
										sGroupStringHavingSameFormatInTheLine = sGroupStringHavingSameFormatInTheLine.Substring( 1, iStringLen-1 );
								}
							}
						}

                        if( null != sGroupStringHavingSameFormatInTheLine )
                            sGroupStringHavingSameFormatInTheLine = sGroupStringHavingSameFormatInTheLine.Trim();
                        
						// Groups that are empty after stripping get no font, no movie and no block
						// node, so block indices in a paragraph can skip group numbers.
						if ( null != sGroupStringHavingSameFormatInTheLine && 
							 sGroupStringHavingSameFormatInTheLine != "" )  
						{
							// The font ID is unique per slide, shape, paragraph, line and group,
							// so each block movie carries its own font node rather than sharing
							// one.
							string fontID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iCurParaIndex.ToString() +
								"line" + iCurLineIndex.ToString() + "font" + iCurGroupIndex;
							
							//Add the font into the movie
							AddFontIntoMovie( fontID, (ATL_PPTAutomation.ShapeMgmtClass)theShapeMgmt, ref objFlashBlockCreator, iCurGroupIndex );

							//Declare a text2 node
							// Add structure block node
							string id = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iCurParaIndex.ToString() +
								"line" + iCurLineIndex.ToString() + "group" + iCurGroupIndex;

							Text2NodeInfo blockText2Node = new Text2NodeInfo();
							bool bIsHyperlink = false;
							bIsHyperlink = (null != sGroupHyperLinkHavingSameFormatInTheLine && ("" != sGroupHyperLinkHavingSameFormatInTheLine));
								
							//Set its properties
							blockText2Node.alpha = 255;
							blockText2Node.contentText = sGroupStringHavingSameFormatInTheLine;
							blockText2Node.fontID = fontID;
							blockText2Node.id = id;
							blockText2Node.textAlignment = enumTextAlignment.LEFT;
							
							//Color conversion to hex color
							Color objColor = Color.FromArgb(theShapeMgmt.get_GroupFontColorHavingSameFormatInTheLine( iCurGroupIndex ));

							if( bIsHyperlink )
								objColor = Color.FromArgb( 153, 153, 0 );

							// The font colour is read as BGR, so its bytes are swapped into an
							// opaque ARGB colour here; the constant 153,153,0 used for hyperlinks
							// comes out as 0,153,153 after the swap.
							blockText2Node.textColor = Color.FromArgb( 255, objColor.B, objColor.G, objColor.R );

							blockText2Node.left = 0;
							blockText2Node.top = 0;

							//Add text to overlay movie
							objFlashBlockCreator.AddText2Node( blockText2Node );

							//Check if underline is true show then add the underline in flash
							if( iUnderline != 0 || bIsHyperlink ) // then place underline in SWF
							{								
								//create fill colors for the rectangle
								FillStyleNodeInfo objFillStyle = new FillStyleNodeInfo();

								//create shape info
								ShapeNodeInfo objShapeNodeInfo = new ShapeNodeInfo();
								objShapeNodeInfo.id = "idUnderline";
								// The underline is one unit high and one unit wider than the
								// group; it is drawn at the sprite origin and moved down by the
								// group height through the translate node below.
								objShapeNodeInfo.rectangle = new Rectangle( 0, 0, widthLine + 1, 1 );
                                //---Set Color of underline same as text--//
                                 Color fillColor = Color.FromArgb( objColor.B, objColor.G, objColor.R );
								
								objFillStyle.SetColorFillInfo( fillColor, false );

								objShapeNodeInfo.fillInfo = objFillStyle;
								objFlashBlockCreator.AddRectangleShapeNode( objShapeNodeInfo );

								string strIDHyperlinkRect = "shpBlankID"; //Not Contents
								
								//Add a blank rectangle if link present just to create hyperlink area
								if( bIsHyperlink )
								{
									FillStyleNodeInfo objFillStyle2 = new FillStyleNodeInfo();

									//create shape info
									ShapeNodeInfo objShapeNodeInfo2 = new ShapeNodeInfo();
									// A fully transparent fill that covers the whole group area,
									// so clicks register anywhere on the text and not just on its
									// glyphs.
									Color fillColor2 = Color.FromArgb( 0, 255, 255, 255 );
									
									objShapeNodeInfo2.id = strIDHyperlinkRect;
									objShapeNodeInfo2.rectangle = new Rectangle( 0, 0, widthLine, heightLine );
									objFillStyle2.SetColorFillInfo( fillColor2, true );

									objShapeNodeInfo2.fillInfo = objFillStyle2;
									objFlashBlockCreator.AddRectangleShapeNode( objShapeNodeInfo2 );
								}

								//Create a sprite holding the text and its underline
								string spriteID = "sprtTxtWithUnderlineID" ;
								objFlashBlockCreator.AddSpriteNode( spriteID );

								//Place the shapes inside sprite
								if( bIsHyperlink )
									objFlashBlockCreator.AddPlaceObjectNode( strIDHyperlinkRect, "0", "Shape", false ); //Blank For HyperLink
								// Depths 0, 1 and 2 stack the click area under the text and the
								// underline above it; the hit area only exists for hyperlinks.
								objFlashBlockCreator.AddPlaceObjectNode( blockText2Node.id, "1", "Text", false ); //Text
								objFlashBlockCreator.AddPlaceObjectNode( objShapeNodeInfo.id, "2", "Shape", false ); //Rectangle - Underline

								//Adjust underline under word.
								objFlashBlockCreator.AddTranslateNode( 0, heightLine, false );

								//Add Sprite in SWF
								objFlashBlockCreator.AddPlaceObjectNode( spriteID , "1", "Sprite", true );

								//Handle click
								if( bIsHyperlink )
								{
									//Goto Slide If Slide
									if( iHyperlinkPagenum == -1 )
										objFlashBlockCreator.AddSpriteScriptNode( "onClipEvent(release){ getURL(\"" + 
											EscapeActionScriptStringLiteral( sGroupHyperLinkHavingSameFormatInTheLine ) + "\",\"_blank\"); }", true );
									else
										objFlashBlockCreator.AddSpriteScriptNode( "onClipEvent(release){_global.PFPPres.gotoAndStop(" + 
											(iHyperlinkPagenum + 1) + "); }", false );
								}
							}
							else //Otherwise place normal text in SWF
							{
							   objFlashBlockCreator.AddPlaceObjectNode( blockText2Node.id, "1", "Text", true );
							}
							// Each block writes its own XML and SWF under the temp folder, named
							// by the block id; a repeated id overwrites the earlier files.
							string strMovieFileSavePath = m_sPFPTempFolder + "PPTtoXML\\" + id + ".xml" ;
							string strMovieFileSprite = m_sPFPTempFolder + "PPTtoXML\\" + id + ".swf" ;
							objFlashBlockCreator.SaveDocument( strMovieFileSavePath );
						
							//Convert the XML to swf
							XMLToFlashConverter objXMLToFlashConverter = new XMLToFlashConverter();
							objXMLToFlashConverter.SetFileNames  (strMovieFileSavePath, strMovieFileSprite);
							// The SWF must exist before the outer movie refers to it as an
							// external sprite in the next step.
							objXMLToFlashConverter.StartConversion();
							
							//Add this movie as sprite
							theFlashXMLWriter_in.AddExtSpriteNode( id, strMovieFileSprite );

							//Set the definition for block info for this text
							structBlockNodeInfo blockInfo = new structBlockNodeInfo();

							// The absolute group position is stored, and later reduced to an
							// offset from the paragraph's position when blocks are placed in the
							// paragraph sprite.
							int iCoOrdLeft =  (int)theShapeMgmt.get_GroupCoOrdinateLeftHavingSameFormatInTheLine( iCurGroupIndex );
							int iCoOrdTop =   (int)theShapeMgmt.get_GroupCoOrdinateTopHavingSameFormatInTheLine( iCurGroupIndex );

							blockInfo.SetBlockInfo( iCoOrdLeft.ToString(), iCoOrdTop.ToString(),
								iCurGroupIndex.ToString(),
								id, 
								//id.sld1shp2para1line1word1wordspart1 -> Has Sprite which contains text, underline, background.
								"Text", 
								"" );
							paragraphManip.CreateBlockNode( blockInfo );
						}
					} //End Group Processing
				} //End Line Processing
			} //End Para Processing	

            	
				// Second pass: a paragraph sprite is only built after all its block nodes are
				// recorded, since block offsets depend on the stored paragraph position.
				paragraphManip.InitDocReading();
			for( int iCurPara = 1; iCurPara <= iParaCount && ! stopConversion; iCurPara ++ )
			{
				structBlockNodeInfo blockNodeInfo = new structBlockNodeInfo();

				string sParaSpriteID = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" + iCurPara + "sprt";

				paragraphManip.CurrentParagraphIndex = iCurPara;

				// Paragraphs whose groups were all empty get no sprite at all.
				if(paragraphManip.GetBlockNodesCountInCurrentPara() >= 1 )
				{
					//current paragraph count of block nodes
					int blockNodesCount = paragraphManip.GetBlockNodesCountInCurrentPara();
					int iParaLeft = 0;
					int iParaTop = 0;

					paragraphManip.GetParagraphPosition( ref iParaLeft, ref iParaTop );
					
					//create the sprite and add into the movie
					theFlashXMLWriter_in.AddSpriteNode( sParaSpriteID, "export_" + sParaSpriteID );
				
					//place the block nodes in this sprite with correct translations
					for( int iCurBlock = 1; iCurBlock <= blockNodesCount && ! stopConversion; iCurBlock ++ )
					{

						//Get the block node struct
						blockNodeInfo = paragraphManip.GetBlockNodeInfo( iCurBlock );

						theFlashXMLWriter_in.AddPlaceObjectNode( blockNodeInfo.id, iCurBlock.ToString() , "Sprite", false );

						// Offset example: a block at left 150 in a paragraph at left 120 is
						// translated by 30 inside the paragraph sprite.
						int iChangeInTextLeft = int.Parse(blockNodeInfo.left) - iParaLeft;
						int iChangeInTextTop = int.Parse(blockNodeInfo.top) - iParaTop;

						//add translations
						theFlashXMLWriter_in.AddTranslateNode( iChangeInTextLeft, iChangeInTextTop, false );
					}
				}
			}
		}
		
		private void AddSpriteForBullet( ShapeInfo theShapeInfo, ref FlashXMLDocWriter theFlashXMLWriter_in, ref ShapeParagraphsManip paragraphManip, int iParaIndex_in, ref structBlockNodeInfo blockNodeInfo )
		{			
			ATL_PPTAutomation.ShapeMgmtClass theShapeMgmt = new ATL_PPTAutomation.ShapeMgmtClass();
			theShapeMgmt.StartAutomation();

			theShapeMgmt.CurrentSlide = (short)m_iCurrentSlide;

			// set to shape which contains text
			theShapeMgmt.CurrentShape = (short)theShapeInfo.shapeIndex; 

			// Currently we are considering bullets of only one line
			int iLinesCount = 1;
			
			int iCountOfGroupsHavingSameFormatInTheLine = theShapeMgmt.get_CountOfGroupsHavingSameFormatsInTheLine( iParaIndex_in, iLinesCount );
			int iCurGroupIndex = 1; 

				CallElementProcessingEvent("Processing text information for line " + iLinesCount + " of shape " + theShapeInfo.shapeID);

				FlashXMLDocWriter objFlashBlockCreator = new FlashXMLDocWriter();
					
				MovieAttributes movieAttrib = new MovieAttributes();
				
				movieAttrib.SetAttributes( 0, 0, 100, 
					100, float.Parse(m_sMovieFrameRate), byte.Parse(m_sMovieVersion), bool.Parse(m_sMovieCompressed), int.Parse(m_sJpegCompression) );
				objFlashBlockCreator.CreateMovieHeaderNode( movieAttrib );

				string sGroupStringHavingSameFormatInTheLine = "";
				sGroupStringHavingSameFormatInTheLine = theShapeMgmt.get_GroupStringHavingSameFormatInTheLine( iCurGroupIndex );
				string sGroupHyperLinkHavingSameFormatInTheLine = theShapeMgmt.get_GroupHyperLinkHavingSameFormatInTheLine( iCurGroupIndex );
				int iUnderline = theShapeMgmt.get_GroupFontUnderlineStatusHavingSameFormatInTheLine( iCurGroupIndex );
				int iFontSize = (int)theShapeMgmt.get_GroupFontSizeHavingSameFormatInTheLine( iCurGroupIndex );
				int iIsThisGroupABullet =  theShapeMgmt.get_IsTheGroupStringHavingSameFormatInTheLineBulleted( iCurGroupIndex );

				// This method does not check for null before reading Length, so the group string
				// is expected to be non-null here.
				int iStringLen = sGroupStringHavingSameFormatInTheLine.Length;
						
				if ( iStringLen>0 )
				{
					String tempString = "";
					tempString = sGroupStringHavingSameFormatInTheLine.Substring( iStringLen-1,1 );
							
					if ( ( tempString.IndexOf( (char)11  ) ) >= 0 ||
						( tempString.IndexOf( (char)9  ) ) >= 0 )
					{
						if (iStringLen == 1 )
							sGroupStringHavingSameFormatInTheLine = "";
						else
							sGroupStringHavingSameFormatInTheLine = sGroupStringHavingSameFormatInTheLine.Substring( 0, iStringLen-1 );
					}

					iStringLen = sGroupStringHavingSameFormatInTheLine.Length;
					if ( iStringLen>0 )
					{
						tempString = "";
						tempString = sGroupStringHavingSameFormatInTheLine.Substring( 0,1 );
							
						if ( ( tempString.IndexOf( (char)11  ) ) >= 0 ||
							( tempString.IndexOf( (char)9  ) ) >= 0 )
						{
							if (iStringLen == 1 )
								sGroupStringHavingSameFormatInTheLine = "";
							else
								sGroupStringHavingSameFormatInTheLine = sGroupStringHavingSameFormatInTheLine.Substring( 1, iStringLen-1 );
						}
					}
				}

				sGroupStringHavingSameFormatInTheLine = sGroupStringHavingSameFormatInTheLine.Trim();
				
				// An empty bullet text returns early and leaves blockNodeInfo as the caller passed
				// it.
				if ( sGroupStringHavingSameFormatInTheLine == null || 
					sGroupStringHavingSameFormatInTheLine == "" )  
					return;

				string fontID = "sld" + m_iCurrentSlide + "shp" + 
					theShapeInfo.shapeID + "para" + iParaIndex_in + "line1font0" ;
							
				//Add the font into the movie
				AddFontIntoMovie( fontID, theShapeMgmt, ref objFlashBlockCreator, iCurGroupIndex );

				string id = "sld" + m_iCurrentSlide + "shp" + theShapeInfo.shapeID + "para" +
					iParaIndex_in + "line1word0char0"; 
				
				//check if underline or any hyperlink is present on the text then create text edit node instead of text2 node
				if( iUnderline != 0 || (( null != sGroupHyperLinkHavingSameFormatInTheLine ) && 
					( "" != sGroupHyperLinkHavingSameFormatInTheLine )) )
				{							
					//Create a text edit node instead of text2 node
					TextEditNodeInfo blockTextEdit = new TextEditNodeInfo();

					//Color conversion to hex color
					Color objColor = Color.FromArgb(theShapeMgmt.get_GroupFontColorHavingSameFormatInTheLine( iCurGroupIndex ));
					blockTextEdit.color = Color.FromArgb( 255, objColor.B, objColor.G, objColor.R ); 

					// text edit has no alpha property
                
					blockTextEdit.fontID = fontID;
					blockTextEdit.id = id;

					Rectangle rect = new Rectangle( 0, 0, 200, 100 );

					blockTextEdit.rectangle = rect;
					blockTextEdit.readOnly = true;
					blockTextEdit.noSelect = true;
					blockTextEdit.autoSize = true;

					// add the content text
					blockTextEdit.isContentHTML = true;
					// The text is escaped before it is wrapped in HTML tags, so markup characters
					// in slide text display as literal text.
					sGroupStringHavingSameFormatInTheLine = "<u>" + System.Security.SecurityElement.Escape( sGroupStringHavingSameFormatInTheLine ) + "</u>";
					
					// The font size is set in HTML because the HTML text field does not take its
					// size from the font node.
					if ( sGroupHyperLinkHavingSameFormatInTheLine != "" && sGroupHyperLinkHavingSameFormatInTheLine != null )
						sGroupStringHavingSameFormatInTheLine = "<font color='#009999' size='" + iFontSize + "' ><a href='" + System.Security.SecurityElement.Escape( sGroupHyperLinkHavingSameFormatInTheLine ) + "' target=\"_blank\">" + sGroupStringHavingSameFormatInTheLine + "</a></font>";
					else
						sGroupStringHavingSameFormatInTheLine = "<font size= '" + iFontSize + "' >" + sGroupStringHavingSameFormatInTheLine + "</font>";

					blockTextEdit.contentText = sGroupStringHavingSameFormatInTheLine;

					objFlashBlockCreator.AddHTMLTextEditNode( blockTextEdit );
					objFlashBlockCreator.AddPlaceObjectNode( blockTextEdit.id, "1", "Text", true );

				}
				else
				{
				
					//Declare a text2 node
					// Add structure block node
					Text2NodeInfo blockText2Node = new Text2NodeInfo();
			
					//Set its properties
					blockText2Node.alpha = 255;
					blockText2Node.contentText = sGroupStringHavingSameFormatInTheLine;
					blockText2Node.fontID = fontID;
					blockText2Node.id = id;
					blockText2Node.textAlignment = enumTextAlignment.LEFT;
							
					//Color conversion to hex color		
					Color objColor = Color.FromArgb(theShapeMgmt.get_GroupFontColorHavingSameFormatInTheLine( iCurGroupIndex ) );
          
					blockText2Node.textColor = Color.FromArgb( 255, objColor.B, objColor.G, objColor.R );

					blockText2Node.left = 0;
					blockText2Node.top = 0;

					//Add text to overlay movie
					objFlashBlockCreator.AddText2Node( blockText2Node );
					objFlashBlockCreator.AddPlaceObjectNode( blockText2Node.id, "1", "Text", true );
				}
				string strMovieFileSavePath = m_sPFPTempFolder + "PPTtoXML\\" + id + ".xml" ;
				string strMovieFileSprite = m_sPFPTempFolder + "PPTtoXML\\" + id + ".swf" ;
                
				objFlashBlockCreator.SaveDocument( strMovieFileSavePath );
						
				//Convert the XML to swf
				XMLToFlashConverter objXMLToFlashConverter = new XMLToFlashConverter();
				objXMLToFlashConverter.SetFileNames  (strMovieFileSavePath, strMovieFileSprite);
				objXMLToFlashConverter.StartConversion();

				//Add this movie as sprite
				theFlashXMLWriter_in.AddExtSpriteNode( id, strMovieFileSprite );

				//Set the definition for block info for this text
				string spriteName = "sld" + m_iCurrentSlide + "shp" + 
					theShapeInfo.shapeID + "para" + iParaIndex_in + "sprt";
				
				blockNodeInfo.left = ((int) theShapeMgmt.get_GroupCoOrdinateLeftHavingSameFormatInTheLine( iCurGroupIndex )).ToString();
				blockNodeInfo.top = ((int) theShapeMgmt.get_GroupCoOrdinateTopHavingSameFormatInTheLine( iCurGroupIndex )).ToString();
				blockNodeInfo.m_iParagraphIndex = iParaIndex_in;
				blockNodeInfo.m_iLineIndex = 1;
				blockNodeInfo.m_iWordIndex = 1;
				// The bullet height is the height of the whole paragraph, not of its first line.
				blockNodeInfo.m_iCharHeight = (int) theShapeMgmt.get_ParagraphHeight(iParaIndex_in);

				theShapeMgmt.CurrentParagraph = (short) iParaIndex_in;
				theShapeMgmt.CurrentLine = (short) iLinesCount;
				theShapeMgmt.CurrentWord = 1;

				// The bullet width runs from the bullet's left edge to the first character of the
				// first word of line 1, which is why the current paragraph, line and word are set
				// first.
				blockNodeInfo.m_iCharWidth = (int)theShapeMgmt.get_CharacterLeftOnParaLineWord(1) - theShapeMgmt.BulletLeft;
				blockNodeInfo.m_iWordWidth = blockNodeInfo.m_iCharWidth;
				blockNodeInfo.m_iLastWord = 0;

				blockNodeInfo.m_sSpriteID = id;
		}

		/// <summary>
		/// Escapes a string for a double- or single-quoted ActionScript literal; other control
		/// characters below 0x20 become \xNN, for example char 7 becomes \x07.
		/// </summary>
		private static string EscapeActionScriptStringLiteral( string sValue_in )
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder( sValue_in.Length );
			foreach( char c in sValue_in )
			{
				switch( c )
				{
					case '\\': sb.Append( "\\\\" ); break;
					case '"': sb.Append( "\\\"" ); break;
					case '\'': sb.Append( "\\'" ); break;
					case '\n': sb.Append( "\\n" ); break;
					case '\r': sb.Append( "\\r" ); break;
					case '\t': sb.Append( "\\t" ); break;
					default:
						// Characters at or above 0x20, non-ASCII included, are passed through
						// unchanged.
						if( c < (char)0x20 )
							sb.Append( "\\x" + ((int)c).ToString( "X2" ) );
						else
							sb.Append( c );
						break;
				}
			}
			return sb.ToString();
		}		
	}
}
