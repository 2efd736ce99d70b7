/*
 * Holds one color setting: a group and a description label, both marked translatable, a color type
 * value, and an integer color.
 */
using AGInterfaces;
using AutoGRAPHShell.Modules.StagesViewer;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
	public sealed class ColorItem
	{
		[Translatable]
		public string Group { get; set; }

		[Translatable]
		public string Description { get; set; }

		public ModComSettings.ColorType Value;

		/// <summary>
		/// The constructor does not set this, so it stays 0 until it is assigned.
		/// </summary>
		public int Color { get; set; }

		public ColorItem(string Group, string Description, ModComSettings.ColorType Value)
		{
			this.Group = Group;
			this.Description = Description;
			this.Value = Value;
		}
	}
}
