/*
 * Defines the request and response messages for four supervisor diagnostic functions: RunProcess,
 * GetOwireBusStatusAtScan, SimulateShutdown and RunFileCheck. All of them report interface id 254,
 * and they use function ids 19 to 22. Each class writes its fields to a BinaryWriter in a fixed
 * order and reads them back from a BinaryReader in that same order. After a read it sets Parsed to
 * Complete, or to Failed before rethrowing. In each pair, the request and response repeat the same
 * Id, Func_Id, Func_Name and DefaultTimeOut, so a change to one side must be made on the other.
 */
namespace Brimeto.Core.SupervisorDiagnostic
{

  // RunProcess
  [Brimeto.Types.Request]
  class RunProcess_Request : Brimeto.Types.Devices.DeviceRequest<RunProcess_Request>
  {
    /// <summary>
    /// Declaration order matches the wire order used by ToBinaryStream and ParseBinaryStream:
    /// flags, application path, command line, working directory, stdout target, stderr target.
    /// </summary>
    Brimeto.Types.TU32 flags;
    Brimeto.Types.TStringW applicationFullpathW;
    Brimeto.Types.TStringW commandLine;
    Brimeto.Types.TStringW workingDir;
    ConsoleTarget consoleOutput;
    ConsoleTarget consoleError;

    /// <summary>
    /// Must equal the value returned by Func_Id below and the Id of RunProcess_Response; the three
    /// are kept in step by hand.
    /// </summary>
    public const byte Id = 19;

    /// <summary>
    /// Creates an empty instance of every field, so a request built this way can be serialized
    /// without null checks on any field.
    /// </summary>
    public RunProcess_Request()
    {
      flags = new Brimeto.Types.TU32();
      applicationFullpathW = new Brimeto.Types.TStringW();
      commandLine = new Brimeto.Types.TStringW();
      workingDir = new Brimeto.Types.TStringW();
      consoleOutput = new ConsoleTarget();
      consoleError = new ConsoleTarget();
    }

    /// <summary>
    /// Stores the given references as they are; every argument must be non-null, because
    /// ToBinaryStream calls a method on each field and would throw on a null one.
    /// </summary>
    public RunProcess_Request(Brimeto.Types.TU32 flags, Brimeto.Types.TStringW applicationFullpathW, Brimeto.Types.TStringW commandLine, Brimeto.Types.TStringW workingDir, ConsoleTarget consoleOutput, ConsoleTarget consoleError)
    {
      this.flags = flags;
      this.applicationFullpathW = applicationFullpathW;
      this.commandLine = commandLine;
      this.workingDir = workingDir;
      this.consoleOutput = consoleOutput;
      this.consoleError = consoleError;
    }

    /// is flags for future use
    public Brimeto.Types.TU32 Flags { get { return flags; } set { flags = value; } }

    /// <summary>
    /// Uses the same TStringW type as CommandLine and WorkingDir, whereas the single field of
    /// RunFileCheck_Request is a TStringA.
    /// </summary>
    public Brimeto.Types.TStringW ApplicationFullpathW { get { return applicationFullpathW; } set { applicationFullpathW = value; } }

    /// parameter used to start the process referenced by ApplicationFullpath. Parameters are separated by spaces (byte 0x20)
    public Brimeto.Types.TStringW CommandLine { get { return commandLine; } set { commandLine = value; } }

    /// is the initial working directory for the process relative to CoreService's working directory or the full name of the working directory.
    public Brimeto.Types.TStringW WorkingDir { get { return workingDir; } set { workingDir = value; } }

    /// specifies how the `stdout` device of the service should be redirected
    public ConsoleTarget ConsoleOutput { get { return consoleOutput; } set { consoleOutput = value; } }

    /// specifies how the `stderr` device of the service should be redirected
    public ConsoleTarget ConsoleError { get { return consoleError; } set { consoleError = value; } }

    // Common Interface
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal
    {
      get { return false; }
    }

    public override byte Func_Id
    {
      get { return 19; }
    }

