/*
 * Reports service information read from the instrument: the next service date when the instrument
 * supports it, and whether service is required in every case. As an iterator, nothing is queried
 * until the caller enumerates.
 */
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.ServiceInfo;
using Brimeto.Ssi.Interfaces.ServiceInfo;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
    internal class SsiServiceInfo : SsiServiceInfoBase
    {        
        private readonly SXSeriesSensor _sensor;

        /// <summary>
        /// Initializes a new instance of the <see cref="SsiServiceInfo"/> class.
        /// </summary>
        public SsiServiceInfo(SXSeriesSensor sensor)
        {
            _sensor = sensor;
        }

        protected override IEnumerable<IServiceInfo> ServiceInfos
        {
            get
            {
                _sensor.CheckConnected();

                // When unsupported, only ServiceRequiredInfo is produced.
                if (_sensor.Instrument.SupportsServiceInfo())
                {
                    yield return new NextServiceDateInfo
                    {
                        Value = _sensor.Instrument.NextServiceTime()
                    };
                }
                yield return new ServiceRequiredInfo
                {
                    Value = _sensor.Instrument.ServiceRequired()
                };       
            }
        }
    }
}
