/*
 * Holds button-strip sizes, colors and a directory as one struct that is copied by value.
 */
using System.Drawing;

namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	public struct ButtonStripInfo
	{
		public int Width;
		public int SpaceBetweenButtons;
		public int  ButtonWidth;
		public int  ButtonHeight;
		public Color BackgroundColor;
		public Color SelColor;
		public Color MouseOverColor;
		public Color ImageborderColor;
		/// <summary>
		/// Null unless set, since struct fields default to null.
		/// </summary>
		public string  Directory;
	}
}
