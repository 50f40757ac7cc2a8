using System;
using System.Collections;
using System.Globalization;
using ZendaVik.Utils.FlashConverter;

namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
	/// <summary>
	/// Writes the Flash XML of a motion path effect template. PowerPoint gives the path as
	/// commands and points relative to the shape's start, in fractions of the slide size, e.g.
	/// "M 0 0 L 0.25 -0.1 E". The template holds a sprite "effect" with an empty sprite "temp" in
	/// it (where the animated shape is attached) and moves "effect" along the path's points over
	/// speed seconds.
	/// </summary>
	public class MotionPathTemplateXMLCreator
	{
		private float shapeInitialTop;
		private float shapeInitialLeft;
		private float slideHeight;
		private float slideWidth;
		private float speed;
		private float frameRate;
		private string targetFolder = "";
		private ArrayList pathX = new ArrayList();
		private ArrayList pathY = new ArrayList();

		public void SetMotionPathInfo(float shapeInitialTop_in, float shapeInitialLeft_in, float shapeHeight_in, float shapeWidth_in,
			float slideHeight_in, float slideWidth_in, float speed_in, string effectName_in, string motionPathData_in, float frameRate_in)
		{
			shapeInitialTop = shapeInitialTop_in;
			shapeInitialLeft = shapeInitialLeft_in;
			slideHeight = slideHeight_in;
			slideWidth = slideWidth_in;
			speed = speed_in;
			frameRate = frameRate_in;

			// Every number pair of the path is a point; the command letters between them (M, L, C,
			// E, ...) are skipped, so curves are followed through their control points.
			pathX.Clear();
			pathY.Clear();
			ArrayList numbers = new ArrayList();
			foreach (string token in motionPathData_in.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				float value;
				if (float.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					numbers.Add(value);
				}
			}
			for (int i = 0; i + 1 < numbers.Count; i += 2)
			{
				pathX.Add((int)Math.Round((float)numbers[i] * slideWidth));
				pathY.Add((int)Math.Round((float)numbers[i + 1] * slideHeight));
			}
			if (pathX.Count == 0)
			{
				pathX.Add(0);
				pathY.Add(0);
			}
		}

		/// <summary>
		/// The install folder of the product.
		/// </summary>
		public void SetTargetFolder(string targetFolder_in)
		{
			targetFolder = targetFolder_in;
		}

		public void CreateMotionPathTemplateXML(string outXmlFileName)
		{
			FlashXMLDocWriter xmlWriter = new FlashXMLDocWriter();
			MovieAttributes movieAttributes = new MovieAttributes();
			movieAttributes.SetAttributes(0, 0, (int)slideWidth, (int)slideHeight, frameRate, 7, true, 100);
			xmlWriter.CreateMovieHeaderNode(movieAttributes);

			xmlWriter.AddSpriteNode("MotionPathTempID");
			xmlWriter.AddSpriteNode("MotionPathEffectID");
			xmlWriter.AddPlaceObjectNode("MotionPathTempID", "temp", "1", "Sprite", false);

			int framesCount = Math.Max(1, (int)(speed * frameRate));
			string script = "onClipEvent(load){var px=[" + String.Join(",", (int[])pathX.ToArray(typeof(int)))
				+ "];var py=[" + String.Join(",", (int[])pathY.ToArray(typeof(int)))
				+ "];var nFrames=" + framesCount + ";var nFrame=0;}"
				+ "onClipEvent(enterFrame){if(nFrame<=nFrames){var t=nFrame/nFrames*(px.length-1);var i=Math.floor(t);var j=Math.min(i+1,px.length-1);"
				+ "this._x=px[i]+(px[j]-px[i])*(t-i);this._y=py[i]+(py[j]-py[i])*(t-i);nFrame++;}}";
			xmlWriter.AddPlaceObjectNode("MotionPathEffectID", "effect", "1", "Sprite", true);
			xmlWriter.AddSpriteScriptNode(script, true);
			xmlWriter.AddShowFrameNode(1, true);

			xmlWriter.SaveDocument(outXmlFileName);
		}

		public int GetShapeTopBeforeAnimation()
		{
			return (int)shapeInitialTop;
		}

		public int GetShapeLeftBeforeAnimation()
		{
			return (int)shapeInitialLeft;
		}

		public int GetShapeTopAfterAnimation()
		{
			return (int)shapeInitialTop + (int)pathY[pathY.Count - 1];
		}

		public int GetShapeLeftAfterAnimation()
		{
			return (int)shapeInitialLeft + (int)pathX[pathX.Count - 1];
		}
	}
}
