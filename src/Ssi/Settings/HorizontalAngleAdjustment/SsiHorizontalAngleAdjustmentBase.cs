/*
 * Base for drivers that read and set the horizontal circle offset in radians. It fixes the
 * reported interface type and leaves both offset calls to the derived class.
 */
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation
{
    /// <summary>
    /// Base of an <see cref="ISsiHorizontalAngleAdjustment"/> implementation.
    /// </summary>
    public abstract class SsiHorizontalAngleAdjustmentBase : ISsiHorizontalAngleAdjustment
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            // Taken from the total-station group, not the common one.
            get { return InterfaceTypeTotalStation.HorizontalAngleAdjustment; }
        }

        /// <inheritdoc />
        public abstract void SetHorizontalAngleOffset(double horizontalAngleOffset);

        /// <inheritdoc />
        public abstract double GetHorizontalAngleOffset();
    }
}
