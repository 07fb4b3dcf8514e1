/*
 * Maps the version, orientation, size and tile size attributes of a "map" XML element to string
 * fields for XmlSerializer. Numeric values stay text and must be parsed by the reader.
 */
using System.Xml.Serialization;

public class map
{
	[XmlAttribute("version")]
	public string version;
	[XmlAttribute("orientation")]
	public string orientation;

	[XmlAttribute("width")]
	public string width;
	[XmlAttribute("height")]
	public string height;

	[XmlAttribute("tilewidth")]
	public string tilewidth;
	[XmlAttribute("tileheight")]
	public string tileheight;
}
