/*
 * Builds an XML tree of paragraphs and their text blocks, then reads it back for layout values.
 * Writing goes through XMLDocWriter: CreateShapeParagraphsXML makes the root, a
 * CreateParagraphNode overload appends a Paragraph and remembers it, and CreateBlockNode hangs
 * blocks under that remembered node. InitDocReading hands the writer's serialized XML to
 * XMLDocReader, and counting and selecting paragraphs through CurrentParagraphIndex then work on
 * the reader's document. The single currentParagraphNode field is shared by both phases, so
 * getters, setters and CreateBlockNode act on whichever paragraph was created or selected last.
 */
using System.Xml ;

using ZendaVik.Utils.XML;
using ZendaVik.Utils.FlashConverter ;
#pragma warning disable 618
namespace ZendaVik.PowerFlashPoint.PowerPointToXMLConverter
{
	////////////////////////////////////////////
	//Constants
	/////////////////////////////////////////////
	internal class ShapeParagraphsManipConst
	{
		/// <summary>
		/// Element and attribute names are used both when writing nodes and when reading them back,
		/// so changing a value changes both the XML produced and what the readers look for.
		/// </summary>
		public const string NodeShapeParagraphs = "ShapeParagraphs";
		public const string NodeParagraph = "Paragraph";
		public const string NodeBlock = "Block";

		public const string AttribID = "id";
		public const string AttribLeft = "left";
		public const string AttribTop = "top";
		public const string AttribWidth = "width";
		public const string AttribHeight = "height";

		/// <summary>
		/// Written only by the five-argument CreateParagraphNode and read by
		/// GetParagraphRotatedPosition.
		/// </summary>
		public const string AttribRotatedLeft = "rotatedLeft"; 
		public const string AttribRotatedTop = "rotatedTop"; 

		/// <summary>
		/// Corner attributes x1 to y4 sit on the Paragraph element. The eleven-argument
		/// CreateParagraphNode or SetParagraphRotatedBounds writes them, and
		/// GetParagraphRotatedBounds reads them.
		/// </summary>
		public const string AttribRotatedX1 = "x1"; 
		public const string AttribRotatedY1 = "y1"; 
		public const string AttribRotatedX2 = "x2"; 
		public const string AttribRotatedY2 = "y2"; 
		public const string AttribRotatedX3 = "x3"; 
		public const string AttribRotatedY3 = "y3"; 
		public const string AttribRotatedX4 = "x4";

		public const string AttribRotatedY4 = "y14";

		public const string AttribDepth = "depth";
		public const string AttribType = "type";
		public const string AttribHyperlink = "hyperlink";

		/// <summary>
		/// The Char, Word, Line, Para and sprite attributes are per-block values filled from
		/// structBlockNodeInfo.
		/// </summary>
		public const string AttribCharHeight = "CharHeight";
		public const string AttribCharWidth = "CharWidth";

		public const string AttribCharRotatedLeft = "CharRotatedLeft";
		public const string AttribCharRotatedTop = "CharRotatedTop";

		public const string AttribWordIndex = "WordIndex";
		public const string AttribWordWidth = "WordWidth";
		public const string AttribLastWord = "LastWord";
		public const string AttribLineIndex = "LineIndex";
		public const string AttribParaIndex = "ParaIndex";
		public const string AttribSpriteID = "spriteID";
	}

	/// <summary>
	/// Value type carrying one block's attributes. CreateBlockNode receives a copy and
	/// GetBlockNodeInfo returns a new one, so changing a returned instance does not touch the XML.
	/// </summary>
	public struct structBlockNodeInfo
	{
		public string left;
		public string top;
		public string depth;
		public string id;
		public string type;
		public string hyperlink;
		
		/// <summary>
		/// Integer fields are written with ToString and parsed back with int.Parse, while the
		/// string fields go into the XML as given.
		/// </summary>
		public int m_iParagraphIndex;
		public int m_iLineIndex;
		public int m_iWordIndex;
		public int m_iWordWidth;
		public int m_iLastWord;

