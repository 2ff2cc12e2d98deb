/*
 * Millisecond timeout constants for instrument operations. They range from 5000 for change-face,
 * joystick, turn-to and first-status waits up to 120000 for tilt calibration and search.
 */
namespace Brimeto.Ssi.Driver.SXSeries
{
    static class DefaultTimeouts
    {
        public const int ChangeFaceTimeoutMs = 5000;
        public const int MeasurementTimeoutMs = 12000;
        public const int JoystickTimeoutMs = 5000;
        public const int TurnToTimeoutMs = 5000;
        public const int FirstInstrumentStatusTimeoutMs = 5000;
        /// <summary>
        /// 120000 ms is two minutes; only SearchTimeoutMs matches it as the largest value here.
        /// </summary>
        public const int TiltCalibrationTimeoutMs = 120000;
        public const int TrackerCalibrationTimeoutMs = 30000;
        public const int AutomaticCameraCalibrationTimeoutMs = 90000;
        public const int SearchTimeoutMs = 120000;
        public const int BlinkLaserTimeout = 8000;
    }
}
