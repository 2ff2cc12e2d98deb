using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.ServiceInfo
{
    /// <summary>
    /// Reports the service state of the sensor: when it is due and whether it is required now.
    /// </summary>
    public interface ISsiServiceInfo : ISsiInterface
    {
        /// <summary>
        /// Lists every item of service information the sensor reports.
        /// </summary>
        IEnumerable<IServiceInfo> ListServiceInfos();

        /// <summary>
        /// Tells whether the sensor reports an item of the given kind.
        /// </summary>
        /// <typeparam name="TServiceInfo">The kind of item, for example
        /// <see cref="NextServiceDateInfo"/>.</typeparam>
        bool IsSupported<TServiceInfo>() where TServiceInfo : IServiceInfo;

        /// <summary>
        /// Gets the item of the given kind.
        /// </summary>
        /// <typeparam name="TServiceInfo">The kind of item, for example
        /// <see cref="NextServiceDateInfo"/>.</typeparam>
        /// <exception cref="System.NotSupportedException">The sensor does not report an item of
        /// that kind.</exception>
        TServiceInfo GetServiceInfo<TServiceInfo>() where TServiceInfo : IServiceInfo;
    }
}
