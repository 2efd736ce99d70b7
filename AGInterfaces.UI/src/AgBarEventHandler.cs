/*
 * Declares the handler signature for bar events carrying AGBarEventArgs.
 */
namespace AGInterfaces.UI
{
    public delegate void AGBarEventHandler(object sender, AGBarEventArgs e);
}
