namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// Identifies a calibration a sensor offers through <see cref="ISsiCalibration"/>.
    /// <see cref="None"/> means that no calibration is running.
    /// </summary>
    public enum CalibrationType
    {
        /// <summary>No calibration (nothing running).</summary>
        None = 0,

        /// <summary>Tilt compensator (tilt offset) calibration.</summary>
        Compensator = 1,

        /// <summary>Automatic autolock (tracker collimation) calibration.</summary>
        AutolockAutomatic = 2,

        /// <summary>Reset of the autolock (tracker collimation) calibration.</summary>
        AutolockReset = 3,

        /// <summary>Guided camera collimation calibration on both faces.</summary>
        Camera = 4,

        /// <summary>Camera collimation calibration run by the instrument.</summary>
        CameraAutomatic = 5,

        /// <summary>Reset of a camera collimation calibration.</summary>
        CameraReset = 6,

        /// <summary>Auto-focus offset calibration.</summary>
        AutoFocus = 7,

        /// <summary>Laser pointer collimation calibration.</summary>
        Laser = 8,

        /// <summary>Laser focus offset calibration.</summary>
        LaserFocus = 9,
    }
}
