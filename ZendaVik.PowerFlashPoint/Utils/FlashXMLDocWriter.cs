/*
 * Flash XML format
 * ================
 * Sizes and positions are in pixels, colours are "#RRGGBB" with a separate alpha (0 to 255),
 * flags are "true"/"false" and numbers use the invariant culture. Nodes keep the order in which
 * they were written.
 *
 * <FlashMovie>
 *   <Header left top width height frameRate version compressed jpegQuality bgColor/>
 *   object nodes and root timeline nodes
 * </FlashMovie>
 *
 * Object nodes are always children of FlashMovie; PlaceObject and Button refer to them by id.
 *   <Shape id type="rectangle" x y width height>
 *     <FillStyle style="1" color alpha/>                  (solid colour)
 *     <FillStyle style="2" imageFile imageFillMode/>      (image file)
 *   </Shape>
 *   <Text2 id fontID color alpha left top alignment>text</Text2>
 *   <TextEdit id fontID color x y width height readOnly noSelect autoSize html>text or HTML</TextEdit>
 *   <Font id name size bold italic hasLayout wideCodes languageCode/>
 *   <Sprite id [exportName]>sprite timeline nodes</Sprite>
 *   <ExternalSprite id file [exportName]/>                 (a SWF file used as a sprite)
 *   <Button id hasMenu advanceMode up over down hitTest>button script</Button>
 *   <Sound id file exportName/>
 *
 * Timeline nodes are children of FlashMovie (the root timeline) or of a Sprite (its timeline):
 *   <PlaceObject id [name] depth type/>     type: "Shape", "Text", "Sprite" or "Button"
 *   <RemoveObject depth/>
 *   <Translate x y/>                        moves the object placed last on the same timeline
 *   <Rotate angle/>                         rotates that object, in degrees
 *   <SpriteScript>onClipEvent script of that object</SpriteScript>
 *   <Script>frame script</Script>
 *   <ShowFrame count/>                      ends the frame; count frames are shown
 *
 * Nesting: AddSpriteNode opens a sprite. A timeline method called with addToRoot false (or
 * without that argument) writes into the open sprite, or to the root timeline when no sprite is
 * open. With addToRoot true it writes to the root timeline and closes the open sprite, since a
 * sprite is complete once it is placed; timeline nodes then go to the root timeline until
 * AddSpriteNode opens another sprite. Object nodes never close the open sprite. For example
 *   AddSpriteNode("s"); AddPlaceObjectNode("txt", "1", "Text", false);
 *   AddPlaceObjectNode("s", "1", "Sprite", true); AddSpriteScriptNode(script, false);
 * puts txt inside s, places s on the root timeline and gives that placed s the script.
 */
using System.Drawing;
using System.Globalization;
using System.Xml;
using ZendaVik.Utils.XML;

namespace ZendaVik.Utils.FlashConverter
{
    /// <summary>
    /// Writes a "Flash XML" document, the description of one movie that XMLToFlashConverter
    /// compiles into a SWF file. The format is described at the top of this file.
    /// </summary>
    public class FlashXMLDocWriter : XMLDocWriter
    {
        /// <summary>
        /// The sprite opened by AddSpriteNode; null when timeline nodes go to the root.
        /// </summary>
        private XmlNode openSprite;

        public FlashXMLDocWriter()
        {
            CreateRootNode("FlashMovie");
        }

        /// <summary>
        /// Writes the Header node, which always comes first in the movie.
        /// </summary>
        public void CreateMovieHeaderNode(MovieAttributes movieAttributes)
        {
            XmlNode headerNode = xmlDocumentObject.DocumentElement.PrependChild(xmlDocumentObject.CreateElement("Header"));
            CurrentNode = headerNode;
            AddAttribute("left", movieAttributes.left.ToString());
            AddAttribute("top", movieAttributes.top.ToString());
            AddAttribute("width", movieAttributes.width.ToString());
            AddAttribute("height", movieAttributes.height.ToString());
            AddAttribute("frameRate", movieAttributes.frameRate.ToString(CultureInfo.InvariantCulture));
            AddAttribute("version", movieAttributes.version.ToString());
            AddAttribute("compressed", BoolText(movieAttributes.compressed));
            AddAttribute("jpegQuality", movieAttributes.jpegQuality.ToString());
            AddAttribute("bgColor", ColorText(movieAttributes.bgColor.IsEmpty ? Color.White : movieAttributes.bgColor));
        }

