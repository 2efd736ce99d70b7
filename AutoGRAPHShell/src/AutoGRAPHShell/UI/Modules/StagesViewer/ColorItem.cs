/*
 * Pairs a ModComSettings.ColorType value with a group label, a description and an integer color.
 */
using System.Drawing;
using System.Drawing.Printing;

using AGInterfaces;
using AutoGRAPHShell.Modules.StagesViewer;



namespace AutoGRAPHShell.UI.Modules.StagesViewer {
    public sealed class ColorItem {
        string group;
        public ModComSettings.ColorType Value;
        string desc;
        int colorVal;

        /// <summary>
        /// Only Group and Description carry the Translatable attribute; Color and the Value field
        /// do not.
        /// </summary>
        [Translatable]
        public string Group {
            get {
                return group;
            }
            set {
                group = value;
            }
        }
        [Translatable]
        public string Description {
            get {
                return desc;
            }
            set {
                desc = value;
            }
        }
        public int Color {
            get {
                return colorVal;
            }
            set {
                colorVal = value;
            }
        }

        /// <summary>
        /// The constructor does not touch Color, so it keeps its default of 0 until a caller
        /// assigns it through the Color property.
        /// </summary>
        public ColorItem(string Group, string Description, ModComSettings.ColorType Value) {
            this.Group = Group;
            this.Description = Description;
            this.Value = Value;
        }
    }
}
