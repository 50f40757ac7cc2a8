using ZendaVik.Utils.FlashConverter;

namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	/// <summary>
	/// Writes the Flash XML of the player movie, the file the user opens. After the preloader
	/// frame it places the template ("skin") and the presentation ("pres"); the skin player also
	/// places the strips ("thumbStrip", "slideList"). The template lays them out by these names.
	/// </summary>
	public class PlayerFlashXMLCreator
	{
		public int jpegQuality = 100;

		/// <summary>
		/// Writes the skin player. Pres.swf is loaded from beside the player, except in the
		/// player for the executable, which embeds the presentation movie.
		/// </summary>
		public void CreateXML(string xmlPath, ref PlayerInfo playerInfo)
		{
			FlashXMLDocWriter writer = CreatePlayer(ref playerInfo);
			writer.AddExtSpriteNode("PlayerSkinID", playerInfo.templateSWFFileName);
			writer.AddPlaceObjectNode("PlayerSkinID", "skin", "1", "Sprite", true);
			writer.AddSpriteScriptNode("onClipEvent(load){ var presWidth = " + playerInfo.presentationSize.Width + "; var presHeight = " + playerInfo.presentationSize.Height +
				"; var showPoweredLogo = " + playerInfo.showPoweredLog.ToString().ToLower() + ";" +
				(playerInfo.presentationCaption != null ? " var caption = " + playerInfo.presentationCaption + ";" : "") + "}", true);

			string script = "stop();";
			if (playerInfo.playerForEXE)
				writer.AddExtSpriteNode("PresentationID", playerInfo.presentationSWFFileName);
			else
			{
				writer.AddSpriteNode("PresentationID");
				script = "pres.loadMovie(\"Pres.swf\"); " + script;
			}
			writer.AddPlaceObjectNode("PresentationID", "pres", "2", "Sprite", true);

			if (playerInfo.includeThumbStrip)
			{
				writer.AddExtSpriteNode("ThumbStripID", playerInfo.thumbStripSWFFileName);
				writer.AddPlaceObjectNode("ThumbStripID", "thumbStrip", "4", "Sprite", true);
			}
			writer.AddExtSpriteNode("SlideListStripID", playerInfo.slideListStripSWFFileName);
			writer.AddPlaceObjectNode("SlideListStripID", "slideList", "5", "Sprite", true);
			writer.AddScriptNode(script, true);
			writer.AddShowFrameNode(1, true);
			writer.SaveDocument(xmlPath);
		}

		/// <summary>
		/// Writes the player-less movie: the presentation movie, embedded, under the template,
		/// which shows navigation buttons when showNavigationButtons is set.
		/// </summary>
		public void CreateWithoutPlayerXml(string xmlPath, ref PlayerInfo playerInfo)
		{
			FlashXMLDocWriter writer = CreatePlayer(ref playerInfo);
			writer.AddExtSpriteNode("PresentationID", playerInfo.presentationSWFFileName);
			writer.AddPlaceObjectNode("PresentationID", "pres", "1", "Sprite", true);
			writer.AddExtSpriteNode("TemplateID", playerInfo.templateSWFFileName);
			writer.AddPlaceObjectNode("TemplateID", "skin", "2", "Sprite", true);
			writer.AddSpriteScriptNode("onClipEvent(load){ var showNavigationButtons = " + playerInfo.showNavigationButtons.ToString().ToLower() + ";}", true);
			writer.AddScriptNode("stop();", true);
			writer.AddShowFrameNode(1, true);
			writer.SaveDocument(xmlPath);
		}

		/// <summary>
		/// Starts the movie: the header, with the player's background colour, and the preloader frame.
		/// </summary>
		private FlashXMLDocWriter CreatePlayer(ref PlayerInfo playerInfo)
		{
			FlashXMLDocWriter writer = new FlashXMLDocWriter();
			playerInfo.movieAttributes.bgColor = playerInfo.bgColor;
			writer.CreateMovieHeaderNode(playerInfo.movieAttributes);
			PresentationXmlCreator.AddPreloaderFrame(writer, playerInfo.preloaderInfo, jpegQuality, "");
			return writer;
		}
	}
}
