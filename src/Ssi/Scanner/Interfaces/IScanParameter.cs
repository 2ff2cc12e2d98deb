using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Scanner.Points;
using Brimeto.Ssi.Interfaces.Utilities.Frame;

namespace Brimeto.Ssi.Interfaces.Scanner
{
    /// <summary>
    /// The settings of a scan: region, resolution, point format and how the points are kept.
    /// Created by <see cref="ISsiScanner.CreateScanParameter"/> with defaults; its Create*
    /// methods make the values its setters accept.
    /// </summary>
    public interface IScanParameter
    {
        /// <summary>
        /// The region to scan.
        /// </summary>
        /// <exception cref="ArgumentException">(set) A frame type the scanner does not support.</exception>
        IFrame Frame { get; set; }

        /// <summary>
        /// The density of the points.
        /// </summary>
        /// <exception cref="ArgumentException">(set) A resolution type the scanner does not support.</exception>
        IScanResolution Resolution { get; set; }

        /// <summary>
        /// How the points are kept.
        /// </summary>
        /// <exception cref="ArgumentException">(set) A management type the scanner does not support.</exception>
        IScanManagement Manager { get; set; }

        /// <summary>
        /// The form of the points delivered.
        /// </summary>
        /// <exception cref="ArgumentException">(set) A format the scanner does not support.</exception>
        PointFormatType PointFormatType { get; set; }

        /// <summary>
        /// Lists the frame types the scanner supports.
        /// </summary>
        IEnumerable<FrameType> ListAllFrameTypes();

        /// <summary>
        /// Creates a frame of the given type within the instrument's vertical limits.
        /// </summary>
        /// <exception cref="ArgumentException">The type is not supported.</exception>
        IFrame CreateScanFrame(FrameType frameType);

        /// <summary>
        /// Lists the resolution types the scanner supports.
        /// </summary>
        IEnumerable<ResolutionType> ListAllScanResolutionTypes();

        /// <summary>
        /// Creates a resolution of the given type with its default value.
        /// </summary>
        /// <exception cref="ArgumentException">The type is not supported.</exception>
        IScanResolution CreateScanResolution(ResolutionType resolutionType);

        /// <summary>
        /// Lists the management types the scanner supports.
        /// </summary>
        IEnumerable<ScanManageType> ListSupportedScanManageTypes();

        /// <summary>
        /// Creates a management of the given type with its default values.
        /// </summary>
        /// <exception cref="NotSupportedException">The type is not supported.</exception>
        IScanManagement CreateScanManager(ScanManageType manageType);

        /// <summary>
        /// Lists the point formats the scanner supports.
        /// </summary>
        IEnumerable<PointFormatType> ListAllPointFormatTypes();

        /// <summary>
        /// Estimates time and points of a scan with the current frame and resolution (while a
        /// scan runs: the latest estimate of that scan).
        /// </summary>
        IScanEstimate EstimateScan();

        /// <summary>
        /// Starts <see cref="EstimateScan"/> on a worker thread.
        /// </summary>
        IAsyncResult BeginEstimateScan(AsyncCallback callback, object state);

        /// <summary>
        /// Waits for an estimate started by <see cref="BeginEstimateScan"/>.
        /// </summary>
        IScanEstimate EndEstimateScan(IAsyncResult asyncResult);

        /// <summary>
        /// Stores the parameter in the sensor for later scans; returns false when the sensor
        /// cannot store it.
        /// </summary>
        bool SaveParameter();
    }
}
