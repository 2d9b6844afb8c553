/*
 * Recolors theme data in place: each property setting in a control's style groups and their
 * repositories is visited, colors close to a source color are blended toward a destination color,
 * and images are rebuilt pixel by pixel. BlendColor walks the settings and passes each one to
 * BlendColorCore, which picks a path by the value's type. Plain colors go through the distance
 * test in ShouldApplyBaseColor and then Mix. Images get a filter object from
 * CreateSubstitutionFilter, and ColorSubstitution applies it. The filter's runtime type sets the
 * pixel rule: a MixedColorsSubstitutionFilter also remaps pixels that lie between the source color
 * and a background color. ColorBlendParamInfo only holds values and has no logic.
 */
using System;
using Telerik.WinControls.Themes;
using Telerik.WinControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Holds no state; every member is static, so nothing is shared between calls.
    /// </summary>
    class ColorBlender
    {
        /// <summary>
        /// Blends both the direct settings of each group and the settings held in the group's
        /// repositories. The parameters are passed on under other names: colorAmplifyCoefficient
        /// becomes the mix ratio, colorAmplifyThreshold the per-channel pixel threshold and
        /// blendRemainder the color distance sensitivity.
        /// </summary>
        public static void BlendColor(Color sourceColor, Color destinationColor, int colorAmplifyThreshold, float colorAmplifyCoefficient, double blendRemainder, VsbControlMetadata themeStorage, Color? mixedBackgroundColor = null)
        {
            foreach (StyleGroup group in themeStorage.Registrations)
            {
                foreach (PropertySettingGroup psg in group.PropertySettingGroups)
                {
                    foreach (PropertySetting ps in psg.PropertySettings)
                    {
                        BlendColorCore(ps, destinationColor, colorAmplifyCoefficient, sourceColor, colorAmplifyThreshold, blendRemainder, mixedBackgroundColor);
                    }

                    foreach (StyleRepository repository in psg.Repositories)
                    {
                        foreach (PropertySetting ps in repository.Settings)
                        {
                            BlendColorCore(ps, destinationColor, colorAmplifyCoefficient, sourceColor, colorAmplifyThreshold, blendRemainder, mixedBackgroundColor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only one branch runs per setting, so when Value is a Color, EndValue is left alone even
        /// if it is a color too. Plain colors change only when they pass the sensitivity distance
        /// test, while images use the per-channel threshold test inside ColorSubstitution instead.
        /// </summary>
        public static void BlendColorCore(PropertySetting setting, Color destinationColor, float mixRatio, Color sourceColor, int threshold, double sensitivity, Color? mixedBackgroundColor = null)
        {
            if (setting.Value != null && setting.Value is Color)
            {
                if (ShouldApplyBaseColor(sourceColor, (Color)setting.Value, sensitivity))
                {
                    setting.Value = Mix((Color)setting.Value, destinationColor, mixRatio);
                }
            }
            else if (setting.EndValue != null && setting.EndValue is Color)
            {
                if (ShouldApplyBaseColor(sourceColor, (Color)setting.EndValue, sensitivity))
                {
                    setting.EndValue = Mix((Color)setting.EndValue, destinationColor, mixRatio);
                }
            }
            else if (setting.Value is RadImageShape)
            {
                // The shape object stays the same; only its Image is swapped for the new bitmap
                // built below.
                RadImageShape shape = setting.Value as RadImageShape;

                var data = CreateSubstitutionFilter(destinationColor, mixRatio, sourceColor, threshold, sensitivity, mixedBackgroundColor);
                shape.Image = ColorSubstitution(shape.Image as Bitmap, data);
            }
            else if (setting.Value is Image)
            {
                var data = CreateSubstitutionFilter(destinationColor, mixRatio, sourceColor, threshold, sensitivity, mixedBackgroundColor);
                // A new bitmap replaces the setting value, and the old image object itself is not
                // modified.
                setting.Value = ColorSubstitution(setting.Value as Bitmap, data);
            }
        }

        /// <summary>
        /// When a background color is given, the subclass is returned, and ColorSubstitution
        /// detects that type to turn on the between-colors remapping. Without a background, only
        /// the threshold rule applies.
        /// </summary>
        private static ColorSubstitutionFilter CreateSubstitutionFilter(Color destinationColor, float mixRatio, Color sourceColor, int threshold, double sensitivity, Color? mixedBackgroundColor = null)
        {
            if (mixedBackgroundColor != null)
            {
                return new MixedColorsSubstitutionFilter()
                {
                    SourceColor = sourceColor,
                    NewColor = destinationColor,
                    ThresholdValue = threshold,
                    MixRatio = mixRatio,
                    BackgroundColor = mixedBackgroundColor.Value
                };
            }
            else
            {
                return new ColorSubstitutionFilter()
                {
                    SourceColor = sourceColor,
                    NewColor = destinationColor,
                    ThresholdValue = threshold,
                    MixRatio = mixRatio
                };
            }
        }

        /// <summary>
        /// Blends each RGB channel linearly, with percent as the weight of to; alpha is always
        /// taken from from. Example: from (200,100,0), to (0,100,200) and percent 0.25 give flip
        /// 0.75 and channels 150, 100, 50. Percent must keep every channel within 0–255, for
        /// instance by lying between 0 and 1, or Color.FromArgb throws.
        /// </summary>
        public static Color Mix(Color from, Color to, float percent)
        {
            var flip = 1.0f - percent;
            // Math.Round rounds halves to even here, so 2.5 becomes 2 and 3.5 becomes 4.
            var mixedRed = Math.Round((double)(from.R * flip + to.R * percent));
            var mixedGreen = Math.Round((double)(from.G * flip + to.G * percent));
            var mixedBlue = Math.Round((double)(from.B * flip + to.B * percent));

            Color mixed = Color.FromArgb(from.A, (int)mixedRed, (int)mixedGreen, (int)mixedBlue);
            return mixed;
        }

        /// <summary>
        /// Takes the Euclidean distance between the two RGB values, ignoring alpha, divides it by
        /// the fixed constant and compares the result with sensitivity. Identical colors give 0, so
        /// they pass for any sensitivity of 0 or more. Example: (255,0,0) against (255,3,4) has a
        /// distance of 5 before scaling.
        /// </summary>
        private static bool ShouldApplyBaseColor(Color baseColor, Color actualColor, double sensitivity)
        {
            double redDiff = (double)(baseColor.R - actualColor.R);
            double greenDiff = (double)(baseColor.G - actualColor.G);
            double blueDiff = (double)(baseColor.B - actualColor.B);

            double d = Math.Sqrt(redDiff * redDiff + greenDiff * greenDiff + blueDiff * blueDiff);
            double m = 441.67295593;
            double result = d / m;
            return result <= sensitivity;
        }

        /// <summary>
        /// Scores similarity from the summed absolute channel differences over 768, ignoring alpha.
        /// Identical colors score 100; black against white gives 765/768, which truncates to 0.
        /// </summary>
        public static int CompareColors(Color a, Color b)
        {
            return (int)(100 * (1 - (double)(Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B)) / (3 * 256)));
        }

        /// <summary>
        /// Returns a new 32-bit ARGB bitmap and leaves sourceBitmap unmodified. The source is
        /// locked converted to the same pixel format, so both buffers share one layout. The buffer
        /// starts as a copy of the source, and only the pixels chosen below are overwritten.
        /// </summary>
        public static Bitmap ColorSubstitution(Bitmap sourceBitmap, ColorSubstitutionFilter filterData)
        {
            Bitmap modify = new Bitmap(sourceBitmap.Width, sourceBitmap.Height, PixelFormat.Format32bppArgb);
            BitmapData source = sourceBitmap.LockBits(
                             new Rectangle(0, 0, sourceBitmap.Width, sourceBitmap.Height),
                             ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData destination = modify.LockBits(
                             new Rectangle(0, 0, modify.Width, modify.Height),
                             ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            // The buffer is sized from the destination; the source has the same size and pixel
            // format, so the same byte count covers it.
            int byteCount = destination.Stride * destination.Height;
            byte[] pixels = new byte[byteCount];
            Marshal.Copy(source.Scan0, pixels, 0, pixels.Length);
            // The source is unlocked right after copying; all the work below happens on the
            // managed buffer.
            sourceBitmap.UnlockBits(source);

            byte blue = 0, green = 0, red = 0, alpha = 0;
            byte sourceRed = filterData.SourceColor.R, sourceGreen = filterData.SourceColor.G, sourceBlue = filterData.SourceColor.B;
            // Format32bppArgb stores each pixel as four bytes in blue, green, red, alpha order,
            // which gives the step of 4 and the offsets below.
            for (int i = 0; i < pixels.Length; i += 4)
            {
                alpha = pixels[i + 3];

                // Fully transparent pixels keep their copied bytes, whatever their RGB values.
                if (alpha == 0)
                {
                    continue;
                }

                blue = pixels[i];
                green = pixels[i + 1];
                red = pixels[i + 2];

                var currentColor = Color.FromArgb(alpha, red, green, blue);
                var mixedBackgroundFilterData = filterData as MixedColorsSubstitutionFilter;
                Color mixedColor = Color.Empty;

                if (mixedBackgroundFilterData != null)
                {
                    // The between-colors rule runs only for opaque pixels whose RGB is not exactly
                    // the source or the background color. Such exact matches fall through to the
                    // threshold test or stay unchanged.
                    if (alpha == 255 &&
                        mixedBackgroundFilterData.BackgroundColor != Color.Empty &&
                        !AreColorsSame(currentColor, filterData.SourceColor) &&
                        !AreColorsSame(currentColor, mixedBackgroundFilterData.BackgroundColor))
                    {
                        var bgColor = mixedBackgroundFilterData.BackgroundColor;
                        // Each ratio shows where the pixel lies between the background (0) and the
                        // source color (1). The average of the ratios of the channels on which the
                        // two colors differ is used to place the new color between the background
                        // and NewColor.
                        int redSpan = Math.Abs(filterData.SourceColor.R - bgColor.R);
                        int greenSpan = Math.Abs(filterData.SourceColor.G - bgColor.G);
                        int blueSpan = Math.Abs(filterData.SourceColor.B - bgColor.B);
                        // Off the shared value of such a channel the pixel is not between the two
                        // colors: its ratio is infinite and the pixel is left alone.
                        float redDistance = redSpan == 0 ? (currentColor.R == bgColor.R ? 0f : float.PositiveInfinity) : (float)Math.Abs(currentColor.R - bgColor.R) / redSpan;
                        float greenDistance = greenSpan == 0 ? (currentColor.G == bgColor.G ? 0f : float.PositiveInfinity) : (float)Math.Abs(currentColor.G - bgColor.G) / greenSpan;
                        float blueDistance = blueSpan == 0 ? (currentColor.B == bgColor.B ? 0f : float.PositiveInfinity) : (float)Math.Abs(currentColor.B - bgColor.B) / blueSpan;
                        int channelCount = (redSpan != 0 ? 1 : 0) + (greenSpan != 0 ? 1 : 0) + (blueSpan != 0 ? 1 : 0);

                        // Example: source (255,0,0), background (255,255,255) and pixel
                        // (255,128,128). Red has no span and matches, so it adds 0 and is left out
                        // of the divisor. Green and blue each give 127/255, about 0.498, so the
                        // ratio is 0.498 and the pixel lands about halfway from the background
                        // toward NewColor. If source and background share all RGB values, no
                        // channel counts and MaxValue leaves the pixel as it is.
                        float mixRatio = channelCount == 0 ? float.MaxValue : (redDistance + greenDistance + blueDistance) / channelCount;
                        // Ratios above 1, infinite ones included, leave the pixel alone unless the
                        // threshold test below matches. Remapped pixels take the background's
                        // alpha, because Mix keeps the alpha of its first color.
                        if (mixRatio <= 1.0f)
                        {
                            mixedColor = Mix(bgColor, filterData.NewColor, mixRatio);
                        }
                        else
                        {
                            mixedColor = Color.Empty;
                        }
                    }
                }

                // Applies the per-channel threshold test for both filter types, overriding any
                // between-colors result. Example: source (200,200,200) with threshold 10 accepts
                // (195,208,200) but not (189,200,200). Here Mix keeps the pixel's own alpha.
                if (red <= sourceRed + filterData.ThresholdValue && red >= sourceRed - filterData.ThresholdValue &&
                    green <= sourceGreen + filterData.ThresholdValue && green >= sourceGreen - filterData.ThresholdValue &&
                    blue <= sourceBlue + filterData.ThresholdValue && blue >= sourceBlue - filterData.ThresholdValue)
                {
                    mixedColor = Mix(currentColor, filterData.NewColor, filterData.MixRatio);
                }

                // A color built with FromArgb never equals Color.Empty, so Empty marks a pixel
                // that is left unchanged.
                if (mixedColor != Color.Empty)
                {
                    pixels[i] = mixedColor.B;
                    pixels[i + 1] = mixedColor.G;
                    pixels[i + 2] = mixedColor.R;
                    pixels[i + 3] = mixedColor.A;
                }
            }

            // The whole buffer is written back, untouched pixels included, which is how they keep
            // their source values.
            Marshal.Copy(pixels, 0, destination.Scan0, pixels.Length);
            modify.UnlockBits(destination);
            return modify;
        }

        /// <summary>
        /// Compares RGB only, ignoring alpha and color names, unlike Color's == operator.
        /// </summary>
        private static bool AreColorsSame(Color color1, Color color2)
        {
            if (color1.R != color2.R ||
                color1.G != color2.G ||
                color1.B != color2.B)
            {
                return false;
            }

            return true;
        }
    }


    /// <summary>
    /// Plain holder for a source color, destination color, threshold, mix ratio, sensitivity and an
    /// apply-to-current-control flag.
    /// </summary>
    class ColorBlendParamInfo
    {
        private Color sourceColor;
        private Color destinationColor;
        private int threshold;
        private float mixRatio;
        private double sensitivity;
        private bool applyToCurrentControl;

        public ColorBlendParamInfo(Color sourceColor, Color destinationColor, int threshold, float mixRatio, double sensitivity, bool applyToCurrentControl)
        {
            this.applyToCurrentControl = applyToCurrentControl;
            this.sensitivity = sensitivity;
            this.mixRatio = mixRatio;
            this.threshold = threshold;
            this.sourceColor = sourceColor;
            this.destinationColor = destinationColor;
        }

        public bool ApplyToCurrentControl
        {
            get { return applyToCurrentControl; }
            set { applyToCurrentControl = value; }
        }

        public double Sensitivity
        {
            get { return sensitivity; }
            set { sensitivity = value; }
        }

        public float MixRatio
        {
            get { return mixRatio; }
            set { mixRatio = value; }
        }

        public int Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }

        public Color DestinationColor
        {
            get { return destinationColor; }
            set { destinationColor = value; }
        }

        public Color SourceColor
        {
            get { return sourceColor; }
            set { sourceColor = value; }
        }
    }

    /// <summary>
    /// Holds the settings read by ColorSubstitution. The defaults (mix 0.6, threshold 10, both
    /// colors white) apply only when a property is not set, and CreateSubstitutionFilter sets all
    /// four.
    /// </summary>
    class ColorSubstitutionFilter
    {
        float mixRatio = 0.6f;
        public float MixRatio
        {
            get { return mixRatio; }
            set { mixRatio = value; }
        }

        int thresholdValue = 10;
        public int ThresholdValue
        {
            get { return thresholdValue; }
            set { thresholdValue = value; }
        }

        Color sourceColor = Color.White;
        public Color SourceColor
        {
            get { return sourceColor; }
            set { sourceColor = value; }
        }
        Color newColor = Color.White;
        public Color NewColor
        {
            get { return newColor; }
            set { newColor = value; }
        }


    }

    class MixedColorsSubstitutionFilter : ColorSubstitutionFilter
    {
        /// <summary>
        /// A value of Empty turns off the between-colors rule in ColorSubstitution, even when this
        /// filter type is used.
        /// </summary>
        Color backgroundColor = Color.Empty;
        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }
    }
}