		public int m_iCharHeight;
		public int m_iCharWidth;

		public int m_iCharRotatedLeft;
		public int m_iCharRotatedTop;

		public string m_sSpriteID;

		/// <summary>
		/// Fills only the six string fields, so the integer fields and m_sSpriteID must be assigned
		/// directly. Called on a struct variable, it changes that variable in place.
		/// </summary>
		public void SetBlockInfo(string left_in, string top_in, string depth_in, string id_in, string type_in, string hyperlink_in)
		{
			this.left = left_in;
			this.top = top_in;
			this.depth = depth_in;
			this.id = id_in;
			this.type = type_in;
			this.hyperlink = hyperlink_in;
		}
	}

	public class ShapeParagraphsManip
	{
		/// <summary>
		/// One-based index of the paragraph last selected through CurrentParagraphIndex.
		/// CreateParagraphNode does not update it, so it can disagree with currentParagraphNode.
		/// </summary>
		private int currentParaIndex;
		private XMLDocReader xmlDocReader;
		private XMLDocWriter xmlDocWriter;
		/// <summary>
		/// Paragraph element that block creation and every getter and setter act on. It is null
		/// until a paragraph is created or selected.
		/// </summary>
		private XmlNode      currentParagraphNode;
		
		public ShapeParagraphsManip()
		{
			// Starts at 1 even though currentParagraphNode stays null until a paragraph is created
			// or selected.
			currentParaIndex = 1;
			xmlDocReader = new XMLDocReader();
			xmlDocWriter = new XMLDocWriter();
		}

		public void CreateShapeParagraphsXML()
		{
			// Must run before any CreateParagraphNode, since paragraphs are added through
			// AddChildNodeToRoot.
			xmlDocWriter.CreateRootNode(ShapeParagraphsManipConst.NodeShapeParagraphs);
		}

		public void CreateParagraphNode(int index, int paraWidth, int paraHeight)
		{
			// This overload writes only id, width and height, so the rotation getters find none of
			// their attributes on this paragraph.
			xmlDocWriter.AddChildNodeToRoot(ShapeParagraphsManipConst.NodeParagraph, true);
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribID, index.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribWidth, paraWidth.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribHeight, paraHeight.ToString());
			// Stored so that later CreateBlockNode calls can put blocks under this paragraph even
			// after the writer's CurrentNode has moved on to a block.
			currentParagraphNode = xmlDocWriter.CurrentNode;
		}

