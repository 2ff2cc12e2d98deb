using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Targets
{
    /// <summary>
    /// A reflectorless target.
    /// </summary>
    public class DefaultDirectReflexTarget : IDirectReflexTarget
    {
        /// <summary>
        /// Creates the target.
        /// </summary>
        /// <param name="useLaserPointer">Whether the laser pointer marks the measured spot.</param>
        public DefaultDirectReflexTarget(bool useLaserPointer)
        {
            UseLaserPointer = useLaserPointer;
        }

        /// <inheritdoc />
        public TargetType TargetType
        {
            get { return TargetType.DirectReflex; }
        }

        /// <inheritdoc />
        public bool UseLaserPointer { get; set; }
    }

    /// <summary>
    /// A prism without lock.
    /// </summary>
    public class DefaultPrismTarget : ITarget
    {
        /// <inheritdoc />
        public TargetType TargetType
        {
            get { return TargetType.Prism; }
        }
    }

    /// <summary>
    /// A prism with a selectable working mode (lock off or on) and the lock state reported by the
    /// driver.
    /// </summary>
    public class DefaultPrismAdvancedTarget : IPrismAdvancedTarget
    {
        private readonly IReadOnlyList<WorkingMode> _supportedWorkingModes;
        private WorkingMode _workingMode;

        /// <summary>
        /// Creates the target in state <see cref="TargetState.LostTarget"/>.
        /// </summary>
        /// <param name="supportedWorkingModes">The working modes the target accepts (at least one).</param>
        /// <param name="workingMode">The initial working mode; one of the supported modes.</param>
        public DefaultPrismAdvancedTarget(WorkingMode[] supportedWorkingModes, WorkingMode workingMode)
        {
            _supportedWorkingModes = ParameterChecks.CopyChoices(supportedWorkingModes, "supportedWorkingModes", "At least one working mode must be supported.");
            WorkingMode = workingMode;
            State = TargetState.LostTarget;
        }

        /// <inheritdoc />
        public virtual TargetType TargetType
        {
            get { return TargetType.PrismAdvanced; }
        }

        /// <inheritdoc />
        public IEnumerable<WorkingMode> SupportedWorkingModes
        {
            get { return _supportedWorkingModes; }
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">The mode is not one of the supported modes.</exception>
        public WorkingMode WorkingMode
        {
            get { return _workingMode; }
            set { _workingMode = ParameterChecks.CheckChoice(value, _supportedWorkingModes, "value", "The working mode is not supported by this target."); }
        }

        /// <inheritdoc />
        public TargetState State { get; private set; }

        /// <summary>
        /// Sets the lock state; called by the driver when the instrument reports a change.
        /// </summary>
        public void SetState(TargetState state)
        {
            State = state;
        }
    }

    /// <summary>
    /// The 360° passive prism with a selectable working mode.
    /// </summary>
    public class DefaultBrimeto360PassiveTarget : DefaultPrismAdvancedTarget
    {
        /// <summary>
        /// Creates the target.
        /// </summary>
        /// <param name="supportedWorkingModes">The working modes the target accepts (at least one).</param>
        /// <param name="workingMode">The initial working mode; one of the supported modes.</param>
        public DefaultBrimeto360PassiveTarget(WorkingMode[] supportedWorkingModes, WorkingMode workingMode)
            : base(supportedWorkingModes, workingMode)
        {
        }

        /// <inheritdoc />
        public override TargetType TargetType
        {
            get { return TargetType.Brimeto360Passive; }
        }
    }

    /// <summary>
    /// The multi-track passive target with a selectable working mode.
    /// </summary>
    public class DefaultBrimetoMultiTrackPassiveTarget : DefaultPrismAdvancedTarget
    {
        /// <summary>
        /// Creates the target.
        /// </summary>
        /// <param name="supportedWorkingModes">The working modes the target accepts (at least one).</param>
        /// <param name="workingMode">The initial working mode; one of the supported modes.</param>
        public DefaultBrimetoMultiTrackPassiveTarget(WorkingMode[] supportedWorkingModes, WorkingMode workingMode)
            : base(supportedWorkingModes, workingMode)
        {
        }

        /// <inheritdoc />
        public override TargetType TargetType
        {
            get { return TargetType.BrimetoMultiTrackPassive; }
        }
    }

    /// <summary>
    /// A reflectorless target marked by a laser pointer in a selectable mode.
    /// </summary>
    public class DefaultLaserPointerAdvancedTarget : ILaserPointerAdvancedTarget
    {
        private static readonly LaserPointerOperationMode[] AllOperationModes =
            Enum.GetValues(typeof(LaserPointerOperationMode)).Cast<LaserPointerOperationMode>().Distinct().ToArray();

        private LaserPointerOperationMode _operationMode;

        /// <summary>
        /// Creates the target.
        /// </summary>
        /// <param name="operationMode">The initial laser pointer mode.</param>
        public DefaultLaserPointerAdvancedTarget(LaserPointerOperationMode operationMode)
        {
            OperationMode = operationMode;
        }

        /// <inheritdoc />
        public TargetType TargetType
        {
            get { return TargetType.LaserPointerAdvanced; }
        }

        /// <inheritdoc />
        public IEnumerable<LaserPointerOperationMode> SupportedOperationModes
        {
            get { return AllOperationModes; }
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentOutOfRangeException">The mode is unknown.</exception>
        public LaserPointerOperationMode OperationMode
        {
            get { return _operationMode; }
            set { _operationMode = ParameterChecks.CheckChoice(value, AllOperationModes, "value", "Unknown laser pointer mode."); }
        }
    }
}
