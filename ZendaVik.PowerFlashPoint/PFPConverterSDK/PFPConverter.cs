/*
 * Converts the open PowerPoint presentation into Flash movies through COM automation and an
 * XML-to-SWF converter. A caller hands over settings with SetSettings, registers listeners with
 * AddEventListner, then calls ConvertPresentation with the target SWF path.
 * ConvertPowerPointToFlash reads the slide size and PowerPoint version, rebuilds a temp working
 * tree, and lists the slides to include. For each slide it writes an intermediate XML and turns it
 * into a SWF with the shared converter. It then builds transition, slide list, notes, button strip
 * and presentation files, and SaveOutPutFile places the player SWF, optional EXE and autorun file
 * in a folder named after the output file.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

using System.Security.Principal; 
using System.Reflection;

using System.Text.RegularExpressions;
using System.Collections.Generic;

using System.Resources;

using ZendaVik.Utils.GeneralFunctions;
using ZendaVik.Utils.FlashConverter;
using ZendaVik.Utils.SWFScoutSupporter;

using ZendaVik.PowerFlashPoint.PowerPointToXMLConverter;
using ZendaVik.PowerFlashPoint.PFPXmlGenerator;
using ZendaVik.PowerFlashPoint.PFPGeneralFunctions;
using ZendaVik.PowerFlashPoint.PFPSoundInfoManip;
using ZendaVik.PowerFlashPoint.PFPSoundInfoManip2007;

using ATL_PPTAutomation;

namespace ZendaVik.PowerFlashPoint.PFPConverterSDK
{
    /// <summary>
    /// Exposed to COM with no generated class interface, so COM clients reach it only through
    /// IPFPConverter. Progress reaches callers through the listener list; errors are kept in
    /// m_sPFPErrorMessage rather than returned.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PFPConverter : IPFPConverter
    {
        /// <summary>
        /// Listeners called in registration order by every notification helper below. Adding the
        /// same listener twice makes it receive each event twice, and an empty list makes every
        /// notification a no-op.
        /// </summary>
        public List<IPFPConverterSDKEvents> m_converterEventList = new List<IPFPConverterSDKEvents>();

        #region Integration Variables

        /// <summary>
        /// Filled from the registry by GetInstallFolder and ending with a separator after that
        /// call. Templates, support files and the standalone player are all located relative to it.
        /// </summary>
        public string installFolder;
        /// <summary>
        /// Created fresh at the start of each ConvertPowerPointToFlash call, so the progress
        /// handlers attached to it never pile up across conversions.
        /// </summary>
        private PPTtoXMLConversion pptToXMLConverter;
        /// <summary>
        /// One converter instance is reused for every XML-to-SWF step. Each use sets the file names
        /// first and then calls StartConversion, so the order of those two calls matters.
        /// </summary>
        private XMLToFlashConverter xmlToFlashConverter;

        #endregion

        #region Privately Used Variables
        /// <summary>
        /// The slide height of the presentation.
        /// </summary>
        private int slideHeight;
        /// <summary>
        /// The slide width of the presentation.
        /// </summary>
        private int slideWidth;
        /// <summary>
        /// To signal whether demo version or not.
        /// </summary>
        public bool demoVersion = true;
        /// <summary>
        /// To signal whether the first slide has a transition.
        /// </summary>

        bool transitionAppliedForFirstSlide = false;
        /// <summary>
        /// The file name of custom animation info file.
        /// </summary>
        private string sCustomAnimationXMLFilePath;
 
        /// <summary>
        /// That will hold the settings that is needed for the SDK process
        /// </summary>
        private IPFPSettings ISettings;

        /// <summary>
        /// That will hold the temporary folder path
        /// </summary>
        private string tempFolderPath;

        /// <summary>
        /// Starts at 10 and is replaced by the value automation reports. A value of 12 or higher
        /// selects the intermediate-XML path, and anything lower selects the published-HTML path.
        /// </summary>
        private int m_iPowerPointVersion = 10;

        private string m_sPFPTempFolder = "";

        /// <summary>
        /// Intermediate XML built from the saved copy. It is used only on the version 12 and later
        /// path, and is empty otherwise.
        /// </summary>
        private string m_sPFPIntermediateXmlPath = "";

        /// <summary>
        /// Last failure text, handed to callers by GetLastErrorMessage. It is overwritten by each
        /// new failure and never cleared, so after a successful run it may still hold an earlier
        /// message.
        /// </summary>
        private string m_sPFPErrorMessage = "";

        /// <summary>
        /// Path of the temporary copy saved on the version 12 and later path. It first points to
        /// the zip name and is then used to derive the pptx name.
        /// </summary>
        private string m_sPFPFilePath;

        private string m_sPFPFilePath2007;

        /// <summary>
        /// Folder with the saved copy's media files. Transition sound names from the intermediate
        /// XML are prefixed with it.
        /// </summary>
        private string m_sPFPMediaPath;

        /// <summary>
        /// User's target SWF path. It is set by ConvertPresentation before any conversion step
        /// reads it.
        /// </summary>
        private string m_sPFPSwfFilePath;

        /// <summary>
        /// PowerPoint's 1-based number of the slide being converted, not its position in the list.
        /// It is passed along with presentation-level and XML-to-Flash progress events.
        /// </summary>
        private int m_iCurrentSlideIndex;

        /// <summary>
        /// Last shape index reported by the PowerPoint-to-XML converter. It is sent with every
        /// slide-level status message.
        /// </summary>
        private int m_iCurrentShapeIndex;
        
        #endregion
        /// <summary>
        /// to store converter settings
        /// </summary>
        private settings m_settings = new settings();

        /// <summary>
        /// Settings XML path under the roaming application data folder. It is rebuilt on each
        /// conversion.
        /// </summary>
        public string m_sSettingsXMLfile;

        /// <summary>
        /// Selects how failures surface. When false, several steps record the message and return or
        /// continue; when true, they rethrow. It also decides whether XML-to-Flash progress is
        /// forwarded to listeners.
        /// </summary>
        public bool m_bStandAloneMode;

        /// <summary>
        /// Native export called with the shared font.swf path. It runs once for the whole deck when
        /// slides are not split into separate SWFs.
        /// </summary>
        [DllImport("PPTFontEmbedsResourceCreator.dll")]
        private static extern bool CreateFontEmbedsSWFforAllSlides(string swfFileName);

        /// <summary>
        /// Native export called for each slide, with its PowerPoint slide number, when every slide
        /// gets its own SWF. Each call writes to the same font.swf path.
        /// </summary>
        [DllImport("PPTFontEmbedsResourceCreator.dll")]
        private static extern bool CreateFontEmbedsSWFforThisSlide(string swfFileName, int slideIndex);
    
        #region SlideServeUploader
        [DllImport("SlideServeUploader.dll")]
        public static extern void ShowUploadDlg(string[] s, int icount);
        #endregion

        [DllImport("MasterSlideTextClarityFixDll.dll")]
        static extern void CopyMasterSlideShapesHavingTextIntoSlide();

        /// <summary>
        /// Called only for versions below 12 once the presentation movie is done, and any exception
        /// from it is ignored.
        /// </summary>
        [DllImport("MasterSlideTextClarityFixDll.dll")]
        static extern void UndoCopyMasterSlideShapesHavingTextIntoSlide();
	
        /// <summary>
        /// Copies every value from the caller's settings object into m_settings and returns false
        /// in every case. It must run before ConvertPresentation, because the conversion parses
        /// jpegQuality as int, FlashMovieFrameRate as float and version as byte. With them left
        /// null, the conversion fails inside its try block and returns 0.
        /// </summary>
        public bool SetSettings(IPFPSettings pfpSettings)
        {
            ISettings = pfpSettings;
            int iValue = 0;
            bool bValue = false;
            string sValue = "";
            int nColorValue = 0;
            // Numeric values are stored as strings and parsed again later. A version above 255
            // therefore only fails at byte.Parse during conversion, not here.
            ISettings.GetJPEGQuality(ref iValue);
            m_settings.jpegQuality = iValue.ToString();

            ISettings.GetFrameRate(ref iValue);
            m_settings.FlashMovieFrameRate = iValue.ToString();

            ISettings.GetIscompressed(ref bValue);
            m_settings.compressed = bValue;

            ISettings.GetCreateSingleSWFperSlide(ref bValue);
            m_settings.createSingleSWFperSlide = bValue;

            ISettings.GetHideBackgroundButton(ref bValue);
            m_settings.HideBackgroundButton = bValue;

            ISettings.GetCustomAnimationBehavior(ref sValue);
            m_settings.CustomAnimationBehavior = sValue;

            ISettings.GetShowPoweredLink(ref bValue);
            m_settings.showPoweredLink = bValue;

            ISettings.GetIncludeSlideTran(ref bValue);
            m_settings.includeSlideTran = bValue;

            ISettings.GetVersion(ref iValue);
            m_settings.version = iValue.ToString();

            ISettings.GetPlayerType(ref sValue);
            m_settings.playerType = sValue;

            ISettings.GetBgColor(ref nColorValue);
            m_settings.BgColor = nColorValue;

            ISettings.GetCreatePackageForCD(ref bValue);
            m_settings.CreatePackageForCD = bValue;

            ISettings.GetGenerateEXE(ref bValue);
            m_settings.GenerateEXE = bValue;

            ISettings.GetIncludeThumbnail(ref bValue);
            m_settings.IncludeThumbnail = bValue;

            ISettings.GetCreateThumbnail(ref bValue);
            m_settings.CreateThumbnail = bValue;

            ISettings.GetThumbnailWidth(ref iValue);
            m_settings.ThumbnailWidth = iValue;

            ISettings.GetThumbnailHeight(ref iValue);
            m_settings.ThumbnailHeight = iValue;

            ISettings.GetIncludeHiddenSlides(ref bValue);
            m_settings.IncludeHiddenSlides = bValue;

            // The return value carries no information; callers cannot use it to detect a failure.
            return false;
        }

        /// <summary>
        /// Writes the given index to a machine-wide registry value and returns false in every case.
        /// Registry.SetValue creates the key if it is missing but needs write access to
        /// HKEY_LOCAL_MACHINE.
        /// </summary>
        public bool OnSetPresentationIndex(int index)
        {
            bool bReturn = false;
            Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZendaVik", "presIndex", index);
            return bReturn;
        }

        /// <summary>
        /// Entry point for a conversion. It returns 1 on success and 0 on failure, with the reason
        /// left for GetLastErrorMessage. Exceptions that escape ConvertPowerPointToFlash are
        /// recorded and also shown in a message box.
        /// </summary>
        public int ConvertPresentation( ref string sOutputFilePath)
        {
            int isuccess = 0;
            try
            {
                // The target path must be stored before the conversion starts, because output
                // folder names and SaveOutPutFile are derived from it.
                m_sPFPSwfFilePath = sOutputFilePath;
                isuccess = ConvertPowerPointToFlash();
               
            }
            catch (Exception ex)
            {
                m_sPFPErrorMessage = ex.Message;
                // Reached only for exceptions that ConvertPowerPointToFlash does not catch itself,
                // such as an automation failure before its own try block. isuccess then stays 0.
                MessageBox.Show(ex.Message);
            }

            // demoVersion starts as true, so this notice appears after every conversion,
            // successful or not, unless the field is set to false first.
            if (demoVersion)
                MessageBox.Show("You are using trial version of PowerFlashPoint SDK.", "PowerFlashPoint SDK");

            // This runs outside the try, so a registry write failure here propagates to the caller
            // even after a successful conversion.
            OnSetPresentationIndex(0);
            return isuccess;
        }

        /// <summary>
        /// Duplicates are not filtered out. Listeners added during a conversion are notified from
        /// the next callback on.
        /// </summary>
        public void AddEventListner(IPFPConverterSDKEvents ev)
        {
            m_converterEventList.Add(ev);
        }

        /// <summary>
        /// Starts a separate automation session for each listener and passes it the total slide
        /// count. That count includes hidden slides, unlike the list built by CreateSlidesList.
        /// With no listeners, no automation is started.
        /// </summary>
        public void CallOnInitEvent()
        {
            foreach (IPFPConverterSDKEvents ev in m_converterEventList)
            {
                SlideMgmtClass slidemgmt = new SlideMgmtClass();
                slidemgmt.StartAutomation();
                int slidecount = slidemgmt.TotalSlidesCount;
                ev.OnConversionStart(slidecount);
            }

        }

        /// <summary>
        /// Only raises the start event and returns false; it does not run a conversion.
        /// </summary>
        public bool ConvertActivePresentation()
        {
            bool bisSuccess = false;
            CallOnInitEvent();
            return bisSuccess;
        }

        /// <summary>
        /// Hands back whatever message the last failing step stored, or an empty string if nothing
        /// ever failed.
        /// </summary>
        public void GetLastErrorMessage(ref string sErrorMsg)
        {
            sErrorMsg = this.m_sPFPErrorMessage;
        }
        #region Callback Methods

        /// <summary>
        /// Reports a presentation-level message together with m_iCurrentSlideIndex. That index is 0
        /// until the first slide of the first conversion is reached.
        /// </summary>
        public void UpdatePresentationStatus(string sMessage)
        {
            foreach (IPFPConverterSDKEvents ev in m_converterEventList)
            {
                ev.OnConversionProgress(sMessage, this.m_iCurrentSlideIndex);
            }
        }

        /// <summary>
        /// Announces how many shapes the next slide contains. It is called once per slide, before
        /// that slide's XML is built.
        /// </summary>
        public void UpdateSlideShapeCount(int iShapeCount)
        {
            foreach (IPFPConverterSDKEvents ev in m_converterEventList)
            {
                ev.OnSlideConversionStart(iShapeCount);
            }
        }

        /// <summary>
        /// Signals that one slide's SWF is finished. It is called at the end of each loop pass,
        /// after the slide's temporary converter folder has been removed.
        /// </summary>
        public void CallSlideConversionEnd()
        {
            foreach (IPFPConverterSDKEvents ev in this.m_converterEventList)
            {
                ev.OnSlideConversionEnd();
            }
        }

        /// <summary>
        /// Per-slide status. The index argument is normally the last shape index, not a slide
        /// number.
        /// </summary>
        public void UpdateSlideStatus(string msg, int index)
        {
            foreach (IPFPConverterSDKEvents ev in m_converterEventList)
            {
                ev.OnSlideConversionProgress(msg, index);
            }
        }

        /// <summary>
        /// Raised only when ConvertPowerPointToFlash reaches its successful end; failures return
        /// before it.
        /// </summary>
        public void CallConversionEnd()
        {
            foreach (IPFPConverterSDKEvents ev in m_converterEventList)
            {
                ev.OnConversionEnd();
            }

        }

        #endregion

        /// <summary>
        /// It actually converts the presentation into flash movie.
        /// </summary>
        /// <returns>0 If error. Else, returrn 1</returns>
        public int ConvertPowerPointToFlash()
        {
            //Variables for the entire conversion process
            string swfFolderPath;
            string fontSWFFile = "";
            pptToXMLConverter = new PPTtoXMLConversion();
            xmlToFlashConverter = new XMLToFlashConverter();
            string outputFile = "";
            string localThumbOutputFile = "";
            string onlineThumbOutputFile = "";
            string slideThumbnailFolder = "";
            string demoAnimationSWFFile = "";

            // Fallback stage size used only until slide 1's size is read just below.
            slideWidth = 720;
            slideHeight = 540;

            //Objects required for PowerPoint to XML Converter
            SlideMgmt objSlideMgmt = new SlideMgmtClass();
            objSlideMgmt.StartAutomation();
            // Slide size
            objSlideMgmt.CurrentSlide = 1;
            // The cast truncates the size reported by automation, so 720.6 wide becomes 720. Every
            // later step uses these values, including the presentation XML, master SWFs and
            // preloader placement.
            slideWidth = (int)objSlideMgmt.SlideWidth;
            slideHeight = (int)objSlideMgmt.SlideHeight;
            // Registering PowerPoint to XML callback method
            pptToXMLConverter.OnElementProcessing += new ElementProcessing(this.OnConvertPPTToXML);
            pptToXMLConverter.OnShapeProcessing += new ShapeProcessing(OnConvertPPTToXMLShape);

            // Get temp working folder
            tempFolderPath = Path.GetTempPath();
            // Makes sure the subfolder name is appended after a separator. The whole temp tree
            // hangs off this one folder.
            GeneralFunctions.AppendSlashIfNecessary(ref tempFolderPath);
            tempFolderPath += @"PowerFlashPoint\";
            // Custom animation data is written here by CreateCustomAnimationInformationXML and
            // read back by the PowerPoint-to-XML converter.
            sCustomAnimationXMLFilePath = tempFolderPath + "Temp\\CustomAnimationsXML.xml";

            m_sSettingsXMLfile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\PowerFlashPoint\settings.xml";

            #region get PowerPointVersion

            Common commonObj = new CommonClass();
            commonObj.StartAutomation();

            // Read before the try block; an automation failure here escapes to
            // ConvertPresentation's catch.
            m_iPowerPointVersion = commonObj.PowerPointVersionNumber;

            #endregion
            // Entire flash conversion process
            try
            {
                // If the registry key is missing, installFolder keeps its old value. On a first
                // call that is null, so the Remove below throws and the outer catch returns 0.
                GetInstallFolder(ref installFolder);
                pptToXMLConverter.pfpTargetFolder = installFolder;
                
                string rightInstallFolder = installFolder;
                // Strips the trailing separator added by GetInstallFolder, for example
                // "C:\Prog\PFP\" becomes "C:\Prog\PFP", for use in the permission message only.
                rightInstallFolder = rightInstallFolder.Remove(rightInstallFolder.Length - 1);

                // Only a failed creation ends the conversion here. An existing folder is accepted
                // as it is and cleared next.
                if (Directory.Exists(tempFolderPath) == false)
                {
                    bool bIsNotPermitted = false;
                    try
                    {
                        Directory.CreateDirectory(tempFolderPath);
                    }
                    catch
                    {
                        bIsNotPermitted = true;
                    }

                    if (bIsNotPermitted)
                    {
                        // Reports the install folder, not the temp path that failed to be created.
                        m_sPFPErrorMessage = "You need to give full permission to the folder '" + rightInstallFolder + "'. \nPlease contact your Adminstrator to set permissions for the folder.";
                        return 0;
                    }
                }

                // The following method call is to clear the temp folders
                // which are not used in PFP Studio.
                ClearTempFolders();
                // Uses the slide size read above and m_settings. This is the first place where
                // unset settings throw, which ends the conversion with return 0.
                SetSlideXmlHeaderAndBackgroundInfo();
                SoundInfoManip objSoundInfoManip = new SoundInfoManip();
                SoundInfoManip2007 objSoundInfoManip2007 = new SoundInfoManip2007();

                // Keyed by PowerPoint slide number, so iterating by position walks the included
                // slides in slide order.
                SortedList slideInfoList = new SortedList();
                // Maps each master identity to the master SWF name already generated for it, so a
                // master shared by several slides is converted once.
                SortedList swfCreatedMasterSldFilenameList = new SortedList(); 

                #region Set private variables
                bool slideWithAutoTiming = false;
                swfFolderPath = tempFolderPath + "Output";
                // One font SWF path shared by the whole-deck and per-slide font exports.
                fontSWFFile = tempFolderPath + @"Temp\font.swf";
                
                try
                {
                    // A listener throwing here does not stop the conversion; only its message is
                    // kept.
                    UpdatePresentationStatus("Retrieving presentation information, please wait...");
                }
                catch (Exception ex)
                {
                    m_sPFPErrorMessage = ex.Message;
                }
                #endregion

                #region Background fixes
                //get aspect ratio
                float fRatio = 0.75f;
                #endregion

                #region create Slide details
                // This fills transitionAppliedForFirstSlide, so it must run before that flag is
                // passed on. An automation failure inside it ends the conversion with that
                // failure's message; an empty list leads to the "no slide" error.
                CreateSlidesList(ref slideInfoList);
                pptToXMLConverter.transitionAppliedForFirstSlide = transitionAppliedForFirstSlide;
                //creat folders and start conversion
                if (slideInfoList.Count > 0)
                {
                    // Builds the output folder from the target path. For C:\Out\Deck.swf this
                    // gives C:\Out\Deck\, which is created next and also receives thumbnails.
                    outputFile = Path.GetDirectoryName(m_sPFPSwfFilePath);
                    GeneralFunctions.AppendSlashIfNecessary(ref outputFile);
                    outputFile += Path.GetFileNameWithoutExtension(m_sPFPSwfFilePath);
                    GeneralFunctions.AppendSlashIfNecessary(ref outputFile);

                    Directory.CreateDirectory(outputFile);

                    // Thumbnail folders exist only when thumbnails are requested. Their paths stay
                    // empty otherwise, and the loop does not use them.
                    if (m_settings.CreateThumbnail == true)
                    {
                        localThumbOutputFile = outputFile + @"Thumbnails";
                        slideThumbnailFolder = tempFolderPath + "SlideThumb\\";
                        GeneralFunctions.AppendSlashIfNecessary(ref localThumbOutputFile);
                        Directory.CreateDirectory(localThumbOutputFile);
                        Directory.CreateDirectory(slideThumbnailFolder);
                    }

                    // Rebuilds the temp subfolders that ClearTempFolders may have deleted.
                    // CreateDirectory also creates missing parents and does nothing for existing
                    // folders.
                    Directory.CreateDirectory(tempFolderPath + "Temp");
                    Directory.CreateDirectory(swfFolderPath);
                    Directory.CreateDirectory(tempFolderPath + "Temp\\Slides");
                    Directory.CreateDirectory(tempFolderPath + "Output\\Slides");
                    Directory.CreateDirectory(tempFolderPath + "Temp\\Thumbnails");
                    Directory.CreateDirectory(tempFolderPath + @"Output\SSWFPS");
                    Directory.CreateDirectory(tempFolderPath + @"Temp\SSWFPS");
                    Directory.CreateDirectory(tempFolderPath + @"Temp\Publish");
                    if (fRatio < 0)
                        fRatio = 0.3f;

                    // Save a copy of the current presentation so that the conversion
                    // works on an unmodified copy.
                    try
                    {
                        // Version 12 and later save a copy and derive an intermediate XML from it;
                        // earlier versions publish HTML instead. Later steps read sounds,
                        // animations and transition sounds from whichever source this branch
                        // produced.
                        if (m_iPowerPointVersion >= 12)
                        {
                            UpdatePresentationStatus("Saving Presentation, please wait...");
                            PowerFlashPointGeneralClass.GetPFPTempFolder(ref m_sPFPTempFolder);
                            // Replaces the value fetched just before, so all version 12 paths
                            // below are based on the system temp folder.
                            m_sPFPTempFolder = Path.GetTempPath();
                            m_sPFPIntermediateXmlPath = m_sPFPTempFolder + @"PowerFlashPoint\Temp\IntermediateXMLPPTXDetails.xml";
                            m_sPFPFilePath = m_sPFPTempFolder + "PowerFlashPoint\\Temp\\Publish\\Modified.pptx";
                            
                            ATL_PPTXAutomation.Common pptxAutomationObj = new ATL_PPTXAutomation.CommonClass();

                            // The copy is saved under a .zip name, Modified.zip, because the
                            // intermediate XML is built from that file.
                            m_sPFPFilePath = m_sPFPFilePath.Replace(".pptx", ".zip");
                            pptxAutomationObj.StartAutomation();
                            pptxAutomationObj.SaveCopyAsPPTX(m_sPFPFilePath);

                            // If the copy was not written, no intermediate XML is produced and the
                            // media path stays unset. The following steps still run with those
                            // paths.
                            if (File.Exists(m_sPFPFilePath))
                            {
                                UpdatePresentationStatus("Creating intermediate XML, please wait...");
                                CommonClass objCommon = new CommonClass();

                                // Must run while the .zip file still exists, because the file is
                                // removed right after its .pptx copy is made.
                                objCommon.CreateIntermediateXMLForPPT2007(m_sPFPFilePath, m_sPFPIntermediateXmlPath);
                                m_sPFPFilePath2007 = m_sPFPFilePath.Replace("zip", "pptx");
                                // Overwrites the Modified.pptx of an earlier run, which stays when
                                // ClearTempFolders leaves the temp tree (install folder checks).
                                File.Copy(m_sPFPFilePath, m_sPFPFilePath.Replace("zip", "pptx"), true);
                                File.Delete(m_sPFPFilePath);

                                // Later prefixed to transition sound file names read from the
                                // intermediate XML.
                                m_sPFPMediaPath = m_sPFPTempFolder + @"PowerFlashPoint\Temp\Publish\Modified\ppt\media\";
                                if (!Directory.Exists(m_sPFPMediaPath))
                                    Directory.CreateDirectory(m_sPFPMediaPath);
                            }

                        }
                        else
                        {
                            // Publishing must come first: the sound and custom animation steps
                            // read the Original_files folder it produces.
                            PublishCurrentPresentation();
                            pptToXMLConverter.CopyTheOriginalPresentationToTempFolderInDifferentNameAndPublishTheSame(GetCurrentPresentationNameWithPath());
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while saving or publishing replaces the exception text with
                        // this fixed advice and stops the conversion.
                        m_sPFPErrorMessage = "Unable to do the conversion process. Please save your current presentation, restart PowerPoint and try again to convert the presentation. ";
                        return 0;
                    }

                    #region Load all the sound information
                    if (m_iPowerPointVersion >= 12)
                    {
                        UpdateSlideStatus("Loading Sound details, please wait...", m_iCurrentShapeIndex);

                        // The loaded sound data goes to the converter here and is later passed by
                        // reference to the version 12 presentation XML builder.
                        objSoundInfoManip2007.LoadAllSoundsInfoFromSlideIntermediateXML(m_sPFPIntermediateXmlPath);

                        pptToXMLConverter.SoundInfoManip2007obj = objSoundInfoManip2007;
                    }
                    else
                    {
                        // Reads sounds from the HTML published above, found under
                        // Temp\Publish\Original_files.
                        objSoundInfoManip.LoadAllSoundsInfoFromSlideHTMLS(tempFolderPath +
                                                                                        "Temp\\Publish\\Original_files");

                        pptToXMLConverter.SoundInfoManipObj = objSoundInfoManip;
                    }
                    #endregion
                    #region Custom Sequence Info
                    //update status
                    UpdatePresentationStatus("Retrieving custom animation information...");
                    // Must run before slides are converted, since the converter reads the file
                    // whose path is set on the next line.
                    CreateCustomAnimationInformationXML();
                    pptToXMLConverter.CustomAnimationsXMLFilePath = sCustomAnimationXMLFilePath;
                    #endregion

                    pptToXMLConverter.CreateSingleSWFPerSlide = m_settings.createSingleSWFperSlide;
                    pptToXMLConverter.ShowBgButton = m_settings.HideBackgroundButton;
                    string behavior = m_settings.CustomAnimationBehavior;
                    // The mapping compares case-sensitively: "Static" and "Appear" pick their
                    // modes, and any other value, including null or "static", keeps
                    // AppearAtTiming.
                    enumCustomAnimationBehavior caBehavior = enumCustomAnimationBehavior.AppearAtTiming;

                    if (behavior == "Static")
                        caBehavior = enumCustomAnimationBehavior.StaticAtLastKeyFrame;
                    else if (behavior == "Appear")
                        caBehavior = enumCustomAnimationBehavior.AppearAtTimingWithNoTransition;

                    pptToXMLConverter.CustomAnimationBehavior = caBehavior;

                    // The same flag also controls whether TransInfo entries are collected in the
                    // slide loop.
                    slideWithAutoTiming = m_settings.includeSlideTran;
                    pptToXMLConverter.IncludeSlideTransition = slideWithAutoTiming;

                    // In demo mode the logo SWF is written from an embedded resource and handed to
                    // the converter with fixed placement numbers.
                    if (demoVersion == true)
                    {
                        demoAnimationSWFFile = tempFolderPath + @"Temp\thread.swf";
                        CreateFreeLogoSWFFromResource(demoAnimationSWFFile);
                        pptToXMLConverter.SetFreeLogoInfo(demoAnimationSWFFile, 175, 40, 10, 10);
                    }

                    //Create font SWF in the form of Symbol
                    if (m_settings.createSingleSWFperSlide == false)
                        CreateFontEmbedsSWFforAllSlides(fontSWFFile);
                    #endregion

                    // A separate automation session used only for per-slide reads: outline text,
                    // notes, transitions, thumbnails and timing.
                    SlideMgmt SlideObj = new SlideMgmtClass();
                    SlideObj.StartAutomation();

                    // The slide list, transition and notes builders collect entries during the
                    // loop and are saved only after it ends.
                    SlideListXmlCreator slideListCreator = new SlideListXmlCreator();
                    slideListCreator.Create();

                    TransInfoXmlCreator transInfoCreator = new TransInfoXmlCreator();
                    transInfoCreator.Create();

                    SlideNotesXmlManip slideNotesInfoCreator = new SlideNotesXmlManip();
                    slideNotesInfoCreator.Create();
                    
                    // Give transition effect name file.
                    SlideObj.SlideTransEffectNameFilePath = installFolder + @"SupportFiles\transitionidtoeffectnames.txt";

                    bool autoAdvancedFoundInPresentation = false;

                    // Attached once for the whole loop and detached after it. An exception inside
                    // the loop skips the detach and goes to the outer catch.
                    pptToXMLConverter.AttachTempPPTToShapeObject();
                    // index is the position among included slides, while slideIndex is the
                    // PowerPoint number. With hidden slide 2 skipped, PowerPoint slide 3 sits at
                    // index 1 and is written as Slide2.xml and Slide2.swf.
                    for (int index = 0; index < slideInfoList.Count; index++)
                    {
                        SlideInfo slideInfo = (SlideInfo)slideInfoList.GetByIndex(index);

                        int slideIndex = slideInfo.slideIndex;
                        m_iCurrentSlideIndex = slideIndex;
                        UpdatePresentationStatus("Converting slide " + slideIndex + " of slides " + slideInfoList.Count);
                        UpdateSlideStatus("Retrieving slide information...", m_iCurrentShapeIndex);
                        // File numbers come from the position, so they have no gaps even when
                        // hidden slides are left out.
                        string xmlPath = string.Format("{0}{1}{2}{3}", tempFolderPath, "Temp\\Slides\\Slide", index + 1, ".xml");
                        string swfPath = string.Format("{0}{1}{2}{3}", tempFolderPath, "Output\\Slides\\Slide", index + 1, ".swf");

                        SlideObj.CurrentSlide = (Int16)slideIndex;
                        // Only the last included slide is checked. Any automatic advance time of 0
                        // or more there marks the presentation as auto-advancing for the demo
                        // slide setup.
                        if ((index == slideInfoList.Count - 1) && (SlideObj.AutomaticAdvanceTime >= 0))
                            autoAdvancedFoundInPresentation = true;

                        #region SlideShape count
                        // CurrentSlide must be set first, because every later SlideObj read refers
                        // to the selected slide.
                        int slideShapesCount = SlideObj.TotalShapesCount;
                        UpdateSlideShapeCount(slideShapesCount);
                        #endregion
                        //Create thumbnails
                        #region Thumbnails

                        SlideObj.ImgFileNameWithPath = string.Format("{0}{1}{2}{3}", tempFolderPath, "Temp\\Thumbnails\\Slide", index + 1, ".jpg");
                        // SaveAsEMFtoJPG writes to the path set just before it. The 175 by 132
                        // image is always made, because the thumbnail strip and the slide list use
                        // Temp\Thumbnails.
                        SlideObj.SaveAsEMFtoJPG(175, 132, 100);

                        // The optional thumbnail uses the configured size. It is first written to
                        // the temp SlideThumb folder and then copied into the user's Thumbnails
                        // folder, overwriting older files.
                        if (m_settings.CreateThumbnail == true)
                        {
                            onlineThumbOutputFile = string.Format("{0}{1}{2}{3}", slideThumbnailFolder, "Slide", index + 1, ".jpg");
                            SlideObj.ImgFileNameWithPath = onlineThumbOutputFile;
                            SlideObj.SaveAsEMFtoJPG(m_settings.ThumbnailWidth, m_settings.ThumbnailHeight, 100);

                            string localThumbFile = string.Format("{0}{1}{2}{3}", localThumbOutputFile, "Slide", index + 1, ".jpg");
                            File.Copy(SlideObj.ImgFileNameWithPath, localThumbFile, true);
                        }

                        //For the first Slide,
                        if (index == 0)
                        {
                            // Only for the first included slide: an extra 122 by 92 image stored
                            // at a fixed temp path.
                            SlideObj.ImgFileNameWithPath = tempFolderPath + @"Temp\SSThumb.jpg";
                            SlideObj.SaveAsEMFtoJPG(122, 92, 100);
                        }
                        #endregion
                        UpdateSlideStatus("Retrieving slide information...", m_iCurrentShapeIndex);

                        #region Slide list information cretaion (SlideListInfo.xml)
                        Regex objRegEx = null;
                        string rightSlideOutTxt = "";
                        // \s+ turns every run of whitespace, including line breaks, into one
                        // space, so "Title\r\n  Point" becomes "Title Point". If reading the
                        // outline throws, an empty string is used.
                        objRegEx = new Regex(@"\s+");
                        try
                        {
                            rightSlideOutTxt = objRegEx.Replace(SlideObj.SlideOutlineText, @" ");
                        }
                        catch { }
                        // Entries are numbered by list position plus 1, matching the Slide<n> file
                        // names.
                        slideListCreator.AddSlideListInfo(rightSlideOutTxt, (index + 1).ToString());
                        #endregion

                        #region Transition info (TransInfo.xml)
                        // Entries are written only when transitions are enabled, so TransInfo.xml
                        // is saved empty otherwise.
                        if (slideWithAutoTiming == true)
                        {
                            TransInfo transInfo = new TransInfo();
                            transInfo.SlideIndex = slideIndex.ToString();

                            transInfo.EffectName = SlideObj.SlideTransitionName;
                            // If real time transition found,
                            try
                            {
                                // If the speed cannot be read, "3" is used instead, so one slide's
                                // failure does not stop the conversion.
                                transInfo.Speed = SlideObj.SlideTransEffefctSpeed.ToString();
                            }
                            catch
                            {
                                transInfo.Speed = "3";
                            }

                            // Give the published presenation folder path
                            SlideObj.PublishedPresentationFolderPath = tempFolderPath + @"Temp\Publish\Original_files";
                            // Versions before 12 read transition sounds from the published
                            // HTML folder; version 12 and later read the intermediate XML.
                            if (m_iPowerPointVersion < 12)
                            {
                                // Depends on the published HTML folder set just above.
                                transInfo.SoundFileName = SlideObj.SlideTransEffectSoundNameFromPublishedHTML;
                            }
                            else
                            {
                                // The name from the intermediate XML is joined to the media folder
                                // to make a full path.
                                transInfo.SoundFileName = m_sPFPMediaPath + SlideObj.get_SlideTransEffectSoundNameFromIntermediateXML(m_sPFPIntermediateXmlPath, slideIndex.ToString());

                            }
                            // Add the transinfo
                            transInfoCreator.AddTransInfo(transInfo);
                        }
                        #endregion
                        #region Slide NOTES
                        // Notes are added for every included slide, using an empty string when
                        // reading them throws.
                        string notes = "";
                        try
                        {
                            notes = SlideObj.SlideNotes;
                        }
                        catch { }
                        slideNotesInfoCreator.AddNote(slideIndex, notes);
                        #endregion

                        // In per-slide mode the font export runs before the slide XML is built,
                        // for this PowerPoint slide number.
                        if (m_settings.createSingleSWFperSlide == true)
                        {
                            CreateFontEmbedsSWFforThisSlide(fontSWFFile, slideIndex);
                        }

                        UpdateSlideStatus("Processing slide items...", m_iCurrentShapeIndex);
                        // Writes the slide XML at xmlPath, which is converted to a SWF further
                        // down; the steps between only add the master SWF and adjust image
                        // quality.
                        pptToXMLConverter.ConvertSlideIntoFlashXML(slideIndex, xmlPath, index, m_sPFPIntermediateXmlPath);
                        // Passed the list position, so it works on the same entry fetched at the
                        // top of this pass.
                        CheckAndCreateMasterSlideSWF(ref swfCreatedMasterSldFilenameList, ref slideInfoList, index);
                        UpdateSlideStatus("Processing images", m_iCurrentShapeIndex);
                        // Re-encodes the JPEGs in Temp\Slides before the slide XML is converted,
                        // so the SWF embeds the reduced images.
                        ChangeJpegQualityofSlideBgImage();
                        SWFScoutLibSupporter objSWFScoutLibSupporter = new SWFScoutLibSupporter();

                        UpdateSlideStatus("Creating slide movie clip", m_iCurrentShapeIndex);

                        // File names must be set before StartConversion, because the converter is
                        // shared with every other XML-to-SWF step.
                        xmlToFlashConverter.SetFileNames(xmlPath, swfPath);
                        // Attached just for this slide and removed right after. A delegate built
                        // from the same target and method compares equal, so the removal finds it
                        // and handlers do not accumulate.
                        xmlToFlashConverter.OnObjectConversion += new ObjectConversion(OnConvertXMLToFlash);
                        xmlToFlashConverter.StartConversion();
                        xmlToFlashConverter.OnObjectConversion -= new ObjectConversion(OnConvertXMLToFlash);
                        try
                        {
                            // The converter's working folder is deleted after each slide; a failed
                            // delete is ignored.
                            if (Directory.Exists(tempFolderPath + @"Temp\PPTtoXML") == true)
                                Directory.Delete(tempFolderPath + @"Temp\PPTtoXML", true);
                        }
                        catch (Exception errorInDeletingPPTtoXMLFolder)
                        {
                        }

                        CallSlideConversionEnd();

                    }

                    // Reached only when every slide converted without an exception.
                    pptToXMLConverter.DetachTempPPTFromShapeObject();

                    #region Create XML Files

                    //Save transition information
                    transInfoCreator.SaveFile(tempFolderPath + "Temp\\TransInfo.xml");

                    //Slide list information
                    if (demoVersion == true)
                    {
                        // The demo adds one extra list entry after the real slides. With 5 slides
                        // it is numbered 6 and gets Slide6.jpg from the demo thumbnail.
                        int slideInfoIndex = slideInfoList.Count + 1;
                        string info = "";
                        if (demoVersion)
                            info = "Demo Version";
                        else
                            info = "Powered link";
                        slideListCreator.AddSlideListInfo(info, slideInfoIndex.ToString());
                        // Must happen before the thumbnail JPEG quality pass and before the button
                        // strips are built from Temp\Thumbnails.
                        CopyDemoSlideThumnailIntoThumbnailFolder(slideInfoIndex);
                    }

                    // Must be saved before CreateButtonStripSWFs, which reads SlideListInfo.xml
                    // from this path.
                    slideListCreator.SaveFile(tempFolderPath + "Temp\\SlideListInfo.xml");

                    //Slide notes info
                    slideNotesInfoCreator.SaveFile(tempFolderPath + @"Temp\SlideNotes.xml");
                    //change JPEG quality
                    ChangeJpegQualityofSlideThumbnails();
                    #endregion

                    #region Create Button Strip Movies
                    // Produces both strip SWFs in Output, which GetPlayerInfo later names for the
                    // player.
                    CreateButtonStripSWFs();
                    #endregion
                    

                    #region PResentation
                    UpdatePresentationStatus("Preparing to create presentation movie clip");
                    UpdatePresentationStatus("Preparing to create presentation movie clip");
                    PresentationXmlCreator presXmlCreator = new PresentationXmlCreator();
                    
                    // Parses the stored settings strings. Non-numeric values throw here, outside
                    // the inner try, and end in the outer catch.
                    presXmlCreator.jpegQuality = int.Parse(m_settings.jpegQuality);
                    // The slide count passed is the number of included slides, without the demo
                    // entry.
                    presXmlCreator.SetInfo(slideWidth, slideHeight, slideInfoList.Count, byte.Parse(m_settings.version), float.Parse(m_settings.FlashMovieFrameRate));
                    string red = "", green = "", blue = "", name = "";

                    m_settings.GetBackColor(ref red, ref green, ref blue, ref name);

                    // RGB comes from the packed BgColor; its alpha byte is dropped.
                    presXmlCreator.SetBackgroundColor(int.Parse(red), int.Parse(green), int.Parse(blue));
                    PreloaderInfo preloaderinfo = new PreloaderInfo();
                    // The label contains %d. With a 720 by 540 slide the preloader is placed at
                    // left 252, top 250.
                    SetPreloaderInfo(ref preloaderinfo, slideWidth, slideHeight, @" %d loaded");

                    //Set Demo Variables
                    if (demoVersion)
                        presXmlCreator.SetDemoSlideInformations(installFolder + @"Templates\caSupport.swf", 300, 200, slideWidth, slideHeight, autoAdvancedFoundInPresentation);

                    // Copied for both modes, since the demo slide information is set only when
                    // this flag is true.
                    presXmlCreator.demoVersion = demoVersion;

                    // Per-slide mode makes an extra loader presentation, SSWFPS\Pres.swf. The
                    // standard Pres.swf is still built below, and the EXE path uses it.
                    if (m_settings.createSingleSWFperSlide == true)
                    {
                        // The version below 12 builds from the HTML-based sound data and the later
                        // version from the intermediate-XML data.
                        if (m_iPowerPointVersion < 12)
                        {
                            presXmlCreator.CreateLoadslideOneByOnePresXml(tempFolderPath + @"Temp\SSWFPS\Pres.xml",
                                                                      tempFolderPath + @"Temp\SlideNotes.xml",
                                                                      preloaderinfo,
                                                                      ref objSoundInfoManip);
                        }
                        else
                        {
                            presXmlCreator.CreateLoadslideOneByOnePresXmlForPPT2007(tempFolderPath + @"Temp\SSWFPS\Pres.xml",
                                                                      tempFolderPath + @"Temp\SlideNotes.xml",
                                                                      preloaderinfo,
                                                                      ref objSoundInfoManip2007);
                        }

                        // Runs without a progress handler attached, so no per-object events come
                        // from this conversion.
                        xmlToFlashConverter.SetFileNames(tempFolderPath + @"Temp\SSWFPS\Pres.xml", tempFolderPath + @"Output\SSWFPS\Pres.swf");
                        xmlToFlashConverter.StartConversion();
                    }

                    try
                    {
                        if (m_iPowerPointVersion < 12)
                        {
                            // Builds the main presentation XML from the saved transition and notes
                            // files, the transition templates and the slide SWFs in Output\Slides.
                            presXmlCreator.CreatePresXml(tempFolderPath + @"Temp\TransInfo.xml",
                                                     installFolder + @"Templates\Transitions",
                                                     tempFolderPath + @"Output\Slides",
                                                     tempFolderPath + @"Temp\SlideNotes.xml",
                                                     ref objSoundInfoManip,
                                                     ref preloaderinfo,
                                                     tempFolderPath + @"Temp\Pres.xml",
                                                     "",
                                                     ref slideInfoList,
                                                     tempFolderPath + @"Output\FirstSlideThumb.swf");
                        }
                        else
                        {
                            presXmlCreator.CreatePresXmlForPPT2007(tempFolderPath + @"Temp\TransInfo.xml",
                                                             installFolder + @"Templates\Transitions",
                                                             tempFolderPath + @"Output\Slides",
                                                             tempFolderPath + @"Temp\SlideNotes.xml",
                                                             ref objSoundInfoManip2007,
                                                             ref preloaderinfo,
                                                             tempFolderPath + @"Temp\Pres.xml",
                                                             "",
                                                             ref slideInfoList,
                                                             tempFolderPath + @"Output\FirstSlideThumb.swf");
                        }
                        // Output\Pres.swf must exist before SaveOutPutFile, which copies or embeds
                        // it.
                        xmlToFlashConverter.SetFileNames(tempFolderPath + @"Temp\Pres.xml", tempFolderPath + @"Output\Pres.swf");
                        xmlToFlashConverter.StartConversion();

                        // Any exception while copying output, creating the EXE or writing the
                        // autorun file is handled by the catch below.
                        SaveOutPutFile();
                    }
                    catch (Exception exceOnPresCreation)
                    {
                        // Both branches return 0 with the failure text. The exception rethrown in
                        // stand-alone mode lands in the outer catch below, which stores the same
                        // message.
                        if (m_bStandAloneMode == false)
                        {
                            m_sPFPErrorMessage = exceOnPresCreation.Message;
                            return 0;
                        }
                        else
                        {
                            // Only the message is kept; the original exception's type and stack
                            // trace are dropped.
                            throw new Exception(exceOnPresCreation.Message);
                        }
                    }
                    #endregion
                }
                else
                {
                    // Reached when every slide is hidden and hidden slides are excluded, or when
                    // the presentation has none.
                    m_sPFPErrorMessage = "There is no slide in the presentation.";
                    return 0;
                }
                try
                {
                    // For versions below 12 only; a failure here is ignored and the conversion
                    // still reports success.
                    if (m_iPowerPointVersion < 12)
                        UndoCopyMasterSlideShapesHavingTextIntoSlide();
                }
                catch { }

            }
            catch (Exception err)
            {
                // Catches failures from every step inside the try, including listener callbacks,
                // and turns them into return 0.
                m_sPFPErrorMessage = err.Message;
                return 0;
            }
            // Listeners hear OnConversionEnd only on this success path.
            CallConversionEnd();
            return 1;
        }

        /// <summary>
        /// Places the final files in a folder named after the target file. For C:\Out\Deck.swf it
        /// writes C:\Out\Deck\Deck.swf as the player movie, then adds Pres.swf, slide SWFs,
        /// Deck.exe and AutoRun.inf depending on the settings.
        /// </summary>
        private void SaveOutPutFile()
        {
            string playerXML = "";
            string localOutputFile = "";
            string localFileName = "";
            string localFilePathWithOutFileName = "";
            string sPlayerType = "";
            string outputFile = "";

            //Copy the finally generated swf file into the user specified folder.
            localOutputFile = tempFolderPath + @"Output\Pres.swf";
            // localFileName and outputFile hold the target file name with its extension, such as
            // Deck.swf. localFilePathWithOutFileName ends up as the bare name, such as Deck.
            localFileName = localFilePathWithOutFileName = Path.GetFileName(m_sPFPSwfFilePath);
            outputFile = localFilePathWithOutFileName;
            localFilePathWithOutFileName = Path.GetFileNameWithoutExtension(m_sPFPSwfFilePath);
            // Combines the target folder with the file name without its extension, then adds a
            // separator.
            string xmlOut = Path.GetDirectoryName(m_sPFPSwfFilePath) + @"\" + Path.GetFileNameWithoutExtension(m_sPFPSwfFilePath);
            GeneralFunctions.AppendSlashIfNecessary(ref xmlOut );

            sPlayerType = m_settings.playerType;
            // Lowercased here, so "Button" and "NULL" match the comparisons below. GetPlayerInfo
            // uses the original spelling for the skin file name.
            sPlayerType = sPlayerType.ToLower();

            // PlayerXML.xml is converted immediately, because the EXE branch writes a new
            // PlayerXML.xml at the same path.
            playerXML = CreateFinalPlayerXML(false, sPlayerType);

            xmlToFlashConverter.SetFileNames(playerXML, xmlOut + localFileName);
            xmlToFlashConverter.StartConversion();

            // In per-slide mode the loader SWF goes next to the player unless the type is "null",
            // and the slide SWFs, master SWFs included, are copied into a Slides subfolder.
            if (m_settings.createSingleSWFperSlide == true)
            {
                localOutputFile = tempFolderPath + @"Output\SSWFPS\Pres.swf";
                localFileName = xmlOut + "Pres.swf";

                if (sPlayerType != "null")
                    File.Copy(localOutputFile, localFileName, true);
                CopySlideFolderintoThis(xmlOut);
            }
            else
            {
                localOutputFile = tempFolderPath + @"Output\Pres.swf";
                localFileName = xmlOut + "Pres.swf";
                // Skin players load a separate Pres.swf, so it is copied for every type except
                // "button" and "null".
                if ((sPlayerType != "button") && (sPlayerType != "null"))
                    File.Copy(localOutputFile, localFileName, true);

                // For "null" the presentation movie is copied over the player SWF written above,
                // since both use the target file name.
                if (sPlayerType == "null")
                {
                    localFileName = xmlOut + outputFile;
                    File.Copy(localOutputFile, localFileName, true);
                }
            }

            //Generate Exe and the CD Package if selected
            if (m_settings.GenerateEXE == true)
            {
                // The EXE player first goes into a temp SWF, which SaveAsExe then combines with
                // the standalone player from the install folder.
                string tmpSWFFile = tempFolderPath + @"Temp\PresforExe.swf";

                //Now call the player XML generation process with the appropriate parameter controls.
                playerXML = CreateFinalPlayerXML(true, sPlayerType); //Here it is assured that player type is not button or null.
                // CreateFinalPlayerXML is called with forEXE set, so the player embeds
                // Output\Pres.swf even in per-slide mode.
                xmlToFlashConverter.SetFileNames(playerXML, tmpSWFFile);
                xmlToFlashConverter.StartConversion();

                // For Deck.swf the executable is C:\Out\Deck\Deck.exe.
                string tmpExeFile = xmlOut + localFilePathWithOutFileName + ".exe";
                try
                {
                    SWFScoutLibSupporter.SaveAsExe(tmpSWFFile, tmpExeFile, installFolder + "SupportFiles\\SAFlashPlayer.exe");
                }
                catch (Exception onErrorInSavingEXE)
                {
                    // A failure here is recorded and ends the conversion, so no autorun file
                    // names a missing executable.
                    m_sPFPErrorMessage = onErrorInSavingEXE.Message;
                    throw;
                }

                //Make CD Package
                if (m_settings.CreatePackageForCD == true)
                {
                    // Runs only when an EXE was made; the autorun file is written next to it.
                    CreateAutoRunFile(xmlOut, localFilePathWithOutFileName);
                }

            }
        }

        /// <summary>
        /// Appends one line to a fixed text file at the drive root, creating the file first if it
        /// does not exist.
        /// </summary>
        private void CreateAndWriteToLogFile(string sData)
        {
            string slideLogFileName = @"c:\MyTest.txt";
            StreamWriter writer;
            if (!File.Exists(slideLogFileName))
            {
                writer = File.CreateText(slideLogFileName);
                writer.Close();
            }
            writer = File.AppendText(slideLogFileName);
            writer.WriteLine(sData);
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Creates the player XML and then returns it.
        /// </summary>
        /// <param name="forEXE">To switch on or off whether XML is generated for EXE purpose or not</param>
        /// <param name="presType">To specify what type of presentation it is: default, button or null?</param>
        /// <returns>The player xml file path</returns>
        private string CreateFinalPlayerXML(bool forEXE, string presType)
        {
            // The skin player is used for every type except "button" and "null"; those two get the
            // template without a player, and "button" also shows navigation buttons.
            string playerXMLFile = "";
            PlayerFlashXMLCreator playerXMLCreator = new PlayerFlashXMLCreator();
            PlayerInfo playerInfo = new PlayerInfo();

            // Every call writes to this same path, so a caller must convert the file before
            // calling again.
            playerXMLFile = tempFolderPath + @"Temp\PlayerXML.xml";
            playerXMLCreator.jpegQuality = int.Parse(m_settings.jpegQuality);

            if ((presType != "button") && (presType != "null"))
            {
                playerInfo = GetPlayerInfo(forEXE, m_settings.IncludeThumbnail);
                playerXMLCreator.CreateXML(playerXMLFile, ref playerInfo);
            }
            else
            {
                playerInfo = GetWithoutPlayerInfo(forEXE, (presType == "button"));
                playerXMLCreator.CreateWithoutPlayerXml(playerXMLFile, ref playerInfo);
            }
            return playerXMLFile;
        }

        /// <summary>
        /// Creates player information and then returns it.
        /// </summary>
        /// <param name="forEXE">To switch on or off wheter XML is generated for EXE purpose or not</param>
        /// <param name="includeThumbs">To decide whether thumbs will be included or not</param>
        /// <returns>PlayerInfo structure filled with required data</returns>
        private PlayerInfo GetPlayerInfo(bool forEXE, bool includeThumbs)
        {
            // The skin player uses a fixed 785 by 540 stage and a fixed background of RGB 55, 92,
            // 149. The slide size is stored separately as the presentation size.
            PlayerInfo playerInfo = new PlayerInfo();
            playerInfo.bgColor = Color.FromArgb(55, 92, 149);
            playerInfo.includeThumbStrip = includeThumbs;
            float frameRate = float.Parse(m_settings.FlashMovieFrameRate);
            byte version = byte.Parse(m_settings.version);
            bool compressed = m_settings.compressed;
            // Compression and JPEG quality come from the settings, unlike the player without a
            // skin, which always compresses.
            playerInfo.movieAttributes.SetAttributes(0,
                                                     0,
                                                     785,
                                                     540,
                                                     frameRate,
                                                     version,
                                                     compressed,
                                                     int.Parse(m_settings.jpegQuality));
            playerInfo.presentationSize.Width = slideWidth;
            playerInfo.presentationSize.Height = slideHeight;

            playerInfo.playerForEXE = forEXE;
            // Only the EXE player embeds the presentation SWF; otherwise the player and Pres.swf
            // stay separate files.
            if (forEXE == true)
                playerInfo.presentationSWFFileName = tempFolderPath + @"Output\Pres.swf";
            if (includeThumbs)
                playerInfo.thumbStripSWFFileName = tempFolderPath + @"Output\ThumbnailButtonStrip.swf";

            playerInfo.slideListStripSWFFileName = tempFolderPath + @"Output\SlideListButtonStrip.swf";
            // The skin file name is built from playerType exactly as entered, so its case must
            // match a file under Templates\PlayerSkin.
            playerInfo.templateSWFFileName = installFolder + @"Templates\PlayerSkin\" +
                                                m_settings.playerType + ".swf";

            if (demoVersion == true)
                playerInfo.showPoweredLog = true;
            else playerInfo.showPoweredLog = false;

            // Get the caption - filename
            try
            {
                Common objCommon = new Common();
                objCommon.StartAutomation();
                // The caption is the presentation name without its extension, wrapped in double
                // quotes. If automation fails, the caption stays unset and only the message is
                // recorded.
                playerInfo.presentationCaption = "\""+GeneralFunctions.GetFileNameOnlyWithoutExt(objCommon.PresentationName)+"\"";
            }
            catch(Exception ex)
            { 
                m_sPFPErrorMessage = ex.Message; 
            }

            // Uses a different preloader label than the presentation and the player without a
            // skin.
            SetPreloaderInfo(ref playerInfo.preloaderInfo,
                                            slideWidth,
                                            slideHeight,
                                            "Player %d loaded");
            return playerInfo;
        }

        /// <summary>
        /// Creates player information and then returns it.
        /// </summary>
        /// <param name="forEXE">To switch on or off wheter XML is generated for EXE purpose or not</param>
        /// <param name="bShowNavigationButton">To whether show navigation button on the player.</param>
        /// <returns>PlayerInfo structure filled with required data</returns>
        private PlayerInfo GetWithoutPlayerInfo(bool forEXE, bool bShowNavigationButton)
        {
            // Builds the player that has no skin: its stage is the slide size, its background is
            // the configured colour, and compression is forced on.
            PlayerInfo playerInfo = new PlayerInfo();
            string defaultValue = "0";
            
            string red = defaultValue, green = defaultValue, blue = defaultValue, colorname = defaultValue;
            // The defaults of "0" are overwritten by GetBackColor, which always assigns all four
            // outputs.
            m_settings.GetBackColor(ref red, ref green, ref blue, ref colorname);

			playerInfo.bgColor = Color.FromArgb(int.Parse(red),
												int.Parse(green),
												int.Parse(blue));

            float frameRate = float.Parse(m_settings.FlashMovieFrameRate);
            byte version = byte.Parse(m_settings.version);
            bool compressed = m_settings.compressed;
            playerInfo.movieAttributes.SetAttributes(0,
                                                     0,
                                                     slideWidth,
                                                     slideHeight,
                                                     frameRate,
                                                     version,
                                                     true,
                                                     int.Parse(m_settings.jpegQuality));


            // Set the name of the withoutplayer.swf file
            playerInfo.templateSWFFileName = installFolder + @"Templates\WithoutPlayerTemplate.swf";
            //Give the file
            playerInfo.presentationSize.Width = slideWidth;
            playerInfo.presentationSize.Height = slideHeight;

            // Only the non-EXE movie in per-slide mode points at the loader SWF; the EXE and
            // single-file modes embed Output\Pres.swf.
            if ((m_settings.createSingleSWFperSlide == true) && (forEXE == false))
                playerInfo.presentationSWFFileName = tempFolderPath + @"Output\SSWFPS\Pres.swf";
            else playerInfo.presentationSWFFileName = tempFolderPath + @"Output\Pres.swf";

            playerInfo.showNavigationButtons = bShowNavigationButton;

            // The label has no "Player" prefix and the preloader is centered on the slide size.
            SetPreloaderInfo(ref playerInfo.preloaderInfo,
                                            slideWidth,
                                            slideHeight,
                                            " %d loaded");
            return playerInfo;
        }

        /// <summary>
        /// Copies Slide folder into the given destination folder
        /// </summary>
        /// <param name="destinationPath">The destination folder path</param>
        private void CopySlideFolderintoThis(string destinationPath)
        {
            // Only .swf files are copied, into <destination>\Slides, overwriting existing files.
            // This includes master SWFs such as Master3.swf, which are written to the same folder.
            GeneralFunctions.AppendSlashIfNecessary(ref destinationPath);
            string slidesSource = tempFolderPath + @"Output\Slides";
            string slidesDestination = destinationPath + "Slides";

            Directory.CreateDirectory(slidesDestination);

            string[] files = Directory.GetFiles(slidesSource, "*.swf");
            string destFileName;
            foreach (string fil in files)
            {
                // Keeps each file name and drops its source folder.
                destFileName = slidesDestination + "\\" + GeneralFunctions.GetFileNameOnly(fil);
                File.Copy(fil, destFileName, true);
            }
        }

        /// <summary>
        /// Gets the current presentation name with path
        /// </summary>
        /// <returns>The presentation path with presentation full name</returns>
        private string GetCurrentPresentationNameWithPath()
        {
            // Starts a new automation session on each call.
            Common objCommon = new Common();
            objCommon.StartAutomation();
            return (objCommon.PresentationNameWithFullPath);
        }

        /// <summary>
        /// Writes a two-line autorun file into the output folder. For the name Deck it writes
        /// "[autorun]" and "open=Deck".
        /// </summary>
        private void CreateAutoRunFile(string destFolderPath, string exeFileName)
        {
            string autoRunFile = destFolderPath + "AutoRun.inf";
            StreamWriter writer = File.CreateText(autoRunFile);
            writer.WriteLine("[autorun]");
            writer.WriteLine("open=" + exeFileName);
            writer.Close();
        }

        /// <summary>
        /// Publishes the current presentation in the given temporary location.
        /// </summary>
        private void PublishCurrentPresentation()
        {
            // Does nothing beyond creating the folder for version 12 or later; it is only called
            // on the path for versions below 12.
            Directory.CreateDirectory(tempFolderPath + @"Temp\Publish");
            if (m_iPowerPointVersion < 12)
            {
                Common objCommon = new Common();
                objCommon.StartAutomation();
                // Publishing creates Original.htm and its Original_files folder, read later for
                // sounds, custom animations and transition sounds.
                objCommon.PublishPresentationToThePath(tempFolderPath + @"Temp\Publish\Original.htm");
            }
        }

        /// <summary>
        /// To clear the files and folders in Temp folder and Output folder.
        /// </summary>
        private void ClearTempFolders()
        {
            // The whole temp tree is deleted only when the install folder path is longer than 10
            // characters and contains "PowerFlashPoint". Any error, including a null install
            // folder, is ignored.
            try
            {
                //If install path length greater than 10, it contains PowerFlashPoint and temp folder exists, then delete the temp folder.
                if ((installFolder.Length > 10) && (installFolder.IndexOf("PowerFlashPoint") >= 0) &&
                    (Directory.Exists(tempFolderPath)))
                    Directory.Delete(tempFolderPath, true);
            }
            catch (Exception exceptionOnDeleteTempFolder) { }
        }

        /// <summary>
        /// Sets the slide height, width, background color and other flash attributes in
        /// the settings variable.
        /// </summary>
        private void SetSlideXmlHeaderAndBackgroundInfo()
        {
            // Feeds the slide size and movie attributes to the PowerPoint-to-XML converter as
            // strings. It must run after the slide size is read, which happens at the start of
            // ConvertPowerPointToFlash.
            pptToXMLConverter.MovieWidth = slideWidth.ToString();
            pptToXMLConverter.MovieHeight = slideHeight.ToString();
            // Uses the Color overload, which drops the alpha byte of BgColor.
            pptToXMLConverter.MovieBackgroundColor = m_settings.GetBackColor();
            pptToXMLConverter.MovieCompressed = m_settings.compressed.ToString();
            pptToXMLConverter.MovieFrameRate = m_settings.FlashMovieFrameRate.ToString();
            pptToXMLConverter.MovieVersion = m_settings.version.ToString();
            pptToXMLConverter.JpegCompression = m_settings.jpegQuality.ToString();
        }

        /// <summary>
        /// Creates the slides list.
        /// </summary>
        /// <param name="slideInfoList">The object that will hold all the information</param>
        private void CreateSlidesList(ref SortedList slideInfoList)
        {
            // Fills the list with every slide to convert, keyed by PowerPoint slide number. It
            // also sets transitionAppliedForFirstSlide when the first included slide has a
            // transition name.
            try
            {
                SlideMgmt objSlideMgmt = new SlideMgmtClass();
                int totalAvailSlides = 0;

                // When false, slides whose IsHidden equals 1 are skipped; any other IsHidden value
                // counts as visible.
                bool includeHiddenSlides = m_settings.IncludeHiddenSlides;

                objSlideMgmt.StartAutomation();

                // Give transition effect name file.
                objSlideMgmt.SlideTransEffectNameFilePath = installFolder + @"SupportFiles\transitionidtoeffectnames.txt";

                totalAvailSlides = objSlideMgmt.TotalSlidesCount;
                bool firstSlide = false;
                // PowerPoint slide numbers run from 1 to the total, so a presentation with no
                // slides leaves the list empty.
                for (int index = 1; index <= totalAvailSlides; index++)
                {
                    objSlideMgmt.CurrentSlide = (short)index;
                    // if include hidden slides is false and current slide is hidden slide then avoid adding the current slide to the slidei
                    // info list. Otherwise you can add this slide to the presnetaion
                    if (includeHiddenSlides == true || objSlideMgmt.IsHidden != 1)
                    {
                        // Only the first included slide is checked, so a hidden first slide that
                        // is skipped does not count. The flag is only ever set to true here, never
                        // reset to false.
                        if (firstSlide == false)
                        {
                            if (objSlideMgmt.SlideTransitionName != null && objSlideMgmt.SlideTransitionName != "")
                            {
                                transitionAppliedForFirstSlide = true;
                            }
                            firstSlide = true;
                        }

                        // Captures design, master and background data used later for master SWF
                        // sharing.
                        SlideInfo slideInfo = new SlideInfo();
                        slideInfo.slideIndex = index;
                        slideInfo.designIndex = objSlideMgmt.DesignIndex;
                        slideInfo.designName = objSlideMgmt.DesignName;
                        slideInfo.masterName = objSlideMgmt.MasterName;
                        slideInfo.slideBgColor = objSlideMgmt.BackgroundColor;
                        slideInfo.followMasterbackground = objSlideMgmt.FollowMasterBackground;
                        slideInfo.omitBgGraphicsFromMaster = objSlideMgmt.OmitBgGraphicsFromMaster;

                        // To get the custom layout index
                        if (m_iPowerPointVersion >= 12)
                        {
                            // Version 12 and later also store the custom layout index through a
                            // separate automation object. A failure leaves that field at its
                            // default.
                            ATL_PPTXAutomation.SlideMgmt objPptxSlideMgmt = new ATL_PPTXAutomation.SlideMgmtClass();
                            objPptxSlideMgmt.StartAutomation();
                            
                            try
                            {
                                objPptxSlideMgmt.CurrentSlide = (short)index;
                                slideInfo.customLayoutIndex = objPptxSlideMgmt.CustomLayoutIndex;
                            }
                            catch { }
                        }
                        // Must follow the design, master and background assignments, since the
                        // master file name is derived from this slide's data.
                        slideInfo.CreateFileNameForMasterSlide();
                        // Keys are unique slide numbers, so a duplicate cannot arise within one
                        // loop.
                        slideInfoList.Add(index, slideInfo);
                    }
                }
            }
            catch (Exception exceptionOnCreatingSlideList) { throw; }
        }

        /// <summary>
        /// This method is to create the custom animation information xml.
        /// </summary>
        private void CreateCustomAnimationInformationXML()
        {
            // Writes the custom animation XML to sCustomAnimationXMLFilePath, reading effect
            // definitions from an INI file in the install folder.
            CommonClass commonObj = new CommonClass();
            string publishFolder = tempFolderPath + @"Temp\Publish\Original_files";
            string effectInfoDatabaseFilePath = installFolder + @"SupportFiles\PPT_CustomAnimations.ini";
            
            commonObj.StartAutomation();
            // Set on both branches but only the branch for versions below 12 reads published
            // output.
            commonObj.PublishedPath = publishFolder;
            
            if (m_iPowerPointVersion < 12)
            {
                commonObj.CreateMainSequenceInfoXMLFile(effectInfoDatabaseFilePath, sCustomAnimationXMLFilePath);
            }
            else 
            {
                // Requires the intermediate XML produced earlier in the conversion.
                commonObj.CreateMainSequenceInfoXMLUsingIntermediateXML2007(effectInfoDatabaseFilePath, sCustomAnimationXMLFilePath, m_sPFPIntermediateXmlPath);
            }
        }

        /// <summary>
        /// Gives each slide the name of its master background SWF, creating that SWF the first time
        /// a master identity is seen. Slide 3 that follows its master gets Master3. Later slides
        /// with the same master name reuse Master3, and a slide that does not follow its master
        /// gets no master SWF.
        /// </summary>
        private void CheckAndCreateMasterSlideSWF(ref SortedList swfCreatedMasterSldFilenameList, ref SortedList slideInfoList, int index)
        {
            string pptToXMLOutputFile = "";
            string xmlToSWFOutputFile = "";
            string imageFile = "";

            MasterSlideXmlCreator xmlCreator = new MasterSlideXmlCreator();
            // index is the list position, the same one the slide loop is on.
            SlideInfo slideInfo = (SlideInfo)slideInfoList.GetByIndex(index);

            // An unseen master identity creates a SWF only if the slide follows the master
            // background. Otherwise nothing is recorded, so a later slide with that master still
            // creates one.
            if (swfCreatedMasterSldFilenameList.IndexOfKey(slideInfo.fileNameForMasterSlide) == -1)
            {
                if (slideInfo.followMasterbackground != 0)
                {
                    // Named after the PowerPoint slide number, so each name is unique.
                    string tmpMasterSldName = "Master" + slideInfo.slideIndex;
                    slideInfo.languageIndependentFileNameForMaster = tmpMasterSldName;

                    swfCreatedMasterSldFilenameList.Add(slideInfo.fileNameForMasterSlide, tmpMasterSldName);
                    //put the file into slideinfo list for Slide Atributes xml creation routine
                    //otherwise the masterslide.swf wont be loaded
                    
                    pptToXMLOutputFile = tempFolderPath + "Temp\\Slides\\" + slideInfo.languageIndependentFileNameForMaster + ".xml";
                    // The master movie is built from a background image at a fixed temp path, so
                    // it must exist when this slide is processed.
                    imageFile = tempFolderPath + @"Temp\Slides\SlideBackgroundImag.jpg";

                    // Uses the same slide size, version, frame rate and JPEG quality as the slide
                    // movies.
                    xmlCreator.SetInfo(slideWidth, slideHeight,
                                        byte.Parse(m_settings.version),
                                        float.Parse(m_settings.FlashMovieFrameRate), int.Parse(m_settings.jpegQuality));

                    string red = "", green = "", blue = "", name = "";

                    m_settings.GetBackColor(ref red, ref green, ref blue, ref name);

                    xmlCreator.SetBackgroundColor(int.Parse(red), int.Parse(green), int.Parse(blue));


                    // Written to Temp\Slides and converted into Output\Slides, next to the slide
                    // SWFs that CopySlideFolderintoThis copies.
                    xmlCreator.CreateFlashXML(pptToXMLOutputFile, imageFile);

                    xmlToSWFOutputFile = tempFolderPath + @"Output\Slides\" + slideInfo.languageIndependentFileNameForMaster + ".swf";

                    xmlToFlashConverter.SetFileNames(pptToXMLOutputFile, xmlToSWFOutputFile);
                    xmlToFlashConverter.StartConversion();

                    // Removes the entry at this position and re-adds it under the same
                    // slide-number key. It returns to the same sorted position, so the caller's
                    // loop by position stays aligned.
                    slideInfoList.RemoveAt(index);
                    slideInfoList.Add(slideInfo.slideIndex, slideInfo);

                }
            }
            else
            { 
                // Reuses the SWF name recorded for the first slide that had this master identity.
                int fileIndex =     swfCreatedMasterSldFilenameList.IndexOfKey(slideInfo.fileNameForMasterSlide);
                string fileName = (string)swfCreatedMasterSldFilenameList.GetByIndex(fileIndex);
                slideInfoList.RemoveAt(index);
                slideInfo.languageIndependentFileNameForMaster = fileName;
                slideInfoList.Add(slideInfo.slideIndex, slideInfo);
            }

        }

        /// <summary>
        /// Re-encodes every JPEG in Temp\Slides unless the quality is exactly "100". The value
        /// passed is 60 percent of the setting, using integer division: 80 gives 48 and 33 gives
        /// 19.
        /// </summary>
        private void ChangeJpegQualityofSlideBgImage()
        {
            string slideFolderPath = tempFolderPath + @"Temp\Slides";
            string jpgQuality = m_settings.jpegQuality;

            // The comparison is on the stored string, so only "100" itself skips the pass.
            if (jpgQuality == "100") 
                return;

            //Change Image
            int jpgCompression = int.Parse(jpgQuality);

            // Multiplies before dividing to keep precision in integer arithmetic, so 75 gives 4500
            // / 100 = 45.
            jpgCompression = (60 * jpgCompression) / 100;

            // The class of the ImageLib server (ProgID "ImageLib.image"), named directly: no COM
            // class lookup by ProgID here.
            Type imgType = typeof(IMAGELIBLib.imageClass);
            // Creates the COM object and calls its method by name through reflection with the
            // folder and quality. An error in that call surfaces as a TargetInvocationException.
            object imgObj = Activator.CreateInstance(imgType);
            object[] parameters = new object[2];
            parameters[0] = slideFolderPath;
            parameters[1] = jpgCompression;
            imgType.InvokeMember("SetJepgQualityForAllFiles",
                                 BindingFlags.InvokeMethod,
                                 null,
                                 imgObj,
                                 parameters);
        }

        /// <summary>
        /// Creates the demologo into SWF file from the resource.
        /// </summary>
        /// <param name="outputSWFFile">The output file</param>
        private void CreateFreeLogoSWFFromResource(string outputSWFFile)
        {
            // Writes the embedded demo logo to the given path, replacing any existing file. The
            // bytes come from the resource "freeLogo" in this assembly.
            Assembly myAssembly = Assembly.GetExecutingAssembly();

            ResourceManager manager = new ResourceManager("PFPConverterSDK.demologo", myAssembly);

            byte[] flashClip = (byte[])manager.GetObject("freeLogo");
            
            // File.Create truncates an existing file. The stream is closed through the writer once
            // the bytes are written.
            Stream _stream = File.Create(outputSWFFile);
            BinaryWriter writer = new BinaryWriter(_stream);
            writer.Write(flashClip);
            writer.Close();
        }

        #region Callback Function

        /// <summary>
        /// Handler for the XML-to-Flash converter. Only stand-alone mode forwards messages to
        /// listeners, tagged with the current PowerPoint slide number.
        /// </summary>
        private void OnConvertXMLToFlash(string s)
        {
            if (m_bStandAloneMode == true)
            {
                CallOnPPTToFlashConversion(m_iCurrentSlideIndex, s);
            }
            // Pumps pending window messages during the long conversion in every mode, so any form
            // in the process keeps responding.
            Application.DoEvents();
        }

        /// <summary>
        /// Sends a converter message to every listener as slide progress.
        /// </summary>
        private void CallOnPPTToFlashConversion(int iSlideIndex, string sMessage)
        {
            foreach (IPFPConverterSDKEvents ev in m_converterEventList)
            {
                ev.OnSlideConversionProgress(sMessage, iSlideIndex);
            }
        }

        /// <summary>
        /// Copies the demo thumbnail into Temp\Thumbnails as the image for the extra demo entry,
        /// overwriting any existing file.
        /// </summary>
        private void CopyDemoSlideThumnailIntoThumbnailFolder(int index)
        {
            string sml = installFolder + @"SupportFiles\demoThumbs.JPG";
            string oml = tempFolderPath + @"Temp\Thumbnails\Slide" + index + ".jpg";

            File.Copy(sml, oml, true);
        }

        /// <summary>
        /// Applies the same quality reduction as the slide background pass to Temp\Thumbnails. It
        /// runs after the demo thumbnail is copied, so that image is reduced too.
        /// </summary>
        private void ChangeJpegQualityofSlideThumbnails()
        {
            string slideThumbFolderPath = tempFolderPath + @"Temp\Thumbnails";
            string jpgQuality = m_settings.jpegQuality;

            // A quality of exactly "100" leaves the thumbnails untouched.
            if (jpgQuality == "100") 
                return;

            //Change Image
            int jpgCompression = int.Parse(jpgQuality);

            // Same 60 percent scaling: a setting of 90 gives 54.
            jpgCompression = (60 * jpgCompression) / 100;

            Type imgType = typeof(IMAGELIBLib.imageClass);
            object imgObj = Activator.CreateInstance(imgType);
            object[] parameters = new object[2];
            parameters[0] = slideThumbFolderPath;
            parameters[1] = jpgCompression;
            imgType.InvokeMember("SetJepgQualityForAllFiles",
                                 BindingFlags.InvokeMethod,
                                 null,
                                 imgObj,
                                 parameters);
        }

        /// <summary>
        /// Builds the thumbnail strip and slide list strip SWFs that the skin player loads from
        /// Output. Each strip has its own error handling, so a failure in the first does not stop
        /// the second.
        /// </summary>
        private void CreateButtonStripSWFs()
        {
            #region Create thumb strip
            // The strip XML is built from the install folder's layout file; the thumbnail images
            // come from Temp\Thumbnails.
            try
            {
                string thumbnailButtonStripFile = tempFolderPath + @"Temp\ThumbnailButtonStrip.xml";
                string thumbnailButtonStripInfoFile = installFolder + @"SupportFiles\ThumbnailButtonStripInfo.xml";
                string thumbnailButtonStripSWF = tempFolderPath + @"Output\ThumbnailButtonStrip.swf";

                ThumbnailButtonStripFlashXmlCreator thumbStripXmlCreator = new ThumbnailButtonStripFlashXmlCreator();
                thumbStripXmlCreator.jpegCompression = int.Parse(m_settings.jpegQuality);
                thumbStripXmlCreator.SetInstallPathFolder(installFolder);
                thumbStripXmlCreator.LoadButtonStripInfo(thumbnailButtonStripInfoFile);
                thumbStripXmlCreator.CreateButtonStripXml(thumbnailButtonStripFile);

                //Convert this file into SWF file - Thumbnail file of the entire presentation
                xmlToFlashConverter.SetFileNames(thumbnailButtonStripFile, thumbnailButtonStripSWF);
                // Outside stand-alone mode the handler is attached, but it then only pumps
                // messages without forwarding. The removal that follows is unconditional, and
                // removing a handler that was never attached does nothing.
                if (m_bStandAloneMode == false)
                    xmlToFlashConverter.OnObjectConversion += new ObjectConversion(this.OnConvertXMLToFlash);
                xmlToFlashConverter.StartConversion();
                xmlToFlashConverter.OnObjectConversion -= new ObjectConversion(this.OnConvertXMLToFlash);
            }
            catch (Exception onErrorInCreatingStrip)
            {
                // Outside stand-alone mode the failure is only recorded and the conversion goes
                // on.
                if (m_bStandAloneMode == false)
                {
                    m_sPFPErrorMessage = onErrorInCreatingStrip.Message;
                }
                else
                {
                    // Rethrows the same exception to the outer catch of ConvertPowerPointToFlash,
                    // which returns 0.
                    throw onErrorInCreatingStrip;
                }
            }
            #endregion
            #region Create slidelist strip

            // The slide list strip reads SlideListInfo.xml, so it depends on that file having been
            // saved before this call.
            try
            {
                string slideListButtonStripFile = tempFolderPath + @"Temp\SlideListButtonStrip.xml";
                string slideListButtonStripInfoFile = installFolder + @"SupportFiles\SlideListButtonStripInfo.xml";
                string slideListButtonStripSWF = tempFolderPath + @"Output\SlideListButtonStrip.swf";
                string slideListFile = tempFolderPath + @"Temp\SlideListInfo.xml";

                SlideListButtonStripFlashXmlCreator slideListXmlCreator = new SlideListButtonStripFlashXmlCreator();
                slideListXmlCreator.jpegCompression = int.Parse(m_settings.jpegQuality);
                slideListXmlCreator.SetSlideListXmlPath(slideListFile);
                slideListXmlCreator.LoadButtonStripSlideListInfo(slideListButtonStripInfoFile);
                slideListXmlCreator.CreateButtonStripSlideListXml(slideListButtonStripFile);


                xmlToFlashConverter.SetFileNames(slideListButtonStripFile, slideListButtonStripSWF);
                if (m_bStandAloneMode == false)
                    xmlToFlashConverter.OnObjectConversion += new ObjectConversion(this.OnConvertXMLToFlash);
                xmlToFlashConverter.StartConversion();
                xmlToFlashConverter.OnObjectConversion -= new ObjectConversion(this.OnConvertXMLToFlash);
            }
            catch (Exception onErrorInCreatingStrip)
            {
                // Outside stand-alone mode this failure shows a message box and the conversion
                // goes on; it does not record the message.
                if (m_bStandAloneMode == false)
                {
                    MessageBox.Show(onErrorInCreatingStrip.Message);
                }
                else
                {
                    throw onErrorInCreatingStrip;
                }
            }
            #endregion
        }

        /// <summary>
        /// The preloader is placed 108 left and 20 above the movie center. For 720 by 540 that
        /// gives left 252, top 250, and odd sizes truncate, so 721 / 2 gives 360.
        /// </summary>
        private void SetPreloaderInfo(ref PreloaderInfo preloaderInfo, int movieWidth, int movieHeight, string formatString)
        {
            preloaderInfo.preloaderSWFFile = installFolder + @"Templates\preloader.swf";
            preloaderInfo.formatString = formatString;
            // For slides narrower than 216, the left position becomes negative.
            preloaderInfo.left = movieWidth / 2 - 108;
            preloaderInfo.top = movieHeight / 2 - 20;
        }

        /// <summary>
        /// Status lines carry the last shape index reported by the converter through
        /// OnConvertPPTToXMLShape.
        /// </summary>
        private void OnConvertPPTToXML(string message)
        {
            UpdateSlideStatus(message, m_iCurrentShapeIndex);
        }

        /// <summary>
        /// Only stores the index; it is sent with the next slide status message.
        /// </summary>
        private void OnConvertPPTToXMLShape(int index)
        {
            m_iCurrentShapeIndex = index;
        }

        #endregion

        /// <summary>
        /// Reads InstallFolder from the machine-wide SDK registry key and adds a trailing
        /// separator. It returns 0 in every case, so success shows only in whether the ref argument
        /// changed.
        /// </summary>
        public static int GetInstallFolder(ref string installFolder)
        {
            int iSuccess = 0;

            // A missing key leaves installFolder as it was when passed in.
            RegistryKey InstFolKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ZendaVik\\PowerFlashPointSDK");
            if (InstFolKey != null)
            {
                installFolder = (string)InstFolKey.GetValue("InstallFolder");
                GeneralFunctions.AppendSlashIfNecessary(ref installFolder);
            }
            return iSuccess;
        }
        /// <summary>
        /// Plain holder filled by SetSettings. jpegQuality, FlashMovieFrameRate and version are
        /// kept as strings and parsed as int, float and byte wherever they are used.
        /// </summary>
        public class settings
        {
            public string jpegQuality;
            public string FlashMovieFrameRate;
            public bool compressed;
            public string version;
            public bool createSingleSWFperSlide;
            public bool HideBackgroundButton;
            public string CustomAnimationBehavior;
            public bool includeSlideTran;
            public bool showPoweredLink;
            public string playerType;
            /// <summary>
            /// A packed 32-bit ARGB value, unpacked by GetBackColor.
            /// </summary>
            public int BgColor;
            public bool CreatePackageForCD;
            public bool GenerateEXE;
            public bool IncludeThumbnail;
            public bool IncludeHiddenSlides;
            public bool CreateThumbnail;
            public int ThumbnailWidth;
            public int ThumbnailHeight;

            /// <summary>
            /// Unpacks BgColor into decimal component strings. For 0x00FF8000 this gives red "255",
            /// green "128" and blue "0"; the alpha byte is ignored.
            /// </summary>
            public void GetBackColor(ref string red, ref string green, ref string blue, ref string name)
            {
                int hex = this.BgColor;
                // Color.FromArgb(int) reads the value as ARGB, with alpha in the highest byte and
                // blue in the lowest.
                Color bg = Color.FromArgb(hex);
                red = bg.R.ToString();
                green = bg.G.ToString();
                blue = bg.B.ToString();
                name = bg.Name;
            }

            /// <summary>
            /// Returns BgColor as an opaque Color by parsing the component strings back into
            /// integers. The "0" defaults are always overwritten by the call below.
            /// </summary>
            public Color GetBackColor()
            {
                Color bgColor = new Color();

                string red = "0", green = "0", blue = "0", name = "0";

                GetBackColor(ref red, ref green, ref blue, ref name);

                // The three-argument FromArgb sets alpha to 255, so any alpha in BgColor is
                // dropped.
                bgColor = Color.FromArgb(int.Parse(red), int.Parse(green), int.Parse(blue));
                return bgColor;
            }
        }

    }
}
