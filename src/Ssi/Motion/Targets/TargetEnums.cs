namespace Brimeto.Ssi.Interfaces.TotalStation.Targets
{
    /// <summary>
    /// Kinds of target. Several names denote the same kind (aliases of one value).
    /// </summary>
    public enum TargetType
    {
        /// <summary>Reflectorless measurement to any surface (<see cref="IDirectReflexTarget"/>).</summary>
        DirectReflex = 0,

        /// <summary>Alias of <see cref="DirectReflex"/>.</summary>
        DrStandard = DirectReflex,

        /// <summary>Alias of <see cref="DirectReflex"/>.</summary>
        Direct = DirectReflex,

        /// <summary>Alias of <see cref="DirectReflex"/>.</summary>
        Reflectorless = DirectReflex,

        /// <summary>A prism without lock.</summary>
        Prism = 1,

        /// <summary>Alias of <see cref="Prism"/>.</summary>
        PrismStandard = Prism,

        /// <summary>A prism with selectable lock (<see cref="IPrismAdvancedTarget"/>).</summary>
        PrismAdvanced = 2,

        /// <summary>The 360° passive prism; distances and vertical angles get its reduction.</summary>
        Brimeto360Passive = 3,

        /// <summary>Alias of <see cref="Brimeto360Passive"/>.</summary>
        PrismRoundTripContinuous = Brimeto360Passive,

        /// <summary>The multi-track passive target; distances and vertical angles get its reduction.</summary>
        BrimetoMultiTrackPassive = 4,

        /// <summary>Alias of <see cref="BrimetoMultiTrackPassive"/>.</summary>
        PrismMultiTrackContinuous = BrimetoMultiTrackPassive,

        /// <summary>Reflectorless with a selectable laser pointer mode (<see cref="ILaserPointerAdvancedTarget"/>).</summary>
        LaserPointerAdvanced = 5,

        /// <summary>Alias of <see cref="LaserPointerAdvanced"/>.</summary>
        DrLaserPointer = LaserPointerAdvanced,

        /// <summary>Alias of <see cref="LaserPointerAdvanced"/>.</summary>
        LaserPointer = LaserPointerAdvanced,

        /// <summary>A reflective target sighted by camera.</summary>
        DirectCameraReflectiveTarget = 6,

        /// <summary>A meteorological sensor, not a measuring target.</summary>
        MeteoDevice = 7,
    }

    /// <summary>
    /// Lock behaviour of a prism target. The names fall into two groups of aliases: lock off
    /// (<see cref="Static"/>) and lock on (<see cref="Tracking"/>).
    /// </summary>
    public enum WorkingMode
    {
        /// <summary>Lock off: the instrument does not follow the prism.</summary>
        Static = 0,

        /// <summary>Alias of <see cref="Static"/>.</summary>
        Standard = Static,

        /// <summary>Alias of <see cref="Static"/>.</summary>
        Manual = Static,

        /// <summary>Alias of <see cref="Static"/>.</summary>
        ARC = Static,

        /// <summary>Lock on: the instrument locks onto the prism and follows it.</summary>
        Tracking = 1,

        /// <summary>Alias of <see cref="Tracking"/>.</summary>
        AutoLock = Tracking,

        /// <summary>Alias of <see cref="Tracking"/>.</summary>
        Automatic = Tracking,

        /// <summary>Alias of <see cref="Tracking"/>.</summary>
        Tracker = Tracking,
    }

    /// <summary>
    /// Modes of the laser pointer. Several names denote the same mode (aliases of one value).
    /// </summary>
    public enum LaserPointerOperationMode
    {
        /// <summary>Laser pointer off.</summary>
        Off = 0,

        /// <summary>Alias of <see cref="Off"/>.</summary>
        OFF = Off,

        /// <summary>Alias of <see cref="Off"/>.</summary>
        LaserOff = Off,

        /// <summary>Steady at low power.</summary>
        Low = 1,

        /// <summary>Steady at high power.</summary>
        High = 2,

        /// <summary>Alias of <see cref="High"/>: steady, continuous pointing.</summary>
        Continuous = High,

        /// <summary>Flashing at high power.</summary>
        Flash = 3,

        /// <summary>Pre-marking: the pointer is on while the spot is chosen, before measuring.</summary>
        Premark = 4,
    }

    /// <summary>
    /// Whether the instrument is locked on the target.
    /// </summary>
    public enum TargetState
    {
        /// <summary>Not locked (never locked or lock lost).</summary>
        LostTarget = 0,

        /// <summary>Locked on the target.</summary>
        OnTarget = 1,
    }
}
