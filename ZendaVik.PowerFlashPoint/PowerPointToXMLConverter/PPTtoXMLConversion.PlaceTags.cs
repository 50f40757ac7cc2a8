/*
 * Writes the Flash XML tags that place each shape of the current slide, and the helper tags for
 * sounds and the auto-advance delay controller. AddPlaceTags walks m_shapeInfoList in list order.
 * For each shape it builds text sprites for the paragraphs and opens a sprite node. Unless custom
 * animation defers the placement, it then places the shape with hyperlink, video or Flash scripts
 * and a scaled, centred position. Every method appends to the same FlashXMLDocWriter passed by
 * ref, so the nodes come out in call order. The sound helpers read from the pre-12 or the
 * 12-and-later sound manager according to m_iPowerPointVersion.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
    public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects
    {
        /// <summary>
        /// Emits, for every shape of m_iCurrentSlide, its paragraph sprites, a "Sprite_" sprite
        /// node, its placement and scripts, and a sound script for media shapes. Each updated
        /// ShapeInfo is written back into m_shapeInfoList. Setting stopConversion ends the loop
        /// before the next shape, leaving the writer with only the shapes done so far.
        /// </summary>
        public void AddPlaceTags(ref ZendaVik.Utils.FlashConverter.FlashXMLDocWriter theFlashXMLWriter_in)
        {
            ShapeInfo shape = new ShapeInfo();

            int shapesCount = 0;
            string shapeXMLID = "";
            string originalShapeXMLID = "";
            // Declared outside the loop and reset to true at its end, so one shape deferring its
            // placement does not carry over to the next shape.
            bool bPlaceAspriteFlag = true;
            bool bIsVideo = false;
            bool bIsYouTubeMovie = false;
            
            // The count is read once, so shapes added to the list during the loop are not visited.
            shapesCount = m_shapeInfoList.Count;

            // The loop index is 1-based for the progress events, while the list is read and
            // written at index - 1.
            for (int index = 1; index <= shapesCount && !this.stopConversion; index++)
            {
                shape = (ShapeInfo)m_shapeInfoList.GetByIndex(index - 1);

                this.CallElementProcessingEvent("Processing shape " + shape.shapeID);
                this.CallShapeProcessingEvent(index);
               
                // A missing XML id falls back to one built from the slide and shape numbers; for
                // example, slide 3 and shape "7" give "Slide3_shp7".
                if ("" == shape.shapeXMLID || shape.shapeXMLID == null)
                {
                    originalShapeXMLID = "Slide" + m_iCurrentSlide + "_shp" + shape.shapeID;
                }
                else
                {
                    originalShapeXMLID = shape.shapeXMLID;
                }

                // Fix bug 4747&4748: PFP exceptions when certain PPT features are present - In Slide Show, check
                // if this shape refers to a YouTube movie object.
                bIsYouTubeMovie = false;
                if (shape.oleFormatProgID != null && shape.oleFormatProgID.Contains("ShockwaveFlash"))
                {
                    bIsYouTubeMovie = IsItYouTubeMovieURL(shape.flashMoviePath);
                }

               
                // BEGIN: Fix bug 4513&4543: Updating SWF (converted from .PPT animation) with text data
                // that does not appear unless ShapeText is transformed into shape sprite
              
                ShapeParagraphsManip shapeParagraphsManip;

                shapeParagraphsManip = new ShapeParagraphsManip();
                // A fresh paragraph manager per shape keeps paragraph data from one shape out of
                // the next; it ends up stored on the shape.
                shapeParagraphsManip.CreateShapeParagraphsXML();

               
                CustomAnimDocReader caReader;
                caReader = new CustomAnimDocReader();
                // The custom animation document is reloaded from m_sCustomAnimationsXMLFilePath
                // for every shape and then bound to the current slide.
                caReader.LoadCustomAnimDoc(m_sCustomAnimationsXMLFilePath);
                caReader.SlideIndex = m_iCurrentSlide;

                // Fix bug 4747&4748: PFP exceptions when certain PPT features are present - During conversion to SWF, do not transform paragraphs of ShapeText
                // to shape flash sprites
                // The paragraphs of the ShapeText object need NOT be transformed to shape flash sprites if
                // the ShapeText object refers to a YouTube movie object
                // Fix bug 5060 - Now, care should be taken during conversion to SWF to prevent transformation of paragraphs
                // in a ShapeText object with or without rotation with WordArt applied into shape Flash sprites
                if ((this.m_iPowerPointVersion < 12) || (shape.IsWordArtApplied == 0))
                {
                    // Int32.Parse throws FormatException if shapeID is not a whole number, which
                    // ends the whole loop.
                    if (caReader.DoesThisShapeContainsLetterByLetterOrWordByWordCustomAnimation(Int32.Parse(shape.shapeID)))
                    {

                        // Letter-by-letter and word-by-word animations need each piece as its own
                        // sprite, so they take the word-by-word path even when the text is not
                        // rotated.
                        AddSpriteForParagraphsInThisShapeByWordByWord(shape, ref theFlashXMLWriter_in , ref shapeParagraphsManip);
                    }
                    else
                    {
                         if ( shape.rotationAngle != 0 || 
                              shape.textOrientation == (int) MsoTextOrientation.msoTextOrientationDownward 
                              || shape.textOrientation == (int)MsoTextOrientation.msoTextOrientationUpward
                              || shape.textOrientation == (int)MsoTextOrientation.msoTextOrientationVerticalFarEast
                              || shape.textOrientation == (int)MsoTextOrientation.msoTextOrientationHorizontalRotatedFarEast)
                        {
                            //For ShapeText objects that are rotated or ShapeText objects that are
                            //downward or upward  or vertical far east or horizontal rotated far east, if we do not
                            // transform text body into shape flash sprites
                            // we get messed up results
                            AddSpriteForParagraphsInThisShapeByWordByWord(shape, ref  theFlashXMLWriter_in , ref shapeParagraphsManip);
                        }
                        else
                        {
                            AddSpriteForParagraphsInThisShape(shape, ref theFlashXMLWriter_in , ref shapeParagraphsManip);
                        }
                    }
                }

                // When the version and WordArt test above fails, no paragraph sprites are added
                // and the shape keeps an empty manager.
                shape.paragraphsManip = shapeParagraphsManip;

                // Stores the updated shape back at the same position, so later readers of
                // m_shapeInfoList see its paragraphsManip.
                m_shapeInfoList.SetByIndex(index - 1, shape);
                 
               // END: Fix bug 4513&4543
              
                shapeXMLID = "Sprite_" + originalShapeXMLID;
                // The sprite node is opened for every shape, even when its PlaceObject is deferred
                // to custom animation.
                theFlashXMLWriter_in.AddSpriteNode(shapeXMLID);

                // Placement is deferred only when custom animation is not Static, the shape is
                // custom animated and its first animation is an entrance.
                if (m_customAnimationBehavior != enumCustomAnimationBehavior.Static)
                {
                    // if shape is anination sprite, do not add PlaceObject tag here, it will be added after custom animation applied
                    if ((1 == shape.shapeIsCustomAnimated) && (this.IsThisShapeFirstCAEntrance(shape)))
                    {
                        bPlaceAspriteFlag = false;
                    }
                }

                // File.Exists returns false for a null or empty path, so shapes with no video SWF
                // count as not being video.
                bIsVideo = File.Exists(shape.videoSWFFilePath);

                if (bPlaceAspriteFlag)
                {
                    if (bIsVideo == true)
                    {
                        // Video shapes are placed under the instance name "movieObject"; other
                        // shapes use the overload without a name.
                        theFlashXMLWriter_in.AddPlaceObjectNode(originalShapeXMLID, "movieObject", "0", "Sprite", false);

                    }
                    else
                    {
                        theFlashXMLWriter_in.AddPlaceObjectNode(originalShapeXMLID, "0", "Sprite", false);

                        // Fix bug 4747&4748: PFP exceptions when certain PPT features are present
                        if (bIsYouTubeMovie == true)
                        {
                            // The URL is escaped so that quotes or line breaks in it cannot end
                            // the ActionScript string literal early.
                            theFlashXMLWriter_in.AddSpriteScriptNode(@"onClipEvent(load){ var youTubeMovieURL=""" + EscapeActionScriptString(shape.flashMoviePath) + @""";}", false);
                        }
                    }

                    // Fix bug 5425: Hyperlink on flash object does not work
                    if ((shape.shapeHyperLink != "") && (shape.shapeHyperLink != null))
                    {
                        // A URL hyperlink takes precedence over a link to a slide in the same
                        // presentation.
                        theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){ getURL( \"" + EscapeActionScriptString(shape.shapeHyperLink) + "\");}", false);
                    }
                    else if (shape.shapeHyperLinkSubAddressToTheSld != -1)
                    {
                        // The sub-address is shifted by one before it reaches gotoAndStop; for
                        // example, a value of 2 writes gotoAndStop(3).
                        theFlashXMLWriter_in.AddSpriteScriptNode("onClipEvent(release){_global.PFPPres.gotoAndStop(" + (shape.shapeHyperLinkSubAddressToTheSld + 1) + "); }", false);
                    }

                }

                // remember this shape translation and if this will be rebuilded!
                m_sShapeTranslateLeft = shape.translateLeft;
                m_sShapeTranslateTop = shape.translateTop;

                // add CA for paragraphs 
                if (IsAnyOneOfParagraphInThisShapeHasCustomAnimation(shape.shapeID) && m_customAnimationBehavior != enumCustomAnimationBehavior.Static)
                {
                    // A centre-title placeholder only gets its paragraph sprite when it is placed
                    // here. Other shapes with animated paragraphs go through
                    // AddParagraphsInShapeHavingNoCAAndFirstCANotEntrance even when their
                    // placement is deferred.
                    if ((shape.shapeType == MsoShapeType.msoPlaceholder) && shape.placeHolderType == PpPlaceholderType.ppPlaceholderCenterTitle)
                    {
                        if (bPlaceAspriteFlag)
                        {
                            AddParagraphSpriteIntoShapeSprite(shape, ref theFlashXMLWriter_in);
                        }

                    }
                    else
                    {
                        AddParagraphsInShapeHavingNoCAAndFirstCANotEntrance(shape, ref theFlashXMLWriter_in, ref shapeParagraphsManip);

                    }
                }
                else
                {

                    if (bPlaceAspriteFlag)
                    {
                        AddParagraphSpriteIntoShapeSprite(shape, ref theFlashXMLWriter_in);
                    }
                }

                // check for SWFScout files - if convert to SWF than import in to PowerPoint, add Import SWF!
                if (bPlaceAspriteFlag)
                {
                    // The second null test repeats the first; only Flash OLE shapes take the
                    // scaling path.
                    if (shape.oleFormatProgID != null && null != shape.oleFormatProgID && shape.oleFormatProgID.Contains("ShockwaveFlash"))
                    {
                        // A YouTube or video shape is scaled even when flashMoviePath is not a
                        // file, because its bounds come from another SWF.
                        if (System.IO.File.Exists(shape.flashMoviePath) || bIsYouTubeMovie || bIsVideo)
                        {
                            float swfAspectRatio = 0;
                            float shapeAspectRatio = 0;
                            int SWFWidth = 0;
                            int SWFHeight = 0;
                            float fScale = 100;
                            int shapeWidth = 0;
                            int shapeHeight = 0;
                           
                            ZendaVik.Utils.SWFScoutSupporter.SWFInfo swfInfo;

                            if (bIsYouTubeMovie == true)
                            {
                                // YouTube shapes are measured from the youtubesupporter.swf
                                // template under pfpTargetFolder, not from the movie itself.
                                swfInfo = ZendaVik.Utils.SWFScoutSupporter.SWFScoutLibSupporter.GetSWFInfo(pfpTargetFolder + @"Templates\youtubesupporter.swf");
                            }
                            else if (bIsVideo == true)
                            {
                                swfInfo = ZendaVik.Utils.SWFScoutSupporter.SWFScoutLibSupporter.GetSWFInfo(shape.videoSWFFilePath);
                            }
                            else
                            {
                                swfInfo = ZendaVik.Utils.SWFScoutSupporter.SWFScoutLibSupporter.GetSWFInfo(shape.flashMoviePath);
                            }

                            // Width and height come from the SWF bounds as max minus min.
                            SWFWidth = swfInfo.XMax - swfInfo.XMin;
                            SWFHeight = swfInfo.YMax - swfInfo.YMin;

                            shapeWidth = (int)(float.Parse(shape.Width));
                            shapeHeight = (int)(float.Parse(shape.Height));

                            // These two values are aspect ratios, not scale factors. swfAspectRatio
                            // is the movie's width/height and shapeAspectRatio is the shape's
                            // width/height. For example, a 550x400 movie gives 1.375 and a 400x300
                            // shape gives about 1.333.
                            swfAspectRatio = (float)SWFWidth / SWFHeight;
                            shapeAspectRatio = (float)shapeWidth / shapeHeight;
                            // The placed instance is named shapeXMLID so that the _xscale and
                            // _yscale script below can address it.
                            theFlashXMLWriter_in.AddPlaceObjectNode(shapeXMLID, shapeXMLID, shape.shapeDepth.ToString(), "Sprite", true);

                            if (swfAspectRatio == shapeAspectRatio)
                            {
                                // All operands here are int, so the division truncates before
                                // fScale gets the value. For example, shapeHeight 300 and SWFHeight 400
                                // give 30000 / 400 = 75. A zero SWFHeight throws
                                // DivideByZeroException.
                                fScale = shapeHeight * 100 / SWFHeight;
                                // With equal aspect ratios the movie fills the shape exactly, so
                                // it is translated to the shape's top-left corner with no
                                // centring.
                                theFlashXMLWriter_in.AddTranslateNode(shape.shapeDimension.left, shape.shapeDimension.top, true);

                            }
                            else
                            {
                                int placeLeft = 0;
                                int placeTop = 0;
                                int scaledWidth = 0;
                                int scaledHeight = 0;

                                placeLeft = shape.shapeDimension.left;
                                placeTop = shape.shapeDimension.top;

                                // If the shape is relatively wider than the movie, the movie is
                                // fitted to the shape's height and centred horizontally. Otherwise
                                // it is fitted to the width and centred vertically. For example, a
                                // 400x300 shape and a 200x100 movie give fScale = 400*100/200 =
                                // 200, a scaled height of 200, and placeTop moved down by (300-200)/2
                                // = 50.
                                if (shapeAspectRatio > swfAspectRatio)
                                {
                                    // calculate scalling facto 
                                    fScale = shapeHeight * 100 / SWFHeight;
                                    scaledWidth = (int)(SWFWidth * fScale / 100);
                                    placeLeft = placeLeft + (shapeWidth - scaledWidth) / 2;
                                }
                                else
                                {
                                    // calculate scalling factro
                                    fScale = shapeWidth * 100 / SWFWidth;
                                    // Worked through this branch: a 400x300 shape (about 1.333)
                                    // and a 550x400 movie (1.375) give fScale = 40000 / 550 = 72
                                    // by integer division, a scaled height of 288 and placeTop
                                    // moved down by (300-288)/2 = 6.
                                    scaledHeight = (int)(SWFHeight * fScale / 100);
                                    placeTop = placeTop + (shapeHeight - scaledHeight) / 2;
                                }

                                theFlashXMLWriter_in.AddTranslateNode(placeLeft, placeTop, true);
                            }



                            string scriptCode = "";

                            // fScale is applied to both axes, so the movie keeps its own aspect
                            // ratio. It always holds a whole number, so its text has no decimal
                            // part.
                            scriptCode = shapeXMLID + "._xscale=" + fScale + ";" + shapeXMLID + "._yscale = " + fScale + ";";

                            theFlashXMLWriter_in.AddScriptNode(scriptCode, true);
                        }
                        else
                        {
                            // A Flash shape whose movie file is absent is placed at its depth and
                            // position without scaling.
                            theFlashXMLWriter_in.AddPlaceObjectNode(shapeXMLID, shape.shapeDepth.ToString(), "Sprite", true);
                            theFlashXMLWriter_in.AddTranslateNode(shape.shapeDimension.left, shape.shapeDimension.top, true);
                        }
                    }
                    else
                    {
                        theFlashXMLWriter_in.AddPlaceObjectNode(shapeXMLID, shape.shapeDepth.ToString(), "Sprite", true);
                        theFlashXMLWriter_in.AddTranslateNode(shape.shapeDimension.left, shape.shapeDimension.top, true);
                    }
                }

                // Add script for reproducing of movie - moved at sprite for sound shape
                if (shape.shapeType == "16" && !bIsVideo)
                {
                    // Media shapes that are not video get their sound-playing script on the shape
                    // sprite here, after the placement tags.
                    this.AddSpriteScriptForMediaShapeForPlayingSound(ref theFlashXMLWriter_in, shape.shapeID);
                }

                bPlaceAspriteFlag = true;
            }
            
        }

        /// <summary>
        /// Makes a value safe to put inside a double- or single-quoted ActionScript string literal;
        /// null is returned unchanged.
        /// </summary>
        private static string EscapeActionScriptString(string value)
        {
            if (value == null)
            {
                return value;
            }
            // Backslashes are doubled first, so the backslashes added by the later replacements
            // are not doubled again; for example, a"b becomes a\"b.
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        /// Builds one script frame that stops every sound whose play range does not include
        /// m_iCurrentSlide. Nothing is added when no sound qualifies.
        /// </summary>
        private void AddScriptForStoppingSounds(ref ZendaVik.Utils.FlashConverter.FlashXMLDocWriter theFlashXMLWriter_in)
        {
            string scriptStopAllSounds = "";

            ZendaVik.PowerFlashPoint.PFPSoundInfoManip.SoundInfo theSoundInfo = new ZendaVik.PowerFlashPoint.PFPSoundInfoManip.SoundInfo();
            ZendaVik.PowerFlashPoint.PFPSoundInfoManip2007.SoundInfo2007 theSoundInfo2007 = new ZendaVik.PowerFlashPoint.PFPSoundInfoManip2007.SoundInfo2007();

            // Versions below 12 read m_soundInfoManip and later versions read
            // m_soundInfoManip2007; both loops are 1-based and honour stopConversion.
            if (this.m_iPowerPointVersion < 12)
            {
                
                    for (int soundIndx = 1; (soundIndx <= m_soundInfoManip.GetSoundsCount())&& !this.stopConversion; soundIndx++)
                    {
                        theSoundInfo = m_soundInfoManip.GetSoundInfo(soundIndx);

                        // A sound is left playing only when slideIndex < current slide <=
                        // stopAfterSlide; for example, with slideIndex 2 and stopAfterSlide 4 it
                        // is stopped on slides 1, 2 and 5 onward.
                        if (m_iCurrentSlide > theSoundInfo.stopAfterSlide || m_iCurrentSlide <= theSoundInfo.slideIndex)
                        {
                            // Each stop call is addressed four _parent levels up from the frame
                            // this script runs in.
                            scriptStopAllSounds += "_parent._parent._parent._parent." + theSoundInfo.soundObjectNameForACScript + ".stop();";
                        }
                 
                    }
                
            }
            else
            {
               
                 for (int soundIndx = 1; (soundIndx <= m_soundInfoManip2007.GetSoundsCount())&& !this.stopConversion; soundIndx++)
                    {
                        theSoundInfo2007 = m_soundInfoManip2007.GetSoundInfo(soundIndx);

                        if (m_iCurrentSlide > theSoundInfo2007.stopAfterSlide || m_iCurrentSlide <= theSoundInfo2007.slideIndex)
                        {
                            scriptStopAllSounds += "_parent._parent._parent._parent." + theSoundInfo2007.soundObjectNameForACScript + ".stop();";
                        }
                  
                    }
            }



            if (scriptStopAllSounds != "")
            {
                theFlashXMLWriter_in.AddScriptNode(scriptStopAllSounds, true);
            }
        }

        /// <summary>
        /// Adds a sprite, built from customAnimTemplateFileName, that plays one main-sequence sound
        /// of slideIndex after the given delay. Each call takes the next free depth of the current
        /// slide.
        /// </summary>
        private void AddSoundPlayTagForInsertedSound(string customAnimTemplateFileName, string PublishedSound, ref ZendaVik.Utils.FlashConverter.FlashXMLDocWriter theFlashXMLWriter_in, int slideIndex, int soundIndex, bool local_isNextCustomAnimAfterPrevious, float local_delay, int afterCustomAnimation)
        {
            ZendaVik.PowerFlashPoint.PFPSoundInfoManip.SoundInfo soundInfo = new ZendaVik.PowerFlashPoint.PFPSoundInfoManip.SoundInfo();
            ZendaVik.PowerFlashPoint.PFPSoundInfoManip2007.SoundInfo2007 soundInfo2007 = new ZendaVik.PowerFlashPoint.PFPSoundInfoManip2007.SoundInfo2007();

            string originalSoundFile = "";
            string objectName = "";
            int repeatCount = 1;
            string parentMovie = "";
            string FlashCode = "";
            int flashSoundIndex;
            int stopOn = 0;

            // The depth counter is raised before use, so every call places its sprite at a new
            // depth.
            this.m_iMaxDepthOfCurrentSlide += 1;


            if (m_iPowerPointVersion < 12)
            {
                m_soundInfoManip.GetSoundInfoFromMainSequence(ref soundInfo, slideIndex, soundIndex);
                originalSoundFile = m_sPFPTempFolder + "Temp\\Publish\\Original_files\\" + soundInfo.soundFilename;
                objectName = soundInfo.soundObjectNameForACScript;
                repeatCount = soundInfo.repeatCount;
                flashSoundIndex = soundInfo.soundIndex;
                
                stopOn = soundInfo.stopAfterSlide;
                
            }
            else
            {
                m_soundInfoManip2007.GetSoundInfoFromMainSequence(ref soundInfo2007, slideIndex, soundIndex);
                // Versions 12 and later resolve the sound under m_sPublishedFilesPath; earlier
                // versions use the Original_files folder in the temp publish tree.
                originalSoundFile = m_sPublishedFilesPath + "\\" + soundInfo2007.soundFilename;
                 objectName = soundInfo2007.soundObjectNameForACScript;
                repeatCount = soundInfo2007.repeatCount;
                flashSoundIndex = soundInfo2007.soundIndex;
               
                stopOn = soundInfo2007.stopAfterSlide;
            }

            // When the main-sequence file is missing, the published sound name is tried. On
            // version 12 and later it is tried as given and then under m_sPublishedFilesPath.
            if (!System.IO.File.Exists(originalSoundFile))
            {
                if (m_iPowerPointVersion < 12)
                {
                    originalSoundFile = m_sPFPTempFolder + "Temp\\Publish\\Original_files\\" + PublishedSound;
                   
                }
                else
                {
                    // PublishedSound is first tried as a path on its own and only then joined to
                    // m_sPublishedFilesPath.
                    originalSoundFile = PublishedSound;

                    if (!System.IO.File.Exists(originalSoundFile))
                    {
                        originalSoundFile = m_sPublishedFilesPath + "\\" + originalSoundFile;
                    }
                    
                }

            }
            
            if (System.IO.File.Exists(originalSoundFile))
            {
                if (m_bCreateSingleSWFPerSlide == true)
                {
                    // The reference to the sound object goes one _parent up when each slide is a
                    // single SWF, and five levels up otherwise.
                    parentMovie = "_parent." + objectName;
                }
                else
                {
                    parentMovie = "_parent._parent._parent._parent._parent." + objectName;
                }
                
            }
            else
            {
                // Without a sound file the literal "nosondfile" is written into the script, and
                // the delay is set to zero.
                parentMovie = "nosondfile";
                local_delay = 0;
            }
            // Zero and -1 are left as they are; other values are counted from the sound's slide.
            // For example, stopAfterSlide 2 on slide 3 gives StopPlayOn 5, and the local copy's
            // stopAfterSlide becomes 4.
            if (stopOn != 0 && stopOn != -1)
            {

                if (m_iPowerPointVersion < 12)
                {
                    stopOn += soundInfo.slideIndex;
                    soundInfo.stopAfterSlide = stopOn - 1;
                }
                else
                {
                    stopOn += soundInfo2007.slideIndex;
                    soundInfo2007.stopAfterSlide = stopOn - 1;
                }
                
            }

            theFlashXMLWriter_in.AddExtSpriteNode("SoundEffectSupporter_Depth" + this.m_iMaxDepthOfCurrentSlide.ToString() + "_" + flashSoundIndex, customAnimTemplateFileName);
            // Whatever already sits at the new depth is removed before the sound supporter is
            // placed there.
            theFlashXMLWriter_in.AddRemoveObjectNode(this.m_iMaxDepthOfCurrentSlide , true);
            theFlashXMLWriter_in.AddPlaceObjectNode("SoundEffectSupporter_Depth" + this.m_iMaxDepthOfCurrentSlide.ToString() + "_" + flashSoundIndex, this.m_iMaxDepthOfCurrentSlide.ToString(), "Sprite", true);
            // The delay uses the invariant culture so the decimal point is always '.', and the
            // booleans are lowercased to match ActionScript true and false.
            FlashCode = "onClipEvent(load){var CADelay = " + local_delay.ToString(System.Globalization.CultureInfo.InvariantCulture) + "; var afterCustomAnimation = " + afterCustomAnimation.ToString() + "; var bAutoAdvancePlay = " + this.m_bAutoAdvance.ToString().ToLower() + "; var StopPlayOn = " + stopOn.ToString() + "; var repeatCount = " + repeatCount.ToString() + "; var bPlayParentMovieAfterAllAnimation = " + local_isNextCustomAnimAfterPrevious.ToString().ToLower() + ";_global.bStopAnimation = false;_global.bAnimStoped = false; var InsertSoundEffect = " + parentMovie + "; var export_slide1_Sound = \"export_" + objectName + "\";}";
            
            theFlashXMLWriter_in.AddSpriteScriptNode(FlashCode, true);

            theFlashXMLWriter_in.AddShowFrameNode(1, true);
            
        }

        /// <summary>
        /// Adds a sound node for a custom animation sound and returns its export name, such as
        /// "export_slide2_ca_sound5" for slide 2 and sequence 5.
        /// </summary>
        private string AddSoundTagForCustomAnim(ref ZendaVik.Utils.FlashConverter.FlashXMLDocWriter theFlashXMLWriter_in, string soundFileName, int slideIndex, int sequenceIndex)
        {
            string thesoundName = "";
          

            if (File.Exists(soundFileName) )
            {
                
                thesoundName = "export_slide" + slideIndex + "_ca_sound" + sequenceIndex;
                theFlashXMLWriter_in.AddSoundNode("slide" + slideIndex + "_ca_sound" + sequenceIndex, soundFileName, thesoundName);
               
            }


            // An empty string is returned when soundFileName does not exist, and in that case no
            // sound node is written.
            return thesoundName;
        }

       
        /// <summary>
        /// Places the ID_DelayBetweenAutoAdvances sprite at the given depth with its delay, then
        /// stops the timeline on a frame of its own.
        /// </summary>
        private void PlaceAutoAdvanceDelayController(ref ZendaVik.Utils.FlashConverter.FlashXMLDocWriter theFlashXMLWriter_in, float delay, string depth, bool bRemoveFromDepth)
        {
            
            if (bRemoveFromDepth)
            {
                // The caller removes the previous object first when the depth may already be in
                // use.
                theFlashXMLWriter_in.AddRemoveObjectNode(depth, true);
            }
            theFlashXMLWriter_in.AddPlaceObjectNode("ID_DelayBetweenAutoAdvances", depth, "Sprite", true);

            string flashCode = "onClipEvent(load){ var delay =" + delay.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";_global.bStopAnimation =false;}";
            theFlashXMLWriter_in.AddSpriteScriptNode(flashCode, true);
            // stop() halts the timeline at this frame, and the delay is written with the invariant
            // culture so the script parses in any locale.
            theFlashXMLWriter_in.AddScriptNode("stop();", true);
            theFlashXMLWriter_in.AddShowFrameNode(1, true);

        }
    }
}
