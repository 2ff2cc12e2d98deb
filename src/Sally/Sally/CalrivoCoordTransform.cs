/*
 * Declares two device definitions and the protocol list that contains them. Tracker_Device and
 * TrackerLoader_Device each expose a fixed array of interface id and name pairs, plus a device
 * type and a device name. SallyProtocol holds one static array of thirteen device instances,
 * created once, and returns that same array from both its static Devices property and its instance
 * ProtocolDevices property.
 */
using System.Xml.Serialization;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Sally
{
    [Device]
    class Tracker_Device : DeviceDefinition
    {
        #region DeviceDefinition Members

        public override InterfaceDefinition[] Interfaces
        {
            get { return interfaces; }
        }

        public override int DeviceType
        {
            get { return (int)Sally.DeviceType.Tracker; }
        }

        public override string DeviceName
        {
            get { return "Tracker"; }
        }

        #endregion
          /// <summary>
          /// Nine interfaces, each pairing an InterfaceId value cast to int with a name string
          /// equal to that member's name. The field is declared after the properties, but as a
          /// field initializer it is already set when the constructor runs.
          /// </summary>
          protected InterfaceDefinition[] interfaces = new InterfaceDefinition[]
        {
            new InterfaceDefinition((int)InterfaceId.Tracker, "Tracker"),
            new InterfaceDefinition((int)InterfaceId.XnpInternal, "XnpInternal"),
            new InterfaceDefinition((int)InterfaceId.DeviceCommon, "DeviceCommon"),
            new InterfaceDefinition((int)InterfaceId.Variables, "Variables"),
            new InterfaceDefinition((int)InterfaceId.TrackerTest, "TrackerTest"),
            new InterfaceDefinition((int)InterfaceId.GenericFirmwareUpdate, "GenericFirmwareUpdate"),
            new InterfaceDefinition((int)InterfaceId.CommonDiagnostics, "CommonDiagnostics"),
            new InterfaceDefinition((int)InterfaceId.CtcPcaTest, "CtcPcaTest"),
            new InterfaceDefinition((int)InterfaceId.GenericDevice, "GenericDevice")
        };
        public Tracker_Device()
        { }

    }

    [Device]
    class TrackerLoader_Device : DeviceDefinition
    {
        /// <summary>
        /// Only two interfaces here, and both are also listed for Tracker_Device.
        /// </summary>
        protected InterfaceDefinition[] interfaces = new InterfaceDefinition[]
        {
        new InterfaceDefinition((int)InterfaceId.XnpInternal, "XnpInternal"),
            new InterfaceDefinition((int)InterfaceId.GenericFirmwareUpdate, "GenericFirmwareUpdate")
        };

        #region DeviceDefinition Members

        public override InterfaceDefinition[] Interfaces
        {
            get { return interfaces; }
        }

        public override int DeviceType
        {
            // Uses the TrackerLoader member of Sally.DeviceType, so the loader and the tracker
            // report different device types.
            get { return (int)Sally.DeviceType.TrackerLoader; }
        }

        public override string DeviceName
        {
            get { return "TrackerLoader"; }
        }

        #endregion
    }

    internal class SallyProtocol : IProtocolDefinition
    {
        /// <summary>
        /// Each device is instantiated once when SallyProtocol's static state initializes. Every
        /// caller of Devices or ProtocolDevices gets this same array, so a change to an element is
        /// seen by all of them.
        /// </summary>
        private static DeviceDefinition[] device = new DeviceDefinition[]
	{   new Ccb_Camera_Device(),
        new CoordTransformImpl_Device(),
        new Deflection_Device(),
        new DeflectionLoader_Device(),
        new DiagnosticManager_Device(), 
        new Edm_Device(),
        new ImDebugImpl_Device(), 
        new InstrumentManager_Device(),
        new Pcs_Device(),  
        new Plummet_Camera_Device(),
        new Tilt_Device(), 
        new Tracker_Device(), 
        new TrackerLoader_Device()
	};

        #region IProtocolDefinition Members

        public static DeviceDefinition[] Devices
        {
            get { return device; }
        }

        /// <summary>
        /// Virtual, so a derived protocol can return another list, while the static Devices stays
        /// tied to this array.
        /// </summary>
        public virtual DeviceDefinition[] ProtocolDevices
        {
            get { return device; }
        }
        #endregion

    }

}
