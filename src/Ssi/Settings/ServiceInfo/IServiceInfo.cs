using System;

namespace Brimeto.Ssi.Interfaces.ServiceInfo
{
    /// <summary>
    /// One item of service information of the sensor; see <see cref="NextServiceDateInfo"/> and
    /// <see cref="ServiceRequiredInfo"/>.
    /// </summary>
    public interface IServiceInfo
    {
    }

    /// <summary>
    /// The date when the sensor is due for its next service.
    /// </summary>
    public sealed class NextServiceDateInfo : IServiceInfo
    {
        /// <summary>
        /// Gets or sets the date of the next service.
        /// </summary>
        public DateTime Value { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Next service: " + Value.ToString("yyyy-MM-dd");
        }
    }

    /// <summary>
    /// Whether the sensor needs a service now.
    /// </summary>
    public sealed class ServiceRequiredInfo : IServiceInfo
    {
        /// <summary>
        /// Gets or sets whether a service is required.
        /// </summary>
        public bool Value { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Service required: " + Value;
        }
    }
}
