/*
 * Converts one slide of an open PowerPoint presentation into per-shape image files, SWF movies and
 * the records that `CreateFlashXMLFile` receives. `ConvertSlideIntoFlashXML` selects the slide on
 * the automation objects and saves a background JPG, then walks the shapes in order and fills one
 * `ShapeInfo` per shape into `m_shapeInfoList`. Versions below 12 take image coordinates and GIF
 * sources from the published HTML; version 12 and above use `thePPTXShapeObject` and the
 * intermediate XML instead. GIF pictures, linked media, video and embedded Flash are routed to SWF
 * helpers, and an embedded movie is recovered by copying the shape to the clipboard and scanning
 * its native data for an SWF header. The last two methods reorder custom-animation sequence
 * indexes, putting entrance effects ahead of a carried-over moving effect and emphasis effects.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ZendaVik.Utils.FlashConverter;
using System.IO;
using ATL_PPTAutomation;
using System.Xml.XPath;
using ZendaVik.Utils.ErrorTracker;
using ZendaVik.PowerFlashPoint.PFPSoundInfoManip;
using ZendaVik.PowerFlashPoint.PFPGeneralFunctions;
using ZendaVik.Utils.SWFScoutSupporter;
using ZendaVik.Utils.XML;
using ZendaVik.PowerFlashPoint.PFPSoundInfoManip2007;
using System.Runtime.InteropServices;
using ZendaVik.Utils.ClipboardManager;
using Microsoft.Office.Interop.PowerPoint;

namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        #region Methods
        /// <summary>
        /// Iterates through every shape and retrieves its information
        /// </summary>
        /// <param name="iSlideIndex_in">Slide index to be processed</param>
        public int ConvertSlideIntoFlashXML(int iSlideIndex_in, string sSlideXMLFileName_in, int slideNumber, string sPFPIntermediateXmlPath_in)
        {
            // Per-slide entry point: returns 1 whenever it completes, and every shape's data is
            // gathered in the shared fields before `CreateFlashXMLFile` runs at the end.
            m_errorTracker.TrackError("PPTtoXMLConverter.cs", "ConvertSlideIntoFlashXML()", "Begin");
            string sShapeFileName = "";
            string sShapeCoOrdinatesRead = "";
            string sTempShapeCoOrdinates = "";

            int iShapesCount = 0;
            int iLoopCounter = 0;

            #region Open presentation and slide

            SlideMgmtClass theSlideObject = new SlideMgmtClass();
            ShapeMgmt2 theShapeObject;
            string shapeIDsArray = "";
            theShapeObject = new ShapeMgmtClass();
            // Clears any stop request left from an earlier slide, so the shape loop below starts;
            // if the flag is set again mid-loop, the remaining shapes are skipped.
            stopConversion = false;
            theSlideObject.StartAutomation();
            theSlideObject.CurrentSlide = (short)iSlideIndex_in;
            // From version 12 onward a second automation object, `thePPTXShapeObject`, serves
            // image-based measurements, so it must point at the same slide as the other two.
            if (m_iPowerPointVersion >= 12)
            {
                this.thePPTXShapeObject.CurrentSlide = (short)iSlideIndex_in;
            }

            m_iSlidesCount = theSlideObject.TotalSlidesCount;
            m_iCurrentSlide = iSlideIndex_in;
            m_iCurrentSlideNumber = slideNumber;

            #region checking auto advnce slide and transition
            // The transition is read through a lookup file in the target's SupportFiles folder;
            // any non-empty name counts as a transition.
            theSlideObject.SlideTransEffectNameFilePath = pfpTargetFolder + "SupportFiles\\transitionidtoeffectnames.txt";
            if (theSlideObject.SlideTransitionName != null && theSlideObject.SlideTransitionName != "")
            {
                m_bTransitionApplied = true;
            }
            else
            {
                m_bTransitionApplied = false;
            }
            // A negative advance time means no automatic advance. Zero is raised to 1, so a slide
            // set to advance at once still gets a one-unit delay; for example 0 becomes 1, while
            // 2.5 stays 2.5 and -1 leaves auto-advance off.
            m_fSlideAutoAdvanceTime = theSlideObject.AutomaticAdvanceTime;
            if (m_fSlideAutoAdvanceTime >= 0)
            {
                m_bAutoAdvance = true;
                if (m_fSlideAutoAdvanceTime == 0)
                {
                    m_fSlideAutoAdvanceTime = 1;
                }
            }
            else
            {
                m_bAutoAdvance = false;
            }
            #endregion checking auto advnce slide and transition

            // The background image path is fixed, so each slide overwrites the previous slide's
            // background file.
            string sSlideBackGroundJPG = this.m_sPFPTempFolder + "Temp\\";
            sSlideBackGroundJPG += "Slides\\";
            sSlideBackGroundJPG += "SlideBackgroundImag.jpg";

            m_theSlideBackgroundInfo.m_enmBackgroundType = enumSlideBackgroundType.Picture;
            m_theSlideBackgroundInfo.m_sBackgroundImageFileName = sSlideBackGroundJPG;

            theSlideObject.ImgFileNameWithPath = sSlideBackGroundJPG;
            // The first save hides only shapes that have a custom entrance animation. The
            // first-slide movie step runs while the file still holds that image, before it is
            // overwritten below.
            theSlideObject.HideAllShapesOnTheCurrentSlideHavingCAEntrance();
            theSlideObject.SaveAsJPG((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);

            m_errorTracker.TrackError("PPTtoXMLConverter.cs", "ConvertSlideIntoFlashXML()", "theSlideObject.SaveAsJPG");

            if (m_iCurrentSlideNumber == 0)
            {
                CreateSeparateMovieForFirstSlide();
                m_errorTracker.TrackError("PPTtoXMLConverter.cs", "ConvertSlideIntoFlashXML()", "CreateSeparateMovieForFirstSlide");

            }
            // The second save to the same path hides every shape, so the background file left
            // behind shows only the slide itself; shapes are shown again right after, because
            // later steps export them one by one.
            theSlideObject.HideAllShapesOnTheCurrentSlide();
            theSlideObject.SaveAsJPG((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
            theSlideObject.ShowAllShapesOnTheCurrentSlide();
            m_errorTracker.TrackError("PPTtoXMLConverter.cs", "ConvertSlideIntoFlashXML()", "theSlideObject.ShowAllShapesOnTheCurrentSlide()");
            // Below version 12 the shape coordinates come from the presentation's published XML
            // and are handed to the field shape object as image-tag strings; at 12 and above the
            // published path is rebuilt under the temp folder instead.
            if (m_iPowerPointVersion < 12)
            {
                theSlideObject.PublishedPresentationFolderPath = m_sPublishedFilesPath;
                sShapeCoOrdinatesRead = theSlideObject.SlideNameFromPublishedXMLFile;
                sShapeCoOrdinatesRead = theSlideObject.ImageInfoXMLStringForRetrievingTheShapeCoOrdinates;
                this.theShapeObject.ImgTagStrings = sShapeCoOrdinatesRead;
            }
            else
            {
                m_sPublishedFilesPath = m_sPFPTempFolder + "Temp\\" + "Publish" + m_sMediaPath;
            }

            m_followMasterBg = theSlideObject.FollowMasterBackground;


            // The shape and font lists are cleared here, so they only ever hold data for the slide
            // being converted.
            iShapesCount = theSlideObject.TotalShapesCount;
            m_iTotalShapesCount = iShapesCount;
            this.m_shapeInfoList.Clear();
            this.m_fontInfoList.Clear();
            theShapeObject.StartAutomation();
            // The shape ID array is copied only when the version is exactly 12, not for later
            // versions.
            if (12 == m_iPowerPointVersion)
            {
                shapeIDsArray = theSlideObject.ShapeIDsArray;
                this.theShapeObject.ShapeIDsArray = shapeIDsArray;
            }
            this.theShapeObject.CurrentSlide = (short)iSlideIndex_in;

            this.theShapeObject.PublishPath = m_sPublishedFilesPath;
            theShapeObject.PublishPath = m_sPublishedFilesPath;
            theShapeObject.CurrentSlide = (short)iSlideIndex_in;
            theShapeObject.CustomAnimationEffectsDatabasePath = pfpTargetFolder + "SupportFiles\\PPT_CustomAnimations.ini";
            this.theShapeObject.CustomAnimationEffectsDatabasePath = pfpTargetFolder + "SupportFiles\\PPT_CustomAnimations.ini";
            #endregion Open presentation and slide

            #region Read settings.xml
            // Settings are optional: a missing file or a load failure is swallowed and leaves
            // `settingsDoc` as it was.
            try
            {
                m_sSettingsXMLfile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\PowerFlashPoint\\settings.xml";
                if (System.IO.File.Exists(m_sSettingsXMLfile))
                {
                    settingsDoc = new SettingsDoc();
                    settingsDoc.LoadSettingsDoc(this.m_sSettingsXMLfile);
                }
            }
            catch
            {
            }
            #endregion Read settings.xml

            // Depth numbering starts at a fixed base; when one SWF is built per slide, one depth
            // per sound on the slide is reserved ahead of the shapes.
            int iMaxPossibleDepth = PPTtoXMLConstants.DepthOfFirstShapeStartFrom;

            //count sounds in this slide
            if (m_bCreateSingleSWFPerSlide)
            {
                if (m_iPowerPointVersion < 12)
                {
                    iMaxPossibleDepth += m_soundInfoManip.GetNumberOfSoundsInThisSlide(m_iCurrentSlide);
                }
                else
                {
                    iMaxPossibleDepth += m_soundInfoManip2007.GetNumberOfSoundsInThisSlide(m_iCurrentSlide);
                }
            }


            string sPublishedSlideHTM = "";
            if (m_iPowerPointVersion < 12)
            {
                sPublishedSlideHTM = this.theShapeObject.PublishedSlideHTMContentsOfOriginalPresentation;
                // Quotes are stripped so `ConvertGifToSwfForPPT2003` can read attribute values by
                // fixed offsets, such as src= and title=, without stepping over quote marks.
                sPublishedSlideHTM = sPublishedSlideHTM.Replace("\"", "");
            }
            m_errorTracker.TrackError("PPTtoXMLConverter.cs", "ConvertSlideIntoFlashXML()", "for (iLoopCounter = 1; iLoopCounter <= iShapesCount && !stopConversion ; ++iLoopCounter)");
            // Shapes are 1-based, matching the automation objects' `CurrentShape` index.
            for (iLoopCounter = 1; iLoopCounter <= iShapesCount && !stopConversion; ++iLoopCounter)
            {
                m_errorTracker.TrackError("PPTtoXMLConverter.cs", "ConvertSlideIntoFlashXML()", "for (iLoopCounter = :" + iLoopCounter);
                bool bShapeDimensionFromImage = false;
                //initilize
                m_sShapeTranslateLeft = "";
                m_sShapeTranslateTop = "";

                // The fields reset here are shared per-shape state that later text handling fills
                // in, so values from the previous shape must not carry over.
                m_iStartingCharPosition = 1;

                m_iNumberOfTextParagraphs = 1;

                m_theTextInfo.iCurrentCharTopMargin = 0;
                m_theTextInfo.iDistBetCurrentAndLastCharLeft = 0;
                m_theTextInfo.iDistBetFirstAndLastCharLeft = 0;

                m_theTextInfo.iDistBetShapeAndFirstCharLeft = 0;
                m_theTextInfo.iShapeHeight = 0;
                m_theTextInfo.iShapeLeft = 0;
                m_theTextInfo.iShapeWidth = 0;
                m_theTextInfo.iShapeTop = 0;
                m_theTextInfo.iValueToCenterAnimation = 0;

                //create a new shape info to put all its information
                //and to write into xml file correctly
                ShapeInfo shpInfo = new ShapeInfo();


                //select nth shape
                this.theShapeObject.CurrentShape = (Int16)iLoopCounter;
                theShapeObject.CurrentShape = (Int16)iLoopCounter;
                // WordArt detection is only available from the version 12 object; older versions
                // always record 0.
                if (m_iPowerPointVersion >= 12)
                {
                    this.thePPTXShapeObject.CurrentShape = (Int16)iLoopCounter;
                    shpInfo.IsWordArtApplied = this.thePPTXShapeObject.IsWordArt;
                }
                else
                {
                    shpInfo.IsWordArtApplied = 0;
                }

                CallElementProcessingEvent("Retrieving information from shape " + theShapeObject.ID);
                //fill shape information
                //index
                shpInfo.shapeIndex = iLoopCounter;

                shpInfo.autoShape = theShapeObject.IsAutoShape;
                shpInfo.autoShapeType = theShapeObject.AutoShapeType;

                //ID of the shape
                shpInfo.shapeID = theShapeObject.ID.ToString();
                //type
                shpInfo.shapeType = theShapeObject.ShapeType;
                if (shpInfo.shapeType == MsoShapeType.msoPlaceholder)
                {
                    shpInfo.placeHolderType = (PpPlaceholderType)(int.Parse(theShapeObject.PlaceHolderType));
                }
                //Transparency Percentage
                shpInfo.shapeTransparencyPercentage = theShapeObject.TransparencyPercentage;
                //co-ordinates
                sTempShapeCoOrdinates = this.theShapeObject.ShapeCoOrdinates;
                shpInfo.Left = (this.theShapeObject.Left).ToString();
                shpInfo.Top = (this.theShapeObject.Top).ToString();
                shpInfo.Width = (this.theShapeObject.Width).ToString();
                shpInfo.Height = (this.theShapeObject.Height).ToString();
                //set hyperlink
                try
                {
                    // -1 marks "no slide target" and stays when there is no sub-address or when
                    // reading the hyperlink throws.
                    shpInfo.shapeHyperLinkSubAddressToTheSld = -1;
                    shpInfo.shapeHyperLink = this.theShapeObject.ShapeHyperLink;
                    string sHyperlinkSubAddress = this.theShapeObject.ShapeHyperLinkSubAddress;
                    if (sHyperlinkSubAddress != "" && sHyperlinkSubAddress != null)
                    {
                        shpInfo.shapeHyperLinkSubAddressToTheSld =
                            GetSldIndexFromHyperlinkSubAddress(sHyperlinkSubAddress,
                            iSlideIndex_in, theSlideObject.TotalSlidesCount);
                    }

                }
                catch (Exception)
                {
                }
                // Initial position from the shape's own coordinates; it is overwritten below once
                // the final dimension source is known.
                m_currentShapeRect.left = (int)this.theShapeObject.Left;
                m_currentShapeRect.top = (int)this.theShapeObject.Top;

                shpInfo.shapeIsCustomAnimated = theShapeObject.IsCustomAnimationApplied;
                //Text associated with shape
                shpInfo.Text = theShapeObject.TextAssociatedWithShape;
                shpInfo.fillType = (Microsoft.Office.Core.MsoFillType)this.theShapeObject.FillType;
                shpInfo.groupedItemsCount = theShapeObject.GroupedItems;
                shpInfo.iWordsCount = theShapeObject.WordsCount;
                shpInfo.iCharactersCount = theShapeObject.CharactersCount;

                shpInfo.fillVisible = theShapeObject.FillVisible;
                shpInfo.lineVisible = theShapeObject.LineVisible;


                // Each shape's depth is its loop index plus a running offset that grows by its
                // paragraph count, or by 1 if it has none. Example with base B: shape 1 with 3
                // paragraphs gets 1+B, the offset becomes B+3, and shape 2 gets 2+B+3, leaving
                // room for each paragraph.
                shpInfo.shapeDepth = iLoopCounter + iMaxPossibleDepth;
                if (theShapeObject.ParagraphsCount == 0)
                {
                    iMaxPossibleDepth = iMaxPossibleDepth + 1;
                }
                else
                {
                    iMaxPossibleDepth = iMaxPossibleDepth + theShapeObject.ParagraphsCount;
                }
                m_iMaxDepthOfCurrentSlide = iLoopCounter + iMaxPossibleDepth;

                if (sTempShapeCoOrdinates == null || "" == sTempShapeCoOrdinates)
                {
                    sTempShapeCoOrdinates = shpInfo.Left + " " + shpInfo.Top + " " + shpInfo.Width + " " + shpInfo.Height + " ";
                }

                m_errorTracker.TrackError("PPTtoXMLConverter.cs", "ConvertSlideIntoFlashXML()", "#region gif support _Morgan -18-02-2009");

                shpInfo.rotationAngle = theShapeObject.RotationAngle;


                shpInfo.alternativeText = theShapeObject.alternativeText;
                string filename_path = "";

                // Picture shapes may be animated GIFs. Below 12 they are found in the published
                // HTML, while 12+ looks up the image file from the intermediate XML and converts
                // only names ending in lowercase "gif".
                if (shpInfo.shapeType == MsoShapeType.msoPicture)
                {
                    m_errorTracker.TrackError("PPTtoXMLConverter.cs", "ConvertSlideIntoFlashXML()", "if (shpInfo.shapeType == \"13\")");
                    if (m_iPowerPointVersion < 12)
                    {
                        if (sPublishedSlideHTM != "")
                        {
                            ConvertGifToSwfForPPT2003(sPublishedSlideHTM, sShapeCoOrdinatesRead, ref shpInfo);
                        }
                    }
                    else
                    {
                        filename_path = this.theShapeObject.get_ImagePathNameFromInterMediateXML(sPFPIntermediateXmlPath_in, this.m_iCurrentSlide.ToString(), shpInfo.shapeID);
                        if (filename_path != ""
                           && filename_path.Substring(filename_path.Length - 3, 3) == "gif")
                        {

                            ConvertGifToSwfForPPT2007(filename_path, ref shpInfo, this.m_iCurrentSlide);
                        }
                    }

                }

                if (shpInfo.shapeType == "11")
                {
                    try
                    {
                        filename_path = theShapeObject.filePath_linkedMedia;
                    }
                    catch { }

                    // Linked media is converted only when its path ends in lowercase "gif"; a
                    // failed path read leaves `filename_path` as it was.
                    if (filename_path != ""
                        && filename_path.Substring(filename_path.Length - 3, 3) == "gif")
                    {
                        CallElementProcessingEvent("Converting GIF:" + filename_path);
                        GifToSwf(filename_path, ref shpInfo);
                    }
                }

                sShapeFileName = m_sPFPTempFolder + "PPTtoXML";
                System.IO.Directory.CreateDirectory(sShapeFileName);
                ZendaVik.Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sShapeFileName);
                // Export files are named `slide<index>_shp<ID>` in the `PPTtoXML` temp folder, and
                // the save methods add their own extension.
                sShapeFileName = sShapeFileName + @"slide" + iSlideIndex_in.ToString() + "_shp" + this.theShapeObject.ID;
                this.theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved = sShapeFileName;

                if (m_bSaveShapeAsPNG)
                {
                    m_errorTracker.TrackError("PPTtoXMLConverter.cs", "ConvertSlideIntoFlashXML()", "if (m_bSaveShapeAsPNG)");
                    try
                    {
                        // Off-slide export is the default; WordArt and groups on version 12+ are
                        // exported in place instead.
                        int iSaveAsUsingOffSlide = 1;
                        string sShapePNGFile = this.theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved + ".png";
                        if (m_iPowerPointVersion >= 12)
                        {
                            if (
                                shpInfo.IsWordArtApplied == 1
                                || shpInfo.shapeType == MsoShapeType.msoGroup
                            )
                            {
                                iSaveAsUsingOffSlide = 0;
                            }
                        }
                        // When the shape's dimensions can be read directly, a plain PNG is saved
                        // and the stored coordinates are used; otherwise the PNG is rendered and
                        // its rectangle on the slide is measured from the image.
                        if (ReadDimensionOfThisShapeWithoutCalculation(this.theShapeObject))
                        {
                            this.theShapeObject.SaveShapeAsPNG((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
                            bShapeDimensionFromImage = false;
                        }
                        else
                        {
                            try
                            {
                                // The clipboard is emptied first because the image-based export
                                // paths may go through it; failure to empty it is ignored.
                                ClipboardHelper.EmptyClipboard();
                            }
                            catch
                            {
                            }

                            #region retreive as emf then as png for 2003
                            // Below version 12, shape type "19" is exported as EMF and then
                            // re-saved as PNG through the image library before its rectangle is
                            // computed.
                            if (this.theShapeObject.ShapeType == "19" && m_iPowerPointVersion < 12)
                            {
                                this.theShapeObject.SaveShapeAsEMF((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
                                IMAGELIBLib.image _emfImage = new IMAGELIBLib.imageClass();
                                _emfImage.Load(this.theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved + ".EMF", 9);

                                _emfImage.Save(sShapePNGFile, 3);

                                this.theShapeObject.CalculateRectOnSlideForShapeIMG(0);
                            }
                            else
                            #endregion retreive as emf then as png for 2003
                            {
                                #region retreive as image
                                int scaleWidth = (int)theSlideObject.SlideWidth;
                                int scaleHeight = (int)theSlideObject.SlideHeight;
                                if (m_iPowerPointVersion >= 12)
                                {
                                    // The scale is fixed at 100, so for type "24" or WordArt the
                                    // render size becomes double the slide size: a width of 720
                                    // gives 720 + 720*100/100 = 1440.
                                    int scaleDim = 100;
                                    if (
                                        scaleDim != 0
                                        && (
                                                "24" == this.theShapeObject.ShapeType
                                                || shpInfo.IsWordArtApplied == 1
                                            )
                                       )
                                    {
                                        scaleWidth = (int)(theSlideObject.SlideWidth + theSlideObject.SlideWidth * scaleDim / 100);
                                        scaleHeight = (int)(theSlideObject.SlideHeight + theSlideObject.SlideHeight * scaleDim / 100);
                                    }
                                    this.thePPTXShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved = this.theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved;
                                    this.thePPTXShapeObject.SaveShapeAsPNGAndCalcThePNGRectOnSlide(scaleWidth, scaleHeight, (short)iSaveAsUsingOffSlide);

                                }
                                else
                                {
                                    this.theShapeObject.SaveShapeAsPNGAndCalcThePNGRectOnSlide(scaleWidth, scaleHeight, (Int16)iSaveAsUsingOffSlide);
                                }
                                #endregion
                            }
                            // Only reached when an image export finished without throwing; if
                            // anything above throws, the flag stays false and dimensions fall back
                            // to the shape's properties.
                            bShapeDimensionFromImage = true;

                        }

                    }
                    catch
                    {

                    }

                }

                #region Save Shape as EMF

                //Saving shape as EMF
                if (m_bSaveShapeAsEMF)
                {
                    // Transparent shapes, pictures, groups, text effects, OLE objects, picture
                    // fills and org-chart or object placeholders are saved as PNG, and every other
                    // shape as EMF.
                    if (
                         shpInfo.shapeTransparencyPercentage > 0 ||
                         MsoShapeType.msoPicture == this.theShapeObject.ShapeType ||
                         MsoShapeType.msoGroup == shpInfo.shapeType ||
                         MsoShapeType.msoTextEffect == shpInfo.shapeType ||
                         MsoShapeType.msoEmbeddedOLEObject == shpInfo.shapeType ||
                         shpInfo.fillType == Microsoft.Office.Core.MsoFillType.msoFillPicture ||
                         ((PpPlaceholderType.ppPlaceholderOrgChart == shpInfo.placeHolderType || PpPlaceholderType.ppPlaceholderObject == shpInfo.placeHolderType)
                         && MsoShapeType.msoPlaceholder == shpInfo.shapeType)
                       )
                    {
                        //save as png
                        this.theShapeObject.SaveShapeAsPNG((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
                    }
                    else
                    {
                        //save as emf
                        this.theShapeObject.SaveShapeAsEMF((int)theSlideObject.SlideWidth, (int)theSlideObject.SlideHeight);
                    }
                }
                #endregion Save Shape as EMF
                shpInfo.shapeFillStyle = PPTtoXMLConstants.ShapeFillStyleImage;
                #region dimension
                if (!bShapeDimensionFromImage)
                {

                    // The coordinates stored as strings are parsed back and rounded for the
                    // dimension, but truncated for the current rectangle: a Left of "10.6" gives
                    // 11 and 10.
                    shpInfo.shapeDimension.left = (int)Math.Round(float.Parse(shpInfo.Left));
                    shpInfo.shapeDimension.top = (int)Math.Round(float.Parse(shpInfo.Top));
                    shpInfo.shapeDimension.width = (int)Math.Round(float.Parse(shpInfo.Width));
                    shpInfo.shapeDimension.height = (int)Math.Round(float.Parse(shpInfo.Height));

                    m_currentShapeRect.left = (int)float.Parse(shpInfo.Left);
                    m_currentShapeRect.top = (int)float.Parse(shpInfo.Top);

                    //video support
                    if ("16" == this.theShapeObject.ShapeType)
                    {
                        CallElementProcessingEvent("Converting video: " + this.theShapeObject.VideoFilePath);
                        // Video conversion runs only in this branch, that is when dimensions did
                        // not come from a rendered image.
                        CheckAndConvertToSWFIfThisIsaVideoFile(this.theShapeObject.VideoFilePath, ref shpInfo);
                    }
                }
                else
                {
                    if (m_iPowerPointVersion >= 12)
                    {
                        shpInfo.shapeDimension.left = (int)Math.Round(this.thePPTXShapeObject.LeftAsIMG);
                        shpInfo.shapeDimension.top = (int)Math.Round(this.thePPTXShapeObject.TopAsIMG);
                        shpInfo.shapeDimension.width = (int)Math.Round(this.thePPTXShapeObject.WidthAsIMG);
                        shpInfo.shapeDimension.height = (int)Math.Round(this.thePPTXShapeObject.HeightAsIMG);
                    }
                    else
                    {
                        shpInfo.shapeDimension.left = (int)Math.Round(this.theShapeObject.LeftAsIMG);
                        shpInfo.shapeDimension.top = (int)Math.Round(this.theShapeObject.TopAsIMG);
                        shpInfo.shapeDimension.width = (int)Math.Round(this.theShapeObject.WidthAsIMG);
                        shpInfo.shapeDimension.height = (int)Math.Round(this.theShapeObject.HeightAsIMG);
                    }
                    // A 1-pixel measured width or height is widened to 2; larger values are kept.
                    if (shpInfo.shapeDimension.width == 1)
                    {
                        shpInfo.shapeDimension.width += 1;
                    }
                    if (shpInfo.shapeDimension.height == 1)
                    {
                        shpInfo.shapeDimension.height += 1;
                    }
                    m_currentShapeRect.left = shpInfo.shapeDimension.left;
                    m_currentShapeRect.top = shpInfo.shapeDimension.top;
                    m_errorTracker.TrackError("PPTtoXMLConverter.cs", "ConvertSlideIntoFlashXML()", " m_currentShapeRect.top = shpInfo.shapeDimension.top;");
                }
                #endregion dimension

                // The XML id uses the same `slide<index>_shp<ID>` pattern as the exported image
                // name.
                sShapeFileName = "slide" + iSlideIndex_in + "_shp" + this.theShapeObject.ID;
                shpInfo.shapeID = this.theShapeObject.ID.ToString();
                shpInfo.shapeXMLID = sShapeFileName;

                shpInfo.shapeImageFileName = this.theShapeObject.PathWithNameWhereTheShapeImageIsToBeSaved;
                shpInfo.shapeHasText = theShapeObject.HasText;
                shpInfo.shapeIsCustomAnimated = theShapeObject.IsCustomAnimationApplied;
                shpInfo.numberOfTextParagraphs = theShapeObject.ParagraphsCount;
                shpInfo.foreColor = theShapeObject.ForeColor;
                shpInfo.textOrientation = theShapeObject.TextFrameOrientation;
                shpInfo.wordWrapText = (Int16)theShapeObject.IsWordWrapText;


                // Keeps a ProgID already set on this record earlier in the iteration and reads it
                // from the shape only when none is present.
                if (shpInfo.oleFormatProgID == null)
                {
                    shpInfo.oleFormatProgID = theShapeObject.ProgID;
                }

                shpInfo.flashMoviePath = theShapeObject.FlashMoviePath;
                // Flash objects are recognised by the ShockwaveFlash ProgID, and shapes already
                // given a video path are skipped. An embedded movie is extracted to
                // `Sld<index><ID>.swf`, and the path is replaced only if extraction succeeds.
                if (shpInfo.oleFormatProgID != null && shpInfo.oleFormatProgID.Contains("ShockwaveFlash") && shpInfo.videoFilePath == null)
                {
                    shpInfo.flashMoviePath = theShapeObject.FlashMoviePath;
                    if (1 == theShapeObject.EmbeddedFlashMovie)
                    {
                        string sSWFPath;
                        sSWFPath = m_sPFPTempFolder + "PPTtoXML\\"
                            + "Sld" + iSlideIndex_in + shpInfo.shapeID + ".swf";


                        if (SaveEmbeddedMovieAsSWFFile(sSWFPath, ref theShapeObject))
                        {
                            shpInfo.flashMoviePath = sSWFPath;
                        }
                    }
                }

                sShapeFileName = m_sPFPTempFolder;
                ZendaVik.Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sShapeFileName);
                sShapeFileName = sShapeFileName + "PPTtoXML";
                ZendaVik.Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref sShapeFileName);
                sShapeFileName = sShapeFileName + this.theShapeObject.ID + ".xml";

                m_iNumberOfTextParagraphs = 1;

                // The translate values were reset at the top of the loop, so they hold whatever
                // text processing set for this shape only.
                shpInfo.translateLeft = m_sShapeTranslateLeft;
                shpInfo.translateTop = m_sShapeTranslateTop;
                shpInfo.IsInitialPositionSet = false;
                // Records are keyed by shape ID, which the loop reads from the automation object
                // for each shape.
                m_shapeInfoList.Add(shpInfo.shapeID, shpInfo);

                m_errorTracker.TrackError("PPTtoXMLConverter.cs", "ConvertSlideIntoFlashXML()", "m_shapeInfoList.Add( shpInfo.shapeID, shpInfo);");
            }

            try
            {
                // Clears what shape exports and Flash extraction left on the clipboard; any
                // failure here is ignored.
                Clipboard.Clear();
            }
            catch
            {
            }

            // Runs once every shape of the slide has been gathered into the shared lists.
            CreateFlashXMLFile(theSlideObject, sSlideXMLFileName_in);

            return 1;
        }
#region for gif support

        private void ConvertGifToSwfForPPT2003(string sImgInfoStringOfOriginalHTM, string sImgInfoString, ref ShapeInfo theShapeInfo_in)
        {
            // Scans every position of the published HTML for the shape ID text and handles the
            // first match. A throw at any position, such as a substring past the end, is
            // swallowed, and the scan moves on.
            int iImgInfoStringLength = sImgInfoStringOfOriginalHTM.Length;

            for (int i = 0; i <= iImgInfoStringLength; i++)
            {
                try
                {
                    if (sImgInfoStringOfOriginalHTM.Substring(i, theShapeInfo_in.shapeID.Length).ToString() == theShapeInfo_in.shapeID.ToString())
                    {

                        #region get img info span from the html-str
                        string sTitle;
                        string imgFile;
                        int i_beginIndx = 0, i_endIndx = 0;



                        // The span runs from the matched ID up to the next closing v:shape tag.
                        i_endIndx = sImgInfoStringOfOriginalHTM.IndexOf("</v:shape>", i);
                        string sImgInfoSpan = sImgInfoStringOfOriginalHTM.Substring(i, i_endIndx - i);

                        // The source file starts 4 characters after "src", skipping "src=", and
                        // ends after ".gif". For example, src=pic.gif gives "pic.gif", which is
                        // then looked up under Temp\Publish\Original_files.
                        i_beginIndx = sImgInfoSpan.IndexOf("src") + 4;
                        i_endIndx = sImgInfoSpan.IndexOf(".gif", i_beginIndx);
                        // A span with no ".gif" ends the search, so non-GIF pictures are left
                        // unconverted.
                        if (i_endIndx == -1)
                            break;
                        i_endIndx += 4;
                        imgFile = sImgInfoSpan.Substring(i_beginIndx, i_endIndx - i_beginIndx);
                        imgFile = m_sPFPTempFolder + @"Temp\Publish\Original_files\" + imgFile;

                        // The title is the text 6 characters after "title", skipping "title=", up
                        // to "/>", and is used only in the progress message.
                        i_beginIndx = sImgInfoSpan.IndexOf("title") + 6;
                        i_endIndx = sImgInfoSpan.IndexOf("/>");
                        sTitle = sImgInfoSpan.Substring(i_beginIndx, i_endIndx - i_beginIndx);
                        #endregion get img info span from the html-str
                        CallElementProcessingEvent("Converting GIF: " + sTitle);
                        GifToSwf(imgFile, ref theShapeInfo_in);

                        break;
                    }
                }
                catch
                {
                }
            }
        }

        private void ConvertGifToSwfForPPT2007(string pictureName, ref ShapeInfo theShapeInfo_in, int SlideIndex)
        {
            // The picture name is tried first under the published files path and then as given; if
            // neither file exists, no conversion happens.
            string strFilePath = this.m_sPublishedFilesPath + "\\" + pictureName;
            if (!File.Exists(strFilePath))
            {
                strFilePath = pictureName;
            }
            if (File.Exists(strFilePath))
            {
                CallElementProcessingEvent("Converting GIF:" + theShapeInfo_in.alternativeText);
                GifToSwf(strFilePath, ref theShapeInfo_in);
            }
        }

#endregion for gif support
        #region swf.tag
        /// <summary>
        /// Byte layout of an SWF file header with packing 1, so it is exactly 8 bytes: three
        /// signature bytes, a version byte and a 32-bit total file length.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct swf
        {
            public byte header1;
            public byte header2;
            public byte header3;
            public byte version;
            /// <summary>
            /// Read in the machine's byte order, which matches the SWF little-endian length field
            /// on x86.
            /// </summary>
            public uint size;
        }
        #endregion swf.tag
        private bool SaveEmbeddedMovieAsSWFFile(string outputSWFFileNameWithPath, ref ShapeMgmt2 shpMgmt)
        {
            string tempPath = "";
            // The clipboard's native data is written to this fixed temp file before being scanned,
            // so each call overwrites the last one.
            tempPath = m_sPFPTempFolder + "tmp";   //This is the temp file to save clipboard data into
            // Copying the shape puts its OLE data on the clipboard, and the next call reads it
            // back.
            shpMgmt.CopyShape();
            return CheckAndSaveEmbeddedDataFromClipboardAsSWF(tempPath, outputSWFFileNameWithPath);
        }


        /// <summary>
        /// Returns false when the clipboard is empty, has no "Native" data, or when anything
        /// throws.
        /// </summary>
        private bool CheckAndSaveEmbeddedDataFromClipboardAsSWF(string tempFileNameWithPath, string outputSWFFileNameWithPath)
        {
            bool bRetVal = false;
            try
            {
                IDataObject clipboardContents = Clipboard.GetDataObject();

                if (clipboardContents != null)
                {
                    // The "Native" format may arrive as a stream or a byte array, and both are
                    // written out in full.
                    Object flashMovieObject = clipboardContents.GetData("Native");
                    if (flashMovieObject != null)
                    {

                        FileStream fs = new FileStream(tempFileNameWithPath, FileMode.Create);
                        Stream nativeStream = flashMovieObject as Stream;
                        byte[] nativeBytes = flashMovieObject as byte[];
                        if (nativeStream != null)
                        {
                            if (nativeStream.CanSeek)
                                nativeStream.Position = 0;
                            nativeStream.CopyTo(fs);
                        }
                        else if (nativeBytes != null)
                        {
                            fs.Write(nativeBytes, 0, nativeBytes.Length);
                        }
                        fs.Close();
                        // If the native data was neither a stream nor a byte array, the temp file
                        // stays empty and the scan below finds nothing.
                        bRetVal = ConvertTempFileToSWF(tempFileNameWithPath, outputSWFFileNameWithPath);
                    }
                }
            }
            catch
            {
            }
            return bRetVal;
        }

        private bool ConvertTempFileToSWF(string tempFileName, string outputSWFFileName)
        {
            bool bRetVal = false;

            // Buffer sized to the packed header struct, 8 bytes, the window the scan reads at each
            // offset.
            byte[] swfBytes = new byte[Marshal.SizeOf(typeof(swf))];

            FileStream fs = File.Open(tempFileName, FileMode.Open,
                                                           FileAccess.Read,
                                                           FileShare.Read);
            try
            {
                // Slides the 8-byte window one byte at a time, because the movie sits at an
                // unknown offset inside the OLE data.
                for (int i = 0; i < fs.Length - 8; i++)
                {

                    fs.Position = i;
                    fs.Read(swfBytes, 0, 8); //reading the first 8 bytes (containing tag length data)

                    //converting byte array into structure
                    IntPtr p = Marshal.AllocHGlobal(swfBytes.Length);
                    Marshal.Copy(swfBytes, 0, p, swfBytes.Length);
                    swf swfHeader = (swf)Marshal.PtrToStructure(p, typeof(swf));
                    Marshal.FreeHGlobal(p);

                    // Only the uncompressed "FWS" signature is matched, and the declared length
                    // must fit in the file from this offset. Example: a header at offset 20 with
                    // size 1000 in a 1100-byte file passes (1020 <= 1100), and bytes 20 to 1019
                    // are copied.
                    if (swfHeader.header1 == 'F' && swfHeader.header2 == 'W' && swfHeader.header3 == 'S')
                        if (swfHeader.size + i <= fs.Length)
                        {
                            // File.Create empties a movie left by an earlier run, and the using
                            // closes it also when the write fails.
                            using (FileStream swfFile = File.Create(outputSWFFileName))
                            {
                                //writing the swf binary into the temp file

                                byte[] swfBinary = new byte[swfHeader.size];
                                fs.Position = i;
                                fs.Read(swfBinary, 0, (int)swfHeader.size);
                                swfFile.Write(swfBinary, 0, swfBinary.Length);
                            }

                            bRetVal = true;
                            // The first valid header wins; later matches are never examined.
                            break;
                        }
                }
            }
            finally
            {
                fs.Close();
            }

            return bRetVal;
        }

        /// <summary>
        /// Arranges customAnimationReader sequences in the correct sequence-
        /// shapes with multiple effects applied need to be split up.
        /// this function breakup multi-effect shapes.
        /// </summary>
        /// <param name="withPreviousSeqArray"></param>
        /// <param name="SequenceCountWithPrevious"></param>
        /// <param name="customAnimDocReader"></param>
        /// <param name="iMovingTypeEffectSeq"></param>

        private void ArrangeSeqIndexForMultiEffectCustomAnimation(ref int[] withPreviousSeqArray, int SequenceCountWithPrevious, ref CustomAnimDocReader customAnimDocReader, ref int iMovingTypeEffectSeq)
        {
            // Remembers the moving-effect sequence passed in, then reuses the ref parameter to
            // report the moving effect found in this set; 0 means none.
            int iEmphasisSeq = 0;
            int iMovingEffectSeqTemp = iMovingTypeEffectSeq;
            iMovingTypeEffectSeq = 0;
            // One extra slot is reserved when a moving effect is carried in; slots left unfilled
            // stay 0.
            int iNewSize = SequenceCountWithPrevious;

            if (iMovingEffectSeqTemp != 0)
            {
                iNewSize = iNewSize + 1;

            }
            int[] iNewSeqArray = new int[iNewSize];
            int NewSeqArrayCount = 0;



            //First pass to store entrance animations [Entrance]
            for (int i = 0; i < SequenceCountWithPrevious; i++)
            {
                customAnimDocReader.SequenceIndex = withPreviousSeqArray[i];
                int effectType = customAnimDocReader.GetEffect();
                string groupName = "";
                groupName = customAnimDocReader.GetEffectMainGroup();
                string sMotionPathData = "";
                // Motion-path data is only read for effect type 0, so for every other type an
                // empty string stands for "no path".
                if (effectType == 0)
                {
                    sMotionPathData = customAnimDocReader.GetMotionPathData();
                }

                // First pass keeps entrance-like effects: a non-empty group that is not Emphasis,
                // with no motion path and not a moving type. Moving effects are never copied into
                // the new array and are only reported through the ref parameter.
                if (groupName != "" && groupName != "Emphasis" && sMotionPathData == "" && !isMovingTypeEffect(effectType, groupName))
                {
                    iNewSeqArray[NewSeqArrayCount] = withPreviousSeqArray[i];
                    NewSeqArrayCount++;
                }
            }

            // A carried-in moving effect is placed after the entrance effects and before the
            // emphasis ones.
            if (iMovingEffectSeqTemp != 0)
            {
                iNewSeqArray[NewSeqArrayCount] = iMovingEffectSeqTemp;
                NewSeqArrayCount++;
            }

            //storing emphasis and moving type effects
            for (int i = 0; i < SequenceCountWithPrevious; i++)
            {
                customAnimDocReader.SequenceIndex = withPreviousSeqArray[i];
                int effectType = customAnimDocReader.GetEffect();
                string groupName = "";
                groupName = customAnimDocReader.GetEffectMainGroup();
                string sMotionPathData = "";
                if (effectType == 0)
                {
                    sMotionPathData = customAnimDocReader.GetMotionPathData();
                }
                // Emphasis effects are appended in their original order, and the last one is
                // remembered in case it must stand in for the moving effect.
                if (groupName == "Emphasis")
                {
                    iNewSeqArray[NewSeqArrayCount] = withPreviousSeqArray[i];
                    iEmphasisSeq = withPreviousSeqArray[i];
                    NewSeqArrayCount++;
                }
                //if moving
                if (sMotionPathData != "" || isMovingTypeEffect(effectType, groupName))
                {
                    iMovingTypeEffectSeq = withPreviousSeqArray[i];
                }

            }
            // If a moving effect was carried in but none is found in this set, the last filled
            // slot is zeroed and the last emphasis sequence becomes the reported moving effect.
            // Example: with [5 entrance, 6 emphasis] and 9 carried in, the array becomes [5, 9, 0]
            // and 6 is reported.
            if (iMovingEffectSeqTemp != 0 && iMovingTypeEffectSeq == 0)
            {
                iNewSeqArray[NewSeqArrayCount - 1] = 0;
                iMovingTypeEffectSeq = iEmphasisSeq;
            }
            // Replaces the caller's array. Its length is the input count, plus one if a moving
            // effect was carried in, and unfilled slots are 0. Example: [5 entrance, 6 emphasis, 7
            // motion path] with none carried in gives [5, 6, 0] and reports 7.
            withPreviousSeqArray = iNewSeqArray;


        }

        private bool isMovingTypeEffect(int EffectType, string EffectGroup)
        {
            bool retVal = false;
            // True when the group is "MotionPath" or the effect type is one of the numbers listed
            // in this condition; false for every other combination.
            if (EffectGroup != "MotionPath" && EffectType != 2 &&
                EffectType != 7 && EffectType != 26 &&
                EffectType != 15 && EffectType != 43 && EffectType != 25 &&
                EffectType != 40 && EffectType != 39 && EffectType != 42 &&
                EffectType != 34 && EffectType != 28 && EffectType != 30 &&
                EffectType != 43 && EffectType != 49 && EffectType != 32 && EffectType != 36)
            {
                retVal = false;
            }
            else
            {
                retVal = true;
            }
            return retVal;
        }
        #endregion
    }
}
