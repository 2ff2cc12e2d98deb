using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Targets
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiTargets"/>: answers the support query and raises
    /// <see cref="TargetChanged"/>.
    /// </summary>
    public abstract class SsiTargetsBase : ISsiTargets
    {
        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeTotalStation.Target"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeTotalStation.Target; }
        }

        /// <inheritdoc />
        public event EventHandler<TargetChangedEventArgs> TargetChanged;

        /// <inheritdoc />
        public bool IsSupported(TargetType targetType)
        {
            return ListSupportedTargetTypes().Contains(targetType);
        }

        /// <inheritdoc />
        public abstract IEnumerable<TargetType> ListSupportedTargetTypes();

        /// <inheritdoc />
        public abstract ITarget CreateTarget(TargetType targetType);

        /// <inheritdoc />
        public abstract ITarget GetTarget();

        /// <inheritdoc />
        public abstract void SetTarget(ITarget target);

        /// <summary>
        /// Raises <see cref="TargetChanged"/> for the given target.
        /// </summary>
        protected virtual void OnTargetChanged(ITarget target)
        {
            var handler = TargetChanged;
            if (handler != null)
            {
                handler(this, new TargetChangedEventArgs(target));
            }
        }
    }
}
