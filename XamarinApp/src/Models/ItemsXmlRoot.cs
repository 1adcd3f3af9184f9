/*
 * A list of Item that XmlSerializer maps to an Items root element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XamarinApp.Models
{
    [XmlRoot("Items")]
    public class ItemsXmlRoot : List<Item>
    {
        public ItemsXmlRoot() : base() { }
    }
}
