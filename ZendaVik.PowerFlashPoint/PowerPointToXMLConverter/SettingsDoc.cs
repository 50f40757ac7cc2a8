using System;

using ZendaVik.Utils.XML;
using System.Xml;

namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
    /// <summary>
    /// A class to read and process the settings xml file
    /// </summary>
    public class SettingsDoc
    {
        // private variables
        private XMLDocReader settingsXmlDoc;
        private String settingsXMLDocFile;
        /// <summary>
        /// This stays null until LoadSettingsDoc or ReloadSettings succeeds, or whenever the
        /// selected Current or Default node is missing. Every accessor checks it first and then
        /// returns its default or writes nothing.
        /// </summary>
        private XmlNode settingNode;
        /// <summary>
        /// This is a public const, so its value is compiled into any assembly that uses it. Callers
        /// must be rebuilt if the string changes. The name must match the element tag in the file
        /// exactly.
        /// </summary>
        public const string NodeShowSaveAsInfoDlg = "ShowSaveAsInfoDlg"; //show the info dialog for saving as html or EXE

        #region public functions

        /// <summary>
        /// Constructor for the class, does nothing buy creating objects.
        /// </summary>
        public SettingsDoc()
        {
            // create the dom object
            settingsXmlDoc = new XMLDocReader();
        }

        /// <summary>
        /// Loads the settings xml into XMLDocReader object
        /// </summary>
        /// <param name="fileName">the path of the settings file</param>
        public void LoadSettingsDoc(String fileName)
        {
            // load the xml doc
            settingsXmlDoc.LoadDocument(fileName);
            // save the file name in a private variable
            settingsXMLDocFile = fileName;

            // set the setting node to current node
            OperateOnCurrentSettings();
        }

        public void ReloadSettings()
        {
            // A null path means LoadSettingsDoc never completed. With no path the document cannot
            // be reread, so this throws instead of leaving settingNode unchanged.
            if (settingsXMLDocFile == "" ||
                 settingsXMLDocFile == null)
            {
                throw (new Exception("Settings document path is empty."));
            }

            // load the xml doc
            settingsXmlDoc.LoadDocument(settingsXMLDocFile);

            // set the setting node to current node
            OperateOnCurrentSettings();
        }

        /// <summary>
        /// The root is made current first, so "Current" is looked up from the root and not from
        /// whichever settings node was active before. If the Current node is missing, settingNode
        /// stays null and every getter and setter then falls back to its default or does nothing.
        /// </summary>
        public void OperateOnCurrentSettings()
        {
            // we are assuming that loading and initilaizing the doc object is done
            settingsXmlDoc.SetRootAsCurrentNode();

            // get the node for current settings
            settingNode = settingsXmlDoc.GetNode("Current");

            // set the current node
            settingsXmlDoc.CurrentNode = settingNode;
        }

        /// <summary>
        /// Get the version information
        /// </summary>
        /// <returns>Returns the version string (in form of number.number), null if doc not loaded</returns>
        public String GetVersion()
        {
            // Null means either no document is loaded or there is no Version node. The two cases
            // are not told apart.
            String strVersion = null;
            if (settingNode == null)
                return strVersion;

            // get the version info
            XmlNode versionNode = settingsXmlDoc.GetNode("Version");
            if (versionNode != null)
                strVersion = versionNode.InnerText;
            return strVersion;
        }

        /// <summary>
        /// return the compression level
        /// </summary>
        /// <returns>"normal" or "highest"</returns>
        public String GetCompressed()
        {
            // The text is returned as stored, with no check against the expected values. Null when
            // not loaded or when the node is missing.
            String strCompressed = null;
            if (settingNode == null)
                return strCompressed;

            // get the compression info
            XmlNode compNode = settingsXmlDoc.GetNode("Compressed");
            if (compNode != null)
                strCompressed = compNode.InnerText;
            return strCompressed;
        }

        /// <summary>
        /// Sets the current node to the default settings node
        /// </summary>
        public void OperateOnDefaultSettings()
        {
            // we are assuming that loading and initilaizing the doc object is done
            settingsXmlDoc.SetRootAsCurrentNode();

            // get the node for default settings
            settingNode = settingsXmlDoc.GetNode("Default");

            // set the current node
            settingsXmlDoc.CurrentNode = settingNode;
        }

        /// <summary>
        /// gets the jpeg quality
        /// </summary>
        /// <returns>the jpeg quality in string format, (0 to 100), null on error</returns>
        public String GetJpegQuality()
        {
            // The quality text is returned unvalidated. The 0 to 100 range is not enforced when
            // reading or when writing through SetJpegQuality.
            String strJpegQuality = null;
            if (settingNode == null)
                return strJpegQuality;

            // get the General section
            XmlNode genNode = settingsXmlDoc.GetNode("General");
            if (genNode != null)
            {
                // get the jpeg quality info
                XmlNode qualNode = XMLDocReader.GetChildNode(genNode, "JpegQuality");
                if (qualNode != null)
                    strJpegQuality = qualNode.InnerText;
            }
            return strJpegQuality;
        }

        /// <summary>
        /// Gets the flash movie frame rate
        /// </summary>
        public String GetFlashMovieFrameRate()
        {
            String strRate = null;
            if (settingNode == null)
                return strRate;

            // get the General section
            XmlNode genNode = settingsXmlDoc.GetNode("General");
            if (genNode != null)
            {
                // get the FrameRate info
                XmlNode rateNode = XMLDocReader.GetChildNode(genNode, "FrameRate");
                if (rateNode != null)
                    strRate = rateNode.InnerText;
            }
            return strRate;
        }

        /// <summary>
        ///  gets the back color value
        /// </summary>
        /// <param name="red">redcomponent</param>
        /// <param name="green">greencomponent</param>
        /// <param name="blue">bluecomponent</param>
        /// <param name="name">name, if it is a predefined color</param>
        public void GetBackColor(ref String red, ref String green,
                                        ref String blue, ref String name)
        {
            // Every ref argument is left as the caller passed it when the document is not loaded
            // or a child node is missing. Callers must pre-set their defaults.
            if (settingNode == null)
                return;

            // get the General section
            XmlNode genNode = settingsXmlDoc.GetNode("General");
            XmlNode bkcNode = XMLDocReader.GetChildNode(genNode, "BackColor");
            if (bkcNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(bkcNode, "R");
                if (valNode != null)
                    red = valNode.InnerText;
                valNode = XMLDocReader.GetChildNode(bkcNode, "G");
                if (valNode != null)
                    green = valNode.InnerText;
                valNode = XMLDocReader.GetChildNode(bkcNode, "B");
                if (valNode != null)
                    blue = valNode.InnerText;
                valNode = XMLDocReader.GetChildNode(bkcNode, "Name");
                if (valNode != null)
                    name = valNode.InnerText;
            }
        }

        /// <summary>
        /// gets the back color value
        /// </summary>
        /// <returns>the backcolor</returns>
        public System.Drawing.Color GetBackColor()
        {
            // set the default return value
            System.Drawing.Color backColor = new System.Drawing.Color();
            // Each missing R, G or B child defaults to "0". If the BackColor node is missing
            // entirely, the result is opaque black (A=255, R=G=B=0).
            String red = "0", green = "0", blue = "0";
            // Before a document is loaded, the default Color struct is returned, with every
            // channel including alpha at 0. This is different from the opaque black returned when
            // the nodes are missing.
            if (settingNode == null)
                return backColor;

            // get the General section
            XmlNode genNode = settingsXmlDoc.GetNode("General");
            XmlNode bkcNode = XMLDocReader.GetChildNode(genNode, "BackColor");
            if (bkcNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(bkcNode, "R");
                if (valNode != null)
                    red = valNode.InnerText;
                valNode = XMLDocReader.GetChildNode(bkcNode, "G");
                if (valNode != null)
                    green = valNode.InnerText;
                valNode = XMLDocReader.GetChildNode(bkcNode, "B");
                if (valNode != null)
                    blue = valNode.InnerText;
            }
            // int.Parse throws FormatException on text that is not a number. FromArgb throws
            // ArgumentException for values outside 0 to 255. FromArgb(r, g, b) always sets alpha
            // to 255, so R=255, G=128, B=0 gives A=255, R=255, G=128, B=0.
            backColor = System.Drawing.Color.FromArgb(int.Parse(red),
                                                    int.Parse(green), int.Parse(blue));
            return backColor;
        }

        /// <summary>
        /// Gets the options for slide show generation
        /// </summary>
        public void GetSlideShowOptions(ref bool dontIncludeHiddenSlides,
                                        ref bool showPoweredLink, ref bool includeSlideTran)
        {
            // Each missing option leaves the caller's ref value as passed. The three nodes are
            // read independently.
            if (settingNode == null)
                return;

            // get the General section
            XmlNode genNode = settingsXmlDoc.GetNode("General");
            XmlNode optionsNode = XMLDocReader.GetChildNode(genNode, "SlideShowOption");
            if (optionsNode != null)
            {
                // This node stores the "don't include" flag, so its value goes straight into
                // dontIncludeHiddenSlides without negation. Only GetIncludeHiddenSlides inverts
                // it.
                XmlNode valNode = XMLDocReader.GetChildNode(optionsNode, "IncludeHiddenSlides");
                // bool.Parse accepts "true"/"false" in any case, with surrounding whitespace. Any
                // other text throws FormatException and leaves the remaining ref values unchanged.
                if (valNode != null)
                    dontIncludeHiddenSlides = bool.Parse(valNode.InnerText);

                valNode = XMLDocReader.GetChildNode(optionsNode, "ShowPoweredLink");
                if (valNode != null)
                    showPoweredLink = bool.Parse(valNode.InnerText);

                valNode = XMLDocReader.GetChildNode(optionsNode, "IncludeTransition");
                if (valNode != null)
                    includeSlideTran = bool.Parse(valNode.InnerText);
            }
        }

        /// <summary>
        /// Checks if slide transition to be included or not
        /// </summary>
        public bool GetIncludeSlideTransition()
        {
            bool val = false;
            bool bRet = false;
            // set the default return value
            if (settingNode == null)
                return bRet;

            // get the General section
            XmlNode genNode = settingsXmlDoc.GetNode("General");
            XmlNode optionsNode = XMLDocReader.GetChildNode(genNode, "SlideShowOption");
            if (optionsNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(optionsNode, "IncludeTransition");
                if (valNode != null)
                    val = bool.Parse(valNode.InnerText);
            }
            return val;
        }

        /// <summary>
        /// Checks if powered by link to be shown in last slide
        /// </summary>
        public bool GetShowPoweredLinkInLastSlide()
        {
            // set the default return value
            bool retVal = false;
            if (settingNode == null)
                return retVal;

            // get the General section
            XmlNode genNode = settingsXmlDoc.GetNode("General");
            XmlNode optionsNode = XMLDocReader.GetChildNode(genNode, "SlideShowOption");
            if (optionsNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(optionsNode, "ShowPoweredLink");
                if (valNode != null)
                    retVal = bool.Parse(valNode.InnerText);
            }
            return retVal;
        }

        /// <summary>
        /// Checks if hidden slides are to be included
        /// </summary>
        public bool GetIncludeHiddenSlides()
        {
            // set the default return value
            bool val = false;
            if (settingNode == null)
                return val;

            // get the General section
            XmlNode genNode = settingsXmlDoc.GetNode("General");
            XmlNode optionsNode = XMLDocReader.GetChildNode(genNode, "SlideShowOption");
            if (optionsNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(optionsNode, "IncludeHiddenSlides");
                if (valNode != null)
                    val = bool.Parse(valNode.InnerText);
            }
            // The IncludeHiddenSlides node holds the inverse of its name: SetSlideShowOptions
            // writes dontIncludeHiddenSlides into it and GetSlideShowOptions reads it back into
            // dontIncludeHiddenSlides. Negating here turns that stored "don't include" flag into
            // "include". A stored "true" makes this return false. Remove the negation and hidden
            // slides flip between included and excluded.
            return (!val);
        }
        /// <summary>
        /// gets the audio settings
        /// </summary>
        /// <param name="bitRate">the bitRate</param>
        /// <param name="mode">the mode</param>
        public void GetAudioSettings(ref int bitRate, ref string mode)
        {
            if (settingNode == null)
                return;

            // get the Audio section
            XmlNode audioNode = settingsXmlDoc.GetNode("Audio");
            XmlNode valNode = XMLDocReader.GetChildNode(audioNode, "BitRate");
            if (valNode != null)
                bitRate = int.Parse(valNode.InnerText);

            valNode = XMLDocReader.GetChildNode(audioNode, "SterioMode");
            if (valNode != null)
                mode = valNode.InnerText;
        }

        /// <summary>
        /// gets the video frame rate
        /// </summary>
        /// <returns>the frame rate</returns>
        public int GetVideoFrameRate()
        {
            // set the default return value
            string strframeRate = "0";
            if (settingNode == null)
                return 0;

            // get the Video section
            XmlNode vidNode = settingsXmlDoc.GetNode("Video");
            XmlNode rateNode = XMLDocReader.GetChildNode(vidNode, "FrameRate");
            if (rateNode != null)
                strframeRate = rateNode.InnerText;

            // A missing FrameRate node gives 0. Text that is not an integer throws
            // FormatException.
            return int.Parse(strframeRate);
        }

        /// <summary>
        /// return the player skin
        /// </summary>
        public String GetPlayerSkin()
        {
            // An empty string, not null, comes back both before loading and when the Skin node is
            // missing.
            String skinName = "";
            if (settingNode == null)
                return skinName;

            XmlNode playerNode = settingsXmlDoc.GetNode("Player");

            // get skin name
            XmlNode skinNode = XMLDocReader.GetChildNode(playerNode, "Skin");
            if (skinNode != null)
                skinName = skinNode.InnerText;

            return skinName;
        }

        /// <summary>
        /// sets the player skin
        /// </summary>
        /// <param name="skinName">the skin name</param>
        public void SetPlayerSkin(String skinName)
        {
            // The setters only update nodes that already exist. A missing element is never
            // created, so the value is silently not stored.
            if (settingNode == null)
                return;

            XmlNode playerNode = settingsXmlDoc.GetNode("Player");

            // set skin name
            XmlNode skinNode = XMLDocReader.GetChildNode(playerNode, "Skin");
            if (skinNode != null)
                skinNode.InnerText = skinName;
        }
        /// <summary>
        /// return whether the player should have the powered by link
        /// </summary>
        public bool GetShowPoweredLogoInPlayer()
        {
            // set the default return value
            bool showPoweredLink = false;
            if (settingNode == null)
                return showPoweredLink;

            XmlNode playerNode = settingsXmlDoc.GetNode("Player");

            // powered link
            XmlNode valNode = XMLDocReader.GetChildNode(playerNode, "ShowPoweredLink");
            if (valNode != null)
                showPoweredLink = bool.Parse(valNode.InnerText);

            return showPoweredLink;
        }
        /// <summary>
        /// return the player settings
        /// </summary>
        /// <param name="promptForPlayer">should prompt for player while auto distribution</param>
        /// <param name="showPoweredLink">should the player have the powered by link</param>
        public void GetPlayerSettings(ref bool promptForPlayer, ref bool showPoweredLink)
        {
            if (settingNode == null)
                return;

            XmlNode playerNode = settingsXmlDoc.GetNode("Player");

            // promptStatus
            XmlNode valNode = XMLDocReader.GetChildNode(playerNode, "Prompt");
            if (valNode != null)
                promptForPlayer = bool.Parse(valNode.InnerText);

            // powered link
            valNode = XMLDocReader.GetChildNode(playerNode, "ShowPoweredLink");
            if (valNode != null)
                showPoweredLink = bool.Parse(valNode.InnerText);
        }

        /// <summary>
        /// gets the custom animation behavior settings
        /// </summary>
        /// <returns>the behavior</returns>
        public String GetCustomAnimationBehavior()
        {
            // set the default return value
            String behavior = "";
            if (settingNode == null)
                return behavior;

            XmlNode outputNode = settingsXmlDoc.GetNode("Output");

            XmlNode behaviorNode = XMLDocReader.GetChildNode(outputNode, "CustomAnimBehavior");
            if (behaviorNode != null)
                behavior = behaviorNode.InnerText;
            return behavior;
        }

        /// <summary>
        /// Gets the checked status of prompt for HTML button
        /// </summary>
        public bool GetPromptForHTMLCreationChecked()
        {
            // False covers not loaded, no AdditionalFeatures section and no PromptForHTML node
            // alike.
            bool val = false;
            if (settingNode == null)
                return val;

            // others
            XmlNode outputNode = settingsXmlDoc.GetNode("Output");
            XmlNode addNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (addNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(addNode, "PromptForHTML");
                if (valNode != null)
                    val = bool.Parse(valNode.InnerText);
            }

            return val;
        }

        /// <summary>
        /// Sets the checked status of prompt for HTML button
        /// </summary>
        public void SetPromptForHTMLCreationChecked(bool promptForHTMLCreation)
        {
            if (settingNode == null)
                return;

            // others
            XmlNode outputNode = settingsXmlDoc.GetNode("Output");
            XmlNode addNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (addNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(addNode, "PromptForHTML");
                if (valNode != null)
                    valNode.InnerText = promptForHTMLCreation.ToString().ToLower();
            }
        }

        /// <summary>
        /// gets the additional features for output, additional html files
        /// </summary>
        public void GetOutputAdditionalFeatures(ref bool hideBgButton, ref bool createSingleSWFperSlide,
                                                ref bool createCDPackage, ref bool promptForHTMLCreation)
        {
            if (settingNode == null)
                return;

            XmlNode outputNode = settingsXmlDoc.GetNode("Output");
            XmlNode addNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (addNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(addNode, "HideBgButton");
                if (valNode != null)
                    hideBgButton = bool.Parse(valNode.InnerText);
                valNode = XMLDocReader.GetChildNode(addNode, "SingleSWFperSlide");
                if (valNode != null)
                    createSingleSWFperSlide = bool.Parse(valNode.InnerText);
                valNode = XMLDocReader.GetChildNode(addNode, "PackageForCD");
                if (valNode != null)
                    createCDPackage = bool.Parse(valNode.InnerText);
                valNode = XMLDocReader.GetChildNode(addNode, "PromptForHTML");
                if (valNode != null)
                    promptForHTMLCreation = bool.Parse(valNode.InnerText);
            }
        }

        /// <summary>
        /// checks to see if the additional package  for cd creation need to be done
        /// </summary>
        public bool GetCreatePackageForCD()
        {
            // set the default return value
            bool val = false;
            if (settingNode == null)
                return val;

            XmlNode outputNode = settingsXmlDoc.GetNode("Output");
            XmlNode addNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (addNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(addNode, "PackageForCD");
                if (valNode != null)
                    val = bool.Parse(valNode.InnerText);
            }

            return val;
        }

        /// <summary>
        /// checks to see if the separate swf for each slide creation need to be done
        /// </summary>
        public bool GetCreateSingleSWFPerSlide()
        {
            // set the default return value
            bool val = false;
            if (settingNode == null)
                return val;

            XmlNode outputNode = settingsXmlDoc.GetNode("Output");
            XmlNode addNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (addNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(addNode, "SingleSWFperSlide");
                if (valNode != null)
                    val = bool.Parse(valNode.InnerText);
            }

            return val;
        }

        /// <summary>
        /// checks to see if the enalbe background music button in flash slides need to be removed
        /// </summary>
        public bool GetHideBackgroundButton()
        {
            // set the default return value
            bool val = false;
            
            if (settingNode == null)
                return val;

            XmlNode outputNode = settingsXmlDoc.GetNode("Output");
            XmlNode addNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (addNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(addNode, "HideBgButton");
                if (valNode != null)
                    val = bool.Parse(valNode.InnerText);
            }

            return val;
        }

        /// <summary>
        /// sets whether the enalbe background music button in flash slides need to be removed
        /// </summary>
        public void SetHideBackgroundButton(bool hideBgButton)
        {
            if (settingNode == null)
                return;

            XmlNode outputNode = settingsXmlDoc.GetNode("Output");
            XmlNode addNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (addNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(addNode, "HideBgButton");
                // This writes "True"/"False" without lowercasing. bool.Parse ignores case, so the
                // getters still read it back.
                if (valNode != null)
                    valNode.InnerText = hideBgButton.ToString();
            }
        }

        /// <summary>
        /// Sets the flash movie's frame rate
        /// </summary>
        public void SetFlashMovieFrameRate(String frameRate)
        {
            if (settingNode == null)
                return;

            XmlNode genNode = settingsXmlDoc.GetNode("General");
            if (genNode != null)
            {
                XmlNode rateNode = XMLDocReader.GetChildNode(genNode, "FrameRate");
                if (rateNode != null)
                    rateNode.InnerText = frameRate;
            }
        }

        /// <summary>
        /// sets the jpeg quality
        /// </summary>
        /// <param name="jpegQuality">the jpeg quality</param>
        public void SetJpegQuality(String jpegQuality)
        {
            if (settingNode == null)
                return;

            // get the General section
            XmlNode genNode = settingsXmlDoc.GetNode("General");
            if (genNode != null)
            {
                // set the jpeg quality info
                XmlNode qualNode = XMLDocReader.GetChildNode(genNode, "JpegQuality");
                if (qualNode != null)
                    qualNode.InnerText = jpegQuality;
            }
        }

        /// <summary>
        ///  sets the back color value
        /// </summary>
        /// <param name="red">redcomponent</param>
        /// <param name="green">greencomponent</param>
        /// <param name="blue">bluecomponent</param>
        /// <param name="name">name, if it is a predefined color</param>
        public void SetBackColor(String red, String green, String blue, String name)
        {
            if (settingNode == null)
                return;

            // get the General section
            XmlNode genNode = settingsXmlDoc.GetNode("General");
            XmlNode bkcNode = XMLDocReader.GetChildNode(genNode, "BackColor");
            if (bkcNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(bkcNode, "R");
                if (valNode != null)
                    valNode.InnerText = red;
                valNode = XMLDocReader.GetChildNode(bkcNode, "G");
                if (valNode != null)
                    valNode.InnerText = green;
                valNode = XMLDocReader.GetChildNode(bkcNode, "B");
                if (valNode != null)
                    valNode.InnerText = blue;
                valNode = XMLDocReader.GetChildNode(bkcNode, "Name");
                if (valNode != null)
                    valNode.InnerText = name;
            }
        }

        /// <summary>
        /// Sets the slide show options
        /// </summary>
        public void SetSlideShowOptions(bool dontIncludeHiddenSlides, bool showPoweredLink, bool includeSlideTran)
        {
            if (settingNode == null)
                return;

            // get the General section
            XmlNode genNode = settingsXmlDoc.GetNode("General");
            XmlNode optionsNode = XMLDocReader.GetChildNode(genNode, "SlideShowOption");
            if (optionsNode != null)
            {
                // The "don't include" flag is written as is into the node named
                // IncludeHiddenSlides. GetIncludeHiddenSlides depends on this and negates it when
                // reading.
                XmlNode valNode = XMLDocReader.GetChildNode(optionsNode, "IncludeHiddenSlides");
                // The booleans are stored lowercased. bool.Parse on the read side accepts either
                // casing.
                if (valNode != null)
                    valNode.InnerText = dontIncludeHiddenSlides.ToString().ToLower();

                valNode = XMLDocReader.GetChildNode(optionsNode, "ShowPoweredLink");
                if (valNode != null)
                    valNode.InnerText = showPoweredLink.ToString().ToLower();

                valNode = XMLDocReader.GetChildNode(optionsNode, "IncludeTransition");
                if (valNode != null)
                    valNode.InnerText = includeSlideTran.ToString().ToLower();
            }
        }

        /// <summary>
        /// sets the audio settings
        /// </summary>
        /// <param name="bitRate">the bitRate</param>
        /// <param name="mode">the mode</param>
        public void SetAudioSettings(int bitRate, string mode)
        {
            if (settingNode == null)
                return;

            // get the Audio section
            XmlNode audioNode = settingsXmlDoc.GetNode("Audio");
            XmlNode valNode = XMLDocReader.GetChildNode(audioNode, "BitRate");
            if (valNode != null)
                valNode.InnerText = bitRate.ToString();

            valNode = XMLDocReader.GetChildNode(audioNode, "SterioMode");
            if (valNode != null)
                valNode.InnerText = mode;
        }

        /// <summary>
        /// sets the video settings
        /// </summary>
        /// <param name="frameRate">the frame rate</param>
        public void SetVideoFrameRate(int frameRate)
        {
            if (settingNode == null)
                return;

            // get the Video section
            XmlNode vidNode = settingsXmlDoc.GetNode("Video");
            XmlNode rateNode = XMLDocReader.GetChildNode(vidNode, "FrameRate");
            if (rateNode != null)
                rateNode.InnerText = frameRate.ToString();
        }
        /// <summary>
        /// sets the player settings
        /// </summary>
        /// <param name="promptForPlayer">should prompt for player while auto distribution</param>
        /// <param name="showPoweredLink">should the player have the powered by link</param>
        /// <param name="skinName">the skin name</param>
        public void SetPlayerSettings(bool promptForPlayer, bool showPoweredLink, string skinName)
        {
            if (settingNode == null)
                return;

            XmlNode playerNode = settingsXmlDoc.GetNode("Player");

            // promptStatus
            XmlNode valNode = XMLDocReader.GetChildNode(playerNode, "Prompt");
            if (valNode != null)
                valNode.InnerText = promptForPlayer.ToString().ToLower();

            // powered link
            valNode = XMLDocReader.GetChildNode(playerNode, "ShowPoweredLink");
            if (valNode != null)
                valNode.InnerText = showPoweredLink.ToString().ToLower();

            // skin name
            valNode = XMLDocReader.GetChildNode(playerNode, "Skin");
            if (valNode != null)
                valNode.InnerText = skinName;
        }

        /// <summary>
        /// Set the player prompt option
        /// </summary>
        public void SetPlayerPromptOption(bool promptForPlayer)
        {
            if (settingNode == null)
                return;

            XmlNode playerNode = settingsXmlDoc.GetNode("Player");

            // promptStatus
            XmlNode valNode = XMLDocReader.GetChildNode(playerNode, "Prompt");
            if (valNode != null)
                valNode.InnerText = promptForPlayer.ToString().ToLower();
        }

        /// <summary>
        /// sets the custum animation behavior setting
        /// </summary>
        public void SetCustomAnimationBehavior(String behaviour)
        {
            if (settingNode == null)
                return;

            XmlNode outputNode = settingsXmlDoc.GetNode("Output");

            XmlNode behaviorNode = XMLDocReader.GetChildNode(outputNode, "CustomAnimBehavior");
            if (behaviorNode != null)
                behaviorNode.InnerText = behaviour;
        }
        /// <summary>
        /// set additional output features
        /// </summary>
        public void SetOutputAdditionalFeatures(bool hideBgButton, bool createSingleSWFperSlide,
                                                bool createCDPackage, bool promptForHTMLCreation)
        {
            if (settingNode == null)
                return;

            XmlNode outputNode = settingsXmlDoc.GetNode("Output");
            XmlNode addNode = XMLDocReader.GetChildNode(outputNode, "AdditionalFeatures");
            if (addNode != null)
            {
                XmlNode valNode = XMLDocReader.GetChildNode(addNode, "SingleSWFperSlide");
                if (valNode != null)
                    valNode.InnerText = createSingleSWFperSlide.ToString().ToLower();
                valNode = XMLDocReader.GetChildNode(addNode, "PackageForCD");
                if (valNode != null)
                    valNode.InnerText = createCDPackage.ToString().ToLower();
                valNode = XMLDocReader.GetChildNode(addNode, "PromptForHTML");
                if (valNode != null)
                    valNode.InnerText = promptForHTMLCreation.ToString().ToLower();
                valNode = XMLDocReader.GetChildNode(addNode, "HideBgButton");
                if (valNode != null)
                    valNode.InnerText = hideBgButton.ToString().ToLower();
            }
        }

        /// <summary>
        /// Gets the presentaion type
        /// </summary>
        public int GetPresentationType()
        {
            // set the default return value
            int retVal = 0;
            // Not loaded returns -1, while a loaded document without a PresentationType node
            // returns 0. Callers can use this to tell the two cases apart. A non-integer value
            // throws FormatException.
            if (settingNode == null)
                return -1;

            // get the other section
            XmlNode specialNode = settingsXmlDoc.GetNode("Other");
            XmlNode optionsNode = XMLDocReader.GetChildNode(specialNode, "PresentationType");
            if (optionsNode != null)
            {
                // Any integer is accepted here; no range is checked.
                retVal = int.Parse(optionsNode.InnerText);
            }
            return retVal;
        }

        /// <summary>
        /// Sets the presentaion type
        /// </summary>
        public void SetPresentationType(int presType)
        {
            if (settingNode == null)
                return;

            // get the other section
            XmlNode specialNode = settingsXmlDoc.GetNode("Other");
            XmlNode optionsNode = XMLDocReader.GetChildNode(specialNode, "PresentationType");
            if (optionsNode != null)
            {
                // Any integer is written, including -1, which GetPresentationType also uses to
                // mean "not loaded".
                optionsNode.InnerText = presType.ToString();
            }
        }

        /// <summary>
        /// Gets the HTML creation checked value
        /// </summary>
        public bool GetCreateHTML()
        {
            // set the default return value
            bool retVal = false;
            if (settingNode == null)
                return retVal;

            // get the special section
            XmlNode specialNode = settingsXmlDoc.GetNode("Other");
            XmlNode optionsNode = XMLDocReader.GetChildNode(specialNode, "CreateHTML");
            if (optionsNode != null)
            {
                // An unparsable value throws FormatException instead of falling back to false.
                retVal = bool.Parse(optionsNode.InnerText);
            }
            return retVal;
        }

        /// <summary>
        /// Sets the HMTL creation checked value
        /// </summary>
        public void SetCreateHTML(bool createHTML)
        {
            if (settingNode == null)
                return;

            // get the special section
            XmlNode specialNode = settingsXmlDoc.GetNode("Other");
            XmlNode optionsNode = XMLDocReader.GetChildNode(specialNode, "CreateHTML");
            if (optionsNode != null)
            {
                optionsNode.InnerText = createHTML.ToString().ToLower();
            }
        }

        /// <summary>
        /// Gets the show navigation button value
        /// </summary>
        public bool GetShowNavigationButton()
        {
            // set the default return value
            bool retVal = false;
            if (settingNode == null)
                return retVal;

            // get the special section
            XmlNode specialNode = settingsXmlDoc.GetNode("Other");
            XmlNode optionsNode = XMLDocReader.GetChildNode(specialNode, "ShowNavigationButton");
            if (optionsNode != null)
            {
                retVal = bool.Parse(optionsNode.InnerText);
            }
            return retVal;
        }

        /// <summary>
        /// Sets the show navigation button value
        /// </summary>
        public void SetShowNavigationButton(bool show)
        {
            if (settingNode == null)
                return;

            // get the special section
            XmlNode specialNode = settingsXmlDoc.GetNode("Other");
            XmlNode optionsNode = XMLDocReader.GetChildNode(specialNode, "ShowNavigationButton");
            if (optionsNode != null)
            {
                optionsNode.InnerText = show.ToString().ToLower();
            }
        }

        /// <summary>
        /// Gets the show save as info dlg value
        /// </summary>
        public bool GetShowSaveAsInfoDlg()
        {
            // set the default return value
            bool retVal = false;
            if (settingNode == null)
                return retVal;

            // get the special section
            XmlNode specialNode = settingsXmlDoc.GetNode("Other");
            // Only this getter checks for a missing Other section before looking for the child
            // node.
            if (specialNode == null)
                return retVal;

            XmlNode optionsNode = XMLDocReader.GetChildNode(specialNode, NodeShowSaveAsInfoDlg);
            if (optionsNode != null)
            {
                retVal = bool.Parse(optionsNode.InnerText);
            }
            return retVal;
        }

        /// <summary>
        /// Sets the showSave as info dlg value
        /// </summary>
        public void SetShowSaveAsInfoDlg(bool show)
        {
            if (settingNode == null)
                return;

            // get the special section
            XmlNode specialNode = settingsXmlDoc.GetNode("Other");
            XmlNode optionsNode = XMLDocReader.GetChildNode(specialNode, NodeShowSaveAsInfoDlg);
            if (optionsNode != null)
            {
                optionsNode.InnerText = show.ToString().ToLower();
            }
        }

        /// <summary>
        /// Gets the Regsitrade value
        /// </summary>
        public bool GetRegistrade()
        {
            // set the default return value
            bool retVal = false;
            if (settingNode == null)
                return retVal;

            // get the registration section
            XmlNode regNode = settingsXmlDoc.GetNode("Registration");
            // The element tag is looked up spelled exactly as it is stored in the file.
            XmlNode optionsNode = XMLDocReader.GetChildNode(regNode, "Registrade");
            if (optionsNode != null)
            {
                retVal = bool.Parse(optionsNode.InnerText);
            }
            return retVal;
        }

        /// <summary>
        /// Sets the registrade value
        /// </summary>
        public void SetRegistrade(bool registrade)
        {
            if (settingNode == null)
                return;

            // get the registration section
            XmlNode regNode = settingsXmlDoc.GetNode("Registration");
            XmlNode optionsNode = XMLDocReader.GetChildNode(regNode, "Registrade");
            if (optionsNode != null)
            {
                optionsNode.InnerText = registrade.ToString().ToLower();
            }
        }

        /// <summary>
        /// Gets the free version license link
        /// </summary>
        public string GetFreeVerLicenseLink()
        {
            // set the default return value
            string link = "";
            // An empty string comes back both before loading and when the node is missing.
            if (settingNode == null)
                return link;

            // get the registration section
            XmlNode regNode = settingsXmlDoc.GetNode("Registration");
            XmlNode optionsNode = XMLDocReader.GetChildNode(regNode, "FreeVerLicenseLink");
            if (optionsNode != null)
            {
                link = optionsNode.InnerText;
            }
            return link;
        }

        /// <summary>
        /// Gets the full version link
        /// </summary>
        public string GetFullVerLicenseLink()
        {
            // set the default return value
            string link = "";
            if (settingNode == null)
                return link;

            // get the registration section
            XmlNode regNode = settingsXmlDoc.GetNode("Registration");
            XmlNode optionsNode = XMLDocReader.GetChildNode(regNode, "FullVerLicenseLink");
            if (optionsNode != null)
            {
                link = optionsNode.InnerText;
            }
            return link;
        }

        /// <summary>
        /// Save the node information into the settings file
        /// </summary>
        public void SaveSettings()
        {
            // The save only runs once a document has been loaded, so that a path has been
            // recorded. The path that was loaded is then replaced by the application data path.
            // Later ReloadSettings calls read the saved copy, not the file first passed to
            // LoadSettingsDoc.
            if (settingsXMLDocFile != null)
            {
                // the settings file is stored under the user's application data directory
                settingsXMLDocFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                settingsXMLDocFile = settingsXMLDocFile + @"\PowerFlashPoint";
                // CreateDirectory does nothing if the folder already exists. It must run before
                // SaveDocument, or saving on a first run would fail because the folder is missing.
                System.IO.Directory.CreateDirectory(settingsXMLDocFile);
                settingsXMLDocFile = settingsXMLDocFile + @"\settings.xml";
                // This writes to the rebuilt path. From here on settingsXMLDocFile points at this
                // file and no longer at the original location.
                settingsXmlDoc.SaveDocument(settingsXMLDocFile);
            }
        }

        #endregion
    }


}
