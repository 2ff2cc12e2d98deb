/*
 * Identifies the SSI interfaces a sensor can offer by a group and a name. InterfaceType has an
 * internal constructor, and the four static holder classes create each value once as a static
 * readonly field, with a private constant giving the group shared by all fields of that holder.
 * The class overrides neither Equals nor the equality operators, so values compare by reference.
 * SensorBase.GetInterface relies on this when it checks candidate.InterfaceType against the
 * requested type.
 */
using System;

namespace Brimeto.Ssi
{
    /// <summary>
    /// Type-safe enumeration of the SSI interfaces. Every value is a singleton held by one of the
    /// static holder classes (InterfaceTypeCommon, InterfaceTypeTotalStation, InterfaceTypeVision,
    /// InterfaceTypeScanner), one per group and name, so values compare by reference.
    /// </summary>
    public sealed class InterfaceType
    {
        /// <summary>
        /// Being internal, values can only be created inside this assembly.
        /// </summary>
        internal InterfaceType(string group, string name)
        {
            // A null group or name throws ArgumentNullException, so ToString never has a null
            // part.
            Group = group ?? throw new ArgumentNullException(nameof(group));
            Name = name ?? throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// The holder group, for example "TotalStation".
        /// </summary>
        public string Group { get; }

        /// <summary>
        /// The interface name within its group, for example "Target".
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Joins group and name with a dot: Group "TotalStation" and Name "Target" give
        /// "TotalStation.Target". This text appears in the message SensorBase.GetInterface throws
        /// when an interface is not offered.
        /// </summary>
        public override string ToString()
        {
            return Group + "." + Name;
        }
    }

    /// <summary>
    /// Interface types every kind of sensor may offer.
    /// </summary>
    public static class InterfaceTypeCommon
    {
        /// <summary>
        /// Every field below takes this group, so for example Power prints as "Common.Power".
        /// </summary>
        private const string GroupName = "Common";

        /// <summary>
        /// Static readonly fields are created once, when the class is initialized. A second
        /// InterfaceType built with the same group and name would be a different object and would
        /// not compare equal to this one.
        /// </summary>
        public static readonly InterfaceType SensorProperties = new InterfaceType(GroupName, "SensorProperties");
        public static readonly InterfaceType ServiceInfo = new InterfaceType(GroupName, "ServiceInfo");
        public static readonly InterfaceType Authentication = new InterfaceType(GroupName, "Authentication");
        public static readonly InterfaceType CorrectionValues = new InterfaceType(GroupName, "CorrectionValues");
        public static readonly InterfaceType InstrumentAccuracies = new InterfaceType(GroupName, "InstrumentAccuracies");
        public static readonly InterfaceType Power = new InterfaceType(GroupName, "Power");
        public static readonly InterfaceType Pressure = new InterfaceType(GroupName, "Pressure");
        public static readonly InterfaceType Temperature = new InterfaceType(GroupName, "Temperature");
        public static readonly InterfaceType WifiConfiguration = new InterfaceType(GroupName, "WifiConfiguration");
        public static readonly InterfaceType HaLowConfiguration = new InterfaceType(GroupName, "HaLowConfiguration");
        public static readonly InterfaceType StartupConfiguration = new InterfaceType(GroupName, "StartupConfiguration");
        public static readonly InterfaceType Calibration = new InterfaceType(GroupName, "Calibration");
        public static readonly InterfaceType Tilt = new InterfaceType(GroupName, "Tilt");
        public static readonly InterfaceType Servo = new InterfaceType(GroupName, "Servo");
        public static readonly InterfaceType Joystick = new InterfaceType(GroupName, "Joystick");
        public static readonly InterfaceType StatusLight = new InterfaceType(GroupName, "StatusLight");
    }

    /// <summary>
    /// Interface types specific to total stations.
    /// </summary>
    public static class InterfaceTypeTotalStation
    {
        /// <summary>
        /// Group shared by the total-station values, so Target prints as "TotalStation.Target".
        /// </summary>
        private const string GroupName = "TotalStation";

        public static readonly InterfaceType PpmCorrectionParameter = new InterfaceType(GroupName, "PpmCorrectionParameter");
        public static readonly InterfaceType RadioConfiguration = new InterfaceType(GroupName, "RadioConfiguration");
        public static readonly InterfaceType HorizontalAngleAdjustment = new InterfaceType(GroupName, "HorizontalAngleAdjustment");
        public static readonly InterfaceType TiltCompensator = new InterfaceType(GroupName, "TiltCompensator");
        public static readonly InterfaceType Face = new InterfaceType(GroupName, "Face");
        public static readonly InterfaceType IdleAngles = new InterfaceType(GroupName, "IdleAngles");
        public static readonly InterfaceType Target = new InterfaceType(GroupName, "Target");
        public static readonly InterfaceType TargetAiming = new InterfaceType(GroupName, "TargetAiming");
        public static readonly InterfaceType ServoFocusAdvanced = new InterfaceType(GroupName, "ServoFocusAdvanced");
        public static readonly InterfaceType Measurement = new InterfaceType(GroupName, "Measurement");
        public static readonly InterfaceType Tracking = new InterfaceType(GroupName, "Tracking");
        public static readonly InterfaceType Search = new InterfaceType(GroupName, "Search");
    }

    /// <summary>
    /// Interface types of imaging sensors.
    /// </summary>
    public static class InterfaceTypeVision
    {
        /// <summary>
        /// The Vision and Scanner holders each hold a single value whose name repeats its group,
        /// which gives "Vision.Vision" here.
        /// </summary>
        private const string GroupName = "Vision";

        public static readonly InterfaceType Vision = new InterfaceType(GroupName, "Vision");
    }

    /// <summary>
    /// Interface types of scanning sensors.
    /// </summary>
    public static class InterfaceTypeScanner
    {
        private const string GroupName = "Scanner";

        /// <summary>
        /// Prints as "Scanner.Scanner" and, like every value here, is matched by reference and not
        /// by its text.
        /// </summary>
        public static readonly InterfaceType Scanner = new InterfaceType(GroupName, "Scanner");
    }
}
