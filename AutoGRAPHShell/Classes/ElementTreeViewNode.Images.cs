using System;
using System.Collections.Generic;
using System.Drawing;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    public partial class ElementTreeViewNode
    {
        /// <summary>Colour the element's image is drawn in.</summary>
        public Color ElementTypeColor => hue;

        /// <summary>
        /// Gives each node the main image its group common settings choose (mainImage: the image's key in images and its
        /// colour); a node whose settings choose none, or an image the collection doesn't hold, keeps its own.
        /// </summary>
        public static void SetImageIndexes(IList<ElementTreeViewNode> nodes, ElementType elementType,
            Func<ElementType, Guid, MainImageProps> getMainImage, AGInterfaces.Extenders.ImageCollection images)
        {
            if (nodes == null || getMainImage == null)
                return;
            foreach (ElementTreeViewNode node in nodes)
            {
                MainImageProps props = getMainImage(elementType, node.ID);
                if (props == null)
                    continue;
                int index = images != null ? images.Images.IndexOf(props.image) : -1;
                if (index < 0)
                    continue;
                node.ImageIndex = index;
                node.hue = Color.FromArgb(props.hue);
            }
        }
    }
}
