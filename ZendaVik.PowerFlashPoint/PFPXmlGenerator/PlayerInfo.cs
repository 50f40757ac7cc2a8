using System.Drawing;
using ZendaVik.Utils.FlashConverter;

namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	/// <summary>
	/// What PlayerFlashXMLCreator needs to build the player movie around the presentation. The
	/// value-type members are fields, so callers can set them in place.
	/// </summary>
	public struct PlayerInfo
	{
		/// <summary>Size, frame rate, version and compression of the player movie.</summary>
		public MovieAttributes movieAttributes;
		public Color bgColor;
		/// <summary>The skin (or player-less) template movie.</summary>
		public string templateSWFFileName;
		/// <summary>The presentation movie; embedded only where the player cannot load it beside itself.</summary>
		public string presentationSWFFileName;
		/// <summary>Slide size of the presentation.</summary>
		public Size presentationSize;
		public bool includeThumbStrip;
		public string thumbStripSWFFileName;
		public string slideListStripSWFFileName;
		/// <summary>True when the player is built for the standalone executable.</summary>
		public bool playerForEXE;
		public bool showPoweredLog;
		public bool showNavigationButtons;
		/// <summary>The caption as an ActionScript string literal, quotes included; null for none.</summary>
		public string presentationCaption;
		public PreloaderInfo preloaderInfo;
	}
}
