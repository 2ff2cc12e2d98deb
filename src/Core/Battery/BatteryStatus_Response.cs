/*
 * Wraps a BatteryStatus as a device response, serialising it to a binary stream and filling it
 * back in from one. Parsing replaces the held status and records whether it completed or failed.
 */
using System;
using System.IO;
using System.ComponentModel;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Battery {
    /// <summary>
    /// Battery Status
    /// </summary>
	[Response]
	internal class BatteryStatus_Response : DeviceResponse<BatteryStatus_Response> {
		BatteryStatus status;
		public const byte Id = 1;

		public BatteryStatus_Response() {
			// Starts with an empty status so ToBinaryStream has an object to write before any
			// parse.
			status = new BatteryStatus();
		} 
		
		public BatteryStatus_Response(BatteryStatus status) {
			this.status = status;
		}
		public BatteryStatus Status {
			get { return status; }
			set { this.status = value; }
		}

		[DefaultValue(false)]
		public override bool IsInternal {
			get { return false; }
		}

		public override byte Func_Id {
			// Same value as the Id constant.
			get { return 1; }
		}
		public override string Func_Name {
			get { return "BatteryStatus"; }
		}
		public override byte Func_InterfaceId {
			get { return 96; }
		}
		public override TU16 DefaultTimeOut {
			get { return (TU16)(ushort)2; }
		}

		public override void ToBinaryStream(BinaryWriter writer) {
			try {
				status.ToBinaryStream(writer);
			} catch (Exception) {
				throw;
			}
		}
		public override void ParseBinaryStream(BinaryReader reader, int count) {
			try {
				Globals.UnPack<BatteryStatus>(reader, out status);
				Parsed = ParsedStatus.Complete;
			} catch (Exception) {
				// Marked Failed before rethrowing, so the response's state still shows the error
				// when a caller catches the exception.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		
	}
}
