/*
 * Part of the stand-in for the instrument (see Program.cs): the supervisor
 * (registration, unlocking, PIN/PUK, sessions, state, identity and capabilities).
 */
using System;
using System.Linq;
using Brimeto.Core.Battery;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.Error;
using Brimeto.Core.InstrumentConnect;
using Brimeto.Core.Supervisor;
using Brimeto.Core.SupervisorManagement;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types;
using Brimeto.Xnp.XnpClient.HelpClasses;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;

namespace Brimeto.Stubs.Instrument
{
    /// <summary>
    /// The supervisor: registration, unlocking, PIN/PUK, sessions, state, identity and
    /// capabilities.
    /// </summary>
    internal sealed partial class Instrument
    {
        private readonly Random _random = new Random();

        private void AddRulesSupervisor()
        {
            On<RegisterClientToSupervisor2_Request>((call, request) =>
            {
                ClientRegisterErrorFlags flags;
                var client = Register(call.Session, request.ClientName, out flags);
                var info = new ClientInfo(call.Session.ClientAddress, request.ClientName, client.AccessLevel, new TArray<TU16>());
                call.Reply(new RegisterClientToSupervisor2_Response(flags, new DeviceInstance(255, Model.SerialNumber), info, new TArray<ClientInfo>()));
            });
            On<RegisterClientToSupervisor_Request>((call, request) =>
            {
                Register(call.Session, request.ClientName, out _);
                call.Reply(new RegisterClientToSupervisor_Response(Model.SerialNumber));
            });
            On<UnregisterClientFromSupervisor_Request>((call, request) =>
            {
                if (call.Session.ClientName != null)
                {
                    Model.Clients.Remove(call.Session.ClientName);
                }
                call.Session.ClientName = null;
            });
            On<GetUnlockAccessCode_Request>((call, request) =>
            {
                call.Session.UnlockSeed = (uint)_random.Next();
                call.Reply(new GetUnlockAccessCode_Response(call.Session.UnlockSeed));
            });
            On<UnlockAccessLevel_Request>((call, request) =>
            {
                var client = RegisteredCaller(call);
                if (client == null)
                {
                    return;
                }
                if ((uint)request.Key != AccessLevelHelper.GetKey(request.RequestedLevel, call.Session.UnlockSeed))
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.InvalidUnlockKey, "Wrong unlock key");
                    return;
                }
                client.AccessLevel = request.RequestedLevel;
                client.Unlocked = true;
            });
            On<GetPinPukStatus_Request>((call, request) =>
            {
                var client = call.Session.ClientName == null ? null : Model.Clients[call.Session.ClientName];
                call.Reply(new GetPinPukStatus_Response(PinPukStatusOf(client), Model.PinTriesRemaining));
            });
            On<TryUnlockWithPin_Request>((call, request) =>
            {
                var client = RegisteredCaller(call);
                if (client == null)
                {
                    return;
                }
                bool success = Model.PinTriesRemaining > 0 && (string)request.Code == Model.Pin;
                if (success)
                {
                    client.PinUnlocked = true;
                    Model.PinTriesRemaining = 3;
                }
                else if (Model.PinTriesRemaining > 0)
                {
                    Model.PinTriesRemaining--;
                }
                call.Reply(new TryUnlockWithPin_Response(success, Model.PinTriesRemaining));
            });
            On<UnlockWithPuk_Request>((call, request) =>
            {
                var client = RegisteredCaller(call);
                if (client == null)
                {
                    return;
                }
                if ((string)request.Code != Model.Puk)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.InvalidPukCode, "Wrong PUK");
                    return;
                }
                client.PinUnlocked = true;
                Model.PinTriesRemaining = 3;
            });
            On<SetPin_Request>((call, request) =>
            {
                Model.Pin = request.Code;
            });
            On<GetPinPuk_Request>((call, request) =>
            {
                call.Reply(new GetPinPuk_Response(Model.Pin ?? string.Empty, Model.Puk));
            });
            On<Prepare_Request>((call, request) =>
            {
                ChangeState(call, request.TargetState);
                var devices = request.Devices
                    .Select(wanted => Model.Devices.FirstOrDefault(d => d.Type == (byte)wanted.Type && ((uint)wanted.Serial == 0 || d.Serial == (uint)wanted.Serial)))
                    .Where(device => device != null)
                    .Select(device => new DeviceHandlerInfo(new DeviceInstance(device.Type, device.Serial), (uint)device.Address, (byte)Model.State))
                    .ToArray();
                call.Event(new PrepareComplete_Event(PrepareStatus.Ok, new SessionInfo(1, "session", new TArray<SessionClient>()), request.ClientId,
                    Model.State, new TArray<DeviceHandlerInfo>(devices)));
            });
            On<GetSystemTime_Request>((call, request) =>
            {
                var now = DateTime.UtcNow;
                call.Reply(new GetSystemTime_Response(SyncTime(now), (uint)now.Year, (uint)now.Month, (uint)now.DayOfWeek, (uint)now.Day,
                    (uint)now.Hour, (uint)now.Minute, (uint)now.Second, (uint)now.Millisecond));
            });
            On<GetInstrumentInfo_Request>((call, request) =>
            {
                call.Reply(new GetInstrumentInfo_Response(Model.Firmware, Model.InstrumentName, Model.ModelName, Model.ModelNumber, Model.SerialNumber));
            });
            On<GetCapabilitiesV2_Request>((call, request) =>
            {
                var capabilities = new TArray<CapabilityV2>(Capabilities(null).ToArray());
                // The detected capabilities are listed under the first device.
                var detected = Model.Devices.Take(1).Select(device => new CapabilityListV2(device.Serial, device.Type, capabilities)).ToArray();
                call.Reply(new GetCapabilitiesV2_Response(new TArray<CapabilityListV2>(detected), capabilities));
            });
            On<GetCapabilitiesEx_Request>((call, request) =>
            {
                var ids = request.CapIds.Select(id => (ushort)id).ToList();
                var caps = Capabilities(request.Type).Where(cap => ids.Count == 0 || ids.Contains(cap.Id)).ToArray();
                call.Reply(new GetCapabilitiesEx_Response(new TArray<CapabilityV2>(caps)));
            });
            On<GetNextServiceDate_Request>((call, request) =>
            {
                call.Reply(new GetNextServiceDate_Response(SyncTime(Model.NextServiceDate)));
            });
            On<RegisterClientToDevice_Request>((call, request) =>
            {
                var device = Model.Devices.FirstOrDefault(d => d.Type == (byte)request.TargetDeviceActorType
                    && ((uint)request.TargetDeviceSerial == 0 || d.Serial == (uint)request.TargetDeviceSerial));
                if (device == null)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.DeviceNotRegistered, $"No device of type {(byte)request.TargetDeviceActorType}");
                    return;
                }
                call.Reply(new RegisterClientToDevice_Response(device.Address, device.Serial, device.Name));
            });
            On<GetDeviceInfo_Request>((call, request) =>
            {
                var devices = Model.Devices.Select(device => new DeviceInfo(device.Type, device.Address, device.Serial, device.Name, new TArray<TU16>())).ToArray();
                call.Reply(new GetDeviceInfo_Response(new TArray<DeviceInfo>(devices)));
            });
            On<GetState_Request>((call, request) =>
            {
                call.Reply(new GetState_Response((byte)Model.State));
            });
            On<SetState_Request>((call, request) =>
            {
                ChangeState(call, request.TargetState);
            });
        }

        /// <summary>
        /// Puts the instrument into a state; a change is broadcast (StateChange) after the
        /// response.
        /// </summary>
        private void ChangeState(Call call, StateId target)
        {
            var previous = Model.State;
            Model.State = target;
            if (previous != target)
            {
                call.Then(() => Broadcast(SupervisorAddress, new StateChange_Event(previous, target, StateChangeEventReason.EnteredToState)));
            }
        }

        /// <summary>
        /// Registers the link's client under its name and returns it, with the flags of the
        /// registration. A name that is registered already comes back as the same client: it
        /// keeps its unlock, so that a client can reconnect.
        /// </summary>
        private RegisteredClient Register(Session session, string name, out ClientRegisterErrorFlags flags)
        {
            flags = ClientRegisterErrorFlags.None;
            RegisteredClient client;
            if (Model.Clients.TryGetValue(name, out client))
            {
                flags |= ClientRegisterErrorFlags.AlreadyRegistered | ClientRegisterErrorFlags.SameName;
                if (client.Address == session.ClientAddress)
                {
                    flags |= ClientRegisterErrorFlags.SameAddess;
                }
            }
            else
            {
                client = new RegisteredClient { AccessLevel = InstrumentAccessLevel.Locked };
                Model.Clients[name] = client;
            }
            client.Address = session.ClientAddress;
            session.ClientName = name;
            if (client.Unlocked)
            {
                flags |= ClientRegisterErrorFlags.Unlocked;
            }
            if (Model.Pin != null)
            {
                flags |= ClientRegisterErrorFlags.PinPukEnabled;
                if (!client.PinUnlocked)
                {
                    flags |= Model.PinTriesRemaining > 0 ? ClientRegisterErrorFlags.PinLocked : ClientRegisterErrorFlags.PukLocked;
                }
            }
            return client;
        }

        private RegisteredClient RegisteredCaller(Call call)
        {
            RegisteredClient client;
            if (call.Session.ClientName == null || !Model.Clients.TryGetValue(call.Session.ClientName, out client))
            {
                call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ActorNotRegistered, "The client is not registered");
                return null;
            }
            return client;
        }

        private PinPukStatus PinPukStatusOf(RegisteredClient client)
        {
            if (Model.Pin == null)
            {
                return PinPukStatus.Disabled;
            }
            if (client != null && client.PinUnlocked)
            {
                return PinPukStatus.Unlocked;
            }
            return Model.PinTriesRemaining > 0 ? PinPukStatus.PinLocked : PinPukStatus.PukLocked;
        }

        /// <summary>
        /// The capabilities of one type (all when type is null). The functional list also holds
        /// the hardware entries, which carry the serials of the cameras.
        /// </summary>
        private System.Collections.Generic.IEnumerable<CapabilityV2> Capabilities(CapabilityType? type)
        {
            foreach (var entry in Model.CapabilityStatus.OrderBy(e => (ushort)e.Key))
            {
                var capType = InstrumentModel.TypeOf(entry.Key);
                bool wanted = type == null || capType == type
                    || (type == CapabilityType.Functional && capType == CapabilityType.Hardware);
                if (!wanted)
                {
                    continue;
                }
                string serial = capType == CapabilityType.Hardware ? $"{(ushort)entry.Key}-{Model.SerialNumber}" : string.Empty;
                yield return new CapabilityV2(capType, (ushort)entry.Key, entry.Value, CapabilityStatus.Ok, CapabilityStatus.Ok,
                    entry.Key.ToString(), "1.0", serial, new TArray<TU16>(), new DeviceInstance(255, Model.SerialNumber));
            }
        }

        /// <summary>
        /// A time as the instrument sends it: a FILETIME in two 32-bit halves.
        /// </summary>
        internal static TSyncTime SyncTime(DateTime time)
        {
            long fileTime = time.ToFileTimeUtc();
            return new TSyncTime((uint)(fileTime & 0xFFFFFFFF), (uint)(fileTime >> 32));
        }
    }
}
