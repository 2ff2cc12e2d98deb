using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.StatusLight;

namespace Brimeto.Ssi.DriverCommon.Interfaces.StatusLight
{
    /// <summary>
    /// Setting of one status light.
    /// </summary>
    public sealed class StatusLightConfiguration : IStatusLightConfiguration
    {
        private readonly List<StatusLightState> _supportedStates;

        private StatusLightState _lightState;

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusLightConfiguration"/> class.
        /// </summary>
        /// <param name="lightType">The light.</param>
        /// <param name="priority">Priority of the setting; higher wins.</param>
        /// <param name="lightState">Initial state; must be one of <paramref name="supportedStates"/>.</param>
        /// <param name="supportedStates">The states the light supports.</param>
        public StatusLightConfiguration(StatusLightType lightType, int priority, StatusLightState lightState, IEnumerable<StatusLightState> supportedStates)
        {
            if (supportedStates == null)
            {
                throw new ArgumentNullException(nameof(supportedStates));
            }
            LightType = lightType;
            Priority = priority;
            _supportedStates = supportedStates.Distinct().ToList();
            LightState = lightState;
        }

        /// <inheritdoc />
        public StatusLightType LightType { get; }

        /// <inheritdoc />
        public int Priority { get; }

        /// <inheritdoc />
        public IEnumerable<StatusLightState> SupportedStates
        {
            get { return _supportedStates.AsReadOnly(); }
        }

        /// <inheritdoc />
        public StatusLightState LightState
        {
            get
            {
                return _lightState;
            }
            set
            {
                if (!_supportedStates.Contains(value))
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, string.Format("The light {0} does not support the state {1}.", LightType, value));
                }
                _lightState = value;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("{0}: {1} (priority {2})", LightType, LightState, Priority);
        }
    }
}