    public override string Func_Name
    {
      get { return "RunProcess"; }
    }

    public override byte Func_InterfaceId
    {
      // Every class in this file returns 254 here; only Func_Id and Func_Name tell the four
      // functions apart.
      get { return (byte)254; }
    }

    // Common Implementation
    public override Brimeto.Types.TU16 DefaultTimeOut
    {
      // Matches RunProcess_Response; across this file the pairs use 3 (RunProcess), 0
      // (GetOwireBusStatusAtScan and SimulateShutdown) and 10 (RunFileCheck).
      get { return 3; }
    }

    /// <summary>
    /// Each field serializes itself in declaration order. The catch only rethrows, so any exception
    /// reaches the caller unchanged, and fields already written stay in the writer.
    /// </summary>
    public override void ToBinaryStream(System.IO.BinaryWriter writer)
    {
      try
      {
        flags.ToBinaryStream(writer);
        applicationFullpathW.ToBinaryStream(writer);
        commandLine.ToBinaryStream(writer);
        workingDir.ToBinaryStream(writer);
        consoleOutput.ToBinaryStream(writer);
        consoleError.ToBinaryStream(writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// The count argument is not consulted; exactly six values are read, in the order
    /// ToBinaryStream writes them, so swapping any two lines here or there would shift every later
    /// field.
    /// </summary>
    public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
    {
      try
      {
        Brimeto.Types.Globals.UnPack(reader, out flags);
        Brimeto.Types.Globals.UnPack(reader, out applicationFullpathW);
        Brimeto.Types.Globals.UnPack(reader, out commandLine);
        Brimeto.Types.Globals.UnPack(reader, out workingDir);
        Brimeto.Types.Globals.UnPack(reader, out consoleOutput);
        Brimeto.Types.Globals.UnPack(reader, out consoleError);
        // Reached only when all six UnPack calls return without throwing.
        Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        // Fields unpacked before the failing read keep their new values, so after a failure the
        // object can hold a mix of new and old data; Parsed is the only reliable signal.
        Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

  }

  [Brimeto.Types.Response]
  class RunProcess_Response : Brimeto.Types.Devices.DeviceResponse<RunProcess_Response>
  {
    /// <summary>
    /// Filled only by the full constructor or by ParseBinaryStream; the default constructor gives a
    /// fresh TU32.
    /// </summary>
    Brimeto.Types.TU32 result;

    public const byte Id = 19;

    public RunProcess_Response()
    {
      result = new Brimeto.Types.TU32();
    }

    public RunProcess_Response(Brimeto.Types.TU32 result)
    {
      this.result = result;
    }

    /// is the process id of the started process if the status is OK
    public Brimeto.Types.TU32 Result { get { return result; } set { result = value; } }

    // Common Interface
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal
    {
      get { return false; }
    }

    public override byte Func_Id
    {
      get { return 19; }
    }

    public override string Func_Name
    {
      get { return "RunProcess"; }
    }

    public override byte Func_InterfaceId
    {
      get { return (byte)254; }
    }

    // Common Implementation
    public override Brimeto.Types.TU16 DefaultTimeOut
    {
      get { return 3; }
    }

    public override void ToBinaryStream(System.IO.BinaryWriter writer)
    {
      try
      {
        // The response body is this single value, read back by the one UnPack call in
        // ParseBinaryStream.
        result.ToBinaryStream(writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
    {
      try
      {
        Brimeto.Types.Globals.UnPack(reader, out result);
        Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

  }

  // GetOwireBusStatusAtScan
  [Brimeto.Types.Request]
  class GetOwireBusStatusAtScan_Request : Brimeto.Types.Devices.DeviceRequest<GetOwireBusStatusAtScan_Request>
  {

    /// <summary>
    /// The request carries no fields, so its wire body is empty.
    /// </summary>
    public const byte Id = 20;

    public GetOwireBusStatusAtScan_Request()
    {

    }


    // Common Interface
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal
    {
      get { return false; }
    }

    public override byte Func_Id
    {
      get { return 20; }
    }

    public override string Func_Name
    {
      get { return "GetOwireBusStatusAtScan"; }
    }

    public override byte Func_InterfaceId
    {
      get { return (byte)254; }
    }

    // Common Implementation
    public override Brimeto.Types.TU16 DefaultTimeOut
    {
      get { return 0; }
    }

    /// <summary>
    /// Nothing to write because the request has no fields; this matches ParseBinaryStream, which
    /// reads nothing.
    /// </summary>
    public override void ToBinaryStream(System.IO.BinaryWriter writer)
    {
    }

    public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
    {
      try
      {
        // No bytes are read whatever count holds, so parsing is marked complete straight away.
        Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

  }

  [Brimeto.Types.Response]
  class GetOwireBusStatusAtScan_Response : Brimeto.Types.Devices.DeviceResponse<GetOwireBusStatusAtScan_Response>
  {
    OneWireBusStatusFlags busStatus;

    public const byte Id = 20;

    public GetOwireBusStatusAtScan_Response()
    {
      // AllOk is the value reported until ParseBinaryStream overwrites it.
      busStatus = OneWireBusStatusFlags.AllOk;
    }

    public GetOwireBusStatusAtScan_Response(OneWireBusStatusFlags busStatus)
    {
      this.busStatus = busStatus;
    }

    public OneWireBusStatusFlags BusStatus { get { return busStatus; } set { busStatus = value; } }

    // Common Interface
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal
    {
      get { return false; }
    }

    public override byte Func_Id
    {
      get { return 20; }
    }

    public override string Func_Name
    {
      get { return "GetOwireBusStatusAtScan"; }
    }

    public override byte Func_InterfaceId
    {
      get { return (byte)254; }
    }

    // Common Implementation
    public override Brimeto.Types.TU16 DefaultTimeOut
    {
      get { return 0; }
    }

    public override void ToBinaryStream(System.IO.BinaryWriter writer)
    {
      try
      {
        // The enum is boxed to object and written by WriteEnum, which decides how many bytes it
        // takes; ParseBinaryStream must call ReadEnum with the same type argument so both sides
        // agree on that width.
        Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<OneWireBusStatusFlags>((object)busStatus, writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
    {
      try
      {
        // The value from ReadEnum is cast back to OneWireBusStatusFlags before it is stored; if
        // ReadEnum throws, busStatus keeps its earlier value and Parsed becomes Failed.
        busStatus = (OneWireBusStatusFlags)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<OneWireBusStatusFlags>(reader);
        Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

  }

  // SimulateShutdown
  [Brimeto.Types.Request]
  class SimulateShutdown_Request : Brimeto.Types.Devices.DeviceRequest<SimulateShutdown_Request>
  {
    SimulateShutdownReason shutdownReason;

    public const byte Id = 21;

    public SimulateShutdown_Request()
    {
      // None is the reason sent by a request built with the default constructor.
      shutdownReason = SimulateShutdownReason.None;
    }

    public SimulateShutdown_Request(SimulateShutdownReason shutdownReason)
    {
      this.shutdownReason = shutdownReason;
    }

    public SimulateShutdownReason ShutdownReason { get { return shutdownReason; } set { shutdownReason = value; } }

    // Common Interface
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal
    {
      get { return false; }
    }

    public override byte Func_Id
    {
      get { return 21; }
    }

    public override string Func_Name
    {
      get { return "SimulateShutdown"; }
    }

    public override byte Func_InterfaceId
    {
      get { return (byte)254; }
    }

    // Common Implementation
    public override Brimeto.Types.TU16 DefaultTimeOut
    {
      get { return 0; }
    }

    public override void ToBinaryStream(System.IO.BinaryWriter writer)
    {
      try
      {
        // Same boxed WriteEnum pattern as the bus status response; the read side in
        // ParseBinaryStream uses ReadEnum with SimulateShutdownReason.
        Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<SimulateShutdownReason>((object)shutdownReason, writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
    {
      try
      {
        shutdownReason = (SimulateShutdownReason)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<SimulateShutdownReason>(reader);
        Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

  }

  /// <summary>
  /// Has no fields: ToBinaryStream writes nothing and ParseBinaryStream reads nothing, so the
  /// message carries only its function identity.
  /// </summary>
  [Brimeto.Types.Response]
  class SimulateShutdown_Response : Brimeto.Types.Devices.DeviceResponse<SimulateShutdown_Response>
  {

    public const byte Id = 21;

    public SimulateShutdown_Response()
    {

    }


    // Common Interface
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal
    {
      get { return false; }
    }

    public override byte Func_Id
    {
      get { return 21; }
    }

    public override string Func_Name
    {
      get { return "SimulateShutdown"; }
    }

    public override byte Func_InterfaceId
    {
      get { return (byte)254; }
    }

    // Common Implementation
    public override Brimeto.Types.TU16 DefaultTimeOut
    {
      get { return 0; }
    }

    public override void ToBinaryStream(System.IO.BinaryWriter writer)
    {
    }

    public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
    {
      try
      {
        Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

  }

  // RunFileCheck
  [Brimeto.Types.Request]
  class RunFileCheck_Request : Brimeto.Types.Devices.DeviceRequest<RunFileCheck_Request>
  {
    /// <summary>
    /// Unlike RunProcess, this single parameter is a TStringA, so its encoding on the wire is
    /// whatever TStringA.ToBinaryStream produces.
    /// </summary>
    Brimeto.Types.TStringA argument;

    public const byte Id = 22;

    public RunFileCheck_Request()
    {
      // Starts empty, so a default-constructed request sends an empty TStringA argument.
      argument = new Brimeto.Types.TStringA();
    }

    public RunFileCheck_Request(Brimeto.Types.TStringA argument)
    {
      this.argument = argument;
    }

    public Brimeto.Types.TStringA Argument { get { return argument; } set { argument = value; } }

    // Common Interface
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal
    {
      get { return false; }
    }

    public override byte Func_Id
    {
      get { return 22; }
    }

    public override string Func_Name
    {
      get { return "RunFileCheck"; }
    }

    public override byte Func_InterfaceId
    {
      get { return (byte)254; }
    }

    // Common Implementation
    public override Brimeto.Types.TU16 DefaultTimeOut
    {
      // The largest DefaultTimeOut in this file; the response repeats it.
      get { return 10; }
    }

    public override void ToBinaryStream(System.IO.BinaryWriter writer)
    {
      try
      {
        argument.ToBinaryStream(writer);
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
    {
      try
      {
        // The only value read; count is ignored, so any bytes after the string are left in the
        // reader.
        Brimeto.Types.Globals.UnPack(reader, out argument);
        Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

  }

  /// <summary>
  /// Empty reply body, like SimulateShutdown_Response: nothing is written, and parsing only marks
  /// Parsed as Complete.
  /// </summary>
  [Brimeto.Types.Response]
  class RunFileCheck_Response : Brimeto.Types.Devices.DeviceResponse<RunFileCheck_Response>
  {

    public const byte Id = 22;

    public RunFileCheck_Response()
    {

    }


    // Common Interface
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal
    {
      get { return false; }
    }

    public override byte Func_Id
    {
      get { return 22; }
    }

    public override string Func_Name
    {
      get { return "RunFileCheck"; }
    }

    public override byte Func_InterfaceId
    {
      get { return (byte)254; }
    }

    // Common Implementation
    public override Brimeto.Types.TU16 DefaultTimeOut
    {
      get { return 10; }
    }

    public override void ToBinaryStream(System.IO.BinaryWriter writer)
    {
    }

    public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
    {
      try
      {
        Parsed = Brimeto.Types.ParsedStatus.Complete;
      }
      catch (System.Exception)
      {
        Parsed = Brimeto.Types.ParsedStatus.Failed;
        throw;
      }
    }

  }

} // namespace
