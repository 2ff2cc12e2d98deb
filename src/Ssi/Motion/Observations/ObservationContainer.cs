/*
 * Keeps the non-null observations of one measurement in an array filled once by the constructor,
 * and finds them by the interface they implement. Both lookups scan that array in the order given,
 * so if two entries implement the same kind, GetObservation returns the earlier one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Observations
{
    /// <summary>
    /// The observations of one measurement.
    /// </summary>
    public class ObservationContainer : IObservationContainer
    {
        private readonly IObservation[] _observations;

        /// <summary>
        /// Creates the container.
        /// </summary>
        /// <param name="observations">The observations; null entries are ignored.</param>
        public ObservationContainer(IEnumerable<IObservation> observations)
        {
            if (observations == null)
            {
                throw new ArgumentNullException("observations");
            }

            // Null entries are dropped here, so the lookups never meet null.
            _observations = observations.Where(o => o != null).ToArray();
        }

        /// <inheritdoc />
        public bool HasObservation<T>() where T : IObservation
        {
            return _observations.OfType<T>().Any();
        }

        /// <inheritdoc />
        public T GetObservation<T>() where T : IObservation
        {
            foreach (var observation in _observations)
            {
                // `is T` matches any observation implementing T, so one object implementing two
                // kinds answers both.
                if (observation is T)
                {
                    return (T)observation;
                }
            }

            // Reached when no entry matches, including an empty container.
            throw new InvalidOperationException("The measurement holds no observation of type " + typeof(T).Name + ".");
        }
    }
}
