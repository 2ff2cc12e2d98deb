using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.ServiceInfo;

namespace Brimeto.Ssi.DriverCommon.Interfaces.ServiceInfo
{
    /// <summary>
    /// Base of an <see cref="ISsiServiceInfo"/> implementation: answers every query from the
    /// driver's <see cref="ServiceInfos"/>, which are read anew on each call.
    /// </summary>
    public abstract class SsiServiceInfoBase : ISsiServiceInfo
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            get { return InterfaceTypeCommon.ServiceInfo; }
        }

        /// <summary>
        /// Gets the service information of the sensor; enumerated once per public call.
        /// </summary>
        protected abstract IEnumerable<IServiceInfo> ServiceInfos { get; }

        /// <inheritdoc />
        public IEnumerable<IServiceInfo> ListServiceInfos()
        {
            return ServiceInfos.ToList();
        }

        /// <inheritdoc />
        public bool IsSupported<TServiceInfo>() where TServiceInfo : IServiceInfo
        {
            return ServiceInfos.OfType<TServiceInfo>().Any();
        }

        /// <inheritdoc />
        public TServiceInfo GetServiceInfo<TServiceInfo>() where TServiceInfo : IServiceInfo
        {
            foreach (var info in ServiceInfos.OfType<TServiceInfo>())
            {
                return info;
            }
            throw new NotSupportedException(string.Format("The sensor does not report the service information {0}.", typeof(TServiceInfo).Name));
        }
    }
}
