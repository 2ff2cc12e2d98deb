namespace Brimeto.Ssi.Interfaces.Tilt
{
    /// <summary>
    /// State of the instrument's level (tilt) sensor.
    /// </summary>
    /// <remarks>
    /// Two vocabularies are in use for the same states: <see cref="LevelingInProgress"/> is the
    /// same value as <see cref="DualAxesSensorOn"/> (both axes read and the instrument is within
    /// range) and <see cref="OutOfRange"/> the same value as <see cref="SensorIsNotLevel"/>.
    /// </remarks>
    public enum TiltState
    {
        /// <summary>The instrument has no tilt sensor.</summary>
        NoSensor = 0,

        /// <summary>Only one axis of the tilt sensor is read.</summary>
        SingleAxisSensor = 1,

        /// <summary>Both axes of the tilt sensor are read and the instrument is within range.</summary>
        DualAxesSensorOn = 2,

        /// <summary>The instrument is tilted beyond the range of the sensor.</summary>
        SensorIsNotLevel = 3,

        /// <summary>The tilt sensor is not calibrated.</summary>
        NotCalibrated = 4,

        /// <summary>The tilt sensor reported an error.</summary>
        Error = 5,

        /// <summary>Same as <see cref="DualAxesSensorOn"/>.</summary>
        LevelingInProgress = DualAxesSensorOn,

        /// <summary>Same as <see cref="SensorIsNotLevel"/>.</summary>
        OutOfRange = SensorIsNotLevel,
    }
}