        public void AddRectangleShapeNode(ShapeNodeInfo shapeNodeInfo)
        {
            AddObjectNode("Shape", shapeNodeInfo.id);
            AddAttribute("type", shapeNodeInfo.type);
            AddAttribute("x", shapeNodeInfo.rectangle.X.ToString());
            AddAttribute("y", shapeNodeInfo.rectangle.Y.ToString());
            AddAttribute("width", shapeNodeInfo.rectangle.Width.ToString());
            AddAttribute("height", shapeNodeInfo.rectangle.Height.ToString());

            FillStyleNodeInfo fillInfo = shapeNodeInfo.fillInfo;
            AddChildNode("FillStyle", true);
            AddAttribute("style", fillInfo.style);
            if (fillInfo.style == "2")
            {
                AddAttribute("imageFile", fillInfo.imageFileName);
                AddAttribute("imageFillMode", fillInfo.imageFillMode.ToString());
            }
            else
            {
                AddAttribute("color", ColorText(fillInfo.color));
                AddAttribute("alpha", (fillInfo.hasAlpha ? fillInfo.color.A : 255).ToString());
            }
        }

        public void AddText2Node(Text2NodeInfo text2NodeInfo)
        {
            AddObjectNode("Text2", text2NodeInfo.id);
            AddAttribute("fontID", text2NodeInfo.fontID);
            AddAttribute("color", ColorText(text2NodeInfo.textColor));
            AddAttribute("alpha", text2NodeInfo.alpha.ToString());
            AddAttribute("left", text2NodeInfo.left.ToString());
            AddAttribute("top", text2NodeInfo.top.ToString());
            AddAttribute("alignment", text2NodeInfo.textAlignment.ToString());
            CurrentNode.InnerText = text2NodeInfo.contentText;
        }

        public void AddHTMLTextEditNode(TextEditNodeInfo textEditNodeInfo)
        {
            AddObjectNode("TextEdit", textEditNodeInfo.id);
            AddAttribute("fontID", textEditNodeInfo.fontID);
            AddAttribute("color", ColorText(textEditNodeInfo.color));
            AddAttribute("x", textEditNodeInfo.rectangle.X.ToString());
            AddAttribute("y", textEditNodeInfo.rectangle.Y.ToString());
            AddAttribute("width", textEditNodeInfo.rectangle.Width.ToString());
            AddAttribute("height", textEditNodeInfo.rectangle.Height.ToString());
            AddAttribute("readOnly", BoolText(textEditNodeInfo.readOnly));
            AddAttribute("noSelect", BoolText(textEditNodeInfo.noSelect));
            AddAttribute("autoSize", BoolText(textEditNodeInfo.autoSize));
            AddAttribute("html", BoolText(textEditNodeInfo.isContentHTML));
            CurrentNode.InnerText = textEditNodeInfo.contentText;
        }

        public void AddFontNode(FontInfo fontInfo, string fontID)
        {
            AddObjectNode("Font", fontID);
            AddAttribute("name", fontInfo.Name);
            AddAttribute("size", fontInfo.Size.ToString());
            AddAttribute("bold", BoolText(fontInfo.Bold));
            AddAttribute("italic", BoolText(fontInfo.Italic));
            AddAttribute("hasLayout", BoolText(fontInfo.HasLayout));
            AddAttribute("wideCodes", BoolText(fontInfo.WideCodes));
            AddAttribute("languageCode", fontInfo.LanguageCode.ToString());
        }

        /// <summary>
        /// Defines a sprite and opens it, so the timeline nodes written next without addToRoot go
        /// into it.
        /// </summary>
        public void AddSpriteNode(string spriteID)
        {
            AddObjectNode("Sprite", spriteID);
            openSprite = CurrentNode;
        }

        /// <summary>
        /// Defines and opens a sprite that is exported under a linkage name, for attachMovie.
        /// </summary>
        public void AddSpriteNode(string spriteID, string exportName)
        {
            AddSpriteNode(spriteID);
            AddAttribute("exportName", exportName);
        }

        /// <summary>
        /// Defines a sprite whose content is the SWF file at swfFilePath.
        /// </summary>
        public void AddExtSpriteNode(string spriteID, string swfFilePath)
        {
            AddObjectNode("ExternalSprite", spriteID);
            AddAttribute("file", swfFilePath);
        }

        /// <summary>
        /// Defines a sprite from a SWF file and exports it under a linkage name.
        /// </summary>
        public void AddExtSpriteNode(string spriteID, string swfFilePath, string exportName)
        {
            AddExtSpriteNode(spriteID, swfFilePath);
            AddAttribute("exportName", exportName);
        }

