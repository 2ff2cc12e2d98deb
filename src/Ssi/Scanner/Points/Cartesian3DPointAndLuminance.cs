using System;
using System.Globalization;
using Brimeto.Ssi.Interfaces.Utilities.Point;

namespace Brimeto.Ssi.Interfaces.Scanner.Points
{
    /// <summary>
    /// A scanned point with Cartesian coordinates in metres and the luminance (reflected signal
    /// strength) the instrument measured for it.
    /// </summary>
    public class Cartesian3DPointAndLuminance : Cartesian3DPoint
    {
        /// <summary>
        /// Creates the point.
        /// </summary>
        /// <param name="point">The coordinates.</param>
        /// <param name="luminance">The luminance, 0 (dark) to 255 (bright).</param>
        public Cartesian3DPointAndLuminance(ICartesian3DPoint point, byte luminance)
            : base(point ?? throw new ArgumentNullException(nameof(point)))
        {
            Luminance = luminance;
        }

        /// <summary>
        /// The luminance, 0 (dark) to 255 (bright).
        /// </summary>
        public byte Luminance { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}) L={3}", X, Y, Z, Luminance);
        }
    }

    /// <summary>
    /// A scanned point with Cartesian coordinates in metres, luminance and colour.
    /// </summary>
    public class Cartesian3DPointLuminanceRgb : Cartesian3DPoint
    {
        /// <summary>
        /// Creates the point.
        /// </summary>
        /// <param name="point">The coordinates.</param>
        /// <param name="luminance">The luminance, 0 (dark) to 255 (bright).</param>
        /// <param name="red">Red component.</param>
        /// <param name="green">Green component.</param>
        /// <param name="blue">Blue component.</param>
        public Cartesian3DPointLuminanceRgb(ICartesian3DPoint point, byte luminance, byte red, byte green, byte blue)
            : base(point ?? throw new ArgumentNullException(nameof(point)))
        {
            Luminance = luminance;
            Red = red;
            Green = green;
            Blue = blue;
        }

        /// <summary>
        /// The luminance, 0 (dark) to 255 (bright).
        /// </summary>
        public byte Luminance { get; }

        /// <summary>
        /// Red component.
        /// </summary>
        public byte Red { get; }

        /// <summary>
        /// Green component.
        /// </summary>
        public byte Green { get; }

        /// <summary>
        /// Blue component.
        /// </summary>
        public byte Blue { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}) L={3} RGB={4},{5},{6}", X, Y, Z, Luminance, Red, Green, Blue);
        }
    }
}
