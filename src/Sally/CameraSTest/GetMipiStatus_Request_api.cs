/*
 * Defines the GetMipiStatus message pair (function id 14, interface id 39). The request has no
 * payload. The response carries seven TU32 values: irqStatus, a frame counter and five error
 * counters. The response's ToBinaryStream and ParseBinaryStream walk these fields in one fixed
 * order, and that order is the wire layout. Parsed records whether the last parse finished.
 */
using Brimeto.Sally.CameraS;
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Types.Exceptions;
using Brimeto.Types.Events;
using System.IO;
using System.ComponentModel;

namespace Brimeto.Sally.CameraSTest
{
	/// <summary>
	/// Obsolete with no message and no error flag, so code that uses this type compiles with a
	/// warning, not an error.
	/// </summary>
	[Obsolete()]
	[Brimeto.Types.Request]
	class GetMipiStatus_Request : Brimeto.Types.Devices.DeviceRequest<GetMipiStatus_Request>
	{

		#region Serialization

		/// <summary>
		/// Shared with the response below and returned again by Func_Id.
		/// </summary>
		public const byte Id = 14;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public GetMipiStatus_Request()
		{
			// create instances of Brimeto argument types and assigned initial values to members
		}


		[DefaultValue(false)]
		public override Boolean IsInternal
		{
			get
			{
				return false;
			}
		}

		public override byte Func_Id
		{
			get
			{
				return 14;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "GetMipiStatus";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 39;
			}
		}

			

		public override TU16 DefaultTimeOut
		{
			get
			{
				return 0;
			}
		}    

		public override void ToBinaryStream(BinaryWriter writer)
		{    
			// Nothing to write: the request has no fields, so its serialized payload is empty.
			try
			{
			}
			catch(Exception e)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// With no fields there are no reads, so the status becomes Complete straight away.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}		
		}
    
		#endregion
	};

	/// <summary>
	/// Marked obsolete like its request, with the same warning-only effect on callers.
	/// </summary>
	[Obsolete()]
	[Brimeto.Types.Response]
	class GetMipiStatus_Response : Brimeto.Types.Devices.DeviceResponse<GetMipiStatus_Response>
	{

		#region Serialization

		/// <summary>
		/// First field on the wire; the six fields below follow in declaration order in both
		/// ToBinaryStream and ParseBinaryStream.
		/// </summary>
		private Brimeto.Types.TU32 irqStatus;
		private Brimeto.Types.TU32 frameCntr;
		private Brimeto.Types.TU32 errCntrEccFixed;
		private Brimeto.Types.TU32 errCntrEccMulti;
		private Brimeto.Types.TU32 errCntrCrc;
		private Brimeto.Types.TU32 errCntrSot;
		private Brimeto.Types.TU32 errCntrSync;
		public const byte Id = 14;

		/// <summary>
		/// C# default Constructor
		/// </summary>
		public GetMipiStatus_Response()
		{
			// create instances of Brimeto argument types and assigned initial values to members
			this.irqStatus = new Brimeto.Types.TU32();
			// Each counter starts as a new default TU32, so serializing an unfilled response
			// writes seven default values rather than failing.
			this.frameCntr = new Brimeto.Types.TU32();
			this.errCntrEccFixed = new Brimeto.Types.TU32();
			this.errCntrEccMulti = new Brimeto.Types.TU32();
			this.errCntrCrc = new Brimeto.Types.TU32();
			this.errCntrSot = new Brimeto.Types.TU32();
			this.errCntrSync = new Brimeto.Types.TU32();
		}

		/// <summary>
		/// C# Constructor initializing all members
		/// </summary>
		/// <param name="irqStatus">Type: Brimeto.Types.TU32</param>
		/// <param name="frameCntr">Type: Brimeto.Types.TU32</param>
		/// <param name="errCntrEccFixed">Type: Brimeto.Types.TU32</param>
		/// <param name="errCntrEccMulti">Type: Brimeto.Types.TU32</param>
		/// <param name="errCntrCrc">Type: Brimeto.Types.TU32</param>
		/// <param name="errCntrSot">Type: Brimeto.Types.TU32</param>
		/// <param name="errCntrSync">Type: Brimeto.Types.TU32</param>
		public GetMipiStatus_Response(Brimeto.Types.TU32 irqStatus, Brimeto.Types.TU32 frameCntr, Brimeto.Types.TU32 errCntrEccFixed, Brimeto.Types.TU32 errCntrEccMulti, Brimeto.Types.TU32 errCntrCrc, Brimeto.Types.TU32 errCntrSot, Brimeto.Types.TU32 errCntrSync)
		{
			// Stores the given values as passed; none of them is checked.
			this.irqStatus= irqStatus;
			this.frameCntr= frameCntr;
			this.errCntrEccFixed= errCntrEccFixed;
			this.errCntrEccMulti= errCntrEccMulti;
			this.errCntrCrc= errCntrCrc;
			this.errCntrSot= errCntrSot;
			this.errCntrSync= errCntrSync;
		}


