/*
 * Describes sixteen named accent colour sets, each with a normal, hover and pressed Color, exposed
 * as internal static getters that build a new AccentPalette on every read. Nothing is cached, so
 * two reads of the same getter are different instances, and changing a returned object's
 * properties affects only that copy. In every set, no channel of HoverColor is below NormalColor
 * and no channel of PressedColor is above it, so hover moves lighter and pressed moves darker.
 * Color.FromArgb with three arguments gives fully opaque colours.
 */
using System.Drawing;

namespace VisualStyleBuilder.Design {
	/// <summary>
	/// Holds a display name and three colours; unlike the primary sets it carries no focus colour.
	/// </summary>
	public class AccentPalette {
		/// <summary>
		/// Display text; the blend dialog copies it into each drop-down item's Text.
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Base colour; the blend dialog draws each item's swatch from this value alone.
		/// </summary>
		public Color NormalColor { get; set; }
		public Color HoverColor { get; set; }
		public Color PressedColor { get; set; }

		/// <summary>
		/// Example of the lighter-hover, darker-pressed rule: against Normal (255, 82, 82), Hover
		/// (255, 138, 128) raises green and blue, while Pressed (255, 23, 68) lowers them.
		/// </summary>
		internal static AccentPalette Red {
			get {
				return new AccentPalette {
					Name = "Red",
					NormalColor = Color.FromArgb(255, 82, 82),
					HoverColor = Color.FromArgb(255, 138, 128),
					PressedColor = Color.FromArgb(255, 23, 68)
				};
			}
		}
		internal static AccentPalette Pink {
			get {
				return new AccentPalette {
					Name = "Pink",
					NormalColor = Color.FromArgb(255, 64, 129),
					HoverColor = Color.FromArgb(255, 128, 171),
					PressedColor = Color.FromArgb(245, 0, 87)
				};
			}
		}
		internal static AccentPalette Purple {
			get {
				return new AccentPalette {
					Name = "Purple",
					NormalColor = Color.FromArgb(224, 64, 251),
					HoverColor = Color.FromArgb(234, 128, 252),
					PressedColor = Color.FromArgb(213, 0, 249)
				};
			}
		}
		internal static AccentPalette DeepPurple {
			get {
				return new AccentPalette {
					Name = "DeepPurple",
					NormalColor = Color.FromArgb(124, 77, 255),
					HoverColor = Color.FromArgb(179, 136, 255),
					PressedColor = Color.FromArgb(101, 31, 255)
				};
			}
		}
		internal static AccentPalette Indigo {
			get {
				return new AccentPalette {
					Name = "Indigo",
					NormalColor = Color.FromArgb(83, 109, 254),
					HoverColor = Color.FromArgb(140, 158, 255),
					PressedColor = Color.FromArgb(61, 90, 254)
				};
			}
		}
		internal static AccentPalette Blue {
			get {
				return new AccentPalette {
					Name = "Blue",
					NormalColor = Color.FromArgb(68, 138, 255),
					HoverColor = Color.FromArgb(130, 177, 255),
					PressedColor = Color.FromArgb(41, 121, 255)
				};
			}
		}
		internal static AccentPalette LightBlue {
			get {
				return new AccentPalette {
					Name = "LightBlue",
					NormalColor = Color.FromArgb(64, 196, 255),
					HoverColor = Color.FromArgb(128, 216, 255),
					PressedColor = Color.FromArgb(0, 176, 255)
				};
			}
		}
		internal static AccentPalette Cyan {
			get {
				return new AccentPalette {
					Name = "Cyan",
					NormalColor = Color.FromArgb(24, 255, 255),
					HoverColor = Color.FromArgb(132, 255, 255),
					PressedColor = Color.FromArgb(0, 229, 255)
				};
			}
		}
		internal static AccentPalette Teal {
			get {
				return new AccentPalette {
					Name = "Teal",
					NormalColor = Color.FromArgb(100, 255, 218),
					HoverColor = Color.FromArgb(167, 255, 235),
					PressedColor = Color.FromArgb(29, 233, 182)
				};
			}
		}
		internal static AccentPalette Green {
			get {
				return new AccentPalette {
					Name = "Green",
					NormalColor = Color.FromArgb(105, 240, 174),
					HoverColor = Color.FromArgb(185, 246, 202),
					PressedColor = Color.FromArgb(0, 230, 118)
				};
			}
		}
		internal static AccentPalette LightGreen {
			get {
				return new AccentPalette {
					Name = "LightGreen",
					NormalColor = Color.FromArgb(178, 255, 89),
					HoverColor = Color.FromArgb(204, 255, 144),
					PressedColor = Color.FromArgb(118, 255, 3)
				};
			}
		}
		internal static AccentPalette Lime {
			get {
				return new AccentPalette {
					Name = "Lime",
					NormalColor = Color.FromArgb(238, 255, 65),
					HoverColor = Color.FromArgb(244, 255, 129),
					PressedColor = Color.FromArgb(198, 255, 0)
				};
			}
		}
		/// <summary>
		/// Yellow keeps red and green at 255 when normal and hovered, so hover raises only blue (0
		/// to 141), and pressed lowers only green (255 to 234).
		/// </summary>
		internal static AccentPalette Yellow {
			get {
				return new AccentPalette {
					Name = "Yellow",
					NormalColor = Color.FromArgb(255, 255, 0),
					HoverColor = Color.FromArgb(255, 255, 141),
					PressedColor = Color.FromArgb(255, 234, 0)
				};
			}
		}
		internal static AccentPalette Amber {
			get {
				return new AccentPalette {
					Name = "Amber",
					NormalColor = Color.FromArgb(255, 215, 64),
					HoverColor = Color.FromArgb(255, 229, 127),
					PressedColor = Color.FromArgb(255, 196, 0)
				};
			}
		}
		internal static AccentPalette Orange {
			get {
				return new AccentPalette {
					Name = "Orange",
					NormalColor = Color.FromArgb(255, 171, 64),
					HoverColor = Color.FromArgb(255, 209, 128),
					PressedColor = Color.FromArgb(255, 145, 0)
				};
			}
		}
		/// <summary>
		/// MaterialPalette places this getter last in its accent list, at index 15.
		/// </summary>
		internal static AccentPalette DeepOrange {
			get {
				return new AccentPalette {
					Name = "DeepOrange",
					NormalColor = Color.FromArgb(255, 110, 64),
					HoverColor = Color.FromArgb(255, 158, 128),
					PressedColor = Color.FromArgb(255, 61, 0)
				};
			}		
		}
	}
}
