/*
 * STAND-IN for the Flash XML compiler, the outside library that turned the Flash XML written by
 * ZendaVik.Utils.FlashConverter.FlashXMLDocWriter (format described at the top of
 * ZendaVik.PowerFlashPoint/Utils/FlashXMLDocWriter.cs) into a SWF movie.
 *
 * What it does: reads the Header node and the root timeline, and writes a valid SWF file,
 * uncompressed ("FWS") or zlib-compressed ("CWS") as the header asks, whose header carries the
 * movie's frame size (RECT in twips), frame rate (8.8 fixed point), version and frame count. The
 * tags are SetBackgroundColor with the header's colour, one ShowFrame per frame of the root
 * timeline's ShowFrame nodes (at least one frame) and End. OnObjectConversion is raised once for
 * every object node read.
 * What it does not do: compiling shapes, bitmaps, text, fonts, sprites, imported SWF movies,
 * buttons, sounds and ActionScript, so the movie shows only its background colour.
 * It does not reference the SDK assembly.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace ZendaVik.Utils.FlashConverter
{
    /// <summary>
    /// Reports progress of a conversion; the message names the object being converted.
    /// </summary>
    public delegate void ObjectConversion(string message);

    /// <summary>
    /// Converts a Flash XML file into a SWF file.
    /// </summary>
    public class XMLToFlashConverter
    {
        private static readonly string[] objectNodeNames =
            { "Shape", "Text2", "TextEdit", "Font", "Sprite", "ExternalSprite", "Button", "Sound" };

        private string xmlFilePath;
        private string swfFilePath;

        /// <summary>
        /// Raised for every object node converted, e.g. with "Converting Sprite Sprite_Slide1_shp2".
        /// </summary>
        public event ObjectConversion OnObjectConversion;

        /// <summary>
        /// Sets the Flash XML file to read and the SWF file to write.
        /// </summary>
        public void SetFileNames(string xmlFilePath, string swfFilePath)
        {
            this.xmlFilePath = xmlFilePath;
            this.swfFilePath = swfFilePath;
        }

        /// <summary>
        /// Converts the XML file into the SWF file; an existing SWF file is replaced.
        /// </summary>
        public void StartConversion()
        {
            XmlDocument flashXml = new XmlDocument();
            using (FileStream xmlFile = File.OpenRead(xmlFilePath))
            {
                flashXml.Load(xmlFile);
            }

            int frameCount = 0;
            foreach (XmlNode node in flashXml.DocumentElement.ChildNodes)
            {
                if (node.Name == "ShowFrame")
                    frameCount += int.Parse(Attribute(node, "count"));
                else if (Array.IndexOf(objectNodeNames, node.Name) >= 0 && OnObjectConversion != null)
                    OnObjectConversion("Converting " + node.Name + " " + Attribute(node, "id"));
            }

            frameCount = Math.Max(frameCount, 1);

            XmlNode header = flashXml.DocumentElement["Header"];
            int left = int.Parse(Attribute(header, "left"));
            int top = int.Parse(Attribute(header, "top"));
            int width = int.Parse(Attribute(header, "width"));
            int height = int.Parse(Attribute(header, "height"));
            float frameRate = float.Parse(Attribute(header, "frameRate"), CultureInfo.InvariantCulture);
            string bgColor = Attribute(header, "bgColor");

            MemoryStream body = new MemoryStream();
            BinaryWriter bodyWriter = new BinaryWriter(body);
            bodyWriter.Write(TwipsRect(left * 20, (left + width) * 20, top * 20, (top + height) * 20));
            bodyWriter.Write((ushort)Math.Round(frameRate * 256));
            bodyWriter.Write((ushort)frameCount);
            // SetBackgroundColor (tag 9) with its 3 RGB bytes.
            bodyWriter.Write((ushort)((9 << 6) | 3));
            for (int i = 1; i < 7; i += 2)
                bodyWriter.Write(byte.Parse(bgColor.Substring(i, 2), NumberStyles.HexNumber));
            // ShowFrame (tag 1) per frame, then End (tag 0).
            for (int i = 0; i < frameCount; i++)
                bodyWriter.Write((ushort)(1 << 6));
            bodyWriter.Write((ushort)0);
            bodyWriter.Flush();

            bool compressed = bool.Parse(Attribute(header, "compressed"));
            using (BinaryWriter swfWriter = new BinaryWriter(File.Create(swfFilePath)))
            {
                swfWriter.Write((byte)(compressed ? 'C' : 'F'));
                swfWriter.Write((byte)'W');
                swfWriter.Write((byte)'S');
                swfWriter.Write(byte.Parse(Attribute(header, "version")));
                // The file length counts the 8-byte header and the uncompressed body.
                swfWriter.Write((uint)(8 + body.Length));
                swfWriter.Write(compressed ? Zlib(body.ToArray()) : body.ToArray());
            }
        }

        private static string Attribute(XmlNode node, string name)
        {
            return ((XmlElement)node).GetAttribute(name);
        }

        /// <summary>
        /// Encodes a SWF RECT: 5 bits giving the bits per value, then Xmin, Xmax, Ymin and Ymax as
        /// signed values of that many bits, padded to whole bytes.
        /// </summary>
        private static byte[] TwipsRect(params int[] values)
        {
            int bitsPerValue = 1;
            foreach (int value in values)
                while (value < -(1 << (bitsPerValue - 1)) || value >= (1 << (bitsPerValue - 1)))
                    bitsPerValue++;

            byte[] rect = new byte[(5 + 4 * bitsPerValue + 7) / 8];
            WriteBits(rect, 0, 5, bitsPerValue);
            for (int i = 0; i < 4; i++)
                WriteBits(rect, 5 + i * bitsPerValue, bitsPerValue, values[i]);
            return rect;
        }

        /// <summary>
        /// Writes the low bitCount bits of value, most significant first, bitOffset bits into data.
        /// </summary>
        private static void WriteBits(byte[] data, int bitOffset, int bitCount, int value)
        {
            for (int i = 0; i < bitCount; i++)
                if (((value >> (bitCount - 1 - i)) & 1) != 0)
                    data[(bitOffset + i) >> 3] |= (byte)(0x80 >> ((bitOffset + i) & 7));
        }

        /// <summary>
        /// Wraps data in a zlib stream: the header 0x78 0x9C, the deflated data and the
        /// big-endian Adler-32 checksum of the data.
        /// </summary>
        private static byte[] Zlib(byte[] data)
        {
            MemoryStream zlibStream = new MemoryStream();
            zlibStream.WriteByte(0x78);
            zlibStream.WriteByte(0x9C);
            using (DeflateStream deflater = new DeflateStream(zlibStream, CompressionMode.Compress, true))
            {
                deflater.Write(data, 0, data.Length);
            }

            uint a = 1, b = 0;
            foreach (byte dataByte in data)
            {
                a = (a + dataByte) % 65521;
                b = (b + a) % 65521;
            }
            for (int shift = 24; shift >= 0; shift -= 8)
                zlibStream.WriteByte((byte)(((b << 16) | a) >> shift));
            return zlibStream.ToArray();
        }
    }
}
