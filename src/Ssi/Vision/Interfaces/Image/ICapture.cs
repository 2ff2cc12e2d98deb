using System.Collections.Generic;
using System.IO;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    /// <summary>
    /// One captured image (still, video frame or panorama image) with the imaging properties
    /// valid when it was taken.
    /// </summary>
    public interface ICapture
    {
        /// <summary>Width of the image in pixels.</summary>
        int Width { get; }

        /// <summary>Height of the image in pixels.</summary>
        int Height { get; }

        /// <summary>Encoding of <see cref="Stream"/>.</summary>
        ImageFormatType Format { get; }

        /// <summary>The image data.</summary>
        Stream Stream { get; }

        /// <summary>The imaging properties of the image, at most one of each type.</summary>
        IEnumerable<IImagingProperty> Properties { get; }

        /// <summary>Whether the image has a property of the given type.</summary>
        bool HasProperty(ImagingPropertyType imagingPropertyType);

        /// <summary>The property of the given type, or null if the image has none.</summary>
        IImagingProperty GetProperty(ImagingPropertyType imagingPropertyType);
    }
}
