using System;
using ZendaVik.Utils.FlashConverter;

namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
	/// <summary>
	/// What TextEffectXmlCreator needs to build the letter-by-letter (or word-by-word) movie of one
	/// paragraph: the effect template(s), the timing, the folder of the character movies and the
	/// shape whose paragraph is animated.
	/// </summary>
	public struct TextEffectXmlCreatorInfo
	{
		public string customAnimTemplatePath;
		public bool isMultiCustomAnimation;
		public int iSeqCountWithPrevious;
		public string[] customAnimTemplatePathArray;
		public float[] aSpeed;
		public bool bIsFirstAnimMovingType;
		public string charSpritesSavedFolder;
		public string delaySWFFile;
		public string exportSoundName;
		public string effectType;
		public int afterCustomAnim;
		public bool letterByLetter;
		public int movieWidth;
		public int movieHeight;
		public float nSpeed;
		public float delay;
		public int delayBetweenLetters;
		public int paraIndex;
		public bool playParentMovieAfterAllCustomAnim;
		public ShapeInfo theShapeInfo;
	}

	/// <summary>
	/// Writes the Flash XML of a paragraph animated letter by letter or word by word. Every letter
	/// (or word) is an exported sprite made of the character movies saved earlier in
	/// charSpritesSavedFolder, and is attached into its own instance of the effect template; the
	/// instances are told their order, so the template can start them one after another.
	/// </summary>
	public class TextEffectXmlCreator
	{
		public void CreateXML(ref TextEffectXmlCreatorInfo info, string xmlFileName, bool isMotionPath,
			int topAfterAnimation, int leftAfterAnimation, int currentTop, int currentLeft)
		{
			FlashXMLDocWriter xmlWriter = new FlashXMLDocWriter();
			MovieAttributes movieAttributes = new MovieAttributes();
			movieAttributes.SetAttributes(0, 0, info.movieWidth, info.movieHeight, 24, 7, true, 100);
			xmlWriter.CreateMovieHeaderNode(movieAttributes);

			// A multi-effect paragraph plays the first effect of its "with previous" group.
			string templatePath = info.customAnimTemplatePath;
			float speed = info.nSpeed;
			if (info.isMultiCustomAnimation)
			{
				for (int i = info.iSeqCountWithPrevious - 1; i >= 0; i--)
				{
					if (info.customAnimTemplatePathArray[i] != null)
					{
						templatePath = info.customAnimTemplatePathArray[i];
						speed = info.aSpeed[i];
					}
				}
			}
			xmlWriter.AddExtSpriteNode("TextEffectTemplateID", templatePath);

			// The effect waits for its delay on the first frame.
			if (info.delay > 0)
			{
				xmlWriter.AddExtSpriteNode("TextEffectDelayID", info.delaySWFFile);
				xmlWriter.AddPlaceObjectNode("TextEffectDelayID", "1", "Sprite", true);
				xmlWriter.AddSpriteScriptNode("onClipEvent(load){ var delay =" + info.delay.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";_global.bStopAnimation =false;}", true);
				xmlWriter.AddScriptNode("stop();", true);
				xmlWriter.AddShowFrameNode(1, true);
				xmlWriter.AddRemoveObjectNode(1, true);
			}

			ShapeParagraphsManip paragraphManip = info.theShapeInfo.paragraphsManip;
			paragraphManip.CurrentParagraphIndex = info.paraIndex;
			int paraLeft = 0;
			int paraTop = 0;
			paragraphManip.GetParagraphPosition(ref paraLeft, ref paraTop);

			// One unit per letter, or per word when not letter by letter; a unit's sprite holds its
			// character movies placed relative to the unit's first character.
			int blocksCount = paragraphManip.GetBlockNodesCountInCurrentPara();
			int unitsCount = 0;
			int[] unitOfBlock = new int[blocksCount + 1];
			for (int block = 1; block <= blocksCount; block++)
			{
				structBlockNodeInfo blockInfo = paragraphManip.GetBlockNodeInfo(block);
				if (info.letterByLetter || block == 1 || blockInfo.m_iWordIndex != paragraphManip.GetBlockNodeInfo(block - 1).m_iWordIndex)
				{
					unitsCount++;
				}
				unitOfBlock[block] = unitsCount;
				xmlWriter.AddExtSpriteNode(blockInfo.id, info.charSpritesSavedFolder + blockInfo.id + ".swf");
			}

			for (int unit = 1; unit <= unitsCount; unit++)
			{
				string unitName = "shp" + info.theShapeInfo.shapeID + "para" + info.paraIndex + "unit" + unit;
				int unitLeft = 0;
				int unitTop = 0;
				int depth = 0;
				xmlWriter.AddSpriteNode(unitName, "export_" + unitName);
				for (int block = 1; block <= blocksCount; block++)
				{
					if (unitOfBlock[block] == unit)
					{
						structBlockNodeInfo blockInfo = paragraphManip.GetBlockNodeInfo(block);
						if (depth == 0)
						{
							unitLeft = int.Parse(blockInfo.left);
							unitTop = int.Parse(blockInfo.top);
						}
						depth++;
						xmlWriter.AddPlaceObjectNode(blockInfo.id, depth.ToString(), "Sprite", false);
						xmlWriter.AddTranslateNode(int.Parse(blockInfo.left) - unitLeft, int.Parse(blockInfo.top) - unitTop, false);
					}
				}

				string instanceName = "effect_" + unitName;
				bool lastUnit = (unit == unitsCount);
				string script = "onClipEvent(load){var letterIndex=" + unit + ";var lettersCount=" + unitsCount
					+ ";var nLetterDelay=" + info.delayBetweenLetters + ";var nSpeed=" + speed.ToString(System.Globalization.CultureInfo.InvariantCulture)
					+ ";var exportSoundName=\"" + (unit == 1 ? info.exportSoundName : "") + "\";var effectType=\"" + info.effectType
					+ "\";var afterCustomAnimation=" + info.afterCustomAnim
					+ ";var bPlayParentMovieAfterAllAnimation=" + (lastUnit && info.playParentMovieAfterAllCustomAnim).ToString().ToLower()
					+ ";var movieWidth=" + info.movieWidth + ";var movieHeight=" + info.movieHeight;
				if (isMotionPath)
				{
					// The template moves the text by the distance its shape travels on the path.
					script += ";var moveX=" + (leftAfterAnimation - currentLeft) + ";var moveY=" + (topAfterAnimation - currentTop);
				}
				script += ";_global.bStopAnimation = false;_global.bAnimStoped = false;}";

				xmlWriter.AddPlaceObjectNode("TextEffectTemplateID", instanceName, (unit + 1).ToString(), "Sprite", true);
				xmlWriter.AddTranslateNode(unitLeft - paraLeft, unitTop - paraTop, true);
				xmlWriter.AddSpriteScriptNode(script, true);
				xmlWriter.AddScriptNode(instanceName + ".effect.temp.attachMovie(\"export_" + unitName + "\",\"temp1\",2);", true);
			}
			xmlWriter.AddShowFrameNode(1, true);

			xmlWriter.SaveDocument(xmlFileName);
		}
	}
}
