using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Brimeto.Ssi.Interfaces.Scanner;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Scanner
{
    /// <summary>
    /// Value implementation of <see cref="IResolutionPreset"/> (<see cref="ResolutionType.SphericalResolution"/>):
    /// the preset is checked against the supported list.
    /// </summary>
    public class ResolutionPreset : IResolutionPreset
    {
        private readonly ReadOnlyCollection<PresetType> _supportedPresetTypes;
        private PresetType _presetType;

        /// <summary>
        /// Creates the resolution.
        /// </summary>
        /// <param name="presetType">The preset chosen at first; one of the supported presets.</param>
        /// <param name="supportedPresetTypes">The presets the scanner supports (copied).</param>
        /// <exception cref="ArgumentException">The preset is not supported.</exception>
        public ResolutionPreset(PresetType presetType, IEnumerable<PresetType> supportedPresetTypes)
        {
            if (supportedPresetTypes == null)
            {
                throw new ArgumentNullException(nameof(supportedPresetTypes));
            }
            _supportedPresetTypes = new ReadOnlyCollection<PresetType>(supportedPresetTypes.Distinct().ToList());
            PresetType = presetType;
        }

        /// <inheritdoc />
        public ResolutionType ResolutionType
        {
            get { return ResolutionType.SphericalResolution; }
        }

        /// <inheritdoc />
        public PresetType PresetType
        {
            get { return _presetType; }
            set
            {
                if (!_supportedPresetTypes.Contains(value))
                {
                    throw new ArgumentException(string.Format("The preset {0} is not supported.", value), nameof(value));
                }
                _presetType = value;
            }
        }

        /// <inheritdoc />
        public IEnumerable<PresetType> ListSupportedPresetTypes()
        {
            return _supportedPresetTypes;
        }
    }

    /// <summary>
    /// Value implementation of <see cref="IResolutionAngular"/> (<see cref="ResolutionType.SphericalReducible"/>):
    /// the steps must not be finer than the finest step the scanner supports.
    /// </summary>
    public class ResolutionAngular : IResolutionAngular
    {
        private SphericalAngles _intervalInRadian;

        /// <summary>
        /// Creates the resolution.
        /// </summary>
        /// <param name="intervalInRadian">The step chosen at first.</param>
        /// <param name="finestIntervalInRadian">The finest horizontal and vertical step the
        /// scanner supports; both positive.</param>
        /// <exception cref="ArgumentOutOfRangeException">A step is out of range.</exception>
        public ResolutionAngular(SphericalAngles intervalInRadian, SphericalAngles finestIntervalInRadian)
        {
            if (!double.IsFinite(finestIntervalInRadian.HorizontalAngle) || finestIntervalInRadian.HorizontalAngle <= 0
                || !double.IsFinite(finestIntervalInRadian.VerticalAngle) || finestIntervalInRadian.VerticalAngle <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(finestIntervalInRadian), "The finest step must be positive.");
            }
            FinestIntervalInRadian = finestIntervalInRadian;
            IntervalInRadian = intervalInRadian;
        }

        /// <inheritdoc />
        public ResolutionType ResolutionType
        {
            get { return ResolutionType.SphericalReducible; }
        }

        /// <summary>
        /// The finest horizontal and vertical step the scanner supports, in radians.
        /// </summary>
        public SphericalAngles FinestIntervalInRadian { get; }

        /// <inheritdoc />
        public SphericalAngles IntervalInRadian
        {
            get { return _intervalInRadian; }
            set
            {
                // The finest step is positive, so a step at least as large is too.
                if (!double.IsFinite(value.HorizontalAngle) || value.HorizontalAngle < FinestIntervalInRadian.HorizontalAngle
                    || !double.IsFinite(value.VerticalAngle) || value.VerticalAngle < FinestIntervalInRadian.VerticalAngle)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value,
                        string.Format("Each step must be finite and at least the finest step {0}.", FinestIntervalInRadian));
                }
                _intervalInRadian = value;
            }
        }
    }
}
