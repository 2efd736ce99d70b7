namespace AGInterfaces
{
    /// <summary>
    /// Size of the images shown for elements and statuses.
    /// </summary>
    public enum ImagesSize
    {
        Small,
        Medium,
        Large,
        Default,
        LowestA,
        Size20x11,
        _small,
        ml,
        Size32x32,
        Normal,
        Size16x16,
        small24,
        SizeAsIs,
        ImageSize12,
        Regular,
        w100h72,
        TripImages,
        TripHeaderMarkers,
        fs16,
        Size_16x16,
        x48,
        Size24x24,
        Middle,
        small,
        Tool,
        Big,
        size16x16
    }
}
