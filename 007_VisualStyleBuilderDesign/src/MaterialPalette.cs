/*
 * Builds, once in the static constructor, the ordered lists of nineteen primary and sixteen accent
 * palettes that the blend dialog enumerates. Each getter runs only once here, so the list entries
 * stay the same instances afterwards unless code replaces them, and the public setters allow whole
 * lists to be swapped. The dialog's default selections are indexes into these lists, so their
 * order matters.
 */
using System.Collections.Generic;

namespace VisualStyleBuilder.Design {
	public class MaterialPalette {
		static MaterialPalette() {
			PrimaryColors = new List<PrimaryPalette> {
				PrimaryPalette.Red,
				PrimaryPalette.Pink,
				PrimaryPalette.Purple,
				PrimaryPalette.DeepPurple,
				PrimaryPalette.Indigo,
				PrimaryPalette.Blue,
				PrimaryPalette.LightBlue,
				PrimaryPalette.Cyan,
				PrimaryPalette.Teal,
				PrimaryPalette.Green,
				PrimaryPalette.LightGreen,
				PrimaryPalette.Lime,
				PrimaryPalette.Yellow,
				PrimaryPalette.Amber,
				PrimaryPalette.Orange,
				PrimaryPalette.DeepOrange,
				PrimaryPalette.Brown,
				PrimaryPalette.Grey,
				PrimaryPalette.BlueGrey
			};
			AccentColors = new List<AccentPalette> {
				AccentPalette.Red,
				AccentPalette.Pink,
				AccentPalette.Purple,
				AccentPalette.DeepPurple,
				AccentPalette.Indigo,
				AccentPalette.Blue,
				AccentPalette.LightBlue,
				AccentPalette.Cyan,
				AccentPalette.Teal,
				AccentPalette.Green,
				AccentPalette.LightGreen,
				AccentPalette.Lime,
				AccentPalette.Yellow,
				AccentPalette.Amber,
				AccentPalette.Orange,
				AccentPalette.DeepOrange
			};
		}

		public static IList<PrimaryPalette> PrimaryColors { get; set; }
		public static IList<AccentPalette> AccentColors { get; set; }
	}
}
