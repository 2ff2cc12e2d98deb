/*
 * Holds one scanner's scan settings: a resolution, a frame, a manager and a point format. The
 * constructor gives each of these a default built by the matching Create method. Each setter
 * accepts a value only if its type code appears in the matching List method, so a replacement must
 * be of a type these factories support. Every frame created here gets the vertical limits passed
 * to the constructor. EstimateScan hands the current Frame and Resolution to the scanner, and
 * BeginEstimateScan and EndEstimateScan run that same call through AsyncHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Scanner;
using Brimeto.Ssi.DriverCommon.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Scanner;
using Brimeto.Ssi.Interfaces.Scanner.Points;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Types;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
  internal partial class ScanParameter : IScanParameter
  {
    #region Constructors

    /// <summary>
    /// The vertical limits are stored before the defaults are built because CreateScanFrame reads
    /// them. If the frame were created first, it would receive both limits as 0.
    /// </summary>
    public ScanParameter(SsiScanner ssiScanner, double verticalScanLimitMin, double verticalScanLimitMax)
    {
      _ssiScanner = ssiScanner;
      _verticalScanLimitMin = verticalScanLimitMin;
      _verticalScanLimitMax = verticalScanLimitMax;

      // Defaults are spherical resolution, a rectangular frame and an external-storage manager.
      _scanResolution = CreateScanResolution(ResolutionType.SphericalResolution);
      _frame = CreateScanFrame(FrameType.FrameRectangular);
      _manager = CreateScanManager(ScanManageType.ExternalStorageManager);
    }

    #endregion

    #region IScanParameter Members

    public IScanManagement Manager
    {
      get { return _manager; }
      set
      {
        if (value == null) throw new ArgumentNullException("value", "Manager");
        // ListSupportedScanManageTypes yields only ExternalStorageManager, so a non-null manager
        // of any other type is rejected here.
        if (!ListSupportedScanManageTypes().Contains(value.ScanManageType))
          throw new ArgumentException(
            "Given scan manager is not recognized. Use CreateScanManager to build an instance of this object properly.");

        _manager = value;
      }
    }

    /// <summary>
    /// Builds a new two-element list on every call. The Resolution setter checks incoming values
    /// against it.
    /// </summary>
    public IEnumerable<ResolutionType> ListAllScanResolutionTypes()
    {
      return new List<ResolutionType>
      {
        ResolutionType.SphericalResolution,
        ResolutionType.SphericalReducible
      };
    }

    public IScanManagement CreateScanManager(ScanManageType manageType)
    {
      if (manageType == ScanManageType.ExternalStorageManager)
      {
        // Each call returns a new manager built with an empty string and a ScanLimit of (0, 0).
        // Any other manage type throws NotSupportedException.
        return new ManagementExternalStorage(string.Empty, new ScanLimit(0, 0));
      }

      throw new NotSupportedException();
    }

    public IEnumerable<ScanManageType> ListSupportedScanManageTypes()
    {
      // The iterator is re-run on every Manager assignment and yields its single value each time.
      yield return ScanManageType.ExternalStorageManager;
    }

    private SphericalAngles[] GetPresetAngular(PresetType presetType)
    {
      switch (presetType)
      {
        case PresetType.LowResolution:
          return new SphericalAngles[] {new SphericalAngles(1.0/1000, 1.0/1000),new SphericalAngles(1.0/1000, 1.0/1000)};

        case PresetType.MediumResolution:
          return new SphericalAngles[] { new SphericalAngles(1.0 / 2000, 1.0 / 2000), new SphericalAngles(1.0 / 2000, 1.0 / 2000) };

        case PresetType.HighResolution:
          return new SphericalAngles[] { new SphericalAngles(1.0/4000, 1.0/4000), new SphericalAngles(1.0/4000, 1.0/4000) };

        case PresetType.VeryHighResolution:
          return new SphericalAngles[] { new SphericalAngles(1.0/8000, 1.0/8000), new SphericalAngles(1.0/8000, 1.0/8000) };

        default: throw new NotSupportedException("PresetType is not supported");
      }
    }

    public IScanResolution Resolution
    {
      get { return _scanResolution; }
      set
      {
        if (value == null) throw new ArgumentNullException("value");
        // Only the ResolutionType code is checked, not the concrete class of the object.
        if (!ListAllScanResolutionTypes().Contains(value.ResolutionType))
          throw new ArgumentException(
            "Given scan resolution is not recognized. Use CreateScanResolution to build an instance of this object properly.");

        _scanResolution = value;
      }
    }

    public IFrame CreateScanFrame(FrameType scanFrameType)
    {
      // The list check runs first, so unlisted types get ArgumentException. The switch default is
      // reached only by a listed type that has no case below.
      if (!ListAllFrameTypes().Contains(scanFrameType))
        throw new ArgumentException("Frame type not supported.");

      switch (scanFrameType)
      {
        case FrameType.FrameRectangular:
          return new FrameRectangular(_verticalScanLimitMin, _verticalScanLimitMax);

        case FrameType.FrameRectangularComplementary:
          return new FrameRectangularComplementary(_verticalScanLimitMin, _verticalScanLimitMax);

        case FrameType.FramePolygonal:
          return new FramePolygonal(_verticalScanLimitMin, _verticalScanLimitMax);

        case FrameType.FrameDome:
          // The object initializer sets VerticalAngle to π/2 after the constructor runs, so a dome
          // starts with that angle rather than the constructor's value.
          return new FrameDome(_verticalScanLimitMin, _verticalScanLimitMax) { VerticalAngle = Math.PI / 2 };

        case FrameType.FrameFull:
          return new FrameFull(_verticalScanLimitMin, _verticalScanLimitMax);

        case FrameType.FrameRing:
          return new FrameRing(_verticalScanLimitMin, _verticalScanLimitMax);

        case FrameType.FramePlanar:
          return new FramePlanar(_verticalScanLimitMin, _verticalScanLimitMax);

        default:
          throw new ArgumentOutOfRangeException("scanFrameType");
      }
    }

    public IFrame Frame
    {
      get { return _frame; }
      set
      {
        if (value == null) throw new ArgumentNullException("value", "Frame value");
        // As with Resolution, only the FrameType code is compared against ListAllFrameTypes.
        if (!ListAllFrameTypes().Contains(value.FrameType))
          throw new ArgumentException(
            "Given scan frame is not recognized. Use CreateScanFrame to build an instance of this object properly.");

        _frame = value;
      }
    }

    /// <summary>
    /// Model is the only listed format, so it is the only value the PointFormatType setter accepts.
    /// </summary>
    public IEnumerable<PointFormatType> ListAllPointFormatTypes()
    {
      return new List<PointFormatType>
      {
        PointFormatType.Model
      };
    }

    /// <summary>
    /// The default is Model, which is in ListAllPointFormatTypes, so the initial state passes the
    /// setter's own rule.
    /// </summary>
    private PointFormatType _pointFormatType = PointFormatType.Model;

    public PointFormatType PointFormatType
    {
      get { return _pointFormatType; }
      set
      {
        // Any value other than Model throws, and the stored format stays unchanged.
        if (!ListAllPointFormatTypes().Contains(value)) throw new ArgumentException("Unknown point format type found.");

        _pointFormatType = value;
      }
    }

    public IAsyncResult BeginEstimateScan(AsyncCallback callback, object state)
    {
      // Passes EstimateScan as a delegate. The caller gets the estimate by passing the returned
      // IAsyncResult to EndEstimateScan.
      return AsyncHelper.BeginMethod<IScanEstimate>(EstimateScan, callback, state);
    }

    public IScanEstimate EndEstimateScan(IAsyncResult asyncResult)
    {
      return AsyncHelper.EndMethod<IScanEstimate>(asyncResult);
    }

    public IScanEstimate EstimateScan()
    {
      // Reads Frame and Resolution at the moment it executes, so values assigned before then are
      // the ones estimated.
      return _ssiScanner.EstimateScan(Frame, Resolution);
    }

    public bool SaveParameter()
    {
      return false;
    }

    #endregion

    #region Type Members

    /// <summary>
    /// Used only by EstimateScan. The two limits are fixed for the object's lifetime and feed every
    /// created frame.
    /// </summary>
    private readonly SsiScanner _ssiScanner;
    private IScanResolution _scanResolution;
    private IFrame _frame;
    private readonly double _verticalScanLimitMin;
    private readonly double _verticalScanLimitMax;
    private IScanManagement _manager;

    #endregion
  }
}
