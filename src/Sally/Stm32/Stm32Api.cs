/*
 * Defines the request and response pairs of device interface 19. Each pair shares an Id, a name
 * and a DefaultTimeOut. The pairs are: ClearFlashSectors, WriteFlash (data, base address, csum),
 * ReadFlash (base address and length in, data and csum back), StopFlashRw, and GetRevision (a
 * Stm32FlashArea in, a TU32 revision back). ToBinaryStream writes the payload fields in a fixed
 * order. ParseBinaryStream reads them in that same order, then sets Parsed to Complete, or to
 * Failed before rethrowing. Messages with no payload write and read nothing.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.Stm32
{
      /// <summary>
      /// Driver Request: ClearFlashSectors_Request
      /// </summary>
      [Request()]
      internal class  ClearFlashSectors_Request : DeviceRequest<ClearFlashSectors_Request>
      {
          // Message Constants
          public const byte Id = 5;
          // Constructor(s)
          public ClearFlashSectors_Request() : base()
          {
          }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Id 5 within interface 19. ClearFlashSectors_Response returns the same Id and name.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "ClearFlashSectors"; } }
          public override byte Func_InterfaceId { get { return 19; } }
          /// <summary>
          /// Returns 10000, the largest DefaultTimeOut in this file. Every other message in it
          /// returns 0.
          /// </summary>
          public override TU16 DefaultTimeOut { get { return 10000; } }
          /// <summary>
          /// The request has no payload, so the body writes nothing.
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
                  // No fields to read. The reader is left untouched and the request is marked
                  // Complete.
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
      /// Driver Response: ClearFlashSectors_Response
      /// </summary>
      [Response()]
      internal class  ClearFlashSectors_Response : DeviceResponse<ClearFlashSectors_Response>
      {
          // Message Constants
          public const byte Id = 5;
          // Constructor(s)
          public ClearFlashSectors_Response() : base()
          {
        
          }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Matches ClearFlashSectors_Request: Id 5, interface 19, timeout 10000.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "ClearFlashSectors"; } }
          public override byte Func_InterfaceId { get { return 19; } }
          public override TU16 DefaultTimeOut { get { return 10000; } }
          /// <summary>
          /// The response has no payload, so nothing is written.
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
                  // No payload, so parsing always ends in Complete.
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
      /// Driver Request: WriteFlash_Request
      /// </summary>
      [Request()]
      internal class  WriteFlash_Request : DeviceRequest<WriteFlash_Request>
      {
          // Message Attributes
          private TBlob    data;
          /// <summary>
          /// Payload of the request. data, baseAddress and csum travel in declaration order, and
          /// ParseBinaryStream must read them the same way.
          /// </summary>
          private TU32     baseAddress;
          private TU32     csum;
          // Message Constants
          public const byte Id = 6;
          // Constructor(s)
          public WriteFlash_Request() : base()
          {
              // Fresh TBlob and TU32 values, so a new request serializes without null fields.
              data = new TBlob();
              baseAddress = new TU32();
              csum = new TU32();
          }
          /// <summary>
          /// Arguments follow wire order. They are stored by reference with no null check, so null
          /// data, baseAddress or csum only fails inside ToBinaryStream.
          /// </summary>
          public WriteFlash_Request(TBlob data, TU32 baseAddress, TU32 csum) : base()
          {
              this.data = data;
              this.baseAddress = baseAddress;
              this.csum = csum;
          }
          // Properties
          public TBlob Data { get { return data; } set { data = value; } }
          public TU32 BaseAddress { get { return baseAddress; } set { baseAddress = value; } }
          public TU32 Csum { get { return csum; } set { csum = value; } }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Id 6, with the name WriteFlash. WriteFlash_Response returns the same Id.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "WriteFlash"; } }
          public override byte Func_InterfaceId { get { return 19; } }
          /// <summary>
          /// Returns 0, like most messages in this file.
          /// </summary>
          public override TU16 DefaultTimeOut { get { return 0; } }
          public override void ToBinaryStream(System.IO.BinaryWriter writer)
          {
              try
              {
                  // Layout: the TBlob data first, then the TU32 baseAddress, then the TU32 csum.
                  // Changing this order breaks the agreement with ParseBinaryStream.
                  data.ToBinaryStream(writer);
                  baseAddress.ToBinaryStream(writer);
                  csum.ToBinaryStream(writer);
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
                  // Reads data, baseAddress and csum in write order. If one UnPack throws, the
                  // fields already read keep their new values.
                  Globals.UnPack(reader, out data);
                  Globals.UnPack(reader, out baseAddress);
                  Globals.UnPack(reader, out csum);
                  // Complete only after all three fields have been read.
                  Parsed = ParsedStatus.Complete;
              }
              catch (Exception)
              {
                  // Failed is set before the rethrow, so it can be observed after an exception.
                  Parsed = ParsedStatus.Failed;
                  throw;
              }
          }
      }

      /// <summary>
      /// Driver Response: WriteFlash_Response
      /// </summary>
      [Response()]
      internal class  WriteFlash_Response : DeviceResponse<WriteFlash_Response>
      {
          // Message Constants
          public const byte Id = 6;
          // Constructor(s)
          public WriteFlash_Response() : base()
          {
        
          }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Same Id 6, name and interface as WriteFlash_Request. No payload follows.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "WriteFlash"; } }
          public override byte Func_InterfaceId { get { return 19; } }
          public override TU16 DefaultTimeOut { get { return 0; } }
          /// <summary>
          /// Nothing to write for this reply.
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
                  // Nothing is read. The reply is marked Complete at once.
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
      /// Driver Request: ReadFlash_Request
      /// </summary>
      [Request()]
      internal class  ReadFlash_Request : DeviceRequest<ReadFlash_Request>
      {
          // Message Attributes
          private TU32     baseAddress;
          /// <summary>
          /// The request carries baseAddress and then readLength, both TU32.
          /// </summary>
          private TU32     readLength;
          // Message Constants
          public const byte Id = 7;
          // Constructor(s)
          public ReadFlash_Request() : base()
          {
              // Both fields start as fresh TU32 values.
              baseAddress = new TU32();
              readLength = new TU32();
          }
          /// <summary>
          /// Stores the given values in wire order: address first, then length.
          /// </summary>
          public ReadFlash_Request(TU32 baseAddress, TU32 readLength) : base()
          {
              this.baseAddress = baseAddress;
              this.readLength = readLength;
          }
          // Properties
          public TU32 BaseAddress { get { return baseAddress; } set { baseAddress = value; } }
          public TU32 ReadLength { get { return readLength; } set { readLength = value; } }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Id 7. ReadFlash_Response returns the same Id.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "ReadFlash"; } }
          public override byte Func_InterfaceId { get { return 19; } }
          public override TU16 DefaultTimeOut { get { return 0; } }
          public override void ToBinaryStream(System.IO.BinaryWriter writer)
          {
              try
              {
                  // Writes two TU32 values, baseAddress then readLength. The reverse order would
                  // swap address and length on the reading side.
                  baseAddress.ToBinaryStream(writer);
                  readLength.ToBinaryStream(writer);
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
                  // Reads in the same order that ToBinaryStream writes.
                  Globals.UnPack(reader, out baseAddress);
                  Globals.UnPack(reader, out readLength);
                  Parsed = ParsedStatus.Complete;
              }
              catch (Exception)
              {
                  // Records Failed and rethrows the exception.
                  Parsed = ParsedStatus.Failed;
                  throw;
              }
          }
      }

      /// <summary>
      /// Driver Response: ReadFlash_Response
      /// </summary>
      [Response()]
      internal class  ReadFlash_Response : DeviceResponse<ReadFlash_Response>
      {
          // Message Attributes
          private TBlob    data;
          /// <summary>
          /// Reply payload: a TBlob data followed by a TU32 csum.
          /// </summary>
          private TU32     csum;
          // Message Constants
          public const byte Id = 7;
          // Constructor(s)
          public ReadFlash_Response() : base()
          {
              // Fresh defaults for both fields, so an empty reply can still be serialized.
              data = new TBlob();
              csum = new TU32();
          }
          /// <summary>
          /// Keeps the caller's references. Neither may be null if ToBinaryStream will be called.
          /// </summary>
          public ReadFlash_Response(TBlob data, TU32 csum) : base()
          {
              this.data = data;
              this.csum = csum;
          }
          // Properties
          public TBlob Data { get { return data; } set { data = value; } }
          public TU32 Csum { get { return csum; } set { csum = value; } }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Id 7, the same as ReadFlash_Request.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "ReadFlash"; } }
          public override byte Func_InterfaceId { get { return 19; } }
          public override TU16 DefaultTimeOut { get { return 0; } }
          public override void ToBinaryStream(System.IO.BinaryWriter writer)
          {
              try
              {
                  // data is written before csum, so the csum value sits after the blob in the
                  // stream.
                  data.ToBinaryStream(writer);
                  csum.ToBinaryStream(writer);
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
                  // Reads the blob and then the csum. A failure in either lands in the catch
                  // block.
                  Globals.UnPack(reader, out data);
                  Globals.UnPack(reader, out csum);
                  Parsed = ParsedStatus.Complete;
              }
              catch (Exception)
              {
                  // Failed, then rethrow. A blob read before the failure stays in data.
                  Parsed = ParsedStatus.Failed;
                  throw;
              }
          }
      }

      /// <summary>
      /// Driver Request: StopFlashRw_Request
      /// </summary>
      [Request()]
      internal class  StopFlashRw_Request : DeviceRequest<StopFlashRw_Request>
      {
          // Message Constants
          public const byte Id = 8;
          // Constructor(s)
          public StopFlashRw_Request() : base()
          {
          }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Id 8, StopFlashRw. This request has no payload.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "StopFlashRw"; } }
          public override byte Func_InterfaceId { get { return 19; } }
          public override TU16 DefaultTimeOut { get { return 0; } }
          /// <summary>
          /// Nothing is written for this request.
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
                  // No fields to read. Parsing completes at once.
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
      /// Driver Response: StopFlashRw_Response
      /// </summary>
      [Response()]
      internal class  StopFlashRw_Response : DeviceResponse<StopFlashRw_Response>
      {
          // Message Constants
          public const byte Id = 8;
          // Constructor(s)
          public StopFlashRw_Response() : base()
          {
        
          }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Id 8, shared with StopFlashRw_Request. Empty payload.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "StopFlashRw"; } }
          public override byte Func_InterfaceId { get { return 19; } }
          public override TU16 DefaultTimeOut { get { return 0; } }
          /// <summary>
          /// Nothing is written for this reply.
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
                  // Nothing is read. The reply is always Complete.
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
      /// Driver Request: GetRevision_Request
      /// </summary>
      [Request()]
      internal class  GetRevision_Request : DeviceRequest<GetRevision_Request>
      {
          // Message Attributes
          private Stm32FlashArea    flashArea;
          // Message Constants
          public const byte Id = 9;
          // Constructor(s)
          public GetRevision_Request() : base()
          {
              // Unlike the other fields in this file, flashArea is an enum. Its default here is
              // Stm32FlashArea.BootLoader, so a request built without arguments asks about that
              // area.
              flashArea = Stm32FlashArea.BootLoader;
          }
          public GetRevision_Request(Stm32FlashArea flashArea) : base()
          {
              // Being an enum value, flashArea cannot be null, so this constructor has no null
              // case.
              this.flashArea = flashArea;
          }
          // Properties
          public Stm32FlashArea FlashArea { get { return flashArea; } set { flashArea = value; } }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Id 9. GetRevision_Response returns the same Id.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "GetRevision"; } }
          public override byte Func_InterfaceId { get { return 19; } }
          public override TU16 DefaultTimeOut { get { return 0; } }
          public override void ToBinaryStream(System.IO.BinaryWriter writer)
          {
              try
              {
                  // The enum is written through CalrivoSerializeRoot.WriteEnum rather than a
                  // ToBinaryStream call on the field, so ParseBinaryStream must use the matching
                  // ReadEnum.
                  CalrivoSerializeRoot.WriteEnum<Stm32FlashArea>(flashArea, writer);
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
                  // ReadEnum's result is cast back to Stm32FlashArea. The cast and ReadEnum are
                  // the only steps here that can throw.
                  flashArea = (Stm32FlashArea)CalrivoSerializeRoot.ReadEnum<Stm32FlashArea>(reader);
                  Parsed = ParsedStatus.Complete;
              }
              catch (Exception)
              {
                  // Records Failed before rethrowing.
                  Parsed = ParsedStatus.Failed;
                  throw;
              }
          }
      }

      /// <summary>
      /// Driver Response: GetRevision_Response
      /// </summary>
      [Response()]
      internal class  GetRevision_Response : DeviceResponse<GetRevision_Response>
      {
          // Message Attributes
          private TU32     revision;
          // Message Constants
          public const byte Id = 9;
          // Constructor(s)
          public GetRevision_Response() : base()
          {
              // The revision starts as a fresh TU32.
              revision = new TU32();
          }
          public GetRevision_Response(TU32 revision) : base()
          {
              // Stores the caller's TU32. It must not be null if the reply will be serialized.
              this.revision = revision;
          }
          // Properties
          public TU32 Revision { get { return revision; } set { revision = value; } }
          // Methods
          [DefaultValue(false)]
          public override bool IsInternal { get { return false; } }
          /// <summary>
          /// Id 9, name GetRevision, interface 19. These match GetRevision_Request.
          /// </summary>
          public override byte Func_Id { get { return Id; } }
          public override string Func_Name { get { return "GetRevision"; } }
          public override byte Func_InterfaceId { get { return 19; } }
          public override TU16 DefaultTimeOut { get { return 0; } }
          public override void ToBinaryStream(System.IO.BinaryWriter writer)
          {
              try
              {
                  // The only payload is the TU32 revision.
                  revision.ToBinaryStream(writer);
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
                  // Reads back the single TU32 and then marks the reply Complete.
                  Globals.UnPack(reader, out revision);
                  Parsed = ParsedStatus.Complete;
              }
              catch (Exception)
              {
                  // On any exception, Parsed becomes Failed and the exception propagates to the
                  // caller.
                  Parsed = ParsedStatus.Failed;
                  throw;
              }
          }
      }
}
