using System;
using System.Drawing;
using System.IO;

namespace VisualStyleBuilder.Design.Properties
{
    /// <summary>
    /// The designer's images and icon, made once on first use. No art ships with the code: each
    /// is a blank (transparent) placeholder of a usual size, except the splash, a white card, and the
    /// hue spectrum, drawn here.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap splashImage;
        private static Icon mainIcon;
        private static Bitmap pinImage;
        private static Bitmap tileImage;
        private static Bitmap hueImage;

        internal static Bitmap splash
        {
            get { return splashImage ?? (splashImage = CreateBlankCard(480, 300)); }
        }

        internal static Icon VsbMainIcon
        {
            get { return mainIcon ?? (mainIcon = CreateBlankIcon(16)); }
        }

        internal static Bitmap Pin
        {
            get { return pinImage ?? (pinImage = new Bitmap(16, 16)); }
        }

        internal static Bitmap MapVsbTile
        {
            get { return tileImage ?? (tileImage = new Bitmap(256, 256)); }
        }

        internal static Bitmap hue
        {
            get { return hueImage ?? (hueImage = CreateHueSpectrum(360, 12)); }
        }

        /// <summary>
        /// An opaque white 32-bit picture, so the splash window shows as a plain card.
        /// </summary>
        private static Bitmap CreateBlankCard(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
            }

            return bitmap;
        }

        /// <summary>
        /// The hue circle laid out left to right at full saturation and brightness.
        /// </summary>
        private static Bitmap CreateHueSpectrum(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            for (int x = 0; x < width; x++)
            {
                double hue = 360.0 * x / width;
                int sector = (int)(hue / 60) % 6;
                int rising = (int)Math.Round(255 * (hue / 60 - Math.Floor(hue / 60)));
                int falling = 255 - rising;
                Color color = sector == 0 ? Color.FromArgb(255, rising, 0) :
                    sector == 1 ? Color.FromArgb(falling, 255, 0) :
                    sector == 2 ? Color.FromArgb(0, 255, rising) :
                    sector == 3 ? Color.FromArgb(0, falling, 255) :
                    sector == 4 ? Color.FromArgb(rising, 0, 255) : Color.FromArgb(255, 0, falling);
                for (int y = 0; y < height; y++)
                {
                    bitmap.SetPixel(x, y, color);
                }
            }

            return bitmap;
        }

        /// <summary>
        /// A transparent 32-bit icon of size x size, written as an .ico file in memory.
        /// </summary>
        private static Icon CreateBlankIcon(int size)
        {
            int maskRowBytes = ((size + 31) / 32) * 4;
            int imageBytes = 40 + size * size * 4 + maskRowBytes * size;
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            // ICONDIR and one ICONDIRENTRY.
            writer.Write((short)0);
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write((byte)size);
            writer.Write((byte)size);
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(imageBytes);
            writer.Write(6 + 16);

            // BITMAPINFOHEADER (height counts the image and the mask), then pixels and mask.
            writer.Write(40);
            writer.Write(size);
            writer.Write(size * 2);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(0);
            writer.Write(size * size * 4 + maskRowBytes * size);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            writer.Write(new byte[size * size * 4]);
            writer.Write(new byte[maskRowBytes * size]);
            writer.Flush();

            stream.Position = 0;
            return new Icon(stream);
        }
    }
}

namespace VisualStyleBuilder.Properties
{
    // Imported by some of the designer's files; the resources live in
    // VisualStyleBuilder.Design.Properties.
    internal static class NamespaceMarker
    {
    }
}
