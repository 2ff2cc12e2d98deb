using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.Scanner
{
    /// <summary>
    /// Kind of scan resolution; created by IScanParameter.CreateScanResolution.
    /// </summary>
    public enum ResolutionType
    {
        /// <summary>One of the instrument's preset angular steps
        /// (<see cref="IResolutionPreset"/>).</summary>
        SphericalResolution = 0,

        /// <summary>A free angular step that the instrument reduces to the nearest step it
        /// supports (<see cref="IResolutionAngular"/>).</summary>
        SphericalReducible = 1,
    }

    /// <summary>
    /// Preset resolutions, coarse to fine.
    /// </summary>
    public enum PresetType
    {
        /// <summary>Coarsest step (1 mrad).</summary>
        LowResolution = 0,

        /// <summary>Same as <see cref="LowResolution"/>.</summary>
        Low = LowResolution,

        /// <summary>Medium step (0.5 mrad).</summary>
        MediumResolution = 1,

        /// <summary>Same as <see cref="MediumResolution"/>.</summary>
        Medium = MediumResolution,

        /// <summary>Fine step (0.25 mrad).</summary>
        HighResolution = 2,

        /// <summary>Same as <see cref="HighResolution"/>.</summary>
        High = HighResolution,

        /// <summary>Finest step (0.125 mrad).</summary>
        VeryHighResolution = 3,

        /// <summary>Same as <see cref="VeryHighResolution"/>.</summary>
        Highest = VeryHighResolution,
    }

    /// <summary>
    /// The density of the points of a scan.
    /// </summary>
    public interface IScanResolution
    {
        /// <summary>
        /// The kind of resolution.
        /// </summary>
        ResolutionType ResolutionType { get; }
    }

    /// <summary>
    /// A preset resolution (<see cref="ResolutionType.SphericalResolution"/>).
    /// </summary>
    public interface IResolutionPreset : IScanResolution
    {
        /// <summary>
        /// The chosen preset; one of <see cref="ListSupportedPresetTypes"/>.
        /// </summary>
        /// <exception cref="System.ArgumentException">(set) The preset is not supported.</exception>
        PresetType PresetType { get; set; }

        /// <summary>
        /// Lists the presets the scanner supports.
        /// </summary>
        IEnumerable<PresetType> ListSupportedPresetTypes();
    }

    /// <summary>
    /// A free angular step between neighbouring points
    /// (<see cref="ResolutionType.SphericalReducible"/>).
    /// </summary>
    public interface IResolutionAngular : IScanResolution
    {
        /// <summary>
        /// The horizontal and vertical step in radians.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">(set) A step is smaller than
        /// the finest step the scanner supports.</exception>
        SphericalAngles IntervalInRadian { get; set; }
    }
}
