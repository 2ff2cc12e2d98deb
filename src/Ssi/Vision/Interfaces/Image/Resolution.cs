using System;

namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    /// <summary>
    /// Size of an image in pixels. Two resolutions are equal when width and height are.
    /// </summary>
    public sealed class Resolution : IEquatable<Resolution>
    {
        /// <summary>640 x 480 pixels.</summary>
        public static readonly Resolution VGA640x480 = new Resolution(640, 480);

        /// <summary>2592 x 1944 pixels (5 megapixels).</summary>
        public static readonly Resolution FiveMP2592x1944 = new Resolution(2592, 1944);

        /// <summary>3296 x 2472 pixels (8 megapixels).</summary>
        public static readonly Resolution EightMP3296x2472 = new Resolution(3296, 2472);

        /// <summary>
        /// Creates a resolution.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Width or height is not positive.</exception>
        public Resolution(int width, int height)
        {
            if (width <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(width), width, "Width must be positive.");
            }
            if (height <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(height), height, "Height must be positive.");
            }
            Width = width;
            Height = height;
        }

        /// <summary>Width in pixels.</summary>
        public int Width { get; }

        /// <summary>Height in pixels.</summary>
        public int Height { get; }

        /// <inheritdoc />
        public bool Equals(Resolution other)
        {
            return other is not null && Width == other.Width && Height == other.Height;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as Resolution);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCode.Combine(Width, Height);
        }

        /// <summary>Value equality.</summary>
        public static bool operator ==(Resolution left, Resolution right)
        {
            return left is null ? right is null : left.Equals(right);
        }

        /// <summary>Value inequality.</summary>
        public static bool operator !=(Resolution left, Resolution right)
        {
            return !(left == right);
        }

        /// <summary>"width x height", e.g. "640x480".</summary>
        public override string ToString()
        {
            return Width + "x" + Height;
        }
    }
}
