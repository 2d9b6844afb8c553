/*
 * Models Windows 11 accent color sets. The base class keeps a primary and a selected color and
 * derives mouse-over and pressed colors by mixing the primary color with a light or dark
 * background, redoing this whenever PrimaryColor is set or IsDarkTheme changes, so a later direct
 * set of those two colors lasts only until the next such change. The default subclass assigns
 * fixed colors per mode and offers a list of known colors for the current mode. Static properties
 * return predefined sets, built fresh per read, while Default caches one shared light-mode
 * instance.
 */
using System.Collections.Generic;
using System.Drawing;

namespace VisualStyleBuilder.Design
{
    class Windows11DefaultAccentPalette : Windows11AccentPalette
    {
        private List<Color> knownColors;

        public override bool IsDarkTheme
        {
            get
            {
                return base.IsDarkTheme;
            }
            set
            {
                // The base setter runs first and regenerates hover and pressed colors only when
                // the flag changes; the fixed colors below are assigned either way.
                base.IsDarkTheme = value;
                if (value == false)
                {
                    // Assigning PrimaryColor recomputes hover and pressed colors by mixing with
                    // the light background, and light mode keeps those mixed values.
                    this.PrimaryColor = Color.FromArgb(0, 95, 184);
                    this.SelectedColor = Color.FromArgb(0, 120, 212);
                }
                else
                {
                    // In dark mode PrimaryColor recomputes hover and pressed against the dark
                    // background, then the next two lines replace them with fixed values.
                    this.PrimaryColor = Color.FromArgb(96, 205, 255);
                    this.SelectedColor = Color.FromArgb(0, 120, 212);
                    this.MouseOverColor = Color.FromArgb(89, 188, 232);
                    this.PressedColor = Color.FromArgb(83, 170, 210);
                }
            }
        }
        /// <summary>
        /// Builds a new 22-entry list on every read from the current mode and stores it in the
        /// field; the first entries equal the colors the IsDarkTheme setter assigns for that mode,
        /// two in light mode and four in dark mode.
        /// </summary>
        public List<Color> KnownColors
        {
            get
            {
                if (this.IsDarkTheme == false)
                {
                    this.knownColors =   new List<Color>()
                {
                    Color.FromArgb(0,95,184),
                    Color.FromArgb(0,120,212),
                    Color.FromArgb(25,111,191),
                    Color.FromArgb(50,126,197),
                    Color.FromArgb(20,107,189),
                    Color.FromArgb(11,72,129),
                    Color.FromArgb(237,245,252),
                    Color.FromArgb(201,63,49),
                    Color.FromArgb(255,51,51),
                    Color.FromArgb(21,0,252),
                    Color.FromArgb(238,246,255),
                    Color.FromArgb(0,151,41),
                    Color.FromArgb(228,247,233),
                    Color.FromArgb(0,147,249),
                    Color.FromArgb(96,204,254),
                    Color.FromArgb(152,236,254),
                    Color.FromArgb(0,204,106),
                    Color.FromArgb(196,43,28),
                    Color.FromArgb(64,160,20),
                    Color.FromArgb(189,209,170),
                    Color.FromArgb(246,166,166),
                    Color.FromArgb(204,228,246)
                };
                }
                else
                {
                    this.knownColors = new List<Color>()
                {
                    Color.FromArgb(96,205,255),
                    Color.FromArgb(0,120,212),
                    Color.FromArgb(89,188,232),
                    Color.FromArgb(83,170,210),
                    Color.FromArgb(105,207,254),
                    Color.FromArgb(11,72,129),
                    Color.FromArgb(24,42,56),
                    Color.FromArgb(196,43,28),
                    Color.FromArgb(212,46,30),
                    Color.FromArgb(202,64,50),
                    Color.FromArgb(255,153,164),
                    Color.FromArgb(255,51,51),
                    Color.FromArgb(115,142,178),
                    Color.FromArgb(21,0,252),
                    Color.FromArgb(0,151,41),
                    Color.FromArgb(57,61,27),
                    Color.FromArgb(0,147,249),
                    Color.FromArgb(96,204,254),
                    Color.FromArgb(152,236,254),
                    Color.FromArgb(0,204,106),
                    Color.FromArgb(64,160,20),
                    Color.FromArgb(189,209,170)
                };
                }

                
                return this.knownColors;
            }
        }
    }

    class Windows11AccentPalette
    {
        public string Name { get; set; }
        private Color primaryColor;
        private bool isDarkTheme;

