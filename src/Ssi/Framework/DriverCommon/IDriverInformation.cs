using System;

namespace Brimeto.Ssi.DriverCommon.Interfaces
{
    /// <summary>
    /// Identity of a sensor driver: stable id, names, version and the licence feature it is
    /// sold under.
    /// </summary>
    public interface IDriverInformation
    {
        /// <summary>
        /// Stable id of the driver; saved references to the driver use it.
        /// </summary>
        Guid UniqueId { get; }

        string DisplayName { get; }

        string Version { get; }

        string Copyright { get; }

        /// <summary>
        /// Name of the licence feature that must be licensed to create the driver.
        /// </summary>
        string LicenseName { get; }
    }
}
