using System;
using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.TotalStation.Targets
{
    /// <summary>
    /// Chooses the target the instrument measures to (reflectorless, prism, laser pointer …).
    /// </summary>
    public interface ISsiTargets : ISsiInterface
    {
        /// <summary>
        /// Raised when the target is set or its lock state changes.
        /// </summary>
        event EventHandler<TargetChangedEventArgs> TargetChanged;

        /// <summary>
        /// Lists the target types the instrument supports.
        /// </summary>
        IEnumerable<TargetType> ListSupportedTargetTypes();

        /// <summary>
        /// Whether the instrument supports the given target type.
        /// </summary>
        bool IsSupported(TargetType targetType);

        /// <summary>
        /// Creates a target of a supported type with default settings.
        /// </summary>
        ITarget CreateTarget(TargetType targetType);

        /// <summary>
        /// Returns the active target, or null when none is set.
        /// </summary>
        ITarget GetTarget();

        /// <summary>
        /// Makes the given target (created by <see cref="CreateTarget"/>) the active one.
        /// </summary>
        void SetTarget(ITarget target);
    }

    /// <summary>
    /// Carries the target after a change.
    /// </summary>
    public class TargetChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <param name="target">The target after the change.</param>
        public TargetChangedEventArgs(ITarget target)
        {
            Target = target;
        }

        /// <summary>
        /// The target after the change.
        /// </summary>
        public ITarget Target { get; private set; }
    }
}
