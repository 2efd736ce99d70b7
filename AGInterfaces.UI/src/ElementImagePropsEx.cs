/*
 * Element image settings copied field by field from an existing set, plus the image itself, looked
 * up by name in the supplied collection.
 */
using System.Drawing;
using System.Reflection;

namespace AGInterfaces.UI; 

[Obfuscation(Exclude = true)]
public class ElementImagePropsEx : ElementImageProps
{
    public Image img;

    public ElementImagePropsEx(ElementImageProps props, AGInterfaces.Extenders.Images collection)
    {
        image = props.image;
        turn = props.turn;
        opaque = props.opaque;
        parameter = props.parameter;
        oper = props.oper;
        value = props.value;
        img = collection[image];
    }
}