        public Color PrimaryColor
        {
            get
            {
                return primaryColor;
            }
            // Every assignment, even of the same color, recomputes hover and pressed colors,
            // discarding values set on MouseOverColor or PressedColor directly.
            set
            {
                this.primaryColor = value;
                this.GenerateColors();
            }
        }

        public Color SelectedColor { get; set; }

        public Color MouseOverColor { get; set; }

        public Color PressedColor { get; set; }

        public virtual bool IsDarkTheme
        {
            get
            {
                return this.isDarkTheme;
            }
            set
            {
                // An unchanged value returns early, so derived colors are left as they are.
                if (this.isDarkTheme == value)
                {
                    return;
                }

                this.isDarkTheme = value;
                this.GenerateColors();
            }
        }

        private static Color lightBackColor = Color.FromArgb(250, 250,250);
        private static Color darkBackColor = Color.FromArgb(28, 28, 28);

        private Color BackColor
        {
            get
            {
                if (this.IsDarkTheme)
                {
                    return darkBackColor;
                }

                return lightBackColor;
            }
        }

        /// <summary>
        /// Hover uses weight 0.9 and pressed 0.8 against the same background; if IsDarkTheme
        /// changes before any PrimaryColor is set, the mix uses the field's default Color.
        /// </summary>
        private void GenerateColors()
        {
            this.MouseOverColor = ColorBlender.Mix(this.BackColor, this.primaryColor, 0.9f);
            this.PressedColor = ColorBlender.Mix(this.BackColor, this.primaryColor, 0.8f);
        }

        private static Windows11DefaultAccentPalette defaultPalette;
        /// <summary>
        /// Created once and shared. Setting IsDarkTheme to false is what fills its colors: the base
        /// setter returns early as the flag is already false, but the override still assigns
        /// PrimaryColor and SelectedColor. Its Name stays null.
        /// </summary>
        internal static Windows11DefaultAccentPalette Default
        {
            get
            {
                if (defaultPalette == null)
                {
                    defaultPalette = new Windows11DefaultAccentPalette();
                    defaultPalette.IsDarkTheme = false;
                }
                
                return defaultPalette;
            }
        }

        /// <summary>
        /// The initializer sets PrimaryColor while IsDarkTheme is still false, so hover and pressed
        /// colors are mixed against the light background; each read returns a new instance.
        /// </summary>
        internal static Windows11AccentPalette Blue
        {
            get
            {
                return new Windows11AccentPalette
                {
                    Name = "Blue",
                    PrimaryColor = Color.FromArgb(0,95,184),
                   SelectedColor = Color.FromArgb(0,120,212)
                };
            }
        }

        /// <summary>
        /// Same pattern as Blue; a later IsDarkTheme change on the returned instance remixes hover
        /// and pressed colors against the dark background.
        /// </summary>
        internal static Windows11AccentPalette Red
        {
            get
            {
                Color red = Color.FromArgb(255,67,67);
                return new Windows11AccentPalette
                {
                    Name = "Red",
                    PrimaryColor = red,
                   SelectedColor = Color.FromArgb(255,131, 131)
                };
            }
        }
        internal static Windows11AccentPalette Yellow
        {
            get
            {
                Color yellow = Color.FromArgb(255,185,0);
                return new Windows11AccentPalette
                {
                    Name = "Yellow",
                    PrimaryColor = yellow,
                    SelectedColor = Color.FromArgb(255,199,51)
                };
            }
        }

        internal static Windows11AccentPalette Green
        {
            get
            {
                Color green = Color.FromArgb(0,204,106);
                return new Windows11AccentPalette
                {
                    Name = "Green",
                    PrimaryColor = green,
                    SelectedColor = Color.FromArgb(0,244,127)
                };
            }
        }

        internal static Windows11AccentPalette Purple
        {
            get
            {
                Color purple = Color.FromArgb(194,57,179);
                return new Windows11AccentPalette
                {
                    Name = "Purple",
                    PrimaryColor = purple,
                    SelectedColor = Color.FromArgb(216,85,201)
                };
            }
        }

        internal static Windows11AccentPalette LightBlue
        {
            get
            {
                Color lightBlue = Color.FromArgb(0,183,195);
                return new Windows11AccentPalette
                {
                    Name = "LightBlue",
                    PrimaryColor = lightBlue,
                    SelectedColor = Color.FromArgb(0,219,234)
                };
            }
        }
    }
}
