using System;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using ZendaVik.Utils.XML;
using ZendaVik.Utils.SWFScoutSupporter;

namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
    /// <summary>
    /// This class is used to read the xml file (cnstructed in PowerPoint program) containing all slides with custom animations.
    /// </summary>
    public class CustomAnimDocReader
    {
        XMLDocReader customAnimXmlDocReader;
        
        XmlNode slideNode;      //points to current slide node in the loaded xml file
        XmlNode sequenceNode;   //points to current sequence node in the loaded xml file

        int slideIndex;         //current visited slide number, whose xml node pointed by slideNode
        int sequenceIndex;      //current visited sequence number, whose xml node pointed by sequenceNode

        //For supporting motion path effect , get the effect info from the custom anim xml file ,
        //and get current shape position (top and left) after the animation of the motionpath effect is over.
        //And also save it in member variable for further use without delay.
        public ShapeInfo shapeInfoBeforeAnimation;
        public ShapeInfo shapeInfoAfterAnimation;
        
        public int shapeCurrentLeft;
        public int shapeCurrentTop;

        /// <summary>
        /// Constructor for CustomAnimDocReader
        /// </summary>
        public CustomAnimDocReader()
        {
            customAnimXmlDocReader = new XMLDocReader();
            slideIndex = 0;
            // Sequences are counted from 1, matching SequenceIndex. No slide node is selected
            // until SlideIndex is set.
            sequenceIndex   = 1;
        }

        /// <summary>
        /// This function is used to load the xml file (cnstructed in PowerPoint program) containing all slides 
        /// animations information.
        /// </summary>
        /// <param name="xmlFile">The xml file to be loaded.</param>
        /// <returns>True if the xml file is loaded successfully</returns>
        public bool LoadCustomAnimDoc(string xmlFile)
        {
            bool retVal = false;
            // A missing file returns false and leaves any document that was loaded earlier in
            // place.
            if (File.Exists(xmlFile))
            {
                customAnimXmlDocReader.LoadDocument(xmlFile);
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Function is used to get the effect id of a enrty sequence based on sequence index.
        /// </summary>
        /// <param name="sequenceIndex_in">Sequence Index</param>
        /// <returns> effect id.</returns>
        public int GetEffect(int sequenceIndex_in)
        {
            // 1 is the effect returned when there is no such sequence or it has no Effect element.
            // A non-numeric value makes int.Parse throw to the caller.
            int retVal = 1;

            int sequenceIndex = 1;

            bool moreNodes = false;
            XMLDocReader slideDocEnumerator = new XMLDocReader();
            XmlNode currSequenceNode = null;

            // The loop works on a parsed copy of the current slide, so it never moves the
            // enumerator of the whole document that SlideIndex uses. This line throws if no slide
            // is selected.
            slideDocEnumerator.LoadDocumentXML(this.slideNode.OuterXml);

            moreNodes = slideDocEnumerator.FindFirstNode();
            while (moreNodes)
            {
                // The node is fetched before the index is compared, so index 1 picks the first
                // child node. If the requested index is past the end, the loop runs out and the
                // null reset leaves currSequenceNode null, so the default effect 1 is returned.
                moreNodes = slideDocEnumerator.FindNextNode(ref currSequenceNode);

                if (sequenceIndex == sequenceIndex_in)
                {
                    break;
                }

                currSequenceNode = null;
                ++sequenceIndex;
            }

            if (currSequenceNode != null)
            {
                XmlNode effectNode = XMLDocReader.GetChildNode(currSequenceNode, "Effect");
                if (effectNode != null)
                {
                    retVal = int.Parse(effectNode.InnerText);
                }
            }

            return retVal;

        }

        /// <summary>
        /// Function is used to get the effect for a sequence in the current slide.
        /// </summary>
        /// <returns>Effect of the sequence</returns>
        public int GetEffect()
        {
            int retVal = 1;
            if (sequenceNode != null)
            {
                XmlNode effectNode = XMLDocReader.GetChildNode(this.sequenceNode, "Effect");
                if (effectNode != null)
                {
                    retVal = int.Parse(effectNode.InnerText);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Function is used to get the direction for a sequence in the current slide.
        /// </summary>
        /// <returns>Direction of the sequence</returns>
        public int GetDirection()
        {
            int retVal = -1;
            if (sequenceNode != null)
            {
                XmlNode directionNode = XMLDocReader.GetChildNode(this.sequenceNode, "Direction");
                if (directionNode != null)
                {
                    retVal = int.Parse(directionNode.InnerText);
                }
            }

            return retVal;

        }

        /// <summary>
        /// Function is used to get the trigger for a sequence in the current slide.
        /// </summary>
        /// <returns>Trigger of the sequence</returns>
        public int GetTriggerType()
        {
            int retVal = -1;
            if (sequenceNode != null)
            {
                XmlNode triggerTypeNode = XMLDocReader.GetChildNode(this.sequenceNode, "TriggerType");
                if (triggerTypeNode != null)
                {
                    retVal = int.Parse(triggerTypeNode.InnerText);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Function is used to get the shape for a sequence in the current slide.
        /// </summary>
        /// <returns>Shape for the sequence</returns>
        public int GetShapeID()
        {
            int retVal = -1;
            if (sequenceNode != null)
            {
                XmlNode shapeNode = XMLDocReader.GetChildNode(this.sequenceNode, "Shape");
                if (shapeNode != null)
                {
                    try
                    {
                        // A Shape value that can't be parsed gives -1, the same as a missing
                        // element.
                        retVal = int.Parse(shapeNode.InnerText);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Function is used to get the speed for a sequence in the current slide.
        /// </summary>
        /// <returns>Speed for the sequence</returns>
        public float GetSpeed()
        {
            // Speed, delay, timing, letter delay and repeat count all fall back to 0 when the
            // element is missing or can't be parsed. Parsing follows the current culture.
            float retVal = 0;

            try
            {
                if (sequenceNode != null)
                {
                    XmlNode speedNode = XMLDocReader.GetChildNode(this.sequenceNode, "Speed");
                    if (speedNode != null)
                    {
                        retVal = float.Parse(speedNode.InnerText);
                    }
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        /// <summary>
        /// Function is used to get the delay for a sequence in the current slide.
        /// </summary>
        /// <returns>Delay for the sequence</returns>
        public float GetDelay()
        {
            float retVal = 0;

            try
            {
                if (sequenceNode != null)
                {
                    XmlNode delayNode = XMLDocReader.GetChildNode(this.sequenceNode, "Delay");
                    if (delayNode != null)
                    {
                        retVal = float.Parse(delayNode.InnerText);
                    }
                }
            }
            catch (Exception)
            {
            }

            return retVal;
        }

        /// <summary>
        /// This function is use to set the new delay on the xml doc , and also save it on the disk.
        /// </summary>
        /// <param name="fdelay">new delay value</param>
        /// <param name="xmlFile">filename with full path</param>
        /// <returns>return true on success otherwise false</returns>
        public bool SetAndSaveDelay(float fdelay, string xmlFile)
        {
            bool retVal = false;

            try
            {
                if (sequenceNode != null)
                {
                    // ChildNodes is 0-based while SequenceIndex counts from 1, so index 2 reads
                    // the second child node. The write goes into the loaded document itself, not
                    // into the copy that sequenceNode points into, and that is why SaveDocument
                    // stores it.
                    XmlNode currentSequenceNode = slideNode.ChildNodes.Item(sequenceIndex - 1);
                    XmlNode delayNode = XMLDocReader.GetChildNode(currentSequenceNode, "Delay");
                    if (delayNode != null)
                    {
                        // The float is written with the current culture's format, so its decimal
                        // separator follows the machine's settings.
                        delayNode.InnerText = fdelay.ToString();
                        this.customAnimXmlDocReader.SaveDocument(xmlFile);
                        retVal = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Function is used to get the g_animEffectTimingFromPubHTM for a sequence in the current slide.
        /// </summary>
        /// <returns>g_animEffectTimingFromPubHTM for the sequence</returns>
        public float GetAnimEffectTimingFromPubHTM()
        {
            float retVal = 0;
            try
            {
                if (sequenceNode != null)
                {
                    XmlNode aniEffTimeFromHTMNode = XMLDocReader.GetChildNode(this.sequenceNode, "g_animEffectTimingFromPubHTM");
                    if (aniEffTimeFromHTMNode != null)
                    {
                        retVal = float.Parse(aniEffTimeFromHTMNode.InnerText);
                    }
                }
            }
            catch (Exception)
            {
            }

            return retVal;
        }


        /// <summary>
        /// Function is used to get the animate delay between two letters for a sequence in the current slide.
        /// </summary>
        /// <returns>total delay between two letters in ms</returns>
        public int GetDelayBetweenLetters()
        {
            int retVal = 0;

            try
            {
                if (sequenceNode != null)
                {
                    XmlNode delayNode = XMLDocReader.GetChildNode(this.sequenceNode, "DelayBetLetters");
                    if (delayNode != null)
                    {
                        // The value is parsed as a float and truncated toward zero, so "40.9"
                        // gives 40.
                        retVal = (int)float.Parse(delayNode.InnerText);
                    }
                }
            }
            catch (Exception)
            {
            }

            return retVal;
        }


        /// <summary>
        /// Function is used to get the repeat count for a sequence in the current slide.
        /// </summary>
        /// <returns> repeat count for the sequence which should be applied after this sequences animation effect is completed</returns>
        public int GetRepeatCount()
        {
            int retVal = 0;

            try
            {
                if (sequenceNode != null)
                {
                    XmlNode repeatNode = XMLDocReader.GetChildNode(this.sequenceNode, "Repeat");
                    if (repeatNode != null)
                    {
                        retVal = int.Parse(repeatNode.InnerText);
                    }
                }
            }
            catch (Exception)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Function is used to get EffectAppliedTo for a sequence in the current slide.
        /// </summary>
        /// <returns> EffectAppliedTo for the sequence </returns>
        public string GetEffectAppliedTo()
        {
            string retVal = "Shape";

            if (sequenceNode != null)
            {
                XmlNode animateNode = XMLDocReader.GetChildNode(this.sequenceNode, "EffectAppliedTo");
                if(animateNode != null)
                {
                    retVal = animateNode.InnerText;
                }
            }

            return retVal;
        }


        /// <summary>
        /// Function is used to get Effect Name for a sequence in the current slide.
        /// </summary>
        /// <returns>Effect Name as a string for the sequence</returns>
        public string GetEffectName()
        {
            string retString = "";

            if (sequenceNode != null)
            {
                XmlNode effectName = XMLDocReader.GetChildNode(this.sequenceNode, "EffectName");
                if(effectName != null)
                {
                    retString = effectName.InnerText;
                }
            }

            return retString;
        }

        /// <summary>
        /// Function is used to get Effect Main Group for a sequence in the current slide.
        /// </summary>
        /// <returns>effect main group as a string for the sequence</returns>
        public string GetEffectMainGroup()
        {
            string retString = "";

            if (sequenceNode != null)
            {
                XmlNode effectGroupNode = XMLDocReader.GetChildNode(this.sequenceNode, "EffectMainGroup");
                if(effectGroupNode != null)
                {
                    retString = effectGroupNode.InnerText;
                }
            }

            return retString;
        }


        /// <summary>
        /// Function is used to get Motion Path Data for a sequence in the current slide.
        /// </summary>
        /// <returns>Motion Path Data as a string for the sequence</returns>
        public string GetMotionPathData()
        {
            string retString = "";

            if (sequenceNode != null)
            {
                XmlNode motionPathData = XMLDocReader.GetChildNode(this.sequenceNode, "MotionPathData");
                if(motionPathData != null)
                {
                    retString = motionPathData.InnerText;
                }
            }

            return retString;
        }

        /// <summary>
        /// This returns the temp folder that the template XML was written into, with
        /// "Temp\MotionPathTemplates\" added to the end. If an exception occurs after that point,
        /// it still returns that folder, and if it occurs before, it returns the folder as it was
        /// passed in. pFpTempFolder is expected to end with a separator.
        /// </summary>
        public string CreateMotionPathSWFTemplatesXMLAndReturnOutputFilePath(ShapeInfo shpInfo, float masterSlideHeight, 
            float masterSlideWidth, float frameRate,
            string pFpTempFolder, string pFpTargetFolder, string outXmlFileName)
        {
            try
            {
                //Create the instance of MotionPathTemplateXMLCreator which will create xml file which will be used for creating dynamic
                //motion path swf template.
                MotionPathTemplateXMLCreator pathTemplateXMLCreator = new MotionPathTemplateXMLCreator();

                //Get the motion path Data.
                string MotionPathData = GetMotionPathData();
                //Get the Effect Name
                string strEffectName = GetEffectName();
                //Get speed of the animation
                float speed = GetSpeed();

                //Get the hortizontal top and bottom of the current shape
                float shapeInitialTop = shpInfo.Initial_Top;
                float shapeInitialLeft = shpInfo.Initial_Left;

                float shapeHeight = shpInfo.shapeDimension.height;
                float shapeWidth = shpInfo.shapeDimension.width;

                pathTemplateXMLCreator.SetMotionPathInfo(shapeInitialTop, shapeInitialLeft,
                                                         shapeHeight, shapeWidth,
                                                         masterSlideHeight, masterSlideWidth,
                                                         speed, strEffectName, MotionPathData, frameRate);

                //Pass the target folder name to SWFTemplateXMLCreator
                pathTemplateXMLCreator.SetTargetFolder(pFpTargetFolder);

                //Get the motion path templates xml files, which will be temporarily created in pFpTempFolder.
                pFpTempFolder = pFpTempFolder + "Temp\\MotionPathTemplates\\";
                Directory.CreateDirectory(pFpTempFolder);
                outXmlFileName = pFpTempFolder + outXmlFileName;
                pathTemplateXMLCreator.CreateMotionPathTemplateXML(outXmlFileName);


                //Save the current slide's shape top and left on member variable
                this.shapeCurrentLeft = shpInfo.shapeDimension.left;
                // These are read from the shape info passed in, before the creator's before and
                // after positions overwrite the copies.
                this.shapeCurrentTop = shpInfo.shapeDimension.top;

                //Save the current slide's shape top and left of shape after animation of this current slide's shape
                //on member variable
                this.shapeInfoBeforeAnimation = shpInfo;
                this.shapeInfoAfterAnimation = shpInfo;

                this.shapeInfoBeforeAnimation.shapeDimension.top = pathTemplateXMLCreator.GetShapeTopBeforeAnimation();
                this.shapeInfoBeforeAnimation.shapeDimension.left = pathTemplateXMLCreator.GetShapeLeftBeforeAnimation();

                this.shapeInfoAfterAnimation.shapeDimension.top = pathTemplateXMLCreator.GetShapeTopAfterAnimation();
                this.shapeInfoAfterAnimation.shapeDimension.left = pathTemplateXMLCreator.GetShapeLeftAfterAnimation();
            }
            catch (Exception)
            {
            }

            return pFpTempFolder;
        }

        /// <summary>
        /// This function is used to return the shape info of current shape before motion path animation.
        /// </summary>
        /// <returns>shape info before motion path animation</returns>
        public ShapeInfo GetShapeInfoBeforeMotionPathEffect()
        {
            return this.shapeInfoBeforeAnimation;
        }

        /// <summary>
        /// This function is used to return the shape info of current shape after motion path animation.
        /// </summary>
        /// <returns>shape info after motion path animation</returns>
        public ShapeInfo GetShapeInfoAfterMotionPathEffect()
        {
            return this.shapeInfoAfterAnimation;
        }



        /// <summary>
        /// Function is used to get the animate text property for a sequence in the current slide.
        /// </summary>
        /// <returns>animate text property for the sequence</returns>
        public int GetAnimateText()
        {
            int retVal = 0;

            if (sequenceNode != null)
            {
                XmlNode animateNode = XMLDocReader.GetChildNode(this.sequenceNode, "AnimateText");
                if(animateNode != null)
                {
                    retVal = int.Parse(animateNode.InnerText);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Function is used to get the required animate text property for a sequence based on shape id and paragraph id
        /// </summary>
        /// <param name="iShapeID_in">shp id in</param>
        /// <param name="iParagraphIndex_in">paragraph index</param>
        /// <returns>animate text property for the sequence</returns>
        public int GetAnimateTextFromParagraphIndexAndShapeID(int iShapeID_in , int iParagraphIndex_in)
        {
            XMLDocReader slideDocEnumerator = new XMLDocReader();
            XmlNode currSequenceNode = null;

            int sequenceIndex = 1;

            int retVal = -1;
            if (slideNode != null)
            {
                slideDocEnumerator.LoadDocumentXML(this.slideNode.OuterXml);

                XmlNodeList seqNodeList = slideDocEnumerator.xmlDocumentObject.GetElementsByTagName("Sequence");
                // This also resets this.sequenceNode from this.sequenceIndex, which is a side
                // effect on the current step. The local sequenceIndex is a different variable.
                sequenceNode = seqNodeList.Item(this.sequenceIndex - 1);
                if (seqNodeList != null)
                {
                    slideDocEnumerator.FindFirstNode();

                    sequenceIndex = seqNodeList.Count;
                    // The list is walked from the last sequence back to the first, so if several
                    // sequences share the same shape and paragraph, the last one in the slide
                    // wins. For example, with 3 sequences the order read is 3, 2, 1.
                    while (sequenceIndex > 0)
                    {
                        currSequenceNode = seqNodeList[--sequenceIndex];
                        

                        //..Get required members from this sequence node.
                        XmlNode sequenceShapeIdNode = XMLDocReader.GetChildNode(currSequenceNode, "Shape");
                        XmlNode sequenceAnimTextNode = XMLDocReader.GetChildNode(currSequenceNode, "AnimateText");
                        XmlNode sequenceParaIndexNode = XMLDocReader.GetChildNode(currSequenceNode, "ParagraphIndex");

                        if ((sequenceShapeIdNode != null) && (sequenceAnimTextNode != null) && (sequenceParaIndexNode != null))
                        {
                            // ParagraphIndex and Shape must be numeric, or int.Parse throws to the
                            // caller.
                            if ((iShapeID_in == int.Parse(sequenceShapeIdNode.InnerText)) && (iParagraphIndex_in == int.Parse(sequenceParaIndexNode.InnerText)))
                            {
                                retVal = int.Parse(sequenceAnimTextNode.InnerText);
                                break;
                            }
                        }
                    }
                }
            }
            return retVal;

        }


        /// <summary>
        /// Function is used to check whether the current slide contain any letter by letter or word by word custom animation
        /// </summary>
        /// <returns>true or false</returns>
        public bool DoesThisShapeContainsLetterByLetterOrWordByWordCustomAnimation(int iShapeID_in)
        {
            XMLDocReader slideDocEnumerator = new XMLDocReader();
            XmlNode currSequenceNode = null;

            int sequenceIndex = 1;

            int retVal = -1;
            if (slideNode != null)
            {
                slideDocEnumerator.LoadDocumentXML(this.slideNode.OuterXml);

                XmlNodeList seqNodeList = slideDocEnumerator.xmlDocumentObject.GetElementsByTagName("Sequence");
                // This has the same side effect on this.sequenceNode as in
                // GetAnimateTextFromParagraphIndexAndShapeID.
                sequenceNode = seqNodeList.Item(this.sequenceIndex - 1);
                if (seqNodeList != null)
                {
                    slideDocEnumerator.FindFirstNode();

                    sequenceIndex = seqNodeList.Count;
                    while (sequenceIndex > 0)
                    {
                        currSequenceNode = seqNodeList[--sequenceIndex];


                        //..Get required members from this sequence node.
                        XmlNode sequenceShapeIdNode = XMLDocReader.GetChildNode(currSequenceNode, "Shape");
                        XmlNode sequenceAnimTextNode = XMLDocReader.GetChildNode(currSequenceNode, "AnimateText");

                        if ((sequenceShapeIdNode != null) && (sequenceAnimTextNode != null))
                        {
                            retVal = int.Parse(sequenceAnimTextNode.InnerText);
                            
                            // An empty Shape value is skipped instead of being parsed. AnimateText
                            // is parsed earlier for every sequence that has both elements, so a
                            // bad AnimateText throws even when the shape does not match.
                            if ( (sequenceShapeIdNode.InnerText.Length > 0) && (iShapeID_in == int.Parse(sequenceShapeIdNode.InnerText)))
                            {
                                // Only the AnimateText values 1 and 2 count as letter-by-letter or
                                // word-by-word animation.
                                if ( (1 == retVal) || (2 == retVal))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }


            return false;
        }

        /// <summary>
        /// Function is used to get the after animation property for a sequence in the current slide.
        /// </summary>
        /// <returns>after animation property for the sequence</returns>
        public int GetAfterAnimation()
        {
            int retVal = 0;

            if (sequenceNode != null)
            {
                XmlNode afterAnimNode = XMLDocReader.GetChildNode(this.sequenceNode, "AfterAnimation");
                // An empty AfterAnimation element gives 0 instead of throwing.
                if ((afterAnimNode != null) && (afterAnimNode.InnerText != null) && (afterAnimNode.InnerText != ""))
                {
                    retVal = int.Parse(afterAnimNode.InnerText);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Function is used to get the paragrapj index for a sequence in the current slide.
        /// </summary>
        /// <returns>paragraph index for the sequence</returns>
        public int GetParagraphIndex()
        {
            int retVal = 0;

            if (sequenceNode != null)
            {
                XmlNode paragraphIndexNode = XMLDocReader.GetChildNode(this.sequenceNode, "ParagraphIndex");
                if (paragraphIndexNode != null)
                {
                    retVal = int.Parse(paragraphIndexNode.InnerText);
                }
            }

            return retVal;
        }


        #region ... Property declaration.
        /// <summary>
        /// Index of the slide to be opened. Note first index of the slide is 1.
        /// </summary>
        public int SlideIndex
        {
            get { return slideIndex; }
            set
            {
                XmlNode tempSlideNode = null;
                slideIndex = value;

                bool bMoreNodes = customAnimXmlDocReader.FindFirstNode();
                int currIndex = 1;
                // The walk finds slides by counting from 1 over the top-level nodes. If the index
                // is 0 or past the end, slideIndex still changes but slideNode keeps the old
                // slide.
                while (bMoreNodes)
                {
                    bMoreNodes = customAnimXmlDocReader.FindNextNode(ref tempSlideNode);
                    if (currIndex == this.slideIndex)
                    {
                        this.slideNode = tempSlideNode;
                        return;
                    }
                    ++currIndex; 
                }
            }
        }

        /// <summary>
        /// Index of the sequence to be opened. Note first index of the sequence is 1.
        /// </summary>
        public int SequenceIndex
        {
            get { return sequenceIndex; }
            set
            {
                XMLDocReader slideDocEnumerator = new XMLDocReader();
                // With no slide selected, the setter does nothing and sequenceIndex keeps its old
                // value.
                if (slideNode != null)
                {
                    this.sequenceIndex = value;
                    // Each set parses the slide again, so sequenceNode belongs to a separate copy.
                    // Changes made through it are never saved.
                    slideDocEnumerator.LoadDocumentXML(this.slideNode.OuterXml);
                    XmlNodeList sequenceList = slideDocEnumerator.xmlDocumentObject.GetElementsByTagName("Sequence");
                    // Item is 0-based, so the value is shifted down by one. If the value is out of
                    // range, sequenceNode becomes null, and the getters then return their
                    // defaults.
                    this.sequenceNode = sequenceList.Item(this.sequenceIndex - 1);
                }
            }
        }


        /// <summary>
        /// Function is used to get the total sequence count for current slide.
        /// </summary>
        /// <returns>total sequence count for current slide</returns>
        public int GetSequenceCount()
        {
            int retVal = 0;

            XMLDocReader slideDocEnumerator = new XMLDocReader();
            if (slideNode != null)
            {
                slideDocEnumerator.LoadDocumentXML(this.slideNode.OuterXml);

                XmlNodeList seqNodeList = slideDocEnumerator.xmlDocumentObject.GetElementsByTagName("Sequence");
                if (seqNodeList != null)
                {
                    retVal = seqNodeList.Count;
                }
            }
            return retVal;

        }

        /// <summary>
        /// Function is used to get the published sound file name for a sequence in the current slide.
        /// </summary>
        /// <returns>Returns published Sound Filename.</returns>
        public string GetPublishedSoundFileName()
        {
            string strRetVal = "";     //Empty string

            if (sequenceNode != null)
            {
                XmlNode publishSoundNode = XMLDocReader.GetChildNode(this.sequenceNode, "PublishedCASound");
                if (publishSoundNode != null)
                {
                    strRetVal = publishSoundNode.InnerText;
                }
            }

            return strRetVal;
        }

        public string GetPublishedMediaFileName()
        {
            string strRetVal = "";     //Empty string

            if (sequenceNode != null)
            {
                XmlNode publishedMediaNode = XMLDocReader.GetChildNode(this.sequenceNode, "PublishedMedia");
                if (publishedMediaNode != null)
                {
                    strRetVal = publishedMediaNode.InnerText;
                }
            }

            return strRetVal;
        }
        #endregion ... End of declaration.



        /// <summary>
        /// The function to be called for creating swf file name with path to chage the properties of custom animation custom path.
        /// </summary>
        /// <param name="installFolderPath">User's install folder path</param>
        /// <returns>Returns created SWF file name.</returns>
        public string CreateSWFTemplateNameWithPathForThisEffect(string installFolderPath)
        {
            string retVal = "";

            try
            {
                Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref installFolderPath);

                // Only a direction greater than 0 is added to the file name; -1 means no Direction
                // element. Spin, compared without regard to case, keeps its plain name even when
                // it has a direction. For example, effect "Fly", direction 4 and group "Entrance"
                // give Templates\Shape\Entrance\Fly4.swf.
                if (this.GetDirection() > 0)
                {
                    string strEffectWithDirection = this.GetEffectName();

                    if (strEffectWithDirection.ToLower() != "spin")
                        strEffectWithDirection = strEffectWithDirection + this.GetDirection();

                    strEffectWithDirection = strEffectWithDirection + ".swf";
                    retVal = installFolderPath + "Templates\\Shape\\" +
                                                this.GetEffectMainGroup() + 
                                                "\\" + strEffectWithDirection;
                }
                else
                {
                    retVal = installFolderPath + "Templates\\Shape\\" + 
                                                 this.GetEffectMainGroup() + 
                                                 "\\" + 
                                                 this.GetEffectName() + 
                                                 ".swf";
                }
            }
            catch (Exception)
            {
            }

            return retVal;
        }


        /// <summary>
        /// Function is used to create appear swf file name with path whether the effect is  applied to text  or shape 
        /// </summary>
        /// <param name="installFolderPath">user install folder path</param>
        /// <returns>appear template file name with path</returns>
        public string GetAppearEffectTemplateNameWithPath(string installFolderPath)
        {
            string retVal = "";
            Utils.GeneralFunctions.GeneralFunctions.AppendSlashIfNecessary(ref installFolderPath);

            // EffectAppliedTo defaults to "Shape", so with no such element this gives
            // Templates\Shape\Entrance\Appear.swf.
            retVal = installFolderPath + "Templates\\" + this.GetEffectAppliedTo() + "\\" + "Entrance\\" + "Appear.swf";

            return retVal;

        }

        /// <summary>
        /// Function is used to check whether this is first custom animation entrance effect on this shape.
        /// </summary>
        /// <param name="sShapeID">shape id</param>
        /// <returns>true if this is first effect otherwise false</returns>
        public bool IsThisShapeFirstCAEntrance(string sShapeID, bool checkEffectAppliedToShape)
        {
            bool retVal = false;

            // The pattern starts at the shape's <Shape> element and lazily runs to the nearest
            // </Sequence>, so each match covers the rest of one sequence that names this shape.
            // "[^~]+?" matches any run of characters up to that close tag, so it spans line
            // breaks, but a '~' inside the sequence stops the match. sShapeID is not escaped, so
            // regex characters in it change the pattern.
            string strNodeToCheck = "<Shape>" + sShapeID + "</Shape>" + "[^~]+?" + "</Sequence>";
            Regex findNode = new Regex(strNodeToCheck);

            // slideNode must have been set through SlideIndex first, or this throws.
            string slideXml = slideNode.OuterXml;

            // Matches come in document order, so the first sequence for this shape that passes the
            // checks below decides the result. Later sequences are never looked at after the
            // break.
            for (Match m = findNode.Match(slideXml); m.Success; m = m.NextMatch())
            {
                // The match begins inside the sequence, so "<Sequence>" is put in front to make a
                // loadable fragment. Any elements that come before <Shape> in the sequence are
                // left out of this fragment.
                string strSeqNode = "<Sequence>" + m.Value;

                XMLDocReader seqNodeReader = new XMLDocReader();
                seqNodeReader.LoadDocumentXML(strSeqNode);

                XmlNode effectMainGroupNode = seqNodeReader.GetNode("EffectMainGroup");
                if (effectMainGroupNode != null)
                {
                    string sEffectMainGroup = effectMainGroupNode.InnerText;

                    // Only EffectMainGroup is checked for null; if it is present but
                    // EffectAppliedTo is missing, reading InnerText throws out of this method.
                    effectMainGroupNode = seqNodeReader.GetNode("EffectAppliedTo");
                    string sEffectAppliedTo = effectMainGroupNode.InnerText;

                    // With checkEffectAppliedToShape set, sequences applied to text are skipped
                    // and the first one applied to "Shape" decides the result. Without it, the
                    // first sequence that has a main group decides it.
                    if (checkEffectAppliedToShape)
                    {
                        if (sEffectAppliedTo == "Shape")
                        {
                            if (sEffectMainGroup == "Entrance")
                            {
                                retVal = true;
                            }
                            break;
                        }
                    }
                    else
                    {
                        if (sEffectMainGroup == "Entrance")
                        {
                            retVal = true;
                        }
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// This function is used to find out , whether any one of the paragraph of a current shape has custom animation 
        /// or not.
        /// </summary>
        /// <param name="sShapeID">shape id required for seeking any custom animation in this shape.</param>
        /// <returns>true if any custom animation effect is found on any paragraph of this shape</returns>
        public bool IsAnyOneOfParagraphInThisShapeHasCustomAnimation(string sShapeID)
        {
            bool retVal = false;
            // This is the same lazy match as in IsThisShapeFirstCAEntrance, running from this
            // shape's <Shape> element to the nearest </Sequence>. One sequence on the shape with
            // EffectAppliedTo equal to "Text" is enough to return true.
            string strNodeToCheck = "<Shape>" + sShapeID + "</Shape>" + "[^~]+?" + "</Sequence>";
            Regex findNode = new Regex(strNodeToCheck);

            string slideXml = slideNode.OuterXml;

            for (Match m = findNode.Match(slideXml); m.Success; m = m.NextMatch())
            {
                string strSeqNode = "<Sequence>" + m.Value;

                XMLDocReader seqNodeReader = new XMLDocReader();
                seqNodeReader.LoadDocumentXML(strSeqNode);

                XmlNode sequenceAppliedToNode = seqNodeReader.GetNode("EffectAppliedTo");
                if ((sequenceAppliedToNode != null) && (sequenceAppliedToNode.InnerText == "Text"))
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }
    }
}
