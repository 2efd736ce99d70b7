using System.Text;
using System.Xml;

namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Paths of nodes of an XML document, so that the same node can be found again in another document of the same
    /// layout (the translator looks a source text up in the dictionary of another language by its path).
    /// </summary>
    public static class XmlExtenders
    {
        /// <summary>Absolute path of the element: each step its name and its position among the siblings of that name.</summary>
        public static string getElementXPath(this XmlElement element)
        {
            var path = new StringBuilder();
            for (XmlNode node = element; node is XmlElement current; node = current.ParentNode)
            {
                int position = 1;
                for (XmlNode sibling = current.PreviousSibling; sibling != null; sibling = sibling.PreviousSibling)
                    if (sibling is XmlElement && sibling.Name == current.Name) position++;
                path.Insert(0, "/" + current.Name + "[" + position + "]");
            }
            return path.ToString();
        }

        /// <summary>Absolute path of the attribute: the path of its element and the attribute's name.</summary>
        public static string getAttributeXPath(this XmlAttribute attribute)
        {
            return attribute.OwnerElement.getElementXPath() + "/@" + attribute.Name;
        }
    }
}
