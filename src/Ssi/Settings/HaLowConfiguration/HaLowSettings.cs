using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.HaLowConfiguration
{
    /// <summary>
    /// A set of HaLow parameters, read from or written to the sensor.
    /// </summary>
    public class HaLowSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HaLowSettings"/> class with no parameters.
        /// </summary>
        public HaLowSettings()
        {
            Parameters = new List<IHaLowParameter>();
        }

        /// <summary>
        /// Gets the parameters; at most one of each kind is expected.
        /// </summary>
        public IList<IHaLowParameter> Parameters { get; }
    }
}
