/*
 * Describes Sally devices. Each concrete class, marked with the Device attribute, passes its
 * device type and the interface ids it answers on to the SallyDevice base. The base turns each id
 * into an InterfaceDefinition holding its numeric value and enum name, and takes the device name
 * from the enum name of the type. All values are computed once in the base constructor, and the
 * overridden properties only return them. The concrete classes add nothing beyond that constructor
 * call.
 */
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Sally
{
    /// <summary>
    /// A Sally device given by its device type, its name and the interfaces it answers on.
    /// </summary>
    abstract class SallyDevice : DeviceDefinition
    {
        private readonly DeviceType deviceType;
        private readonly string deviceName;
        private readonly InterfaceDefinition[] interfaces;

        /// <summary>
        /// The params array lets each device list any number of interfaces. An empty list yields an
        /// empty Interfaces array, and the array keeps the order in which the ids were given.
        /// </summary>
        protected SallyDevice(DeviceType deviceType, params InterfaceId[] interfaceIds)
        {
            this.deviceType = deviceType;
            // The name is the enum member's name, so DeviceType.Tilt gives "Tilt". A value with no
            // named member would give its number as text.
            deviceName = deviceType.ToString();
            interfaces = new InterfaceDefinition[interfaceIds.Length];
            for (int i = 0; i < interfaceIds.Length; i++)
            {
                // InterfaceId.Tilt, for example, becomes an entry holding the integer value of
                // Tilt and the text "Tilt".
                interfaces[i] = new InterfaceDefinition((int)interfaceIds[i], interfaceIds[i].ToString());
            }
        }

        /// <summary>
        /// Returns the array built in the constructor, the same instance on every call.
        /// </summary>
        public override InterfaceDefinition[] Interfaces
        {
            get { return interfaces; }
        }

        public override int DeviceType
        {
            get { return (int)deviceType; }
        }

        public override string DeviceName
        {
            get { return deviceName; }
        }
    }

    [Device]
    class Ccb_Camera_Device : SallyDevice
    {
        /// <summary>
        /// Sally.DeviceType is qualified so that it names the enum and not the inherited DeviceType
        /// property. This camera's list matches the plummet camera's except for the added
        /// ServoFocus.
        /// </summary>
        public Ccb_Camera_Device() : base(Sally.DeviceType.Ccb_Camera, InterfaceId.XnpInternal, InterfaceId.DeviceCommon, InterfaceId.CameraS,
            InterfaceId.CameraSTest, InterfaceId.CameraDeveloper, InterfaceId.CameraSInternal, InterfaceId.CameraUserCalibration, InterfaceId.ServoFocus)
        {
        }
    }

    [Device]
    class Plummet_Camera_Device : SallyDevice
    {
        public Plummet_Camera_Device() : base(Sally.DeviceType.Plummet_Camera, InterfaceId.XnpInternal, InterfaceId.DeviceCommon, InterfaceId.CameraS,
            InterfaceId.CameraSTest, InterfaceId.CameraDeveloper, InterfaceId.CameraSInternal, InterfaceId.CameraUserCalibration)
        {
        }
    }

    [Device]
    class CoordTransformImpl_Device : SallyDevice
    {
        public CoordTransformImpl_Device() : base(Sally.DeviceType.CoordTransformImpl, InterfaceId.XnpInternal, InterfaceId.DeviceCommon, InterfaceId.CoordTransform)
        {
        }
    }

    [Device]
    class Deflection_Device : SallyDevice
    {
        public Deflection_Device() : base(Sally.DeviceType.Deflection, InterfaceId.XnpInternal, InterfaceId.DeviceCommon, InterfaceId.Deflection,
            InterfaceId.DeflectionTest, InterfaceId.DeflectionService, InterfaceId.GenericFirmwareUpdate)
        {
        }
    }

    /// <summary>
    /// Like the tracker loader, only the internal transport and the firmware update.
    /// </summary>
    [Device]
    class DeflectionLoader_Device : SallyDevice
    {
        /// <summary>
        /// Unlike the other devices here, this one does not list DeviceCommon.
        /// </summary>
        public DeflectionLoader_Device() : base(Sally.DeviceType.DeflectionLoader, InterfaceId.XnpInternal, InterfaceId.GenericFirmwareUpdate)
        {
        }
    }

    [Device]
    class DiagnosticManager_Device : SallyDevice
    {
        public DiagnosticManager_Device() : base(Sally.DeviceType.DiagnosticManager, InterfaceId.XnpInternal, InterfaceId.DeviceCommon, InterfaceId.DiagnosticManager)
        {
        }
    }

    [Device]
    class Edm_Device : SallyDevice
    {
        public Edm_Device() : base(Sally.DeviceType.Edm, InterfaceId.XnpInternal, InterfaceId.DeviceCommon, InterfaceId.Edm,
            InterfaceId.EdmTest, InterfaceId.EdmService, InterfaceId.GenericFirmwareUpdate)
        {
        }
    }

    [Device]
    class ImDebugImpl_Device : SallyDevice
    {
        public ImDebugImpl_Device() : base(Sally.DeviceType.ImDebugImpl, InterfaceId.XnpInternal, InterfaceId.DeviceCommon, InterfaceId.ImDebug)
        {
        }
    }

    [Device]
    class InstrumentManager_Device : SallyDevice
    {
        /// <summary>
        /// Panorama is listed only on this device.
        /// </summary>
        public InstrumentManager_Device() : base(Sally.DeviceType.InstrumentManager, InterfaceId.XnpInternal, InterfaceId.DeviceCommon,
            InterfaceId.InstrumentManager, InterfaceId.InstrumentManagerService, InterfaceId.Panorama)
        {
        }
    }

    [Device]
    class Pcs_Device : SallyDevice
    {
        public Pcs_Device() : base(Sally.DeviceType.Pcs, InterfaceId.XnpInternal, InterfaceId.DeviceCommon, InterfaceId.Pcs,
            InterfaceId.PcsTest, InterfaceId.PcsService)
        {
        }
    }

    [Device]
    class Tilt_Device : SallyDevice
    {
        public Tilt_Device() : base(Sally.DeviceType.Tilt, InterfaceId.XnpInternal, InterfaceId.DeviceCommon, InterfaceId.Tilt)
        {
        }
    }
}
