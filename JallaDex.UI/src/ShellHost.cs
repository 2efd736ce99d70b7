/*
 * Holds the references one host works with: shell, menu bar manager, control, context menu,
 * handlers and two level bounds, plus a set of virtual hooks for drawing, labels, value
 * resolution, input, selection and KML data. In the base class these hooks do nothing or return
 * null or false, so subclasses override only what they use. Two members have real logic: one
 * converts image property arrays between types, the other reads the application name from Shell
 * and swaps in a fallback. Shell is shared state: ReleaseShell clears it, and after that the name
 * lookup always returns the fallback.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.UI;
using DevExpress.XtraBars;

internal class	ShellHost
{
	internal IAutoGRAPHShell	Shell;
	internal BarManager	MenuBarManager;
	internal Control	HostControl;
	internal PopupMenu	ContextMenu;
	internal ObjectHandler	Renderer;
	internal CursorHandler	Layer;
	internal ActionHandler	Features;
	internal StatusHandler	StatusCaptionChanged;
	internal LevelValue	ViewBounds;
	internal LevelValue	ClipBounds;
	/// <summary>
	/// IsVisible starts true and IsActive starts false, so a new host counts as visible but not
	/// active until one of them is set.
	/// </summary>
	internal bool	IsVisible = true;
	internal bool	IsActive;

    public	ShellHost()
    {
    }

    internal virtual void	DrawOverlay(Graphics graphics, object target, Color color, ProgressWorker worker)
    {

    }

    internal virtual void	DrawLabel(Graphics graphics, object target, ProgressWorker worker)
    {

    }

    internal virtual LabelPlacement	GetLabelPlacement(double x, double y, float scale, MapViewport viewport, LevelValue level)
    {
        return null;
    }

    internal virtual object	ResolveValue(MapViewport viewport, object source, float value, bool flag)
    {
        return null;
    }

    internal virtual bool	IsEditable()
    {
        return false;
    }

    internal virtual bool	IsSelectable()
    {
        return false;
    }

    internal virtual bool	HasChanges()
    {
        return false;
    }

    /// <summary>
    /// Every input hook here returns false and ignores its arguments, and a subclass overrides only
    /// the events it responds to.
    /// </summary>
    internal virtual bool	OnMouseDown(MouseEventArgs args, MapViewport viewport)
    {
        return false;
    }

    internal virtual bool	OnMouseMove(MouseEventArgs args, MapViewport viewport)
    {
        return false;
    }

    internal virtual bool	OnMouseUp(MouseEventArgs args, MapViewport viewport)
    {
        return false;
    }

    internal virtual bool	OnMouseClick(MouseEventArgs args, MapViewport viewport)
    {
        return false;
    }

    internal virtual bool	OnMouseWheel(MouseEventArgs args, MapViewport viewport)
    {
        return false;
    }

    internal virtual bool	OnKeyDown(KeyEventArgs args, MapViewport viewport)
    {
        return false;
    }

    internal virtual object	GetSelection()
    {
        return null;
    }

    internal virtual void	SetSelection(object selection)
    {

    }

    internal virtual KML.KMLGeoObject	GetPlacemark(int index)
    {
        return null;
    }

    internal virtual KML.KMLStyle	GetStyle()
    {
        return null;
    }

    /// <summary>
    /// Calls ResolveValue with no viewport or source and the flag false; settings is never read
    /// here, and the base ResolveValue returns null.
    /// </summary>
    internal virtual object	ResolveDefaultValue(float value, TrackRenderSettings settings)
    {
        return ResolveValue(null, null, value, false);
    }

    internal virtual object	CreateItemImage(Graphics graphics, object item, int width, int height, MapViewport viewport, object state, Color color)
    {
        return null;
    }

    internal virtual void	PaintItemImage(Graphics graphics, object item, int width, int height, MapViewport viewport, object state, object image)
    {

    }

    internal virtual void	ReleaseShell()
    {
        // With Shell cleared, GetSafeApplicationName returns the fallback resource string from
        // then on.
        Shell = null;
    }

    internal static AGInterfaces.UI.ImageProperties[]	CopyImageProperties(AGInterfaces.ImageProperties[] source)
    {
        if (source == null || source.Length == 0)
            return null;

        AGInterfaces.UI.ImageProperties[] result = new AGInterfaces.UI.ImageProperties[source.Length];
        for (int i = 0; i < source.Length; i++)
        {
            AGInterfaces.UI.ImageProperties item = source[i] as AGInterfaces.UI.ImageProperties;
            // The copy is all or nothing. A null element also fails the cast, so for three
            // elements where the second is null or another type, only the first is copied before
            // null is returned.
            if (item == null)
                return null;
            result[i] = item;
        }
        return result;
    }

    internal string	GetSafeApplicationName()
    {
        string name = Shell != null
            ? Shell.GetApplicationName(ResourceStringTable.GetString(17620))
            : string.Empty;

        // An empty name, which is what a null Shell gives, is replaced by resource string 17617.
        // So is a name holding a comma, newline, carriage return or tab.
        if (string.IsNullOrEmpty(name) || name.Contains(',') || name.Contains('\n') || name.Contains('\r') || name.Contains('\t'))
            name = ResourceStringTable.GetString(17617);

        return name;
    }
}
