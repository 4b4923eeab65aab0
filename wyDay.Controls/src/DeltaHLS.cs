using System;
using System.Drawing;

namespace wyDay.Controls
{
    /// <summary>
    /// A change in hue (degrees), lightness and saturation (0 to 1) that is applied to a color.
    /// The hue wraps around the color circle; lightness and saturation stop at 0 and 1.
    /// </summary>
    public class DeltaHLS
    {
        readonly double hue, lightness, saturation;

        public DeltaHLS(double h, double l, double s)
        {
            hue = h;
            lightness = l;
            saturation = s;
        }

        public Color ApplyDelta(Color c)
        {
            double h = (c.GetHue() + hue) % 360;
            if (h < 0)
                h += 360;

            double l = Math.Max(0, Math.Min(1, c.GetBrightness() + lightness));
            double s = Math.Max(0, Math.Min(1, c.GetSaturation() + saturation));

            // HLS to RGB
            double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
            double p = 2 * l - q;
            h /= 360;

            return Color.FromArgb(c.A, ToByte(p, q, h + 1 / 3.0), ToByte(p, q, h), ToByte(p, q, h - 1 / 3.0));
        }

        static int ToByte(double p, double q, double t)
        {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;

            double v;
            if (t < 1 / 6.0) v = p + (q - p) * 6 * t;
            else if (t < 0.5) v = q;
            else if (t < 2 / 3.0) v = p + (q - p) * (2 / 3.0 - t) * 6;
            else v = p;

            return (int)Math.Round(v * 255);
        }
    }
}
