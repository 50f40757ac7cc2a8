namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
	/// <summary>
	/// How custom animations are shown in the Flash movie. Static and StaticAtLastKeyFrame are the
	/// same behaviour under two names: every shape is shown as it is at the end of its animations.
	/// </summary>
	public enum enumCustomAnimationBehavior
	{
		AppearAtTiming,
		AppearAtTimingWithNoTransition,
		Static,
		StaticAtLastKeyFrame = Static
	}

	/// <summary>
	/// The slide background is either the slide's background picture or a plain colour.
	/// </summary>
	public enum enumSlideBackgroundType
	{
		Picture,
		BG_COLOR
	}

	/// <summary>
	/// Local copy of the Office auto-shape type value that means "mixed" (MsoAutoShapeType.msoShapeMixed).
	/// </summary>
	public enum AutoShapeType
	{
		msoShapeMixed = -2
	}

	/// <summary>
	/// A rectangle on the slide in whole units: left and top corner, width and height.
	/// </summary>
	public struct Rect
	{
		public int left;
		public int top;
		public int width;
		public int height;
	}
}
