/*
 * Defines nineteen named primary colour sets with normal, hover, pressed and focus colours, each
 * returned by an internal static getter that creates a fresh, fully opaque PrimaryPalette on every
 * read. Nothing is cached, so editing a returned object never changes what the next read gives. In
 * every set, no channel of HoverColor exceeds NormalColor and no channel of PressedColor exceeds
 * HoverColor, so the states step darker, the reverse of the accent sets, whose hover is lighter.
 * FocusColor follows no such ordering: for Red, its red channel of 239 is below Normal's 244,
 * while its green and blue are far higher.
 */
using System.Drawing;

namespace VisualStyleBuilder.Design {
	/// <summary>
	/// Mutable holder like the accent type, with a fourth colour added; the blend dialog reads only
	/// Name and NormalColor for its list items and keeps the whole object in the item's Tag.
	/// </summary>
	public class PrimaryPalette {
		public string Name { get; set; }
		public Color NormalColor { get; set; }
		public Color HoverColor { get; set; }
		public Color PressedColor { get; set; }
		/// <summary>
		/// Only this type has a focus colour; the accent sets stop at pressed.
		/// </summary>
		public Color FocusColor { get; set; }

		/// <summary>
		/// Red traced: Normal (244, 67, 54) drops to Hover (211, 47, 47) and then to Pressed (183,
		/// 28, 28), with each channel no higher than in the step before.
		/// </summary>
		internal static PrimaryPalette Red {
			get {
				return new PrimaryPalette {
											  Name = "Red",
											  NormalColor = Color.FromArgb(244, 67, 54),
											  HoverColor = Color.FromArgb(211, 47, 47),
											  PressedColor = Color.FromArgb(183, 28, 28),
											  FocusColor = Color.FromArgb(239, 154, 154)
				};
			}
		}
		internal static PrimaryPalette Pink {
			get {
				return new PrimaryPalette {
											  Name = "Pink",
											  NormalColor = Color.FromArgb(233, 30, 99),
											  HoverColor = Color.FromArgb(194, 24, 91),
											  PressedColor = Color.FromArgb(136, 14, 79),
											  FocusColor = Color.FromArgb(244, 143, 177)
										  };
			}
		}
		internal static PrimaryPalette Purple {
			get {
				return new PrimaryPalette {
											  Name = "Purple",
											  NormalColor = Color.FromArgb(156, 39, 176),
											  HoverColor = Color.FromArgb(123, 31, 162),
											  PressedColor = Color.FromArgb(74, 20, 140),
											  FocusColor = Color.FromArgb(206, 147, 216)
										  };
			}
		}
		internal static PrimaryPalette DeepPurple {
			get {
				return new PrimaryPalette {
											  Name = "DeepPurple",
											  NormalColor = Color.FromArgb(103, 58, 183),
											  HoverColor = Color.FromArgb(81, 45, 168),
											  PressedColor = Color.FromArgb(49, 27, 146),
											  FocusColor = Color.FromArgb(179, 157, 219)
										  };
			}
		}
		internal static PrimaryPalette Indigo {
			get {
				return new PrimaryPalette {
											  Name = "Indigo",
											  NormalColor = Color.FromArgb(63, 81, 181),
											  HoverColor = Color.FromArgb(48, 63, 159),
											  PressedColor = Color.FromArgb(26, 35, 126),
											  FocusColor = Color.FromArgb(159, 168, 218)
										  };
			}
		}
		/// <summary>
		/// Blue shows the same darkening across normal, hover and pressed: red channel 33, 25, 13
		/// and blue channel 243, 210, 161.
		/// </summary>
		internal static PrimaryPalette Blue {
			get {
				return new PrimaryPalette {
											  Name = "Blue",
											  NormalColor = Color.FromArgb(33, 150, 243),
											  HoverColor = Color.FromArgb(25, 118, 210),
											  PressedColor = Color.FromArgb(13, 71, 161),
											  FocusColor = Color.FromArgb(144, 202, 249)
										  };
			}
		}
		internal static PrimaryPalette LightBlue {
			get {
				return new PrimaryPalette {
											  Name = "LightBlue",
											  NormalColor = Color.FromArgb(3, 169, 244),
											  HoverColor = Color.FromArgb(2, 136, 209),
											  PressedColor = Color.FromArgb(1, 87, 155),
											  FocusColor = Color.FromArgb(129, 212, 250)
										  };
			}
		}
		/// <summary>
		/// Cyan, Teal and LightBlue have a red channel at or near zero in normal, hover and
		/// pressed, so their darkening happens in green and blue.
		/// </summary>
		internal static PrimaryPalette Cyan {
			get {
				return new PrimaryPalette {
											  Name = "Cyan",
											  NormalColor = Color.FromArgb(0, 188, 212),
											  HoverColor = Color.FromArgb(0, 151, 167),
											  PressedColor = Color.FromArgb(0, 96, 100),
											  FocusColor = Color.FromArgb(128, 222, 234)
										  };
			}
		}
		internal static PrimaryPalette Teal {
			get {
				return new PrimaryPalette {
											  Name = "Teal",
											  NormalColor = Color.FromArgb(0, 150, 136),
											  HoverColor = Color.FromArgb(0, 121, 107),
											  PressedColor = Color.FromArgb(0, 77, 64),
											  FocusColor = Color.FromArgb(128, 203, 196)
										  };
			}
		}
		internal static PrimaryPalette Green {
			get {
				return new PrimaryPalette {
											  Name = "Green",
											  NormalColor = Color.FromArgb(76, 175, 80),
											  HoverColor = Color.FromArgb(56, 142, 60),
											  PressedColor = Color.FromArgb(27, 94, 32),
											  FocusColor = Color.FromArgb(165, 214, 167)
										  };
			}
		}
		internal static PrimaryPalette LightGreen {
			get {
				return new PrimaryPalette {
											  Name = "LightGreen",
											  NormalColor = Color.FromArgb(139, 195, 74),
											  HoverColor = Color.FromArgb(104, 159, 56),
											  PressedColor = Color.FromArgb(51, 105, 30),
											  FocusColor = Color.FromArgb(197, 225, 165)
										  };
			}
		}
		internal static PrimaryPalette Lime {
			get {
				return new PrimaryPalette {
											  Name = "Lime",
											  NormalColor = Color.FromArgb(205, 220, 57),
											  HoverColor = Color.FromArgb(175, 180, 43),
											  PressedColor = Color.FromArgb(130, 119, 23),
											  FocusColor = Color.FromArgb(230, 238, 156)
										  };
			}
		}
		/// <summary>
		/// Yellow holds red near the top (255, 251, 245), while green falls from 235 to 192 to 127
		/// and blue from 59 to 45 to 23, so most of the darkening is in green and blue.
		/// </summary>
		internal static PrimaryPalette Yellow {
			get {
				return new PrimaryPalette {
											  Name = "Yellow",
											  NormalColor = Color.FromArgb(255, 235, 59),
											  HoverColor = Color.FromArgb(251, 192, 45),
											  PressedColor = Color.FromArgb(245, 127, 23),
											  FocusColor = Color.FromArgb(255, 245, 157)
										  };
			}
		}
		/// <summary>
		/// Amber keeps red at 255 in every state, so its darkening comes only from green (193, 160,
		/// 111) and blue (7, 0, 0).
		/// </summary>
		internal static PrimaryPalette Amber {
			get {
				return new PrimaryPalette {
											  Name = "Amber",
											  NormalColor = Color.FromArgb(255, 193, 7),
											  HoverColor = Color.FromArgb(255, 160, 0),
											  PressedColor = Color.FromArgb(255, 111, 0),
											  FocusColor = Color.FromArgb(255, 224, 130)
										  };
			}
		}
		internal static PrimaryPalette Orange {
			get {
				return new PrimaryPalette {
											  Name = "Orange",
											  NormalColor = Color.FromArgb(255, 152, 0),
											  HoverColor = Color.FromArgb(245, 124, 0),
											  PressedColor = Color.FromArgb(230, 81, 0),
											  FocusColor = Color.FromArgb(255, 204, 128)
										  };
			}
		}
		/// <summary>
		/// DeepOrange is the sixteenth entry in MaterialPalette's primary list, at index 15, which
		/// the blend dialog selects by default.
		/// </summary>
		internal static PrimaryPalette DeepOrange {
			get {
				return new PrimaryPalette {
											  Name = "DeepOrange",
											  NormalColor = Color.FromArgb(255, 87, 34),
											  HoverColor = Color.FromArgb(230, 74, 25),
											  PressedColor = Color.FromArgb(191, 54, 12),
											  FocusColor = Color.FromArgb(255, 171, 145)
										  };
			}
		}
		/// <summary>
		/// Brown, Grey and BlueGrey appear only among the primary sets, because the accent list has
		/// no entries with these names, so the two drop-downs offer different choices.
		/// </summary>
		internal static PrimaryPalette Brown {
			get {
				return new PrimaryPalette {
											  Name = "Brown",
											  NormalColor = Color.FromArgb(121, 85, 72),
											  HoverColor = Color.FromArgb(93, 64, 55),
											  PressedColor = Color.FromArgb(62, 39, 35),
											  FocusColor = Color.FromArgb(188, 170, 164)
										  };
			}
		}
		/// <summary>
		/// Grey uses equal channels for every colour, stepping 158, 97, 33 from normal to pressed,
		/// with focus at 238.
		/// </summary>
		internal static PrimaryPalette Grey {
			get {
				return new PrimaryPalette {
											  Name = "Grey",
											  NormalColor = Color.FromArgb(158, 158, 158),
											  HoverColor = Color.FromArgb(97, 97, 97),
											  PressedColor = Color.FromArgb(33, 33, 33),
											  FocusColor = Color.FromArgb(238, 238, 238)
										  };
			}
		}internal static PrimaryPalette BlueGrey {
			// BlueGrey is the last primary set, at index 18 in MaterialPalette.
			get {
				return new PrimaryPalette {
											  Name = "BlueGrey",
											  NormalColor = Color.FromArgb(96, 125, 139),
											  HoverColor = Color.FromArgb(69, 90, 100),
											  PressedColor = Color.FromArgb(38, 50, 56),
											  FocusColor = Color.FromArgb(176, 190, 197)
										  };
			}
		}
	}
}
