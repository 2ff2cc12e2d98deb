/*
 * Defines the messages of device interface 22: three events a server reports when a move finishes,
 * and the FocusAbs request with its reply. Each class keeps its payload in typed fields.
 * ToBinaryStream writes those fields in a fixed order. ParseBinaryStream reads them back in the
 * same order, then sets Parsed to Complete, or to Failed before rethrowing. Each class supplies
 * its Id, name and interface number through overrides, and the base types in Brimeto.Types.Devices
 * work with those members.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.ServoFocus
{
      /// <summary>
      /// Driver Event: FocusAbsComplete_Event
      /// </summary>
      [DeviceEvent()]
      internal class  FocusAbsComplete_Event : DeviceEventFromServer<FocusAbsComplete_Event>
      {
          // Event Attributes
          private TD64     position;
          /// <summary>
          /// Payload of the event. position is written before result, and ParseBinaryStream must
          /// read them in that same order.
          /// </summary>
          private TBool    result;
          // Event Constants
          public const byte Id = 1;
          // Constructor(s)
          public FocusAbsComplete_Event() : base()
          {
              // The parameterless constructor fills every field with a fresh value, so
              // ToBinaryStream can run on a new event without hitting a null field.
              position = new TD64();
              result = new TBool();
          }
          public FocusAbsComplete_Event(TD64 position, TBool result) : base()
          {
              // The given references are stored as they are, with no null check. A null argument
              // only fails later, when ToBinaryStream calls a method on that field.
              this.position = position;
              this.result = result;
          }
          // Properties
          public TD64 Position { get { return position; } set { position = value; } }
          public TBool Result { get { return result; } set { result = value; } }
          /// <summary>
          /// Returns the constant Id 1. The event's name and interface number 22 come from the
          /// overrides below.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          public override string Func_Name { get { return "FocusAbsComplete"; } }
          public override byte Func_InterfaceId { get { return 22; } }
          public override void ToBinaryStream(System.IO.BinaryWriter writer)
          {
              try
              {
                  // The wire layout is a TD64 position followed by a TBool result. Reordering
                  // these calls without changing ParseBinaryStream would make each side read the
                  // other's bytes as the wrong field.
                  position.ToBinaryStream(writer);
                  result.ToBinaryStream(writer);
              }
              catch
              {
                  throw;
              }
          }
          /// <summary>
          /// ParseBinaryStream the command
          /// Throws an exception if the conversion fails or the command is invalid
          /// </summary>
          public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
          {
              try
              {
                  // Each UnPack replaces the field through its out argument. If a later UnPack
                  // throws, the fields read before it keep their new values.
                  Globals.UnPack(reader, out position);
                  Globals.UnPack(reader, out result);
                  // Complete is set only after every field has been read. A failure in either
                  // UnPack skips this line and ends in the catch block.
                  Parsed = ParsedStatus.Complete;
              }
              catch (Exception)
              {
                  // Failed is recorded before the exception is rethrown, so a caller that catches
                  // it can still see that parsing did not finish.
                  Parsed = ParsedStatus.Failed;
                  throw;
              }
          }
      }

      /// <summary>
      /// Driver Event: StepperMoveComplete_Event
      /// </summary>
      [DeviceEvent()]
      internal class  StepperMoveComplete_Event : DeviceEventFromServer<StepperMoveComplete_Event>
      {
          // Event Attributes
          private TU32     position;
          /// <summary>
          /// Here position is a TU32, not the TD64 used by FocusAbsComplete_Event, so the two
          /// events' payloads differ in type and cannot be parsed with each other's class.
          /// </summary>
          private TBool    result;
          // Event Constants
          public const byte Id = 2;
          // Constructor(s)
          public StepperMoveComplete_Event() : base()
          {
              // Fresh defaults, so a new event serializes without null fields.
              position = new TU32();
              result = new TBool();
          }
          /// <summary>
          /// Stores the caller's references. Neither argument may be null if the event will be
          /// serialized.
          /// </summary>
          public StepperMoveComplete_Event(TU32 position, TBool result) : base()
          {
              this.position = position;
              this.result = result;
          }
          // Properties
          public TU32 Position { get { return position; } set { position = value; } }
          public TBool Result { get { return result; } set { result = value; } }
          /// <summary>
          /// Id 2 within interface 22.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          public override string Func_Name { get { return "StepperMoveComplete"; } }
          public override byte Func_InterfaceId { get { return 22; } }
          public override void ToBinaryStream(System.IO.BinaryWriter writer)
          {
              try
              {
                  // Layout: a TU32 position, then a TBool result. ParseBinaryStream must keep this
                  // order.
                  position.ToBinaryStream(writer);
                  result.ToBinaryStream(writer);
              }
              catch
              {
                  throw;
              }
          }
          /// <summary>
          /// ParseBinaryStream the command
          /// Throws an exception if the conversion fails or the command is invalid
          /// </summary>
          public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
          {
              try
              {
                  // Reads position and then result, the same order ToBinaryStream writes them.
                  Globals.UnPack(reader, out position);
                  Globals.UnPack(reader, out result);
                  Parsed = ParsedStatus.Complete;
              }
              catch (Exception)
              {
                  Parsed = ParsedStatus.Failed;
                  throw;
              }
          }
      }

      /// <summary>
      /// Driver Event: StepperMoveComplete2_Event
      /// </summary>
      [DeviceEvent()]
      internal class  StepperMoveComplete2_Event : DeviceEventFromServer<StepperMoveComplete2_Event>
      {
          // Event Attributes
          private TU32     position;
          /// <summary>
          /// Added field compared with StepperMoveComplete_Event. It sits between position and
          /// result in the binary layout.
          /// </summary>
          private TD64     focusDistance;
          private TBool    result;
          // Event Constants
          public const byte Id = 3;
          // Constructor(s)
          public StepperMoveComplete2_Event() : base()
          {
              // All three fields start as fresh values.
              position = new TU32();
              focusDistance = new TD64();
              result = new TBool();
          }
          /// <summary>
          /// The arguments are in wire order: position, focusDistance, result.
          /// </summary>
          public StepperMoveComplete2_Event(TU32 position, TD64 focusDistance, TBool result) : base()
          {
              this.position = position;
              this.focusDistance = focusDistance;
              this.result = result;
          }
          // Properties
          public TU32 Position { get { return position; } set { position = value; } }
          public TD64 FocusDistance { get { return focusDistance; } set { focusDistance = value; } }
          public TBool Result { get { return result; } set { result = value; } }
          /// <summary>
          /// Id 3 within interface 22.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          public override string Func_Name { get { return "StepperMoveComplete2"; } }
          public override byte Func_InterfaceId { get { return 22; } }
          public override void ToBinaryStream(System.IO.BinaryWriter writer)
          {
              try
              {
                  // Writes a TU32, then a TD64, then a TBool. Moving focusDistance would shift how
                  // result is read on the other side.
                  position.ToBinaryStream(writer);
                  focusDistance.ToBinaryStream(writer);
                  result.ToBinaryStream(writer);
              }
              catch
              {
                  throw;
              }
          }
          /// <summary>
          /// ParseBinaryStream the command
          /// Throws an exception if the conversion fails or the command is invalid
          /// </summary>
          public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
          {
              try
              {
                  // Reads in the same order as the write: position, focusDistance, result.
                  Globals.UnPack(reader, out position);
                  Globals.UnPack(reader, out focusDistance);
                  Globals.UnPack(reader, out result);
                  Parsed = ParsedStatus.Complete;
              }
              catch (Exception)
              {
                  // Failed, then rethrow. Fields unpacked before the failure keep their new
                  // values.
                  Parsed = ParsedStatus.Failed;
                  throw;
              }
          }
      }

      /// <summary>
      /// Driver Request: FocusAbs_Request
      /// </summary>
      [Request()]
      internal class  FocusAbs_Request : DeviceRequest<FocusAbs_Request>
      {
          // Message Attributes
          private TD64     position;
          // Message Constants
          public const byte Id = 1;
          // Constructor(s)
          public FocusAbs_Request() : base()
          {
              // The target position starts as a fresh TD64 value.
              position = new TD64();
          }
          public FocusAbs_Request(TD64 position) : base()
          {
              // Stores the caller's TD64 without copying or a null check.
              this.position = position;
          }
          // Properties
          public TD64 Position { get { return position; } set { position = value; } }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Id 1 and the name FocusAbs, the same pair that FocusAbs_Response returns.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "FocusAbs"; } }
          public override byte Func_InterfaceId { get { return 22; } }
          /// <summary>
          /// Within this file, only the FocusAbs request and response override DefaultTimeOut, and
          /// both return 2.
          /// </summary>
          public override TU16 DefaultTimeOut { get { return 2; } }
          public override void ToBinaryStream(System.IO.BinaryWriter writer)
          {
              try
              {
                  // The request's only payload is the TD64 position.
                  position.ToBinaryStream(writer);
              }
              catch
              {
                  throw;
              }
          }
          /// <summary>
          /// ParseBinaryStream the command
          /// Throws an exception if the conversion fails or the command is invalid
          /// </summary>
          public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
          {
              try
              {
                  // Reads back only the position, matching ToBinaryStream.
                  Globals.UnPack(reader, out position);
                  Parsed = ParsedStatus.Complete;
              }
              catch (Exception)
              {
                  // Marks the request Failed and rethrows the exception.
                  Parsed = ParsedStatus.Failed;
                  throw;
              }
          }
      }

      /// <summary>
      /// Driver Response: FocusAbs_Response
      /// </summary>
      [Response()]
      internal class  FocusAbs_Response : DeviceResponse<FocusAbs_Response>
      {
          // Message Constants
          public const byte Id = 1;
          // Constructor(s)
          public FocusAbs_Response() : base()
          {
        
          }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Same Id, name, interface number and timeout as FocusAbs_Request.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "FocusAbs"; } }
          public override byte Func_InterfaceId { get { return 22; } }
          public override TU16 DefaultTimeOut { get { return 2; } }
          /// <summary>
          /// This reply has no payload, so nothing is written.
          /// </summary>
          public override void ToBinaryStream(System.IO.BinaryWriter writer)
          {
              try
              {
              }
              catch
              {
                  throw;
              }
          }
          /// <summary>
          /// ParseBinaryStream the command
          /// Throws an exception if the conversion fails or the command is invalid
          /// </summary>
          public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
          {
              try
              {
                  // Nothing is read from the reader. Parsing always reaches Complete.
                  Parsed = ParsedStatus.Complete;
              }
              catch (Exception)
              {
                  Parsed = ParsedStatus.Failed;
                  throw;
              }
          }
      }
}
