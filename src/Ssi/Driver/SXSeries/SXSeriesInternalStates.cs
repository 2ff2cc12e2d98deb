/*
 * Plain set of flags, one bool per instrument activity, recording which streams and operations are
 * running or suspended; it holds no logic and every flag starts false.
 */
namespace Brimeto.Ssi.Driver.SXSeries
{
    internal class SXSeriesInternalStates
    {
        public bool IdleAnglesRunning;
        public bool SyncTrackingRunning;
        public bool TiltRunning;
        public bool InstrumentStatusRunning;
        public bool ScanRunning;
        public bool ScanSuspended;
        public bool MeasurementRunning;
        public bool ServoRunning;
        public bool JoystickRunning;
        public bool TiltCalibrationRunning;
        public bool TrackerCalibrationRunning;
        public bool PanoramaRunning;
        public bool SearchRunning;
        public bool CameraCalibrationRunning;
    }
}
