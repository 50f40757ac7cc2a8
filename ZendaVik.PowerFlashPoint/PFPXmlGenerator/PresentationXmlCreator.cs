using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using ZendaVik.Utils.FlashConverter;
using ZendaVik.PowerFlashPoint.PFPGeneralFunctions;
using ZendaVik.PowerFlashPoint.PFPSoundInfoManip;
using ZendaVik.PowerFlashPoint.PFPSoundInfoManip2007;

namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	/// <summary>
	/// Writes the Flash XML of the presentation movie (Pres.swf). Frame 1 of its root timeline
	/// holds the preloader and the globals; frame n + 1 shows slide n of the converted list, so
	/// _global.PFPPres.gotoAndStop(n + 1) shows slide n; in the trial version one more frame shows
	/// the demo slide. _global.PFPNotes holds the slide notes in the same order, and every inserted
	/// sound is a Sound object on the root named soundObjectNameForACScript.
	/// In the full movie a slide frame places page (the transition effect over content) >
	/// content (the master background under holder) > holder > the slide movie, so the slide's
	/// own timeline is four levels below the root, where the slide scripts look for NoSlidesLoaded
	/// and the sound objects. A slide that reaches its last frame moves the root to the next frame.
	/// </summary>
	public class PresentationXmlCreator
	{
		internal const string PreloaderDepth = "3";
		private const string PageDepth = "2";

		public bool demoVersion;
		public int jpegQuality = 100;

		private MovieAttributes m_movieAttributes;
		private int m_iSlidesCount;
		private string m_sDemoSWFFile;
		private int m_iDemoLeft;
		private int m_iDemoTop;
		private bool m_bAutoAdvance;

		public void SetInfo(int movieWidth, int movieHeight, int slidesCount, byte version, float frameRate)
		{
			m_movieAttributes.SetAttributes(0, 0, movieWidth, movieHeight, frameRate, version, true, jpegQuality);
			m_iSlidesCount = slidesCount;
		}

		public void SetBackgroundColor(int red, int green, int blue)
		{
			m_movieAttributes.bgColor = Color.FromArgb(red, green, blue);
		}

		/// <summary>
		/// Sets the demo slide: a demoWidth x demoHeight movie centred on the movieWidth x
		/// movieHeight stage. autoAdvance tells it whether the presentation advances by itself.
		/// </summary>
		public void SetDemoSlideInformations(string demoSWFFile, int demoWidth, int demoHeight, int movieWidth, int movieHeight, bool autoAdvance)
		{
			m_sDemoSWFFile = demoSWFFile;
			m_iDemoLeft = (movieWidth - demoWidth) / 2;
			m_iDemoTop = (movieHeight - demoHeight) / 2;
			m_bAutoAdvance = autoAdvance;
		}

		/// <summary>
		/// Writes the full presentation movie, which holds every slide movie.
		/// </summary>
		/// <param name="transInfoXmlPath">Transitions written by TransInfoXmlCreator.</param>
		/// <param name="transitionsFolder">Folder of the transition templates, one SWF per effect name.</param>
		/// <param name="slidesFolder">Folder of SlideN.swf and the master movies.</param>
		/// <param name="slideNotesXmlPath">Notes written by SlideNotesXmlManip.</param>
		/// <param name="sharedFontSWFFile">A font movie shared by all slides as "fontID"; "" for none.</param>
		/// <param name="slideInfoList">The converted slides, in order.</param>
		/// <param name="firstSlideThumbSWFFile">The first slide thumbnail movie, shown while loading.</param>
		public void CreatePresXml(string transInfoXmlPath, string transitionsFolder, string slidesFolder, string slideNotesXmlPath,
			ref SoundInfoManip soundInfoManip, ref PreloaderInfo preloaderInfo, string presXmlPath, string sharedFontSWFFile,
			ref SortedList slideInfoList, string firstSlideThumbSWFFile)
		{
			FlashXMLDocWriter writer = CreateMovie();
			WritePresentation(writer, transInfoXmlPath, transitionsFolder, slidesFolder, slideNotesXmlPath, AddSounds(writer, soundInfoManip),
				preloaderInfo, presXmlPath, sharedFontSWFFile, slideInfoList, firstSlideThumbSWFFile);
		}

		/// <summary>
		/// CreatePresXml for PowerPoint 2007 and later, whose sounds are in the media folder.
		/// </summary>
		public void CreatePresXmlForPPT2007(string transInfoXmlPath, string transitionsFolder, string slidesFolder, string slideNotesXmlPath,
			ref SoundInfoManip2007 soundInfoManip, ref PreloaderInfo preloaderInfo, string presXmlPath, string sharedFontSWFFile,
			ref SortedList slideInfoList, string firstSlideThumbSWFFile)
		{
			FlashXMLDocWriter writer = CreateMovie();
			WritePresentation(writer, transInfoXmlPath, transitionsFolder, slidesFolder, slideNotesXmlPath, AddSounds(writer, soundInfoManip),
				preloaderInfo, presXmlPath, sharedFontSWFFile, slideInfoList, firstSlideThumbSWFFile);
		}

		/// <summary>
		/// Writes the presentation movie of the one-SWF-per-slide output: frame n + 1 loads
		/// Slides/SlideN.swf, beside the movie, into the clip "page". Here the root moves on only
		/// through _global.PFPPres (the strips, the player and the slide scripts).
		/// </summary>
		public void CreateLoadslideOneByOnePresXml(string presXmlPath, string slideNotesXmlPath, PreloaderInfo preloaderInfo, ref SoundInfoManip soundInfoManip)
		{
			FlashXMLDocWriter writer = CreateMovie();
			WriteLoadslideOneByOnePresentation(writer, presXmlPath, slideNotesXmlPath, preloaderInfo, AddSounds(writer, soundInfoManip));
		}

		public void CreateLoadslideOneByOnePresXmlForPPT2007(string presXmlPath, string slideNotesXmlPath, PreloaderInfo preloaderInfo, ref SoundInfoManip2007 soundInfoManip)
		{
			FlashXMLDocWriter writer = CreateMovie();
			WriteLoadslideOneByOnePresentation(writer, presXmlPath, slideNotesXmlPath, preloaderInfo, AddSounds(writer, soundInfoManip));
		}

		/// <summary>
		/// Adds the preloader frame: the preloader movie, whose script sets _global.slideLoaded once
		/// the movie is loaded, and the given root script; the root stops there until then. Without
		/// the preloader file only the script is written. The next frame removes the preloader.
		/// </summary>
		internal static void AddPreloaderFrame(FlashXMLDocWriter writer, PreloaderInfo preloaderInfo, int jpegQuality, string script)
		{
			if (File.Exists(preloaderInfo.preloaderSWFFile))
			{
				writer.AddExtSpriteNode("PreloaderID", preloaderInfo.preloaderSWFFile);
				writer.AddPlaceObjectNode("PreloaderID", PreloaderDepth, "Sprite", true);
				writer.AddTranslateNode(preloaderInfo.left, preloaderInfo.top, true);
				writer.AddSpriteScriptNode("onClipEvent(load){ _global.slideLoaded=false; var loadFormatString = \"" + preloaderInfo.formatString + "\";var jpegQuality=" + jpegQuality + ";}", true);
				script += "if( _global.slideLoaded != true ) {stop();}";
			}
			if (script != "")
				writer.AddScriptNode(script, true);
			writer.AddShowFrameNode(1, true);
			writer.AddRemoveObjectNode(PreloaderDepth, true);
		}

		private FlashXMLDocWriter CreateMovie()
		{
			FlashXMLDocWriter writer = new FlashXMLDocWriter();
			m_movieAttributes.jpegQuality = jpegQuality;
			writer.CreateMovieHeaderNode(m_movieAttributes);
			return writer;
		}

		private static string GetTempFolder()
		{
			string tempFolder = "";
			PowerFlashPointGeneralClass.GetPFPTempFolder(ref tempFolder);
			return tempFolder;
		}

		/// <summary>
		/// Embeds the inserted sounds, which are in the published folder, and returns the root
		/// script that makes their Sound objects.
		/// </summary>
		private static string AddSounds(FlashXMLDocWriter writer, SoundInfoManip soundInfoManip)
		{
			string soundScript = "";
			for (int i = 1; i <= soundInfoManip.GetSoundsCount(); i++)
			{
				SoundInfo soundInfo = soundInfoManip.GetSoundInfo(i);
				soundScript += AddSound(writer, soundInfo.soundObjectNameForACScript, GetTempFolder() + @"Temp\Publish\Original_files\" + soundInfo.soundFilename);
			}
			return soundScript;
		}

		/// <summary>
		/// AddSounds for PowerPoint 2007 and later: the sounds are in the media folder of the
		/// saved copy.
		/// </summary>
		private static string AddSounds(FlashXMLDocWriter writer, SoundInfoManip2007 soundInfoManip)
		{
			string soundScript = "";
			for (int i = 1; i <= soundInfoManip.GetSoundsCount(); i++)
			{
				SoundInfo2007 soundInfo = soundInfoManip.GetSoundInfo(i);
				soundScript += AddSound(writer, soundInfo.soundObjectNameForACScript, GetTempFolder() + @"Temp\Publish\Modified\ppt\media\" + soundInfo.soundFilename);
			}
			return soundScript;
		}

		/// <summary>
		/// Embeds a sound exported as "export_" + objectName and returns the root script that makes
		/// the Sound object objectName for it.
		/// </summary>
		private static string AddSound(FlashXMLDocWriter writer, string objectName, string soundFile)
		{
			writer.AddSoundNode(objectName, soundFile, "export_" + objectName);
			return objectName + " = new Sound(this); " + objectName + ".attachSound(\"export_" + objectName + "\"); ";
		}

		/// <summary>
		/// The root script of frame 1: the globals and the sound objects.
		/// </summary>
		private static string CreateGlobalsScript(string slideNotesXmlPath, string soundScript)
		{
			XmlDocument notesDoc = new XmlDocument();
			notesDoc.Load(slideNotesXmlPath);
			List<string> notes = new List<string>();
			foreach (XmlNode note in notesDoc.DocumentElement.ChildNodes)
			{
				notes.Add("\"" + note.InnerText.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"");
			}
			return "_global.PFPPres = this; _global.PFPNotes = [" + string.Join(", ", notes.ToArray()) + "]; " +
				"this.onEnterFrame = function(){ this.NoSlidesLoaded = this._framesloaded - 1; }; " + soundScript;
		}

		private void WritePresentation(FlashXMLDocWriter writer, string transInfoXmlPath, string transitionsFolder, string slidesFolder,
			string slideNotesXmlPath, string soundScript, PreloaderInfo preloaderInfo, string presXmlPath, string sharedFontSWFFile,
			SortedList slideInfoList, string firstSlideThumbSWFFile)
		{
			XmlDocument transDoc = new XmlDocument();
			transDoc.Load(transInfoXmlPath);
			List<string> definedSprites = new List<string>();
			string publishedFolder = GetTempFolder() + @"Temp\Publish\Original_files\";

			if (sharedFontSWFFile != "")
				writer.AddExtSpriteNode("fontID", sharedFontSWFFile, "seimResource");
			writer.AddExtSpriteNode("FirstSlideThumbID", firstSlideThumbSWFFile);
			writer.AddPlaceObjectNode("FirstSlideThumbID", "1", "Sprite", true);
			AddPreloaderFrame(writer, preloaderInfo, jpegQuality, CreateGlobalsScript(slideNotesXmlPath, soundScript) + "transSound = new Sound(this); ");
			writer.AddRemoveObjectNode("1", true);

			for (int n = 1; n <= slideInfoList.Count; n++)
			{
				SlideInfo slideInfo = (SlideInfo)slideInfoList.GetByIndex(n - 1);
				string master = slideInfo.languageIndependentFileNameForMaster;
				string frameScript = "";

				writer.AddExtSpriteNode("Slide" + n, slidesFolder + @"\Slide" + n + ".swf");
				if (master != null && !definedSprites.Contains(master))
				{
					writer.AddExtSpriteNode(master, slidesFolder + @"\" + master + ".swf");
					definedSprites.Add(master);
				}

				// Transition: the template named after the effect, with its sound.
				XmlElement transInfo = (XmlElement)transDoc.SelectSingleNode("/TransInfo/Transition[@SlideIndex='" + slideInfo.slideIndex + "']");
				string effectName = (transInfo == null) ? "" : transInfo.GetAttribute("EffectName");
				string effectID = "Trans_" + effectName;
				bool hasTransition = effectName != "" && File.Exists(transitionsFolder + @"\" + effectName + ".swf");
				if (hasTransition && !definedSprites.Contains(effectID))
				{
					writer.AddExtSpriteNode(effectID, transitionsFolder + @"\" + effectName + ".swf");
					definedSprites.Add(effectID);
				}
				string transSoundFile = (transInfo == null) ? "" : transInfo.GetAttribute("SoundFileName");
				if (!File.Exists(transSoundFile))
					transSoundFile = publishedFolder + transSoundFile;
				if (File.Exists(transSoundFile))
				{
					writer.AddSoundNode("TransSound" + n, transSoundFile, "export_trans_sound" + n);
					frameScript = "transSound.attachSound(\"export_trans_sound" + n + "\"); transSound.start(); ";
				}

				writer.AddSpriteNode("Holder" + n);
				writer.AddPlaceObjectNode("Slide" + n, "slide", "1", "Sprite", false);
				writer.AddSpriteScriptNode("onClipEvent(enterFrame){if(this._currentframe == this._totalframes){_global.PFPPres.nextFrame();}}", false);

				writer.AddSpriteNode("Content" + n);
				if (master != null)
					writer.AddPlaceObjectNode(master, "1", "Sprite", false);
				writer.AddPlaceObjectNode("Holder" + n, "holder", "2", "Sprite", false);

				writer.AddSpriteNode("Page" + n);
				writer.AddPlaceObjectNode("Content" + n, "content", "1", "Sprite", false);
				if (hasTransition)
				{
					writer.AddPlaceObjectNode(effectID, "transition", "2", "Sprite", false);
					writer.AddSpriteScriptNode("onClipEvent(load){ var target = _parent.content; var speed = \"" + transInfo.GetAttribute("Speed") + "\";}", false);
				}

				writer.AddRemoveObjectNode(PageDepth, true);
				writer.AddPlaceObjectNode("Page" + n, "page", PageDepth, "Sprite", true);
				writer.AddScriptNode(frameScript + "stop();", true);
				writer.AddShowFrameNode(1, true);
			}
			AddDemoFrame(writer);
			writer.SaveDocument(presXmlPath);
		}

		private void WriteLoadslideOneByOnePresentation(FlashXMLDocWriter writer, string presXmlPath, string slideNotesXmlPath, PreloaderInfo preloaderInfo, string soundScript)
		{
			AddPreloaderFrame(writer, preloaderInfo, jpegQuality, CreateGlobalsScript(slideNotesXmlPath, soundScript));
			// An empty clip for the slide movies to load into.
			writer.AddSpriteNode("SlideLoaderID");
			writer.AddPlaceObjectNode("SlideLoaderID", "page", PageDepth, "Sprite", true);
			for (int n = 1; n <= m_iSlidesCount; n++)
			{
				writer.AddScriptNode("page.loadMovie(\"Slides/Slide" + n + ".swf\"); stop();", true);
				writer.AddShowFrameNode(1, true);
			}
			AddDemoFrame(writer);
			writer.SaveDocument(presXmlPath);
		}

		/// <summary>
		/// In the trial version, adds the frame with the demo slide after the last slide.
		/// </summary>
		private void AddDemoFrame(FlashXMLDocWriter writer)
		{
			if (demoVersion)
			{
				writer.AddExtSpriteNode("DemoSlideID", m_sDemoSWFFile);
				writer.AddRemoveObjectNode(PageDepth, true);
				writer.AddPlaceObjectNode("DemoSlideID", "page", PageDepth, "Sprite", true);
				writer.AddTranslateNode(m_iDemoLeft, m_iDemoTop, true);
				writer.AddSpriteScriptNode("onClipEvent(load){ var bAutoAdvance = " + m_bAutoAdvance.ToString().ToLower() + ";}", true);
				writer.AddScriptNode("stop();", true);
				writer.AddShowFrameNode(1, true);
			}
		}
	}
}
