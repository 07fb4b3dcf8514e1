using System.Xml.Serialization;

/// <summary>
/// XML attributes of a map root element; every value is kept as an unparsed string.
/// </summary>
public class map
{
	[XmlAttributeAttribute("version")]
	public string version;
	[XmlAttributeAttribute("orientation")]
	public string orientation;

	[XmlAttributeAttribute("width")]
	public string width;
	[XmlAttributeAttribute("height")]
	public string height;

	[XmlAttributeAttribute("tilewidth")]
	public string tilewidth;
	[XmlAttributeAttribute("tileheight")]
	public string tileheight;
}
