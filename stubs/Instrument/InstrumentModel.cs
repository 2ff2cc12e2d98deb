/*
 * Part of the stand-in for the instrument (see Program.cs): the core of the
 * instrument model: its devices, identity, state and capabilities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.Supervisor;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;

namespace Brimeto.Stubs.Instrument
{
    /// <summary>
    /// A device of the instrument that clients register to.
    /// </summary>
    internal sealed class ModelDevice
    {
        public ModelDevice(byte type, ushort address, uint serial, string name)
        {
            Type = type;
            Address = address;
            Serial = serial;
            Name = name;
        }

        public byte Type { get; private set; }

        public ushort Address { get; private set; }

        public uint Serial { get; private set; }

        public string Name { get; private set; }
    }

    /// <summary>
    /// What the instrument is and holds. Every answer of the stand-in is computed from here, and
    /// every Set request changes it. The parts of each area are in the other files.
    /// </summary>
    internal sealed partial class InstrumentModel
    {
        public const byte ImDeviceType = 16;
        public const byte CcbCameraDeviceType = 23;
        public const byte PlummetCameraDeviceType = 24;

        public InstrumentModel()
        {
            Devices = new List<ModelDevice>
            {
                new ModelDevice(255, Instrument.SupervisorAddress, SerialNumber, "Supervisor"),
                new ModelDevice(ImDeviceType, 0x0010, 61001, "InstrumentManager"),
                new ModelDevice(CcbCameraDeviceType, 0x0017, 62001, "Ccb_Camera"),
                new ModelDevice(PlummetCameraDeviceType, 0x0018, 63001, "Plummet_Camera"),
            };
            foreach (CapabilityId id in Enum.GetValues(typeof(CapabilityId)))
            {
                CapabilityStatus[id] = Brimeto.Core.CommonTypes.CapabilityStatus.Ok;
            }
            // A real unit, not a simulator.
            CapabilityStatus.Remove(CapabilityId.FuncSimulated);
            CapabilityStatus.Remove(CapabilityId.HwSimulated);
        }

        public List<ModelDevice> Devices { get; private set; }

        public string Firmware { get; set; } = "4.10.2";

        public string InstrumentName { get; set; } = "SX12 Station";

        public string ModelName { get; set; } = "SX12";

        public ushort ModelNumber { get; set; } = 12;

        public uint SerialNumber { get; set; } = 34567;

        public StateId State { get; set; } = StateId.Idle;

        /// <summary>
        /// The capabilities the instrument has and their status (Ok unless a test breaks one).
        /// </summary>
        public Dictionary<CapabilityId, CapabilityStatus> CapabilityStatus { get; } = new Dictionary<CapabilityId, CapabilityStatus>();

        public DateTime NextServiceDate { get; set; } = new DateTime(2027, 6, 30, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The PIN; null when PIN/PUK protection is off.
        /// </summary>
        public string Pin { get; set; }

        public string Puk { get; set; } = "12345678";

        public byte PinTriesRemaining { get; set; } = 3;

        /// <summary>
        /// Names of the registered clients, and whether each has unlocked its access level and
        /// its PIN.
        /// </summary>
        public Dictionary<string, RegisteredClient> Clients { get; } = new Dictionary<string, RegisteredClient>();

        public ModelDevice DeviceByType(byte type)
        {
            return Devices.FirstOrDefault(device => device.Type == type);
        }

        public static CapabilityType TypeOf(CapabilityId id)
        {
            string name = id.ToString();
            if (name.StartsWith("Main", StringComparison.Ordinal))
            {
                return CapabilityType.Main;
            }
            if (name.StartsWith("Func", StringComparison.Ordinal))
            {
                return CapabilityType.Functional;
            }
            if (name.StartsWith("Opt", StringComparison.Ordinal))
            {
                return CapabilityType.Option;
            }
            if (name.StartsWith("Inter", StringComparison.Ordinal))
            {
                return CapabilityType.Internal;
            }
            return name.StartsWith("Dev", StringComparison.Ordinal) ? CapabilityType.Device : CapabilityType.Hardware;
        }

        public bool Has(CapabilityId id)
        {
            Brimeto.Core.CommonTypes.CapabilityStatus status;
            return CapabilityStatus.TryGetValue(id, out status) && status == Brimeto.Core.CommonTypes.CapabilityStatus.Ok;
        }
    }

    /// <summary>
    /// A client known to the supervisor.
    /// </summary>
    internal sealed class RegisteredClient
    {
        public ushort Address { get; set; }

        public InstrumentAccessLevel AccessLevel { get; set; }

        public bool Unlocked { get; set; }

        public bool PinUnlocked { get; set; }
    }
}
