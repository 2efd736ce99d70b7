/*
 * A UI variant of the device switch status info that adds small and large image arrays kept out of
 * serialization, plus an extension that grows a size to fit the largest small image across a
 * status array.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AGInterfaces.UI; 

[System.Serializable]
public sealed class DevSwitchPrmStatusInfo : global::AGInterfaces.DevSwitchPrmStatusInfo
{
    [System.NonSerialized] public Image[] smallImages;
    [System.NonSerialized] public Image[] largeImages;
    
    public DevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, Operator oper, double value, string imageName, int imageHue) : base(description, color, statusType, oper, value, imageName, imageHue)
    {
    }

    public DevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, List<string> imageNames, List<int> imageHues) : base(description, color, statusType, imageNames, imageHues)
    {
    }

    public DevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType) : base(description, color, statusType)
    {
    }
}

public static class DevSwitchPrmStatusInfoExtender
{
    public static void updateImageSize(this global::AGInterfaces.DevSwitchPrmStatusInfo[] statusesInfo, ref Size imageSize)
    {
        if (statusesInfo == null)
            return;

        // Every element must be the UI subclass, or the cast throws InvalidCastException; statuses
        // without small images are skipped.
        var images = statusesInfo
            .Where(p => ((DevSwitchPrmStatusInfo)p).smallImages != null)
            .SelectMany(p => ((DevSwitchPrmStatusInfo)p).smallImages);

        foreach (var image in images)
        {
            lock (image)
            {
                // Each side only grows: a 16×16 start with images of 24×12 and 20×20 ends at
                // 24×20.
                if (imageSize.Width < image.Width)
                    imageSize.Width = image.Width;
                if (imageSize.Height < image.Height)
                    imageSize.Height = image.Height;
            }
        }
    }
}
