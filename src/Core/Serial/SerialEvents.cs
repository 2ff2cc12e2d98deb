/*
 * Defines two event types with the same payload: a port, a sequence number and a data blob. They
 * differ in base class, attribute and identifier (101 versus 102), and both report interface 23.
 * Each event writes its fields through their own ToBinaryStream and reads them back with
 * Globals.UnPack in the same order, so the write and read sequences must stay matched. Parsing
 * records Complete or Failed in Parsed before any exception propagates.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Serial
{
  [Brimeto.Types.ClientEvent()]
  class DataIn_Event : Brimeto.Types.Devices.DeviceEventFromClient<DataIn_Event>
  {
    public const byte Id = 101;
    private TU8 port;
    private TU16 sequenceNumber;
    private TBlob data;

    /// <summary>
    /// Gives every field a fresh object, so a new event can be serialized without null fields.
    /// </summary>
    public DataIn_Event() : base()
    {
      this.port = new TU8();
      this.sequenceNumber = new TU16();
      this.data = new TBlob();
    }

    /// <summary>
    /// Stores the passed objects as given, so callers must supply non-null values before
    /// ToBinaryStream is used.
    /// </summary>
    public DataIn_Event(TU8 port, TU16 sequenceNumber, TBlob data) : base()
    {
      this.port = port;
      this.sequenceNumber = sequenceNumber;
      this.data = data;
    }

    public TU8 Port
    {
      get { return this.port; }
      set { this.port = value; }
    }

    public TU16 SequenceNumber
    {
      get { return this.sequenceNumber; }
      set { this.sequenceNumber = value; }
    }

    public TBlob Data
    {
      get { return this.data; }
      set { this.data = value; }
    }

		/// <summary>
		/// Returns the same 101 as the Id constant, so change both together.
		/// </summary>
		public override byte Func_Id
		{
			get { return 101; }
		}

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get { return false; }
    }

		public override string Func_Name
		{
			get { return "DataIn"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 23; }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
      try
      {

				// This order defines the binary layout: port, then sequence number, then blob.
				this.port.ToBinaryStream(writer);
				this.sequenceNumber.ToBinaryStream(writer);
				this.data.ToBinaryStream(writer);
			}
      catch (Exception)
      {
        throw;
      }
		}

		/// <summary>
		/// Reads the fields in the order ToBinaryStream writes them, and each UnPack replaces the
		/// field object.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
      try
      {
         Globals.UnPack(reader, out this.port);
         Globals.UnPack(reader, out this.sequenceNumber);
         Globals.UnPack(reader, out this.data);

				this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (Exception)
      {
				// Marks the event Failed before rethrowing, so the status is visible to whoever
				// catches the exception.
				this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
		}
  }

  /// <summary>
  /// Mirrors DataIn_Event's payload and layout but derives from DeviceEventFromServer and uses Id
  /// 102.
  /// </summary>
  [Brimeto.Types.DeviceEvent()]
  class DataOut_Event : Brimeto.Types.Devices.DeviceEventFromServer<DataOut_Event>
  {
    public const byte Id = 102;
    private TU8 port;
    private TU16 sequenceNumber;
    private TBlob data;

    public DataOut_Event() : base()
    {
      this.port = new TU8();
      this.sequenceNumber = new TU16();
      this.data = new TBlob();
    }

    public DataOut_Event(TU8 port, TU16 sequenceNumber, TBlob data) : base()
    {
      this.port = port;
      this.sequenceNumber = sequenceNumber;
      this.data = data;
    }

    public TU8 Port
    {
      get { return this.port; }
      set { this.port = value; }
    }

    public TU16 SequenceNumber
    {
      get { return this.sequenceNumber; }
      set { this.sequenceNumber = value; }
    }

    public TBlob Data
    {
      get { return this.data; }
      set { this.data = value; }
    }

		/// <summary>
		/// Matches the Id constant of 102.
		/// </summary>
		public override byte Func_Id
		{
			get { return 102; }
		}

		[DefaultValue(false)]
		public override bool IsInternal
		{
			get { return false; }
    }

		public override string Func_Name
		{
			get { return "DataOut"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 23; }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
      try
      {
				// Uses the same port, sequence and blob order as ParseBinaryStream below.
				this.port.ToBinaryStream(writer);
				this.sequenceNumber.ToBinaryStream(writer);
				this.data.ToBinaryStream(writer);
			}
      catch (Exception)
      {
        throw;
      }
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
      try
      {
         Globals.UnPack(reader, out this.port);
         Globals.UnPack(reader, out this.sequenceNumber);
         Globals.UnPack(reader, out this.data);

				this.Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (Exception)
      {
				// As in DataIn_Event, a failed read sets Failed and the exception still
				// propagates.
				this.Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
		}
  }

}
