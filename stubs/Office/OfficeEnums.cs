// Stands in for the Office primary interop assemblies' enums (office.dll: Microsoft.Office.Core, and
// Microsoft.Office.Interop.PowerPoint.dll), which no registry here serves. Only the members the SDK uses,
// with the values they have in the PIAs.
namespace Microsoft.Office.Core
{
	public enum MsoFillType
	{
		msoFillMixed = -2,
		msoFillPicture = 6
	}

	public enum MsoTextOrientation
	{
		msoTextOrientationUpward = 2,
		msoTextOrientationDownward = 3,
		msoTextOrientationVerticalFarEast = 4,
		msoTextOrientationHorizontalRotatedFarEast = 6
	}
}

namespace Microsoft.Office.Interop.PowerPoint
{
	public enum PpPlaceholderType
	{
		ppPlaceholderTitle = 1,
		ppPlaceholderCenterTitle = 3,
		ppPlaceholderObject = 7,
		ppPlaceholderOrgChart = 11
	}
}
