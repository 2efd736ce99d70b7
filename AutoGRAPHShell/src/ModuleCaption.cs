/*
 * Ties an installed module's content control to its caption and detail controls and a sort order,
 * and turns the caption settings inherited from MultiCaption into a StorePanel.
 */
using AGInterfaces;
using System.Windows.Forms;

internal sealed class ModuleCaption : AutoGRAPHShell.MultiCaption
{
    public AutoGRAPHShell.UI.Classes.InstalledModule OwnerModule;
    public AGInterfaces.UI.ModuleControl ContentControl;
    public Control CaptionControl;
    public Control DetailControl;
    public System.ComponentModel.Component ExtraComponent;
    public int SortOrder;

    public ModuleCaption(AutoGRAPHShell.UI.Classes.InstalledModule m, 
                         AGInterfaces.UI.ModuleControl c, 
                         Control p,
                         Control g,
                         int gid)
    {
        OwnerModule = m;
        ContentControl = c;
        SortOrder = gid;
        CaptionControl = p;
        DetailControl = g;
    }

    public override string DefaultCaption
    {
        get
        {
            // The default caption is the content control's text, so ContentControl must not be
            // null.
            return ContentControl.Text;
        }
    }
    public override bool IsEmpty
    {
        get
        {
            // A caption shown in full screen counts as non-empty even when the base caption
            // settings are empty, so its full-screen flag still reaches a StorePanel.
            return base.IsEmpty && ContentControl.ShowInFullScreen == false;
        }
    }

    public StorePanel CreateStorePanel()
    {
        // Empty captions yield null instead of a panel.
        if (IsEmpty) return null;

        StorePanel sp = new StorePanel();

        sp.UseIndividualCaption = UseIndividualCaption;

        // Only a non-empty individual caption and a non-empty translate table are copied, so
        // otherwise the panel keeps its own values for them.
        if (!string.IsNullOrEmpty(IndividualCaption))
            sp.IndividualCaption = IndividualCaption;

        sp.UseDefaultSubCaption = UseDefaultSubCaption;

        if (TranslateTable != null && TranslateTable.Count > 0)
            sp.TranslateTable = TranslateTable;

        sp.ShowInFullScreen = ContentControl.ShowInFullScreen;
        
        return sp;
    }
}