		/// <summary>
		/// Adds rotatedLeft and rotatedTop to the Paragraph element, where
		/// GetParagraphRotatedPosition reads them.
		/// </summary>
		public void CreateParagraphNode(int index, int paraWidth, int paraHeight, int paraRotatedLeft, int paraRotatedTop)
		{
			xmlDocWriter.AddChildNodeToRoot(ShapeParagraphsManipConst.NodeParagraph, true);
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribID, index.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribWidth, paraWidth.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribHeight, paraHeight.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribRotatedLeft, paraRotatedLeft.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribRotatedTop, paraRotatedTop.ToString());
			currentParagraphNode = xmlDocWriter.CurrentNode;
		}

		/// <summary>
		/// Stores the four rotated corners on the Paragraph element in the order given, pairing x1
		/// with y1 and so on.
		/// </summary>
		public void CreateParagraphNode(int index, int paraWidth, int paraHeight,
			int paraX1,int paraY1,int paraX2,int paraY2,
			int paraX3,int paraY3,int paraX4,int paraY4)
		{
			xmlDocWriter.AddChildNodeToRoot(ShapeParagraphsManipConst.NodeParagraph, true);
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribID, index.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribWidth, paraWidth.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribHeight, paraHeight.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribRotatedX1, paraX1.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribRotatedY1, paraY1.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribRotatedX2, paraX2.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribRotatedY2, paraY2.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribRotatedX3, paraX3.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribRotatedY3, paraY3.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribRotatedX4, paraX4.ToString());
			xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribRotatedY4, paraY4.ToString());
			currentParagraphNode = xmlDocWriter.CurrentNode;
		}

		public void CreateBlockNode(structBlockNodeInfo blockNodeInfo)
		{
			// Without a current paragraph the call does nothing, and the block is dropped without
			// any error.
			if (currentParagraphNode != null)
			{
				// Resetting CurrentNode first puts each block under the paragraph rather than
				// under whatever node AddChildNode last left current, so the blocks end up as
				// siblings.
				xmlDocWriter.CurrentNode = currentParagraphNode;
				xmlDocWriter.AddChildNode(ShapeParagraphsManipConst.NodeBlock, true);
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribLeft, blockNodeInfo.left);
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribTop, blockNodeInfo.top);
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribDepth, blockNodeInfo.depth);
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribID, blockNodeInfo.id);
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribType, blockNodeInfo.type);
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribHyperlink, blockNodeInfo.hyperlink);

				// Every block gets all of the numeric attributes, and GetBlockNodeInfo reads each
				// of them back with int.Parse.
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribCharHeight, blockNodeInfo.m_iCharHeight.ToString());
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribCharWidth, blockNodeInfo.m_iCharWidth.ToString());

				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribWordIndex, blockNodeInfo.m_iWordIndex.ToString());
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribLastWord, blockNodeInfo.m_iLastWord.ToString());
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribLineIndex, blockNodeInfo.m_iLineIndex.ToString());
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribWordWidth, blockNodeInfo.m_iWordWidth.ToString());
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribParaIndex, blockNodeInfo.m_iParagraphIndex.ToString());
				xmlDocWriter.AddAttribute(ShapeParagraphsManipConst.AttribSpriteID, blockNodeInfo.m_sSpriteID);
			}
		}

		public void InitDocReading()
		{
			// Takes the writer's XML as serialized at this moment, so nodes created afterwards
			// reach the reader only if this is called again.
			xmlDocReader.LoadDocumentXML(xmlDocWriter.xmlDocumentObject.OuterXml);
		}

		public int GetParagraphsCount()
		{
			// Any exception from the chain, such as a document without a root element, yields 0.
			try
			{
				// Counts every child node of the root, so the result equals the number of
				// Paragraph elements only while the root holds nothing else.
				return xmlDocReader.xmlDocumentObject.DocumentElement.ChildNodes.Count;
			}
			catch
			{
				return 0;
			}
		}

		private void SetCurrentParagraph(int paraIndex)
		{
			// Converts the one-based index to the zero-based Item, so paragraph 1 is Item(0).
			currentParagraphNode = xmlDocReader.xmlDocumentObject.DocumentElement.ChildNodes.Item(paraIndex-1);
		}

		public int CurrentParagraphIndex
		{
			get
			{
				return this.currentParaIndex;
			}
			set
			{
				// Rejects only values above the count. With 3 paragraphs, setting 4 leaves both
				// the index and the node unchanged, while setting 2 selects Item(1). Zero and
				// negative values pass this check.
				if (this.GetParagraphsCount() >= value)
				{
					this.currentParaIndex = value;
					// Selection goes through the reader's document, so InitDocReading must have
					// run first. After this, the getters and setters act on a node of that
					// document.
					this.SetCurrentParagraph(currentParaIndex);
				}
			}

		}

		public int GetBlockNodesCountInCurrentPara()
		{
			int count = 0;
			if (currentParagraphNode != null)
			{
				// Counts all children of the paragraph, which CreateBlockNode fills with Block
				// elements.
				count = currentParagraphNode.ChildNodes.Count;
			}
			return count;
		}

		public void GetParagraphPosition(ref int left, ref int top)
		{
			if (currentParagraphNode != null)
			{
				// A paragraph's position is the left and top of its first block. If it has no
				// block, left and top keep the caller's values.
				XmlNode blockNode = currentParagraphNode.ChildNodes.Item(0);
				string paraLeft = "";
				string paraTop = "";
				if (blockNode != null)
				{
					paraLeft = XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribLeft);
					paraTop = XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribTop);

					// int.Parse throws if either attribute is not integer text.
					left = int.Parse(paraLeft);
					top = int.Parse(paraTop);
				}
			}
		}

		public void GetParagraphRotatedPosition(ref int left, ref int top)
		{
			if (currentParagraphNode != null)
			{
				string paraLeft = "";
				string paraTop = "";

				// Read from the Paragraph element itself. Only the five-argument
				// CreateParagraphNode writes these attributes.
				paraLeft = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribRotatedLeft);
				paraTop = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribRotatedTop);

				left = int.Parse(paraLeft);
				top = int.Parse(paraTop);
			}
		}

		public void SetParagraphPosition(int left, int top)
		{
			if (currentParagraphNode != null)
			{
				// Moves the paragraph by rewriting its first block's left and top, the same values
				// GetParagraphPosition reads. Other blocks keep their coordinates.
				XmlNode blockNode = currentParagraphNode.ChildNodes.Item(0);
				if (blockNode != null)
				{
					// GetNamedItem returns null for a missing attribute, so this depends on the
					// block carrying left and top, as CreateBlockNode adds them.
					blockNode.Attributes.GetNamedItem(ShapeParagraphsManipConst.AttribLeft).Value = left.ToString();
					blockNode.Attributes.GetNamedItem(ShapeParagraphsManipConst.AttribTop).Value = top.ToString();
				}
			}
		}

		public void GetParagraphRotatedBounds(ref int x1, ref int y1, ref int x2, ref int y2,
			ref int x3, ref int y3, ref int x4, ref int y4)
		{
			// With no current paragraph, all eight arguments keep the caller's values. Otherwise
			// parsing stops at the first non-integer value, leaving the arguments before it
			// already assigned.
			if (currentParagraphNode != null)
			{
				string paraX1 = "";
				string paraY1 = "";
				string paraX2 = "";
				string paraY2 = "";
				string paraX3 = "";
				string paraY3 = "";
				string paraX4 = "";
				string paraY4 = "";


				// These attributes exist only after the eleven-argument CreateParagraphNode or
				// SetParagraphRotatedBounds has run.
				paraX1 = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribRotatedX1);
				paraY1 = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribRotatedY1);
				paraX2 = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribRotatedX2);
				paraY2 = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribRotatedY2);
				paraX3 = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribRotatedX3);
				paraY3 = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribRotatedY3);
				paraX4 = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribRotatedX4);
				paraY4 = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribRotatedY4);

				x1 = int.Parse(paraX1);
				y1 = int.Parse(paraY1);
				x2 = int.Parse(paraX2);
				y2 = int.Parse(paraY2);
				x3 = int.Parse(paraX3);
				y3 = int.Parse(paraY3);
				x4 = int.Parse(paraX4);
				y4 = int.Parse(paraY4);
			}
		}

		/// <summary>
		/// Sets the corner attributes on the paragraph node, where GetParagraphRotatedBounds reads
		/// them, once the paragraph has a block.
		/// </summary>
		public void SetParagraphRotatedBounds(int x1, int y1, int x2, int y2,
			int x3, int y3, int x4, int y4)
		{
			// Nothing happens when there is no current paragraph.
			if (currentParagraphNode != null)
			{
				XmlNode blockNode = currentParagraphNode.ChildNodes.Item(0);
				// The first-block check only gates the write, and nothing is written to the block.
				// SetAttribute adds missing attributes and overwrites existing ones, so this also
				// works on paragraphs created without corners.
				if (blockNode != null)
				{
					((XmlElement)currentParagraphNode).SetAttribute(ShapeParagraphsManipConst.AttribRotatedX1, x1.ToString());
					((XmlElement)currentParagraphNode).SetAttribute(ShapeParagraphsManipConst.AttribRotatedY1, y1.ToString());
					((XmlElement)currentParagraphNode).SetAttribute(ShapeParagraphsManipConst.AttribRotatedX2, x2.ToString());
					((XmlElement)currentParagraphNode).SetAttribute(ShapeParagraphsManipConst.AttribRotatedY2, y2.ToString());
					((XmlElement)currentParagraphNode).SetAttribute(ShapeParagraphsManipConst.AttribRotatedX3, x3.ToString());
					((XmlElement)currentParagraphNode).SetAttribute(ShapeParagraphsManipConst.AttribRotatedY3, y3.ToString());
					((XmlElement)currentParagraphNode).SetAttribute(ShapeParagraphsManipConst.AttribRotatedX4, x4.ToString());
					((XmlElement)currentParagraphNode).SetAttribute(ShapeParagraphsManipConst.AttribRotatedY4, y4.ToString());
				}
			}
		}

		/// <summary>
		/// The width and height attributes are read into the locals named paraWidthText and paraHeightText.
		/// With no current paragraph, the ref arguments are left unchanged.
		/// </summary>
		public void GetParagraphSize(ref int paraWidth, ref int paraHeight)
		{
			string paraWidthText="0";
			string paraHeightText="0";
			if (currentParagraphNode != null)
			{
				// These come from the paraWidth and paraHeight passed to whichever
				// CreateParagraphNode overload made the paragraph.
				paraWidthText = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribWidth);
				paraHeightText = XMLDocReader.GetAttributeValue(currentParagraphNode, ShapeParagraphsManipConst.AttribHeight);
				paraWidth = int.Parse(paraWidthText);
				paraHeight = int.Parse(paraHeightText);
			}
			
		}

		public structBlockNodeInfo GetBlockNodeInfo(int index)
		{
			// A default struct, with null strings and zero integers, is returned when there is no
			// current paragraph or the index is out of range.
			structBlockNodeInfo blockNodeInfo = new structBlockNodeInfo();
			if (currentParagraphNode != null)
			{
				// The index is one-based: block 1 is Item(0), matching a loop from 1 to
				// GetBlockNodesCountInCurrentPara.
				XmlNode blockNode = currentParagraphNode.ChildNodes.Item(index-1);
				if (blockNode != null)
				{
					blockNodeInfo.left = XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribLeft);
					blockNodeInfo.top = XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribTop);
					blockNodeInfo.depth = XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribDepth);
					blockNodeInfo.id = XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribID);
					blockNodeInfo.type = XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribType);
					blockNodeInfo.hyperlink = XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribHyperlink);
					// A non-integer numeric attribute throws here, so the caller gets an exception
					// rather than a partly filled struct.
					blockNodeInfo.m_iCharHeight = int.Parse(XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribCharHeight));
					blockNodeInfo.m_iCharWidth = int.Parse(XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribCharWidth));
					blockNodeInfo.m_iWordIndex = int.Parse(XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribWordIndex));
					blockNodeInfo.m_iWordWidth = int.Parse(XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribWordWidth));
					blockNodeInfo.m_iLastWord  = int.Parse(XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribLastWord));
					blockNodeInfo.m_iLineIndex = int.Parse(XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribLineIndex));
					blockNodeInfo.m_iParagraphIndex = int.Parse(XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribParaIndex));
					blockNodeInfo.m_sSpriteID = XMLDocReader.GetAttributeValue(blockNode, ShapeParagraphsManipConst.AttribSpriteID);
				}
			}
			return blockNodeInfo;
		}

		public void SaveDoc(string fileName)
		{
			// Saves the document built through xmlDocWriter, not the one loaded into xmlDocReader.
			xmlDocWriter.SaveDocument(fileName);
		}
	}
}
