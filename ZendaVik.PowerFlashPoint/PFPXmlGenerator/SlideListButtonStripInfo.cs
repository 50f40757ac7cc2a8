/*
 * Groups strip and button sizes with four colors, copied whole on assignment.
 */
using System.Drawing;

namespace ZendaVik.PowerFlashPoint.PFPXmlGenerator
{
	public struct SlideListButtonStripInfo
	{
		/// <summary>
		/// Sizes stay zero unless assigned.
		/// </summary>
		public int	Width;
		public int	SpaceBetweenButtons;
		public int	ButtonWidth;
		public int	ButtonHeight;
		public Color BackgroundColor;
		public Color SelColor;
		public Color ButtonColor;
		public Color TextColor;

	}
}