        public void AddButtonNode(ButtonNodeInfo buttonNodeInfo)
        {
            AddObjectNode("Button", buttonNodeInfo.id);
            AddAttribute("hasMenu", buttonNodeInfo.hasMenu);
            AddAttribute("advanceMode", buttonNodeInfo.advanceMode);
            AddAttribute("up", buttonNodeInfo.objectIDUp);
            AddAttribute("over", buttonNodeInfo.objectIDOver);
            AddAttribute("down", buttonNodeInfo.objectIDDown);
            AddAttribute("hitTest", buttonNodeInfo.objectIDHitTest);
            CurrentNode.InnerText = buttonNodeInfo.script;
        }

        /// <summary>
        /// Defines a sound from a sound file, exported under a linkage name for attachSound.
        /// </summary>
        public void AddSoundNode(string soundID, string soundFilePath, string exportName)
        {
            AddObjectNode("Sound", soundID);
            AddAttribute("file", soundFilePath);
            AddAttribute("exportName", exportName);
        }

        /// <summary>
        /// Places a defined object at a depth; type is "Shape", "Text", "Sprite" or "Button".
        /// </summary>
        public void AddPlaceObjectNode(string objectID, string depth, string type, bool addToRoot)
        {
            AddTimelineNode("PlaceObject", addToRoot);
            AddAttribute("id", objectID);
            AddAttribute("depth", depth);
            AddAttribute("type", type);
        }

        /// <summary>
        /// Places a defined object at a depth under an instance name that scripts can use.
        /// </summary>
        public void AddPlaceObjectNode(string objectID, string instanceName, string depth, string type, bool addToRoot)
        {
            AddPlaceObjectNode(objectID, depth, type, addToRoot);
            AddAttribute("name", instanceName);
        }

        public void AddRemoveObjectNode(int depth, bool addToRoot)
        {
            AddRemoveObjectNode(depth.ToString(), addToRoot);
        }

        public void AddRemoveObjectNode(string depth, bool addToRoot)
        {
            AddTimelineNode("RemoveObject", addToRoot);
            AddAttribute("depth", depth);
        }

        /// <summary>
        /// Moves the object placed last on the timeline to (x, y).
        /// </summary>
        public void AddTranslateNode(int x, int y, bool addToRoot)
        {
            AddTimelineNode("Translate", addToRoot);
            AddAttribute("x", x.ToString());
            AddAttribute("y", y.ToString());
        }

        public void AddTranslateNode(int x, int y)
        {
            AddTranslateNode(x, y, false);
        }

        /// <summary>
        /// Rotates the object placed last on the timeline by angle degrees.
        /// </summary>
        public void AddRotateNode(int angle, bool addToRoot)
        {
            AddTimelineNode("Rotate", addToRoot);
            AddAttribute("angle", angle.ToString());
        }

        /// <summary>
        /// Adds a frame script to the timeline.
        /// </summary>
        public void AddScriptNode(string script, bool addToRoot)
        {
            AddTimelineNode("Script", addToRoot);
            CurrentNode.InnerText = script;
        }

        public void AddScriptNode(string script)
        {
            AddScriptNode(script, false);
        }

        /// <summary>
        /// Adds an onClipEvent script to the object placed last on the timeline.
        /// </summary>
        public void AddSpriteScriptNode(string script, bool addToRoot)
        {
            AddTimelineNode("SpriteScript", addToRoot);
            CurrentNode.InnerText = script;
        }

        public void AddSpriteScriptNode(string script)
        {
            AddSpriteScriptNode(script, false);
        }

        /// <summary>
        /// Ends the current frame of the timeline; frameCount frames are shown.
        /// </summary>
        public void AddShowFrameNode(int frameCount, bool addToRoot)
        {
            AddTimelineNode("ShowFrame", addToRoot);
            AddAttribute("count", frameCount.ToString());
        }

        /// <summary>
        /// Adds an object node at the end of the movie node and makes it current.
        /// </summary>
        private void AddObjectNode(string nodeName, string id)
        {
            AddChildNodeToRoot(nodeName, true);
            AddAttribute("id", id);
        }

        /// <summary>
        /// Adds a timeline node to the root timeline or to the open sprite (see the class
        /// comment) and makes it current.
        /// </summary>
        private void AddTimelineNode(string nodeName, bool addToRoot)
        {
            if (addToRoot)
                openSprite = null;
            CurrentNode = (openSprite != null) ? openSprite : xmlDocumentObject.DocumentElement;
            AddChildNode(nodeName, true);
        }

        private static string ColorText(Color color)
        {
            return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }

        private static string BoolText(bool value)
        {
            return value ? "true" : "false";
        }
    }
}
