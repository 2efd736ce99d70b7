/*
 * Draws a one-pixel border around each dock panel of a module. Its color depends on whether the
 * module is the active one and whether the panel is its dock manager's active panel. The three
 * pens are shared static state: the static constructor sets them to system pens, and
 * LoadBorderPens replaces them with colors from the current skin. Borders drawn before
 * LoadBorderPens is called therefore use the system colors. RedrawModulePanels walks a module's
 * captions and calls DrawPanelBorder for each dock panel.
 */
using AGInterfaces.Extenders;
using AutoGRAPHShell.UI.Classes;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars.Docking;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Extenders
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;

    /// <summary>
    /// Методы расширения для окон одного типа
    /// </summary>
    public static partial class InstalledModuleExtenders
    {
        /// <summary>
        /// Цвет контрола
        /// </summary>
        private static Pen controlPen;

        /// <summary>
        /// Цвет выделенного контрола
        /// </summary>
        private static Pen highlightPen;

        /// <summary>
        /// Цвет неактивной панели активного модуля
        /// </summary>
        private static Pen inactivePen;

        /// <summary>
        /// Null captions and captions whose control is not a DockPanel are skipped. Each border is
        /// drawn on a new Graphics created from its panel.
        /// </summary>
        internal static void RedrawModulePanels(this InstalledModule module, InstalledModule activeModule)
        {
            if (module == null || module.ModuleCaptions == null)
            {
                return;
            }
            foreach (ModuleCaption item in from pn in module.ModuleCaptions
                where pn != null && pn.CaptionControl is DockPanel
                select pn)
            {
                DrawPanelBorder(module, item.CaptionControl as DockPanel, activeModule, null);
            }
        }

        internal static void LoadBorderPens(this UserLookAndFeel lookAndFeel)
        {
            Skin skin = CommonSkins.GetSkin(lookAndFeel);
            controlPen = new Pen(skin.Colors[CommonColors.Control]);
            highlightPen = new Pen(skin.Colors[CommonColors.Highlight]);
            // The inactive color is computed by mixedColor from the control and highlight colors
            // with the argument 50.
            inactivePen = new Pen(controlPen.Color.mixedColor(highlightPen.Color, 50));
        }

        internal static void DrawPanelBorder(this InstalledModule module, DockPanel panel, InstalledModule activeModule, Graphics graphics = null)
        {
            // A disposed panel gets no border.
            if (panel.IsDisposed)
            {
                return;
            }
            Pen pen;
            // The casts to object make these reference comparisons, bypassing any overloaded
            // equality operator. Only the active module's panels can get the highlight or inactive
            // pen.
            if ((object)module == activeModule)
                pen = (object)panel.DockManager != null && (object)panel == panel.DockManager.ActivePanel ? highlightPen : inactivePen;
            else
                pen = controlPen;
            if (graphics == null)
            {
                graphics = panel.CreateGraphics();
            }
            // The rectangle lies one pixel outside ControlContainer. Example: a container at (5,5)
            // sized 100x50 gets a rectangle at (4,4) sized 101x51, so lines are drawn at x = 4 and
            // 105 and at y = 4 and 55.
            graphics.DrawRectangle(pen, panel.ControlContainer.Bounds.Left - 1, panel.ControlContainer.Bounds.Top - 1, panel.ControlContainer.Bounds.Width + 1, panel.ControlContainer.Bounds.Height + 1);
        }

        static InstalledModuleExtenders()
        {
            controlPen = SystemPens.Control;
            highlightPen = SystemPens.ActiveBorder;
            inactivePen = SystemPens.InactiveBorder;
        }
    }
}
