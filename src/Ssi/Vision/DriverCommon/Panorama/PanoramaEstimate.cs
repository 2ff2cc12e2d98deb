/*
 * Holds an immutable snapshot of panorama progress: images captured, images in total, and a time
 * estimate. The constructor checks its arguments before storing them in get-only properties, and
 * ToString joins the three into one line of text.
 */
using System;
using Brimeto.Ssi.Interfaces.Utilities.Time;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Panorama
{
    /// <summary>
    /// Value implementation of <see cref="IPanoramaEstimate"/>.
    /// </summary>
    public class PanoramaEstimate : IPanoramaEstimate
    {
        /// <summary>
        /// Creates an estimate.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">A count is negative.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="timeEstimate"/> is null.</exception>
        public PanoramaEstimate(int imagesCaptured, int imagesTotal, ITimeEstimate timeEstimate)
        {
            // A count of zero is accepted; only a negative value throws, and the exception carries
            // both the parameter name and the rejected value.
            if (imagesCaptured < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(imagesCaptured), imagesCaptured, "Count must not be negative.");
            }
            if (imagesTotal < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(imagesTotal), imagesTotal, "Count must not be negative.");
            }

            ImagesCaptured = imagesCaptured;
            ImagesTotal = imagesTotal;
            // The null check runs after both count checks, so a negative count is reported first
            // even when the time estimate is also missing.
            TimeEstimate = timeEstimate ?? throw new ArgumentNullException(nameof(timeEstimate));
        }

        /// <inheritdoc />
        public int ImagesCaptured { get; }

        /// <inheritdoc />
        public int ImagesTotal { get; }

        /// <inheritdoc />
        public ITimeEstimate TimeEstimate { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            // For example, 3 captured of 12 gives "3/12 images, " followed by whatever the time
            // estimate's own ToString returns.
            return $"{ImagesCaptured}/{ImagesTotal} images, {TimeEstimate}";
        }
    }
}
