/*
 * Runs prism searches on an SX series sensor. Search checks the currently configured target when
 * the sensor exposes ISsiTargets, turns the parameter into a horizontal and a vertical angle, and
 * issues a relative search on the instrument inside a CommandBegin/CommandEnd bracket while
 * SearchState reads Searching. CancelSearch and StopRunningSearch stop the instrument's search,
 * the latter using the running flag passed in to bring the instrument and SearchState back into
 * agreement.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Search;
using Brimeto.Ssi.Interfaces.TotalStation.Search;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
    internal class SsiSearch : SsiSearchBase
    {
        private readonly SXSeriesSensor _sensor;

        public SsiSearch(SXSeriesSensor sensor)
        {
            _sensor = sensor;
        }

        /// <summary>
        /// Get a list of search parameter types which are supported by the Instrument Driver.
        /// </summary>
        /// <returns>An array with search parameter types which are supported.</returns>
        public override IEnumerable<SearchParameterType> ListSupportedParameterTypes()
        {
            yield return SearchParameterType.RelativeAngles;
            yield return SearchParameterType.HorizontalAngle;
        }

        /// <summary>
        /// Creates a search parameter.
        /// </summary>
        /// <param name="parameterType"> The search parameter type to create. The search parameter type has to be supported by the sensor.</param>
        /// <returns>The search specific search parameter with default initialization values.</returns>       
        public override ISearchParameter CreateParameter(SearchParameterType parameterType)
        {
            // Each type gets fixed defaults; any type other than these two throws
            // NotSupportedException.
            if (parameterType == SearchParameterType.RelativeAngles)
            {
                return new SearchParameterRelativeAngles(0.03491, 0.8727, 0.03491, 6.28318357);
            }
            if (parameterType == SearchParameterType.HorizontalAngle)
            {
                return new SearchParameterHorizontalAngle(0.03491, 6.28318357);
            }
            throw new NotSupportedException("SearchParameterType is not supported.");
        }

        public override bool IsTargetSupported(ITarget target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
          
            // Only an advanced prism target in Automatic working mode qualifies; any other target
            // type returns false rather than throwing.
            return (target is IPrismAdvancedTarget) && (((IPrismAdvancedTarget)target).WorkingMode == WorkingMode.Automatic);
        }

        /// <summary>
        /// Finds the prism with the help of the searched parameters.
        /// </summary>
        /// <param name="parameter"> The search specific search parameter.</param>
        public override void Search(ISearchParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // If the sensor has no ISsiTargets interface, all target checks are skipped and the
            // search runs.
            var ssiTargets = _sensor.GetInterface<ISsiTargets>();

            if (ssiTargets != null)
            {
                var target = ssiTargets.GetTarget();

                if (target != null)
                {
                    // The checks run in order: direct-type targets, then a Manual advanced prism,
                    // then no target at all, then IsTargetSupported, so each case gets its own
                    // exception; a null target passes the first two and is caught by the third.
                    if (target.TargetType == TargetType.Direct ||
                        target.TargetType == TargetType.DirectCameraReflectiveTarget ||
                        target.TargetType == TargetType.Reflectorless ||
                        target.TargetType == TargetType.MeteoDevice)
                    {
                        throw new TargetNotSupportedException("Search does not support direct reflex targets");
                    }
                }

                if (target is IPrismAdvancedTarget && ((IPrismAdvancedTarget)target).WorkingMode == WorkingMode.Manual)
                {
                    throw new WorkingModeException();
                }

                if (target == null)
                {
                    throw new NoTargetConfiguredException();
                }

                // Reached with a non-null target that is not an Automatic advanced prism, for
                // example a prism target without the advanced interface.
                if (!IsTargetSupported(target))
                {
                    throw new TargetNotSupportedException("Search is not allowed in manual lock mode");
                }
            }

            var horizontalAngle = 0.0; //rad
            var verticalAngle = 0.0; //rad

            // Any parameter type besides these two searches with both angles at 0.
            if (parameter.Type == SearchParameterType.RelativeAngles)
            {
                var angles = (ISearchParameterRelativeAngles)parameter;
                horizontalAngle = angles.HorizontalAngle;
                verticalAngle = angles.VerticalAngle;
            }
            else if (parameter.Type == SearchParameterType.HorizontalAngle)
            {
                horizontalAngle = ((ISearchParameterHorizontalAngle)parameter).HorizontalAngle;
                // A small fixed vertical value is sent with the horizontal-only parameter.
                verticalAngle = 0.0001;
            }

            try
            {
                _sensor.CommandBegin("Search");
         
                // Set after CommandBegin; the finally resets it to Idle whether the search
                // succeeded or threw, so SearchState reads Searching only during the instrument
                // call.
                SearchState = SearchState.Searching;

                _sensor.Instrument.SearchRelative(horizontalAngle, verticalAngle);
            }
            catch (Exception e)
            {
                // Failures go through the sensor's logging helper, tagged with this method's name.
                _sensor.LogAndThrowException(Logger.GetMethodName(), e);
            }
            finally
            {
                _sensor.CommandEnd();
                SearchState = SearchState.Idle;
            }
        }

        public override void CancelSearch()
        {
            _sensor.CheckConnected();

            // Checks only the connection; SearchState is not touched here.
            _sensor.Instrument.StopSearch();
        }

        public void StopRunningSearch(bool searchRunning)
        {
            // Reconciles a reported running flag with SearchState: a search running on the
            // instrument while the driver is Idle is stopped, a Searching state with nothing
            // running is ended through SimulateStopSearch, and matching states do nothing.
            if (searchRunning && SearchState == SearchState.Idle)
            {
                _sensor.Instrument.StopSearch();
            }
            else
            {
                if (!searchRunning && SearchState == SearchState.Searching)
                {
                    _sensor.Instrument.SimulateStopSearch();
                }
            }
        }
    }
}