		/// <summary>
		/// Getter and setter for irqStatus
		/// </summary>
		public Brimeto.Types.TU32 IrqStatus
		{
			get
			{
				return this.irqStatus;
			}
			set
			{
				this.irqStatus = value;
			}
		}
		/// <summary>
		/// Getter and setter for frameCntr
		/// </summary>
		public Brimeto.Types.TU32 FrameCntr
		{
			get
			{
				return this.frameCntr;
			}
			set
			{
				this.frameCntr = value;
			}
		}
		/// <summary>
		/// Getter and setter for errCntrEccFixed
		/// </summary>
		public Brimeto.Types.TU32 ErrCntrEccFixed
		{
			get
			{
				return this.errCntrEccFixed;
			}
			set
			{
				this.errCntrEccFixed = value;
			}
		}
		/// <summary>
		/// Getter and setter for errCntrEccMulti
		/// </summary>
		public Brimeto.Types.TU32 ErrCntrEccMulti
		{
			get
			{
				return this.errCntrEccMulti;
			}
			set
			{
				this.errCntrEccMulti = value;
			}
		}
		/// <summary>
		/// Getter and setter for errCntrCrc
		/// </summary>
		public Brimeto.Types.TU32 ErrCntrCrc
		{
			get
			{
				return this.errCntrCrc;
			}
			set
			{
				this.errCntrCrc = value;
			}
		}
		/// <summary>
		/// Getter and setter for errCntrSot
		/// </summary>
		public Brimeto.Types.TU32 ErrCntrSot
		{
			get
			{
				return this.errCntrSot;
			}
			set
			{
				this.errCntrSot = value;
			}
		}
		/// <summary>
		/// Getter and setter for errCntrSync
		/// </summary>
		public Brimeto.Types.TU32 ErrCntrSync
		{
			get
			{
				return this.errCntrSync;
			}
			set
			{
				this.errCntrSync = value;
			}
		}


		[DefaultValue(false)]
		public override Boolean IsInternal
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Same as Id above and as the request's Func_Id.
		/// </summary>
		public override byte Func_Id
		{
			get
			{
				return 14;
			}
		}

		public override string Func_Name
		{
			get
			{
				return "GetMipiStatus";
			}
		}

		public override byte Func_InterfaceId
		{
			get
			{
				return 39;
			}
		}


		public override TU16 DefaultTimeOut
		{
			get
			{
				return 0;
			}
		}    

		public override void ToBinaryStream(BinaryWriter writer)
		{    
			try
			{
				// The write order is the wire layout: irqStatus, frameCntr, errCntrEccFixed,
				// errCntrEccMulti, errCntrCrc, errCntrSot, errCntrSync. Moving one line here
				// without moving its counterpart in ParseBinaryStream shifts every later field by
				// one value.
				this.irqStatus.ToBinaryStream(writer);
				this.frameCntr.ToBinaryStream(writer);
				this.errCntrEccFixed.ToBinaryStream(writer);
				this.errCntrEccMulti.ToBinaryStream(writer);
				this.errCntrCrc.ToBinaryStream(writer);
				this.errCntrSot.ToBinaryStream(writer);
				this.errCntrSync.ToBinaryStream(writer);
			}
			catch(Exception e)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Each UnPack replaces its field through the out argument. If a read throws
				// partway, say at errCntrCrc, the first four fields already hold new values and
				// the last three keep their old ones, while Parsed becomes Failed.
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>(reader, out this.irqStatus);	
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>(reader, out this.frameCntr);	
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>(reader, out this.errCntrEccFixed);	
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>(reader, out this.errCntrEccMulti);	
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>(reader, out this.errCntrCrc);	
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>(reader, out this.errCntrSot);	
				Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>(reader, out this.errCntrSync);	
				// Set only after all seven reads have returned.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception ex)
			{
				// Partial field updates are not rolled back; only this status tells the caller the
				// object is inconsistent.
				Parsed = ParsedStatus.Failed;
				throw;
			}		
		}
    
		#endregion
	};
}
