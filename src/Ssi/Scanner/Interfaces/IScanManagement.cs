namespace Brimeto.Ssi.Interfaces.Scanner
{
    /// <summary>
    /// How the points of a scan are kept besides the ScanDataReceived event.
    /// </summary>
    public enum ScanManageType
    {
        /// <summary>The points are also written to a point-cloud file in a folder of the host
        /// (see <see cref="IManagementExternalStorage"/>).</summary>
        ExternalStorageManager = 0,

        /// <summary>Same as <see cref="ExternalStorageManager"/>.</summary>
        SaveScanToExternalStorage = ExternalStorageManager,
    }

    /// <summary>
    /// How the points of a scan are kept; created by IScanParameter.CreateScanManager.
    /// </summary>
    public interface IScanManagement
    {
        /// <summary>
        /// The kind of management.
        /// </summary>
        ScanManageType ScanManageType { get; }
    }

    /// <summary>
    /// Writes the points of a scan to a point-cloud file in a folder of the host, keeping only
    /// points within the distance limits.
    /// </summary>
    public interface IManagementExternalStorage : IScanManagement
    {
        /// <summary>
        /// The folder the file is written to; empty for no file.
        /// </summary>
        string ScanFileFolder { get; set; }

        /// <summary>
        /// The distance limits of the points written to the file.
        /// </summary>
        ScanLimit ScanLimit { get; set; }
    }
}
