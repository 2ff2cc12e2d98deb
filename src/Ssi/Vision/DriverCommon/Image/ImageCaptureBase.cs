using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Image
{
    /// <summary>
    /// Base of an <see cref="ICapture"/>: keeps the image size and its imaging properties, at most
    /// one of each <see cref="ImagingPropertyType"/>. The derived class supplies the data.
    /// </summary>
    public abstract class ImageCaptureBase : ICapture
    {
        private readonly List<IImagingProperty> _properties = new List<IImagingProperty>();

        /// <summary>
        /// Creates the capture with a copy of the camera's properties; of several camera properties
        /// of one type the last one is kept. Later changes to the camera do not affect the capture.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Width or height is negative.</exception>
        protected ImageCaptureBase(int width, int height, IEnumerable<IImagingProperty> cameraProperties)
        {
            if (width < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(width), width, "Width must not be negative.");
            }
            if (height < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(height), height, "Height must not be negative.");
            }

            Width = width;
            Height = height;

            if (cameraProperties != null)
            {
                foreach (var property in cameraProperties.Where(p => p != null))
                {
                    _properties.RemoveAll(p => p.ImagingPropertyType == property.ImagingPropertyType);
                    _properties.Add(property);
                }
            }
        }

        /// <inheritdoc />
        public int Width { get; }

        /// <inheritdoc />
        public int Height { get; }

        /// <inheritdoc />
        public abstract ImageFormatType Format { get; }

        /// <inheritdoc />
        public abstract Stream Stream { get; }

        /// <inheritdoc />
        public IEnumerable<IImagingProperty> Properties
        {
            get { return _properties.AsReadOnly(); }
        }

        /// <inheritdoc />
        public bool HasProperty(ImagingPropertyType imagingPropertyType)
        {
            return _properties.Any(p => p.ImagingPropertyType == imagingPropertyType);
        }

        /// <inheritdoc />
        public IImagingProperty GetProperty(ImagingPropertyType imagingPropertyType)
        {
            return _properties.FirstOrDefault(p => p.ImagingPropertyType == imagingPropertyType);
        }

        /// <summary>
        /// Adds a property.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="property"/> is null.</exception>
        /// <exception cref="ArgumentException">The capture already has a property of that type; remove it first.</exception>
        protected void AddProperty(IImagingProperty property)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }
            if (HasProperty(property.ImagingPropertyType))
            {
                throw new ArgumentException(
                    $"The capture already has a property of type {property.ImagingPropertyType}.", nameof(property));
            }
            _properties.Add(property);
        }

        /// <summary>
        /// Removes a property.
        /// </summary>
        /// <returns>Whether the property was held.</returns>
        protected bool RemoveProperty(IImagingProperty property)
        {
            return property != null && _properties.Remove(property);
        }
    }
}
