/// <summary>What the internet-map parameter sheet's link opens (the map loader's page or the service's HTML page).</summary>
internal enum ToggleState
{
    GSMAPLOAD,
    HTML
}
