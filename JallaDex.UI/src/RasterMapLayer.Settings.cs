// The raster layer's settings under the name the panel saves them by (written from its call).
internal sealed partial class RasterMapLayer
{
    internal JallaDex.SettingsRasterMapLayer GetSettings() => GetLayerSettings();
}
