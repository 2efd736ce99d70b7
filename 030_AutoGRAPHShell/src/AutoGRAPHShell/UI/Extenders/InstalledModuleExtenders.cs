/*
 * Draws borders around the dock panels of installed modules, using three shared static pens. The
 * static constructor starts the pens as system pens, and LoadSkinPens replaces them with colours
 * from the current skin. DrawModulePanels visits every caption anchored to a DockPanel and passes
 * it to DrawPanelBorder. DrawPanelBorder picks a pen from whether the module is the active one and
 * whether the panel is the dock manager's active panel.
 */
using System.Drawing;
using System.Linq;
using AutoGRAPHShell.UI.Classes;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars.Docking;

namespace AutoGRAPHShell.UI.Extenders
{
    public static class InstalledModuleExtenders
    {
        internal static void DrawModulePanels(this InstalledModule module, InstalledModule activeModule)
        {
            if (module == null || module.ModuleCaptions == null)
                return;
            foreach (var caption in module.ModuleCaptions.Where(c => c != null && c.AnchorControl is DockPanel))
                DrawPanelBorder(module, (DockPanel)caption.AnchorControl, activeModule);
        }

        private static Pen controlPen;
        private static Pen highlightPen;
        private static Pen mixedPen;

        internal static void LoadSkinPens(this UserLookAndFeel lookAndFeel)
        {
            var skin = CommonSkins.GetSkin(lookAndFeel);
            controlPen = new Pen(skin.Colors[CommonColors.Control]);
            highlightPen = new Pen(skin.Colors[CommonColors.Highlight]);
            // The mixed pen blends the control and highlight colours, with 50 passed as the blend
            // amount.
            mixedPen = new Pen(AGInterfaces.Extenders.ColorExtenders.mixedColor(controlPen.Color, highlightPen.Color, 50));
        }

        internal static void DrawPanelBorder(this InstalledModule module, DockPanel panel, InstalledModule activeModule, Graphics graphics = null)
        {
            if (panel.IsDisposed)
                return;
            // Inactive modules get the control pen. In the active module, the dock manager's
            // active panel gets the highlight pen and every other panel gets the mixed pen.
            var pen = module == activeModule ? panel.DockManager != null && panel == panel.DockManager.ActivePanel ? highlightPen : mixedPen : controlPen;
            // When no Graphics is supplied, the panel's own surface is used.
            graphics = graphics ?? panel.CreateGraphics();
            // The rectangle is drawn one pixel outside the control container on every side.
            graphics.DrawRectangle(pen, panel.ControlContainer.Bounds.Left - 1, panel.ControlContainer.Bounds.Top - 1, panel.ControlContainer.Bounds.Width + 1, panel.ControlContainer.Bounds.Height + 1);
        }

        static InstalledModuleExtenders()
        {
            controlPen = SystemPens.Control;
            mixedPen = SystemPens.InactiveBorder;
            highlightPen = SystemPens.ActiveBorder;
        }
    }
}
