using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon.Interfaces.Scanner;
using Brimeto.Ssi.Interfaces.Scanner;
using Brimeto.Ssi.Interfaces.Utilities.Frame;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
  /// <summary>
  /// Second half of <see cref="ScanParameter"/>: the frame types the SX scanner supports and the
  /// creation of scan resolutions.
  /// </summary>
  internal partial class ScanParameter
  {
    /// <summary>
    /// The frame shapes the SX scanner both estimates (SXSeriesInstrument.EstimateScan) and starts
    /// (SsiScanner.Scan). Dome, full and ring frames are not listed: the start handles them, but the
    /// estimate has no request for them.
    /// </summary>
    public IEnumerable<FrameType> ListAllFrameTypes()
    {
      return new List<FrameType>
      {
        FrameType.FrameRectangular,
        FrameType.FrameRectangularComplementary,
        FrameType.FramePolygonal,
        FrameType.FramePlanar
      };
    }

    /// <summary>
    /// SphericalResolution gives a preset (starting at LowResolution) among the presets of
    /// GetPresetAngular; SphericalReducible gives a free angular step that starts at the
    /// LowResolution step and may not be finer than the VeryHighResolution step, the finest the
    /// instrument scans.
    /// </summary>
    public IScanResolution CreateScanResolution(ResolutionType resolutionType)
    {
      if (!ListAllScanResolutionTypes().Contains(resolutionType))
        throw new ArgumentException("Resolution type not supported.", "resolutionType");

      var presets = new[] { PresetType.LowResolution, PresetType.MediumResolution, PresetType.HighResolution, PresetType.VeryHighResolution };

      switch (resolutionType)
      {
        case ResolutionType.SphericalResolution:
          return new ResolutionPreset(PresetType.LowResolution, presets);

        case ResolutionType.SphericalReducible:
          return new ResolutionAngular(GetPresetAngular(PresetType.LowResolution)[0], GetPresetAngular(PresetType.VeryHighResolution)[0]);

        default:
          throw new ArgumentOutOfRangeException("resolutionType");
      }
    }
  }
}
