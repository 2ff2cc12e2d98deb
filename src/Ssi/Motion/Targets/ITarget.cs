using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.TotalStation.Targets
{
    /// <summary>
    /// A target the instrument measures to; the concrete kind is given by <see cref="TargetType"/>.
    /// </summary>
    public interface ITarget
    {
        /// <summary>
        /// The kind of target, which tells the interface it implements.
        /// </summary>
        TargetType TargetType { get; }
    }

    /// <summary>
    /// A reflectorless (direct reflex) target.
    /// </summary>
    public interface IDirectReflexTarget : ITarget
    {
        /// <summary>
        /// Whether the laser pointer should mark the measured spot.
        /// </summary>
        bool UseLaserPointer { get; set; }
    }

    /// <summary>
    /// A prism whose lock (tracking) behaviour can be chosen, and which reports whether the
    /// instrument is locked on it.
    /// </summary>
    public interface IPrismAdvancedTarget : ITarget
    {
        /// <summary>
        /// The working modes this target accepts.
        /// </summary>
        IEnumerable<WorkingMode> SupportedWorkingModes { get; }

        /// <summary>
        /// Whether the instrument locks onto the prism (<see cref="Targets.WorkingMode.Tracking"/>)
        /// or not (<see cref="Targets.WorkingMode.Static"/>).
        /// </summary>
        WorkingMode WorkingMode { get; set; }

        /// <summary>
        /// Whether the instrument is locked on the prism.
        /// </summary>
        TargetState State { get; }
    }

    /// <summary>
    /// A reflectorless target marked by a laser pointer whose mode can be chosen.
    /// </summary>
    public interface ILaserPointerAdvancedTarget : ITarget
    {
        /// <summary>
        /// The laser pointer modes this target accepts.
        /// </summary>
        IEnumerable<LaserPointerOperationMode> SupportedOperationModes { get; }

        /// <summary>
        /// The laser pointer mode.
        /// </summary>
        LaserPointerOperationMode OperationMode { get; set; }
    }
}
