/*
 * Turns PowerPoint custom animations that share a "with previous" start into Flash XML through
 * FlashXMLDocWriter, and covers three cases. For a shape or a paragraph, each effect in
 * withPreviousSeqArray gets a template sprite that attaches the sprite from the pass before, so
 * the effects nest inside one another. For letter-by-letter or word-by-word text, the template
 * paths and speeds of all the effects are gathered into one TextEffectXmlCreatorInfo, which is
 * written to XML, converted to SWF and placed on the timeline. Other methods convert video files
 * to SWF, build a first-slide thumbnail movie and check a shape type. Every CustomAnimDocReader
 * getter reads the effect selected by its SequenceIndex, so that index is always set before the
 * getters are called.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml;
using System.Windows.Forms;
using ATL_VideoProcessor;
using ATL_PPTAutomation;
using ZendaVik.Utils.GeneralFunctions;
using ZendaVik.Utils.XML;
using ZendaVik.Utils.ErrorTracker;
using ZendaVik.Utils.FlashConverter;
using ZendaVik.Utils.SWFScoutSupporter;
namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
public partial class PPTtoXMLConversion : PowerPointToXMLConverterGlobalObjects

    {
        /*===============================================================================
         * This method will do multiple effect animation in case of same trigger type. E.g.
         * A shape animated by left fly in effect followed by left fly out effect should 
         * be animated together but separetly.
         * Like...
         * parameter 
         * ref string multiAnimSpriteExportName
         * This param is the export name of synch sound sprite. We need this name so that we can 
         * attach next shape onto this
         * ===================================================================================*/

        private void AddMultiEffectCustomAnimationToShape(ref string multiAnimSpriteExportName,
            ref string customAnimSpriteExportName,
            ref int[] withPreviousSeqArray,
            ref int SequenceCountForWithPrevious,
            ref ShapeInfo shapeInfo,
            ref string frontColor,
            ref bool tempIsNextCAAfterPrev,
            ref int afterCustomAnimation,
            ref int seqIndex,
            ref string sPublishedFilesPath,
            ref FlashXMLDocWriter theFlashXMLWriter_in,
            ref CustomAnimDocReader customAnimDocReader)
            {

            string readerInstanceName = "";
            int sequenceIndex = 0;
            string customAnimSpriteExportName1 = "";
            string tempCustomAnimTemplateFileName = "";

            // The chain starts from the shape's own sprite export name. Each pass attaches the
            // sprite the previous pass exported, so with entries {4,5,0} Effect4's template wraps
            // the shape and Effect5's template wraps Effect4's export.
            customAnimSpriteExportName1 = customAnimSpriteExportName;
            // The array must hold at least SequenceCountForWithPrevious entries, because every
            // pass indexes it directly.
            for (int iPass = 0; iPass < SequenceCountForWithPrevious; iPass++)
            {
                int currentSlideNo = m_iCurrentSlide;	
                sequenceIndex = withPreviousSeqArray[iPass];

                // A zero entry ends the list here, and later entries are not processed; the
                // paragraph version below skips zeros and goes on.
                if (sequenceIndex == 0)
                {
                    break;
                }

                // The half sizes are used twice: as this pass's translate, and negated as the
                // attached clip's _x/_y. For a width of 200 this gives 200/2-9 = 91, so the
                // translate x is 91 and temp1._x is -91.
                int shapeWidthBy2 = (shapeInfo.shapeDimension.width) / 2 - 9;
                int shapeHeightBy2 = (shapeInfo.shapeDimension.height) / 2 - 9;

                // Every reader call below reads the effect at this index, so it has to be set
                // first.
                customAnimDocReader.SequenceIndex = sequenceIndex;

                customAnimDocReader.GetTriggerType();

                float fEffectSpeed = customAnimDocReader.GetSpeed();
                float fDelay = customAnimDocReader.GetDelay();

                // A speed of zero becomes 1 only for "Random Effects"; any other effect keeps
                // zero.
                if (fEffectSpeed == 0 && ("Random Effects" == customAnimDocReader.GetEffectName()))
                {
                    fEffectSpeed = 1;
                }

                // An empty name means the effect has no sound. Only a non-empty name is joined to
                // the published folder, so "a.wav" becomes sPublishedFilesPath + "\a.wav".
                string caSoundFilePath = customAnimDocReader.GetPublishedSoundFileName();

                if (caSoundFilePath != "")
                {
                    caSoundFilePath = sPublishedFilesPath + "\\" + caSoundFilePath;
                }

                // Sounds are numbered seqIndex + iPass + 1, so with seqIndex 3 the passes use 4, 5
                // and so on. The returned export name goes into the load script below.
                string exportSoundName = AddSoundTagForCustomAnim(ref theFlashXMLWriter_in, caSoundFilePath, currentSlideNo, (seqIndex + iPass + 1));

                int para_Index = customAnimDocReader.GetParagraphIndex();

                // With slide 2, sequence 5, paragraph 0 and the first pass, this gives
                // "template_Slide2_Effect5_Para0_Mult1". The same string is the external sprite
                // id, the placed instance name and the prefix of the attach script.
                readerInstanceName = "template_Slide" + (currentSlideNo) + "_Effect" + (sequenceIndex).ToString()
                     + "_Para" + para_Index + "_Mult" + (iPass + 1).ToString();

                // The template is looked up in three steps: first the effect-specific path from
                // the reader, then Templates\Shape\<group>\<effect name>.swf, then a fallback by
                // group.
                tempCustomAnimTemplateFileName = customAnimDocReader.CreateSWFTemplateNameWithPathForThisEffect(pfpTargetFolder);

                if (!System.IO.File.Exists(tempCustomAnimTemplateFileName))
                {
                    //Get the CustomAnimationTemplate file name.
                    tempCustomAnimTemplateFileName = pfpTargetFolder + "Templates\\Shape\\" + customAnimDocReader.GetEffectMainGroup() + "\\" + customAnimDocReader.GetEffectName() + ".swf";
                }

                // For the fallback, an emphasis or motionpath group (in any case) or an empty
                // group maps to emphasis\Fade.swf, and every other group maps to
                // <group>\Glide.swf. The fallback file itself is not checked for existence.
                if (!System.IO.File.Exists(tempCustomAnimTemplateFileName))
                {
                    string fileName1 = "";
                    string effectMainGroup = customAnimDocReader.GetEffectMainGroup();

                    if (effectMainGroup.ToLower() == "emphasis" || effectMainGroup.ToLower() == "motionpath" || effectMainGroup == "")
                    {
                        fileName1 = "Fade.swf";
                        effectMainGroup = "emphasis";
                    }
                    else
                    {
                        fileName1 = "Glide.swf";
                    }

                    //Get the CustomAnimationTemplate file name.
                    tempCustomAnimTemplateFileName = pfpTargetFolder + "Templates\\Shape\\" + effectMainGroup + "\\" + fileName1;

                }

                // For each pass the writer gets, in order: the external template sprite, the
                // sprite with its export name, the placement, the load script, the translate and
                // the attach script.
                theFlashXMLWriter_in.AddExtSpriteNode(readerInstanceName, tempCustomAnimTemplateFileName);
                string spriteExportName = "";
                spriteExportName = "slide" + currentSlideNo + "_Effect" + sequenceIndex + "_Mult" + (iPass + 1).ToString();
                // Because this is a ref parameter, after the loop the caller holds the export name
                // of the last pass processed. It keeps its incoming value when the count is zero
                // or the first entry is zero.
                multiAnimSpriteExportName = "export_slide" + currentSlideNo + "_Effect" + sequenceIndex + "_Para" + para_Index + "_Mult" + (iPass + 1).ToString();

                theFlashXMLWriter_in.AddSpriteNode(spriteExportName, multiAnimSpriteExportName);

                IsAnyOneOfParagraphInThisShapeHasCustomAnimation(shapeInfo.shapeID.ToString());

                // Every pass is placed at the same depth, the shape's depth.
                theFlashXMLWriter_in.AddPlaceObjectNode(readerInstanceName, readerInstanceName, shapeInfo.shapeDepth.ToString(), "Sprite", false);

                float fSpeed = customAnimDocReader.GetSpeed();

                if (fSpeed == 0 && ("Random Effects" == customAnimDocReader.GetEffectName()))
                {
                    fSpeed = 1;
                }

                // The load script sets the variables the template reads; the video id is the shape
                // XML id with "_Video" added, and exportSoundName names this pass's sound, if any.
                string scriptCodeString = "onClipEvent(load){var CADelay =" + fDelay.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";var bPlayParentMovieAfterAllAnimation =" + tempIsNextCAAfterPrev.ToString().ToLower() + ";var hyperlink = \"" + EscapeActionScriptString(shapeInfo.shapeHyperLink) + "\";var movieWidth=" + MovieWidth
                        + ";var movieHeight=" + MovieHeight + ";var exportSoundName=\"" + exportSoundName + "\"; var nSpeed= " + fSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture) + "; var afterCustomAnimation= " + afterCustomAnimation
                        + ";_global.bStopAnimation = false;_global.bAnimStoped = false; var shapeHeight=" + shapeInfo.shapeDimension.height.ToString()
                        + "; var shapeWidth= " + shapeInfo.shapeDimension.width.ToString() + ";var shapeLeft = " + shapeInfo.shapeDimension.left.ToString()
                        + ";var shapeTop = " + shapeInfo.shapeDimension.top.ToString() + ";var shapeColor=" + frontColor + "; var shapeXMLID = \"" + shapeInfo.shapeXMLID.ToString()
                        + "_Video\"; var RepeatCount = " + customAnimDocReader.GetRepeatCount() + ";}";

                theFlashXMLWriter_in.AddSpriteScriptNode(scriptCodeString);

                theFlashXMLWriter_in.AddTranslateNode(shapeWidthBy2, shapeHeightBy2);

                // The script attaches the previous export as "temp1" at level 2 inside
                // <instance>.effect.temp and shifts it back by the half sizes, for example _x=-91
                // for a width of 200.
                string doAttachMovieScript = readerInstanceName + ".effect.temp.attachMovie(\"" + customAnimSpriteExportName1 + "\",\"temp1\",2);"
                    + readerInstanceName + ".effect.temp.temp1._x=" + (-shapeWidthBy2) + ";" + readerInstanceName + ".effect.temp.temp1._y=" + (-shapeHeightBy2) + ";";

                theFlashXMLWriter_in.AddScriptNode(doAttachMovieScript);

                // This pass's export becomes the clip the next pass attaches, which is what nests
                // the effects.
                customAnimSpriteExportName1 = multiAnimSpriteExportName;
            }

            return;
        }

        


        /*===============================================================================
         * This method will do multiple effect animation in case of same trigger type. E.g.
         * A paragraph of same shape animated by left fly in effect followed by left fly out effect should 
         * be animated together but separetly.
         * Like...
         * parameter 
         * ref string multiAnimSpriteExportName
         * This param is the export name of synch sound sprite. We need this name so that we can 
         * attach next shape onto this
         * ===================================================================================*/
        private void AddMultiEffectCustomAnimationToParagraph(ref string multiAnimSpriteExportName,
            string spriteScript,
            string paragraphExportName,
            int[] withPreviousSeqArray,
            int SequenceCountForWithPrevious,
            int seqIndex,
            string sPublishedFilesPath,
           
            ref bool tempIsNextCAAfterPrev,
            ref int afterCustomAnimation,
            ref ShapeParagraphsManip paragraphManip,
            ref ShapeInfo shapeInfo,
            ref FlashXMLDocWriter theFlashXMLWriter_in,
            ref CustomAnimDocReader customAnimDocReader)
        {
            string readerInstanceName = "";
            int sequenceIndex = 0;

            string caSpriteExportName = "";
           
            string customAnimationTemplateFileName = "";

            // The paragraph chain starts from the paragraph's own export name instead of the
            // shape's.
            caSpriteExportName = paragraphExportName;
            int countIfMainAnimationIsMissed = 0;
            for (int iPass = 0; iPass < SequenceCountForWithPrevious; iPass++)
            {

                countIfMainAnimationIsMissed++;
                int currentSlideNo = m_iCurrentSlide;
                sequenceIndex = withPreviousSeqArray[iPass];

                // Zero entries are skipped and the loop continues, so entries after a zero are
                // still animated.
                if (sequenceIndex != 0)
                {
                    customAnimDocReader.SequenceIndex = sequenceIndex;

                    customAnimationTemplateFileName = customAnimDocReader.CreateSWFTemplateNameWithPathForThisEffect(pfpTargetFolder);

                    if (!System.IO.File.Exists(customAnimationTemplateFileName))
                    {
                        //Get the CustomAnimationTemplate file name.
                        customAnimationTemplateFileName = pfpTargetFolder + "Templates\\Shape\\" + customAnimDocReader.GetEffectMainGroup() + "\\" + customAnimDocReader.GetEffectName() + ".swf";
                    }

                    if (!System.IO.File.Exists(customAnimationTemplateFileName))
                    {
                        string fileName1 = "";
                        string effectMainGroup = customAnimDocReader.GetEffectMainGroup();

                        if (effectMainGroup.ToLower() == "emphasis" || effectMainGroup.ToLower() == "motionpath" || effectMainGroup == "")
                        {
                            fileName1 = "Fade.swf";
                            effectMainGroup = "emphasis";
                        }
                        else
                        {
                            fileName1 = "Glide.swf";
                        }

                        //Get the CustomAnimationTemplate file name.
                        customAnimationTemplateFileName = pfpTargetFolder + "Templates\\Shape\\" + effectMainGroup + "\\" + fileName1;

                    }

                    int para_Index = customAnimDocReader.GetParagraphIndex();

                    // The "_MainSeq" suffix keeps names apart when the same effect is used under
                    // different main sequences. Slide 1, effect 6, paragraph 2, first pass and
                    // seqIndex 4 give "template_Slide1_Effect6_para2_Multi1_MainSeq4".
                    readerInstanceName = "template_Slide" + (currentSlideNo) + "_Effect" + (sequenceIndex).ToString()
                        + "_para" + para_Index + "_Multi" + (iPass + 1).ToString() + "_MainSeq" + (seqIndex).ToString();

                    theFlashXMLWriter_in.AddExtSpriteNode(readerInstanceName, customAnimationTemplateFileName);
                    string spriteExportName = "";
                    spriteExportName = "slide" + currentSlideNo + "_Effect" + sequenceIndex + "_para" + para_Index + "_Multi" + (iPass + 1).ToString()
                        + "_Sequence" + seqIndex;

                    // Unlike the shape version, this export name has no paragraph index but does
                    // end in "_Sequence" plus seqIndex.
                    multiAnimSpriteExportName = "export_slide" + currentSlideNo + "_Effect" + sequenceIndex + "_Mult" + (iPass + 1).ToString()+ "_Sequence" + (seqIndex).ToString();
                    theFlashXMLWriter_in.AddSpriteNode(spriteExportName, multiAnimSpriteExportName);

                    theFlashXMLWriter_in.AddPlaceObjectNode(readerInstanceName, readerInstanceName, shapeInfo.shapeDepth.ToString(), "Sprite", false);

                    float fSpeed = customAnimDocReader.GetSpeed();

                    float fDelay = customAnimDocReader.GetDelay();

                    // The load script here always sets bPlayParentMovieAfterAllAnimation to false;
                    // the shape version passes tempIsNextCAAfterPrev instead.
                    bool bPlayParentMovieAfterAllAnimation = false;

                    if (fSpeed == 0 && ("Random Effects" == customAnimDocReader.GetEffectName()))
                    {
                        fSpeed = 1;
                    }

                    string caSoundFilePath = customAnimDocReader.GetPublishedSoundFileName();

                    if (caSoundFilePath != "")
                    {
                        caSoundFilePath = sPublishedFilesPath + "\\" + caSoundFilePath;
                    }

                    string exportSoundName = AddSoundTagForCustomAnim(ref theFlashXMLWriter_in, caSoundFilePath, currentSlideNo, (seqIndex + iPass + 1));

                    // This script sets fewer variables than the shape version (no shapeColor,
                    // shapeXMLID or RepeatCount), and its dimension variables come from the shape,
                    // not the paragraph.
                    spriteScript = "onClipEvent(load){ var CADelay =" + fDelay.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";var bPlayParentMovieAfterAllAnimation =" + bPlayParentMovieAfterAllAnimation.ToString().ToLower() + ";var hyperlink = \"" + EscapeActionScriptString(shapeInfo.shapeHyperLink) + "\";var movieWidth=" + MovieWidth
                        + ";var movieHeight=" + MovieHeight + ";var exportSoundName=\"" + exportSoundName + "\"; var nSpeed= " + fSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture) + "; var afterCustomAnimation= " + afterCustomAnimation
                        + ";_global.bStopAnimation = false;_global.bAnimStoped = false; var shapeHeight=" + shapeInfo.shapeDimension.height.ToString() + "; var shapeWidth= "
                        + shapeInfo.shapeDimension.width.ToString() + ";" + "var shapeLeft = " + shapeInfo.shapeDimension.left.ToString() + ";var shapeTop = "
                        + shapeInfo.shapeDimension.top.ToString() + "; }";

                    theFlashXMLWriter_in.AddSpriteScriptNode(spriteScript);

                    int paraWidth;
                    int paraHeight;
                    int paraLeft;
                    int paraTop;

                    // C# requires ref arguments to be assigned before the call, and these zeros
                    // remain if the calls below do not write them.
                    paraWidth = 0;
                    paraHeight = 0;
                    paraLeft = 0;
                    paraTop = 0;

                    paragraphManip.GetParagraphPosition(ref paraLeft, ref paraTop);
                    paragraphManip.GetParagraphSize(ref paraWidth, ref paraHeight);

                    // The offsets use the paragraph's size instead of the shape's; a paragraph 40
                    // high gives 40/2-9 = 11.
                    int shapeWidthBy2 = (paraWidth) / 2 - 9;
                    int shapeHeightBy2 = (paraHeight) / 2 - 9;

                    theFlashXMLWriter_in.AddTranslateNode(shapeWidthBy2, shapeHeightBy2);

                    string doAttachMovieScript = readerInstanceName + ".effect.temp.attachMovie(\"" + caSpriteExportName + "\",\"temp1\",2);"
                        + readerInstanceName + ".effect.temp.temp1._x=" + (-shapeWidthBy2) + ";" + readerInstanceName + ".effect.temp.temp1._y=" + (-shapeHeightBy2) + ";";

                    theFlashXMLWriter_in.AddScriptNode(doAttachMovieScript);

                    // Moves the chain on so the next non-zero entry wraps this pass's export.
                    caSpriteExportName = multiAnimSpriteExportName;
                }
            }

            return;
        }

        
        /*===============================================================================
        * This method will do same effect animation of a shape in case of next custom animation trigger type is WithPrevious
        *  
        * Parameters-  For details on the paremeters, refer to code.
        * Function: For a specific shape having a specific custom animation effect image(gif) showing letter by letter and 
        * more than one custom animation effect like with previous of same effect type is to show, we need to create 
        * more than one characterized image(gif) of all the letters appea/disappearing accordingly. Also these movies have to be 
        * shown withprevious way. And before the final movie of that paragraph finishes, their should be one png movie called movingpng in case of enter effect,
        * should be called. after this png is in head of the displayed character movies, withprevoius movies should be played.
        * ==================================================================================*/


        private void AddMultiEffectCustomAnimationForLetterByLetterOrWordByWord(
            int iMovingEffectSeq,
            ref string sPublishedPath,
            ref int[] withPreviousSeqArray,
           
            ref int SequenceCountForWithPrevious,
            ref CustomAnimDocReader customAnimDocReader,
            ref ShapeInfo shapeInfo,
            string customAnimTemplateFileName,
            bool playParentMovieAfterCA,
            string exportSoundName,
            ref FlashXMLDocWriter theFlashXMLWriter_in,
            bool isItCAMotionPath,
            bool bIsFirstAnimMovingType,
            int seqIndex)
        {
            // The creator info collects every setting the text-effect XML needs, and CreateXML
            // reads it below.
            TextEffectXmlCreator theTextEffectXmlCreator = new TextEffectXmlCreator();
            TextEffectXmlCreatorInfo theTextEffectXmlCreatorInfo = new TextEffectXmlCreatorInfo();

            int paraIndex = customAnimDocReader.GetParagraphIndex();
            int textEffectCharacterTimelineIndex = 0;
            string charSpritesSavedFolder = "";
             FlashXMLDocWriter theFlashXmlWriter = theFlashXMLWriter_in;
            // The character movie's depth is the shape depth plus the paragraph index, for example
            // 10 + 2 = 12. Whatever sits at that depth is removed first, and the new SWF is placed
            // at the same depth further down.
            textEffectCharacterTimelineIndex = (shapeInfo.shapeDepth + paraIndex);

            

            theFlashXmlWriter.AddRemoveObjectNode(textEffectCharacterTimelineIndex, true);

            

            // Character sprites are saved under the PFP temp folder in "PPTtoXML", with a trailing
            // slash added if it is missing, so the file names below can be appended directly.
            charSpritesSavedFolder = m_sPFPTempFolder + "PPTtoXML";

            GeneralFunctions.AppendSlashIfNecessary(ref charSpritesSavedFolder);

            // The reader is moved to the main sequence so that the after-animation setting and the
            // effect group come from the main effect.
            customAnimDocReader.SequenceIndex = seqIndex;

            theTextEffectXmlCreatorInfo.afterCustomAnim = customAnimDocReader.GetAfterAnimation();
            theTextEffectXmlCreatorInfo.charSpritesSavedFolder = charSpritesSavedFolder;
            theTextEffectXmlCreatorInfo.customAnimTemplatePath = customAnimTemplateFileName;

            theTextEffectXmlCreatorInfo.delaySWFFile = pfpTargetFolder + "Templates\\Delay.swf";
            theTextEffectXmlCreatorInfo.exportSoundName = exportSoundName;
            theTextEffectXmlCreatorInfo.effectType = customAnimDocReader.GetEffectMainGroup();

            // Both copies start at the main index; the saved one is what restores the reader after
            // the loop.
            int iMainSequenceIndex = customAnimDocReader.SequenceIndex;
            int iSequenceIndex = customAnimDocReader.SequenceIndex;
            // This is the same reader object, not a copy; changing its SequenceIndex in the loop
            // also changes customAnimDocReader, which is why the index is put back after the loop.
            CustomAnimDocReader oCustomAnimDocReader1 = customAnimDocReader;
            theTextEffectXmlCreatorInfo.isMultiCustomAnimation = true;
            theTextEffectXmlCreatorInfo.iSeqCountWithPrevious = SequenceCountForWithPrevious;
            // Both arrays are sized by the count. A slot whose entry is zero keeps a null path and
            // a speed of 0.
            theTextEffectXmlCreatorInfo.customAnimTemplatePathArray = new string[SequenceCountForWithPrevious];
            theTextEffectXmlCreatorInfo.aSpeed = new float[SequenceCountForWithPrevious];

            if (bIsFirstAnimMovingType)
            {
                theTextEffectXmlCreatorInfo.bIsFirstAnimMovingType = true;
            }
            else
            {
                theTextEffectXmlCreatorInfo.bIsFirstAnimMovingType = true;
            }



            // Each non-zero entry fills its own slot, using the same three-step template lookup
            // and the same "Random Effects" speed rule as the other methods.
            for (int iForLoopIndex = 0; iForLoopIndex < SequenceCountForWithPrevious; iForLoopIndex++)
            {
                if (withPreviousSeqArray[iForLoopIndex] != 0)
                {
                    iSequenceIndex = withPreviousSeqArray[iForLoopIndex];
                    oCustomAnimDocReader1.SequenceIndex = iSequenceIndex;
                    customAnimTemplateFileName = oCustomAnimDocReader1.CreateSWFTemplateNameWithPathForThisEffect(pfpTargetFolder);

                    if (!System.IO.File.Exists(customAnimTemplateFileName))
                    {
                        //Get the CustomAnimationTemplate file name.
                        customAnimTemplateFileName = pfpTargetFolder + "Templates\\Shape\\" + oCustomAnimDocReader1.GetEffectMainGroup() + "\\" + oCustomAnimDocReader1.GetEffectName() + ".swf";
                  
                    }

                    if (!System.IO.File.Exists(customAnimTemplateFileName))
                    {
                        string fileName1 = "";
                        string effectMainGroup = oCustomAnimDocReader1.GetEffectMainGroup();

                        if (effectMainGroup.ToLower() == "emphasis" || effectMainGroup.ToLower() == "motionpath" || effectMainGroup == "")
                        {
                            fileName1 = "Fade.swf";
                            effectMainGroup = "emphasis";
                        }
                        else
                        {
                            fileName1 = "Glide.swf";
                        }

                        //Get the CustomAnimationTemplate file name.
                        customAnimTemplateFileName = pfpTargetFolder + "Templates\\Shape\\" + effectMainGroup + "\\" + fileName1;

                    }


                    theTextEffectXmlCreatorInfo.customAnimTemplatePathArray[iForLoopIndex] = customAnimTemplateFileName;
                    theTextEffectXmlCreatorInfo.aSpeed[iForLoopIndex] = oCustomAnimDocReader1.GetSpeed();

                    if (theTextEffectXmlCreatorInfo.aSpeed[iForLoopIndex] == 0 && ("Random Effects" == oCustomAnimDocReader1.GetEffectName()))
                    {
                        theTextEffectXmlCreatorInfo.aSpeed[iForLoopIndex] = 1;
                    }
                }
            }

            // Restores the reader to the main sequence before the text setting is read.
            customAnimDocReader.SequenceIndex = iMainSequenceIndex;

            //********************************* text effect
            if (customAnimDocReader.GetAnimateText() == 1)
            {
                theTextEffectXmlCreatorInfo.letterByLetter = true;
            }


            // A non-zero moving-effect sequence takes over the reader. From here on, the speed,
            // the delays and the file and instance names come from that effect; with zero they
            // come from the main effect.
            if (iMovingEffectSeq != 0)
            {

                customAnimDocReader.SequenceIndex = iMovingEffectSeq;

            }


            
            /* Now we create the XML of the text animation, convert it to SWF and place it
             * on the timeline. The XML contains the animation that comes from the
             * Powerpoint CustomAnimations.
             */


            theTextEffectXmlCreatorInfo.movieHeight = int.Parse(m_sMovieHeight);
            // Both movie size strings must parse as integers; otherwise int.Parse throws a
            // FormatException.
            theTextEffectXmlCreatorInfo.movieWidth = int.Parse(m_sMovieWidth);

            theTextEffectXmlCreatorInfo.nSpeed = customAnimDocReader.GetSpeed();

            if (theTextEffectXmlCreatorInfo.nSpeed == 0 && ("Random Effects" == customAnimDocReader.GetEffectName()))
            {
                theTextEffectXmlCreatorInfo.nSpeed = 1;
            }

            theTextEffectXmlCreatorInfo.delay = customAnimDocReader.GetDelay();
            theTextEffectXmlCreatorInfo.delayBetweenLetters = customAnimDocReader.GetDelayBetweenLetters();
            theTextEffectXmlCreatorInfo.paraIndex = paraIndex;
            theTextEffectXmlCreatorInfo.playParentMovieAfterAllCustomAnim = playParentMovieAfterCA;

            theTextEffectXmlCreatorInfo.theShapeInfo = shapeInfo;

            string tempFilePath = "";
            string fileNameWithoutExt = "";
            // Slide 3, shape 7, paragraph 1 and sequence 4 give "<folder>sld3shp7para1effect4",
            // which then gets ".xml" and ".swf" added.
            tempFilePath = charSpritesSavedFolder + "sld" + m_iCurrentSlide + "shp" + shapeInfo.shapeID
                + "para" + paraIndex + "effect" + customAnimDocReader.SequenceIndex;
            fileNameWithoutExt = tempFilePath;
            string xmlFileName = fileNameWithoutExt + ".xml";

            // Only a motion path passes the after-animation top/left and the current top/left;
            // other effects pass -1 for all four.
            if (isItCAMotionPath)
            {
                theTextEffectXmlCreator.CreateXML(ref theTextEffectXmlCreatorInfo, xmlFileName, isItCAMotionPath,
                    customAnimDocReader.shapeInfoAfterAnimation.shapeDimension.top - 0,
                    customAnimDocReader.shapeInfoAfterAnimation.shapeDimension.left - 0,
                    customAnimDocReader.shapeCurrentTop - 0,
                    customAnimDocReader.shapeCurrentLeft - 0);
            }
            else
            {
                theTextEffectXmlCreator.CreateXML(ref theTextEffectXmlCreatorInfo, xmlFileName, isItCAMotionPath, -1, -1, -1, -1);
            }

            string swfFileName = fileNameWithoutExt + ".swf";

            // The XML written above is converted into the SWF next to it, and that SWF is then
            // loaded as an external sprite.
            XMLToFlashConverter converter = new XMLToFlashConverter();

            converter.SetFileNames(xmlFileName, swfFileName);

            converter.StartConversion();

            // The instance name uses the reader's current sequence, which is the moving effect's
            // sequence when one was given.
            string readerInstanceName = "shp" + shapeInfo.shapeID + "para" + paraIndex
                + "effect" + customAnimDocReader.SequenceIndex;

            theFlashXMLWriter_in.AddExtSpriteNode(readerInstanceName, swfFileName);

            theFlashXMLWriter_in.AddPlaceObjectNode(readerInstanceName, textEffectCharacterTimelineIndex.ToString(), "Sprite", true);

            int paraLeft = 0;
            int paraTop = 0;
            // The translate uses the paragraph position.
            shapeInfo.paragraphsManip.GetParagraphPosition(ref paraLeft, ref paraTop);
            // Unlike the shape and paragraph passes, which translate by half sizes, this one moves
            // the movie to the paragraph's left/top.
            theFlashXMLWriter_in.AddTranslateNode(paraLeft, paraTop, true);
        }



        /// <summary>
        /// Get the video file from the source and convert it to a SWF
        /// </summary>
        public int CheckAndConvertToSWFIfThisIsaVideoFile(string sFilePath_in, ref ShapeInfo theShapeInfo_in)
        {
            // 100 means the file was not converted, and 0 means the shape now points at a
            // converted SWF.
            int iRetCode = 100;
            
            // is the file name valid
            if (null != sFilePath_in)
            { 
                // Paths of three characters or fewer are skipped. After that, the extension must
                // equal one entry of the list exactly, case included, so "clip.AVI" returns 100.
                if (sFilePath_in.Length > 3)
                {
                    // get the file extension of this file
                    string sFileExt = System.IO.Path.GetExtension(sFilePath_in);

                    // is it one of our video file extension types
                    string sVideoFileExtension = ".mpg .avi .wmv";

                    // Only a whole extension of the list counts, not an empty or partial one such
                    // as ".mp".
                    if (true == (Array.IndexOf(sVideoFileExtension.Split(' '), sFileExt) >= 0))
                    {
                        // convert the video using FFMPEG.EXE
                        // create a ConversionClass object and call the Convert method
                        ConversionClass oVideoConversion = new ConversionClass();

                        // setup the object paths ..
                        oVideoConversion.SourcePath = "\"" + sFilePath_in + "\"";

                        // The paths are quoted so that spaces survive on the converter's command
                        // line; "clip.avi" becomes "<temp>Temp\clip.avi.swf".
                        string sTargetPath = "\"" + m_sPFPTempFolder + "Temp\\" + System.IO.Path.GetFileName(sFilePath_in) + ".swf" + "\"";
                        oVideoConversion.TargetPath = sTargetPath;

                        string sFfmpegPath = pfpTargetFolder + "SupportFiles\\ffmpeg.exe";
                        oVideoConversion.ConverterEnginePath = sFfmpegPath;

                        // setup the video quality..
                        oVideoConversion.VideoQuality = 0;

                        // Quality stays 0 unless the settings give a JPEG quality that parses as
                        // exactly 100. Any exception while reading it is swallowed and leaves 0.
                        try
                        {
                            // 100 is max, just like a JPEG
                            if (null != settingsDoc)
                            {
                                int iJpegQuality = int.Parse(settingsDoc.GetJpegQuality());

                                // if the jpeg is 100, set the video quality to high
                                if (iJpegQuality == 100)
                                {
                                    oVideoConversion.VideoQuality = iJpegQuality;
                                }
                            }
                        }
                        catch
                        {
                            // eat it
                        }

                        // setup the size of the video
                        string sVideoSize = theShapeInfo_in.shapeDimension.width.ToString() + "x" + theShapeInfo_in.shapeDimension.height.ToString();
                        // The size string is width "x" height, for example "320x240".
                        oVideoConversion.VideoSize = sVideoSize;

                        // do the conversion process
                        oVideoConversion.ConvertToSWF();

                        // check the converted file
                        string sSWFFile = m_sPFPTempFolder + "Temp\\" + System.IO.Path.GetFileName(sFilePath_in) + ".swf";

                        // This is the same path as the target, without quotes. Success needs the
                        // file to exist and to be longer than one byte; only then is the shape
                        // changed to a ShockwaveFlash object.
                        if (true == System.IO.File.Exists(sSWFFile))
                        {
                            System.IO.FileInfo oFileInfo = new System.IO.FileInfo(sSWFFile);

                            if (oFileInfo.Length > 1)
                            {
                                theShapeInfo_in.videoFilePath = sFilePath_in;
                                theShapeInfo_in.videoSWFFilePath = sSWFFile;
                                theShapeInfo_in.oleFormatProgID = "ShockwaveFlash";

                                iRetCode = 0;
                            }
                        }
                    } // is it one of our video file types
                }
            }

            return iRetCode;
        }

        /// <summary>
        /// Writes a one-frame movie whose sprite shows the first slide's thumbnail stretched over
        /// the whole movie, and converts it into Output\FirstSlideThumb.swf. The sprite stays
        /// hidden unless _global.bThumbCreationFromSlideServe is true when the script runs.
        /// </summary>
        private void CreateSeparateMovieForFirstSlide()
        {
            // create an instance of FlashXMLDocWriter
            FlashXMLDocWriter oXMLDocumentWriter = new FlashXMLDocWriter();

            // create an instance of the FlashConverter class.
            XMLToFlashConverter oConverter = new XMLToFlashConverter();
            MovieAttributes oMovieInfo = new MovieAttributes();
            // Every movie setting string is parsed here, and any malformed value throws before
            // anything is written.
            oMovieInfo.SetAttributes(0, 0,
                int.Parse(m_sMovieWidth), int.Parse(m_sMovieHeight),
                float.Parse(m_sMovieFrameRate),
                Byte.Parse(m_sMovieVersion),
                bool.Parse(m_sMovieCompressed),
                int.Parse(m_sJpegCompression));


            // The header comes first, then the background, then the thumbnail shape and sprite.
            oXMLDocumentWriter.CreateMovieHeaderNode(oMovieInfo);

            // for the first slide only, create an invisible thumb animation.
            AddAndPlaceBackground(ref oXMLDocumentWriter);

            ShapeNodeInfo oThumbShapeInfo = new ShapeNodeInfo();
            FillStyleNodeInfo oFillInfo = new FillStyleNodeInfo();

            string sThumbShapeId = "ThumbShpID";
            string sThumbSpriteId = "ThumbSpriteID";

            string sTempXmlFile = m_sPFPTempFolder + "Temp\\FirstSlideThumb.xml";

            string sOutputSwfFile = m_sPFPTempFolder + "Output\\FirstSlideThumb.swf";

            // The script targets the instance named "FirstSlideThumb", which is the name given to
            // the sprite placed below.
            string sScript = "FirstSlideThumb._visible=false; if(_global.bThumbCreationFromSlideServe == true ) {FirstSlideThumb._visible=true;}";

            oFillInfo.style = PPTtoXMLConstants.ShapeFillStyleImage;
            oFillInfo.imageFillMode = PPTtoXMLConstants.ShapeImageFillModeStretch;
            oFillInfo.imageFileName = m_sPFPTempFolder + "Temp\\Thumbnails\\Slide1.jpg";

            // The rectangle covers the whole movie, and its image fill stretches Slide1.jpg from
            // the Thumbnails temp folder over it.
            oThumbShapeInfo.rectangle = new Rectangle(0, 0, int.Parse(m_sMovieWidth), int.Parse(m_sMovieHeight));
            oThumbShapeInfo.id = sThumbShapeId;
            oThumbShapeInfo.fillInfo = oFillInfo;

            oXMLDocumentWriter.AddRectangleShapeNode(oThumbShapeInfo);
            oXMLDocumentWriter.AddSpriteNode(sThumbSpriteId);
            oXMLDocumentWriter.AddPlaceObjectNode(sThumbShapeId, "0", "Shape", false);
            // This placement gives the sprite the instance name the script expects.
            oXMLDocumentWriter.AddPlaceObjectNode(sThumbSpriteId, "FirstSlideThumb", "2", "Sprite", true);
            oXMLDocumentWriter.AddScriptNode(sScript, true);
            oXMLDocumentWriter.AddShowFrameNode(1, true);

            // save the file!
            oXMLDocumentWriter.SaveDocument(sTempXmlFile);

            // convert it to SWF!
            if (true == System.IO.File.Exists(sTempXmlFile))
            {
                // Conversion runs only if the XML file was saved, so a failed save leaves no
                // output SWF.
                oConverter.SetFileNames(sTempXmlFile, sOutputSwfFile);

                oConverter.StartConversion();
            }
        }
        /**********************
         * Read dimensions, because Line dimensions need to be calculated differently.
         */
        private bool ReadDimensionOfThisShapeWithoutCalculation(ShapeMgmt theShapeObject)
        {
            bool bRetValue = false;

            // Returns true only when the shape type string is exactly "16" or "12"; any other
            // value, null included, gives false.
            if ((theShapeObject.ShapeType == "16") || (theShapeObject.ShapeType == "12"))
            {
                bRetValue = true;
            }
            return bRetValue;
        }
    }

    /*=====================This class is used to read paragraphs xml file 
     * and select the sprite script of a paragraph by its index
     * End*/

    class ParagraphXMLForASManip
    {
        /// <summary>
        /// The document, the list of SpriteScript elements and the selected element stay in step
        /// through LoadXML and the ParagraphIndex setter.
        /// </summary>
        private XmlDataDocument xmlParaDoc;
        private XmlNodeList spriteScriptNodeList;
        private XmlNode spriteScriptNode;
        private int paraIndex;

        /*==========================Constructor.start======================*/
        public ParagraphXMLForASManip()
        {
            xmlParaDoc = new XmlDataDocument();


        }
        /*==========================Constructor.End========================*/

        /*==========================Function to Load XML.Start=================*/
        public void LoadXML(string xmlpath)
        {
            xmlParaDoc.Load(xmlpath);

            // Every SpriteScript element under the root is collected in document order. The
            // current one is chosen by paraIndex, which is 0 if it was never set.
            spriteScriptNodeList = xmlParaDoc.DocumentElement.GetElementsByTagName("SpriteScript");

            if (spriteScriptNodeList != null)
            {
                // XmlNodeList.Item returns null for an index out of range. In that case
                // GetPartsCount returns 0 and GetPart returns "".
                spriteScriptNode = spriteScriptNodeList.Item(paraIndex);
            }

        }

        /*==========================Set the paragraph index.==============*/
        public int ParagraphIndex
        {
            get { return paraIndex; }
            set
            {
                // An index set before LoadXML is only stored, and LoadXML uses it; an index set
                // after LoadXML selects the element at once.
                paraIndex = value;

                if (spriteScriptNodeList != null)
                {
                    spriteScriptNode = spriteScriptNodeList.Item(paraIndex);
                }

            }
        }

        /*==========================ParagraphCount.=================*/
        public int ParagraphCount
        {
            get
            {
                if (spriteScriptNodeList != null)
                {
                    int i = spriteScriptNodeList.Count;
                }
                // LoadXML must be called first, because the count comes from the list it builds.
                return spriteScriptNodeList.Count;
            }
        }

        /*==========================Function to Get the count of Script Parts.=========*/
        public int GetPartsCount()
        {
            int partsCount = 0;
            if (spriteScriptNode != null)
            {

                // Counts every child node of the selected element, including any text or
                // whitespace nodes.
                partsCount = spriteScriptNode.ChildNodes.Count;
            }
            return partsCount;
        }


        /*==========================Function to Get a Script Part with all Xml========*/
        public string GetPart(int index)
        {
            string sPart = "";

            if (spriteScriptNode != null)
            {
                // The index must be between 0 and GetPartsCount()-1; outside that range Item
                // returns null and reading InnerXml throws.
                sPart = spriteScriptNode.ChildNodes.Item(index).InnerXml;
            }

            return sPart;
        }
    }

    //========================================================
    class CustomAnimDocReaderConst
    {

        /// <summary>
        /// These are fixed, case-sensitive strings, so any change must match the XML they are
        /// compared against.
        /// </summary>
        public const string NodeEffect = "Effect";
        public const string NodeDirection = "Direction";
        public const string NodeTriggerType = "TriggerType";
        public const string NodeShape = "Shape";
        public const string NodeSpeed = "Speed";
        public const string NodeRepeat = "Repeat";
        public const string NodeDelay = "Delay";
        public const string NodeEffectAppliedTo = "EffectAppliedTo";
        public const string NodeEffectName = "EffectName";
        public const string NodeEffectMainGroup = "EffectMainGroup";
        public const string NodeAnimateText = "AnimateText";
        public const string NodeParagraphIndex = "ParagraphIndex";
        public const string NodePublishedCASound = "PublishedCASound";
        public const string NodePublishedMedia = "PublishedMedia";
        public const string NodeDelayBetLetters = "DelayBetLetters";
        public const string NodeSequence = "Sequence";
        public const string NodeAfterAnimation = "AfterAnimation";
        public const string NodeMotionPathData = "MotionPathData";
        public const string NodeAnimEffectTiming = "g_animEffectTimingFromPubHTM";
    }
}
