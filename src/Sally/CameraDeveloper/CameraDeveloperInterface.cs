/*
 * Defines request and response message pairs for camera operations on device interface 51: reading
 * a register, running a debug task, running a stability test, setting an ignore-capabilities flag,
 * and setting white balance, saturation and image rotation. Each request derives from
 * DeviceRequest and each response from DeviceResponse. Within each pair, the request and response
 * return the same function id, name, interface id and default timeout. ToBinaryStream writes a
 * message's fields in a fixed order, and ParseBinaryStream reads them back in that same order,
 * setting Parsed to Complete, or to Failed if an exception is thrown, before rethrowing. Enums go
 * through CalrivoSerializeRoot.WriteEnum and ReadEnum, while the T-types and structured values
 * write themselves and are read back with Globals.UnPack.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Brimeto.Types;
using Brimeto.Types.Devices;
namespace Brimeto.Sally.CameraDeveloper
{
/// <summary>
/// Request for ReadRegister. It carries the camera to address and a DataRegisterPair, and goes on
/// the wire as the camera id enum followed by the pair.
/// </summary>
[Request]
internal class ReadRegister_Request : DeviceRequest<ReadRegister_Request>
{
  /// <summary>
  /// The parameterless constructor sets this to IllegalCameraId, so it keeps that value unless it
  /// is set through CameraId or the two-argument constructor before serializing.
  /// </summary>
  private Brimeto.Sally.CameraS.CameraId cameraId;
  private Brimeto.Sally.CameraS.DataRegisterPair dataRegisterPair;
  /// <summary>
  /// Equals Func_Id. Because it is a constant, it can be read without creating an instance.
  /// </summary>
  public const byte Id = 2;

  /// <summary>
  /// Leaves the request with IllegalCameraId and a freshly constructed DataRegisterPair, so
  /// ToBinaryStream has a pair to write even if nothing else is assigned.
  /// </summary>
  public ReadRegister_Request()
  {
    cameraId = Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
    dataRegisterPair = new Brimeto.Sally.CameraS.DataRegisterPair();
  }

  /// <summary>
  /// Stores both arguments as given, with no check on the camera id.
  /// </summary>
  public ReadRegister_Request(Brimeto.Sally.CameraS.CameraId cameraId,
    Brimeto.Sally.CameraS.DataRegisterPair dataRegisterPair)
  {
    this.cameraId = cameraId;
    this.dataRegisterPair = dataRegisterPair;
  }

  public Brimeto.Sally.CameraS.CameraId CameraId
  {
    get => cameraId;
    set => cameraId = value;
  }

  public Brimeto.Sally.CameraS.DataRegisterPair DataRegisterPair
  {
    get => dataRegisterPair;
    set => dataRegisterPair = value;
  }

  /// <summary>
  /// DefaultValue(false) is a System.ComponentModel hint for tools that read attributes; the getter
  /// itself returns false in every case.
  /// </summary>
  [DefaultValue(false)]
  public override bool IsInternal => false;

  /// <summary>
  /// Function id 2, together with the name and interface id 51 below, identifies this operation.
  /// ReadRegister_Response returns the same three values and the same timeout.
  /// </summary>
  public override byte Func_Id => 2;

  public override string Func_Name => "ReadRegister";

  public override byte Func_InterfaceId => 51;

  /// <summary>
  /// 3 here, against 30 for Debug and 120 for RunStabilityTest in this file.
  /// </summary>
  public override TU16 DefaultTimeOut => (TU16)3;

  /// <summary>
  /// Writes the camera id enum first, then lets the register pair write itself. ParseBinaryStream
  /// must read in this same order.
  /// </summary>
  public override void ToBinaryStream(BinaryWriter writer)
  {
    try
    {
      CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.CameraId>(cameraId, writer);
      dataRegisterPair.ToBinaryStream(writer);
    }
    catch (Exception ex)
    {
      // The bare throw rethrows the original exception with its stack trace intact. Unlike the
      // parse path, no status is recorded here.
      throw;
    }
  }

  /// <summary>
  /// Reads fields in the order ToBinaryStream writes them. Parsed becomes Complete only after every
  /// field has been read; if any read throws, Parsed becomes Failed and the exception propagates.
  /// </summary>
  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      cameraId =
        (Brimeto.Sally.CameraS.CameraId)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
      // UnPack assigns through its out parameter, so it replaces the pair the constructor created.
      Brimeto.Types.Globals.UnPack(reader, out dataRegisterPair);
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      // Sets the status before rethrowing, so a caller that catches the exception can still see
      // Parsed as Failed.
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Reply to ReadRegister. It carries only a DataRegisterPair and no camera id, so its payload is
/// just the pair.
/// </summary>
[Response]
internal class ReadRegister_Response : DeviceResponse<ReadRegister_Response>
{
  private Brimeto.Sally.CameraS.DataRegisterPair dataRegisterPair;
  public const byte Id = 2;

  /// <summary>
  /// Creates a pair up front so a default response still has a value for ToBinaryStream to write.
  /// </summary>
  public ReadRegister_Response() => dataRegisterPair = new Brimeto.Sally.CameraS.DataRegisterPair();

  public ReadRegister_Response(Brimeto.Sally.CameraS.DataRegisterPair dataRegisterPair) =>
    this.dataRegisterPair = dataRegisterPair;

  public Brimeto.Sally.CameraS.DataRegisterPair DataRegisterPair
  {
    get => dataRegisterPair;
    set => dataRegisterPair = value;
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 2;

  public override string Func_Name => "ReadRegister";

  public override byte Func_InterfaceId => 51;

  public override TU16 DefaultTimeOut => (TU16)3;

  public override void ToBinaryStream(BinaryWriter writer)
  {
    try
    {
      dataRegisterPair.ToBinaryStream(writer);
    }
    catch (Exception ex)
    {
      throw;
    }
  }

  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      // The only field read; the parsed pair replaces the one from the constructor.
      Brimeto.Types.Globals.UnPack(reader, out dataRegisterPair);
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Asks for one DebugTask to be run on a camera. The payload is the camera id enum followed by the
/// DebugTask enum.
/// </summary>
[Request]
internal class Debug_Request : DeviceRequest<Debug_Request>
{
  private Brimeto.Sally.CameraS.CameraId cameraId;
  private DebugTask debugTask;
  public const byte Id = 3;

  public Debug_Request()
  {
    cameraId = Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
    // This is the task a parameterless instance sends if DebugTask is never set.
    debugTask = DebugTask.CompareRegisterValuesToJpegSequence;
  }

  public Debug_Request(Brimeto.Sally.CameraS.CameraId cameraId, DebugTask debugTask)
  {
    this.cameraId = cameraId;
    this.debugTask = debugTask;
  }

  public Brimeto.Sally.CameraS.CameraId CameraId
  {
    get => cameraId;
    set => cameraId = value;
  }

  public DebugTask DebugTask
  {
    get => debugTask;
    set => debugTask = value;
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 3;

  public override string Func_Name => "Debug";

  public override byte Func_InterfaceId => 51;

  /// <summary>
  /// 30, ten times ReadRegister's value. Debug_Response repeats it.
  /// </summary>
  public override TU16 DefaultTimeOut => (TU16)30;

  /// <summary>
  /// Two enums in a row: camera id first, then the task. ParseBinaryStream reads them back in that
  /// order.
  /// </summary>
  public override void ToBinaryStream(BinaryWriter writer)
  {
    try
    {
      CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.CameraId>(cameraId, writer);
      CalrivoSerializeRoot.WriteEnum<DebugTask>(debugTask, writer);
    }
    catch (Exception ex)
    {
      throw;
    }
  }

  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      cameraId =
        (Brimeto.Sally.CameraS.CameraId)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
      debugTask = (DebugTask)CalrivoSerializeRoot.ReadEnum<DebugTask>(reader);
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Reply to Debug with no fields. ToBinaryStream writes nothing and ParseBinaryStream reads no
/// bytes.
/// </summary>
[Response]
internal class Debug_Response : DeviceResponse<Debug_Response>
{
  public const byte Id = 3;

  public Debug_Response()
  {
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 3;

  public override string Func_Name => "Debug";

  public override byte Func_InterfaceId => 51;

  public override TU16 DefaultTimeOut => (TU16)30;

  public override void ToBinaryStream(BinaryWriter writer)
  {
  }

  /// <summary>
  /// Marks the message Complete without touching the reader. The try/catch keeps the same shape as
  /// the parsers that do read fields.
  /// </summary>
  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Asks for one StabilityTest to be run on a camera a given number of times. The payload is the
/// camera id enum, the test enum, then a TU32 iteration count.
/// </summary>
[Request]
internal class RunStabilityTest_Request : DeviceRequest<RunStabilityTest_Request>
{
  private Brimeto.Sally.CameraS.CameraId cameraId;
  private StabilityTest testToRun;
  private TU32 iterations;
  public const byte Id = 4;

  public RunStabilityTest_Request()
  {
    cameraId = Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
    testToRun = StabilityTest.ZoomVideoTest;
    // Defaults to a single iteration of ZoomVideoTest on IllegalCameraId.
    iterations = new TU32(1U);
  }

  public RunStabilityTest_Request(Brimeto.Sally.CameraS.CameraId cameraId, StabilityTest testToRun,
    TU32 iterations)
  {
    this.cameraId = cameraId;
    this.testToRun = testToRun;
    this.iterations = iterations;
  }

  public Brimeto.Sally.CameraS.CameraId CameraId
  {
    get => cameraId;
    set => cameraId = value;
  }

  public StabilityTest TestToRun
  {
    get => testToRun;
    set => testToRun = value;
  }

  public TU32 Iterations
  {
    get => iterations;
    set => iterations = value;
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 4;

  public override string Func_Name => "RunStabilityTest";

  public override byte Func_InterfaceId => 51;

  /// <summary>
  /// 120, the largest timeout in this file; RunStabilityTest_Response carries the same value.
  /// </summary>
  public override TU16 DefaultTimeOut => (TU16)120;

  public override void ToBinaryStream(BinaryWriter writer)
  {
    try
    {
      CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.CameraId>(cameraId, writer);
      CalrivoSerializeRoot.WriteEnum<StabilityTest>(testToRun, writer);
      // The count goes last, and ParseBinaryStream unpacks it only after both enums have been
      // read.
      iterations.ToBinaryStream(writer);
    }
    catch (Exception ex)
    {
      throw;
    }
  }

  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      cameraId =
        (Brimeto.Sally.CameraS.CameraId)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
      testToRun = (StabilityTest)CalrivoSerializeRoot.ReadEnum<StabilityTest>(reader);
      Brimeto.Types.Globals.UnPack(reader, out iterations);
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Result of a stability run: four failure counters plus the number of iterations actually run,
/// each a TU32. They are written and read in the order setups, asserts, teardowns, test steps,
/// iterations run.
/// </summary>
[Response]
internal class RunStabilityTest_Response : DeviceResponse<RunStabilityTest_Response>
{
  private TU32 failedSetups;
  private TU32 failedAsserts;
  private TU32 failedTeardowns;
  private TU32 failedTestSteps;
  private TU32 iterationsRun;
  public const byte Id = 4;

  /// <summary>
  /// Every counter starts at zero, so a default instance reports no iterations run and no failures.
  /// </summary>
  public RunStabilityTest_Response()
  {
    failedSetups = new TU32(0U);
    failedAsserts = new TU32(0U);
    failedTeardowns = new TU32(0U);
    failedTestSteps = new TU32(0U);
    iterationsRun = new TU32(0U);
  }

  public RunStabilityTest_Response(TU32 failedSetups, TU32 failedAsserts, TU32 failedTeardowns,
    TU32 failedTestSteps, TU32 iterationsRun)
  {
    this.failedSetups = failedSetups;
    this.failedAsserts = failedAsserts;
    this.failedTeardowns = failedTeardowns;
    this.failedTestSteps = failedTestSteps;
    this.iterationsRun = iterationsRun;
  }

  public TU32 FailedSetups
  {
    get => failedSetups;
    set => failedSetups = value;
  }

  public TU32 FailedAsserts
  {
    get => failedAsserts;
    set => failedAsserts = value;
  }

  public TU32 FailedTeardowns
  {
    get => failedTeardowns;
    set => failedTeardowns = value;
  }

  public TU32 FailedTestSteps
  {
    get => failedTestSteps;
    set => failedTestSteps = value;
  }

  public TU32 IterationsRun
  {
    get => iterationsRun;
    set => iterationsRun = value;
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 4;

  public override string Func_Name => "RunStabilityTest";

  public override byte Func_InterfaceId => 51;

  public override TU16 DefaultTimeOut => (TU16)120;

  /// <summary>
  /// The order here must match ParseBinaryStream exactly. All five fields share the TU32 type, so
  /// swapping two would still parse but would put each count into the wrong property.
  /// </summary>
  public override void ToBinaryStream(BinaryWriter writer)
  {
    try
    {
      failedSetups.ToBinaryStream(writer);
      failedAsserts.ToBinaryStream(writer);
      failedTeardowns.ToBinaryStream(writer);
      failedTestSteps.ToBinaryStream(writer);
      iterationsRun.ToBinaryStream(writer);
    }
    catch (Exception ex)
    {
      throw;
    }
  }

  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      // Reads the five counters in the same order they are written.
      Brimeto.Types.Globals.UnPack(reader, out failedSetups);
      Brimeto.Types.Globals.UnPack(reader, out failedAsserts);
      Brimeto.Types.Globals.UnPack(reader, out failedTeardowns);
      Brimeto.Types.Globals.UnPack(reader, out failedTestSteps);
      Brimeto.Types.Globals.UnPack(reader, out iterationsRun);
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Sets one boolean flag. The payload is a single TBool and, unlike every other request here,
/// carries no camera id.
/// </summary>
[Request]
internal class SetIgnoreCapabilities_Request : DeviceRequest<SetIgnoreCapabilities_Request>
{
  private TBool enable;
  public const byte Id = 5;

  /// <summary>
  /// The flag defaults to false.
  /// </summary>
  public SetIgnoreCapabilities_Request() => enable = new TBool(false);

  public SetIgnoreCapabilities_Request(TBool enable) => this.enable = enable;

  public TBool Enable
  {
    get => enable;
    set => enable = value;
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 5;

  public override string Func_Name => "SetIgnoreCapabilities";

  public override byte Func_InterfaceId => 51;

  public override TU16 DefaultTimeOut => (TU16)2;

  public override void ToBinaryStream(BinaryWriter writer)
  {
    try
    {
      // The whole payload is this one TBool.
      enable.ToBinaryStream(writer);
    }
    catch (Exception ex)
    {
      throw;
    }
  }

  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      Brimeto.Types.Globals.UnPack(reader, out enable);
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Reply to SetIgnoreCapabilities with no fields. It writes nothing and parses nothing.
/// </summary>
[Response]
internal class SetIgnoreCapabilities_Response : DeviceResponse<SetIgnoreCapabilities_Response>
{
  public const byte Id = 5;

  public SetIgnoreCapabilities_Response()
  {
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 5;

  public override string Func_Name => "SetIgnoreCapabilities";

  public override byte Func_InterfaceId => 51;

  public override TU16 DefaultTimeOut => (TU16)2;

  public override void ToBinaryStream(BinaryWriter writer)
  {
  }

  /// <summary>
  /// Marks the message Complete without reading from the reader.
  /// </summary>
  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Sets white balance for one camera. The payload is the camera id enum, then the WhiteBalanceMode
/// enum, then a WhiteBalanceGain that writes itself.
/// </summary>
[Request]
internal class SetWhiteBalanceSetting_Request : DeviceRequest<SetWhiteBalanceSetting_Request>
{
  private Brimeto.Sally.CameraS.CameraId cameraId;
  private WhiteBalanceMode whiteBalanceMode;
  private Brimeto.Sally.CameraS.WhiteBalanceGain whiteBalanceGain;
  public const byte Id = 6;

  public SetWhiteBalanceSetting_Request()
  {
    cameraId = Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
    // A default instance is in manual mode and has a freshly constructed gain, so ToBinaryStream
    // has a gain to write.
    whiteBalanceMode = WhiteBalanceMode.WhiteBalanceMode_Manual;
    whiteBalanceGain = new Brimeto.Sally.CameraS.WhiteBalanceGain();
  }

  public SetWhiteBalanceSetting_Request(Brimeto.Sally.CameraS.CameraId cameraId,
    WhiteBalanceMode whiteBalanceMode, Brimeto.Sally.CameraS.WhiteBalanceGain whiteBalanceGain)
  {
    this.cameraId = cameraId;
    this.whiteBalanceMode = whiteBalanceMode;
    this.whiteBalanceGain = whiteBalanceGain;
  }

  public Brimeto.Sally.CameraS.CameraId CameraId
  {
    get => cameraId;
    set => cameraId = value;
  }

  public WhiteBalanceMode WhiteBalanceMode
  {
    get => whiteBalanceMode;
    set => whiteBalanceMode = value;
  }

  public Brimeto.Sally.CameraS.WhiteBalanceGain WhiteBalanceGain
  {
    get => whiteBalanceGain;
    set => whiteBalanceGain = value;
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 6;

  public override string Func_Name => "SetWhiteBalanceSetting";

  public override byte Func_InterfaceId => 51;

  /// <summary>
  /// 0 here. The SetWhiteBalanceSetting, SetSaturationSetting and SetImageRotation messages all
  /// return 0, while SetIgnoreCapabilities returns 2.
  /// </summary>
  public override TU16 DefaultTimeOut => (TU16)0;

  public override void ToBinaryStream(BinaryWriter writer)
  {
    try
    {
      CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.CameraId>(cameraId, writer);
      CalrivoSerializeRoot.WriteEnum<WhiteBalanceMode>(whiteBalanceMode, writer);
      // The gain follows the two enums, matching the read order in ParseBinaryStream.
      whiteBalanceGain.ToBinaryStream(writer);
    }
    catch (Exception ex)
    {
      throw;
    }
  }

  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      cameraId =
        (Brimeto.Sally.CameraS.CameraId)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
      whiteBalanceMode =
        (WhiteBalanceMode)CalrivoSerializeRoot.ReadEnum<WhiteBalanceMode>(reader);
      // The gain is read last, and the value UnPack produces replaces the one from the
      // constructor.
      Brimeto.Types.Globals.UnPack(reader, out whiteBalanceGain);
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Reply to SetWhiteBalanceSetting with no fields. It writes nothing and reads nothing.
/// </summary>
[Response]
internal class SetWhiteBalanceSetting_Response : DeviceResponse<SetWhiteBalanceSetting_Response>
{
  public const byte Id = 6;

  public SetWhiteBalanceSetting_Response()
  {
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 6;

  public override string Func_Name => "SetWhiteBalanceSetting";

  public override byte Func_InterfaceId => 51;

  public override TU16 DefaultTimeOut => (TU16)0;

  public override void ToBinaryStream(BinaryWriter writer)
  {
  }

  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Sets saturation for one camera. Unlike the other camera requests here, the camera id is written
/// last, after the enable flag and the TS32 saturation value.
/// </summary>
[Request]
internal class SetSaturationSetting_Request : DeviceRequest<SetSaturationSetting_Request>
{
  private TBool enable;
  private TS32 saturation;
  private Brimeto.Sally.CameraS.CameraId cameraId;
  public const byte Id = 7;

  public SetSaturationSetting_Request()
  {
    // Defaults are enabled, a saturation of 1, and IllegalCameraId.
    enable = new TBool(true);
    saturation = new TS32(1);
    cameraId = Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
  }

  /// <summary>
  /// The parameters follow the wire order, with the camera id last, unlike the other constructors
  /// in this file.
  /// </summary>
  public SetSaturationSetting_Request(TBool enable, TS32 saturation, Brimeto.Sally.CameraS.CameraId cameraId)
  {
    this.enable = enable;
    this.saturation = saturation;
    this.cameraId = cameraId;
  }

  public TBool Enable
  {
    get => enable;
    set => enable = value;
  }

  public TS32 Saturation
  {
    get => saturation;
    set => saturation = value;
  }

  public Brimeto.Sally.CameraS.CameraId CameraId
  {
    get => cameraId;
    set => cameraId = value;
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 7;

  public override string Func_Name => "SetSaturationSetting";

  public override byte Func_InterfaceId => 51;

  public override TU16 DefaultTimeOut => (TU16)0;

  /// <summary>
  /// The order is enable, saturation, camera id. Moving the camera id to the front to match the
  /// other requests would also require changing ParseBinaryStream; otherwise the leading bytes
  /// would be read as the wrong fields.
  /// </summary>
  public override void ToBinaryStream(BinaryWriter writer)
  {
    try
    {
      enable.ToBinaryStream(writer);
      saturation.ToBinaryStream(writer);
      CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.CameraId>(cameraId, writer);
    }
    catch (Exception ex)
    {
      throw;
    }
  }

  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      Brimeto.Types.Globals.UnPack(reader, out enable);
      Brimeto.Types.Globals.UnPack(reader, out saturation);
      // The camera id is read last, mirroring the write order.
      cameraId =
        (Brimeto.Sally.CameraS.CameraId)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Reply to SetSaturationSetting with no fields. It writes nothing and reads nothing.
/// </summary>
[Response]
internal class SetSaturationSetting_Response : DeviceResponse<SetSaturationSetting_Response>
{
  public const byte Id = 7;

  public SetSaturationSetting_Response()
  {
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 7;

  public override string Func_Name => "SetSaturationSetting";

  public override byte Func_InterfaceId => 51;

  public override TU16 DefaultTimeOut => (TU16)0;

  public override void ToBinaryStream(BinaryWriter writer)
  {
  }

  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Sets the image rotation for one camera. The payload is two enums: the camera id, then the
/// ImageRotation value.
/// </summary>
[Request]
internal class SetImageRotation_Request : DeviceRequest<SetImageRotation_Request>
{
  private Brimeto.Sally.CameraS.CameraId cameraId;
  private Brimeto.Sally.CameraS.ImageRotation rotation;
  public const byte Id = 8;

  public SetImageRotation_Request()
  {
    cameraId = Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
    // A default instance requests ImageRotation0.
    rotation = Brimeto.Sally.CameraS.ImageRotation.ImageRotation0;
  }

  public SetImageRotation_Request(Brimeto.Sally.CameraS.CameraId cameraId,
    Brimeto.Sally.CameraS.ImageRotation rotation)
  {
    this.cameraId = cameraId;
    this.rotation = rotation;
  }

  public Brimeto.Sally.CameraS.CameraId CameraId
  {
    get => cameraId;
    set => cameraId = value;
  }

  public Brimeto.Sally.CameraS.ImageRotation Rotation
  {
    get => rotation;
    set => rotation = value;
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 8;

  public override string Func_Name => "SetImageRotation";

  public override byte Func_InterfaceId => 51;

  public override TU16 DefaultTimeOut => (TU16)0;

  public override void ToBinaryStream(BinaryWriter writer)
  {
    try
    {
      // Both fields go through WriteEnum, camera id first.
      CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.CameraId>(cameraId, writer);
      CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.ImageRotation>(rotation, writer);
    }
    catch (Exception ex)
    {
      throw;
    }
  }

  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      // Reads the camera id first, then the rotation, matching ToBinaryStream.
      cameraId =
        (Brimeto.Sally.CameraS.CameraId)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
      rotation =
        (Brimeto.Sally.CameraS.ImageRotation)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.ImageRotation>(
          reader);
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
/// <summary>
/// Reply to SetImageRotation with no fields. It writes nothing and reads nothing.
/// </summary>
[Response]
internal class SetImageRotation_Response : DeviceResponse<SetImageRotation_Response>
{
  public const byte Id = 8;

  public SetImageRotation_Response()
  {
  }

  [DefaultValue(false)]
  public override bool IsInternal => false;

  public override byte Func_Id => 8;

  public override string Func_Name => "SetImageRotation";

  public override byte Func_InterfaceId => 51;

  public override TU16 DefaultTimeOut => (TU16)0;

  public override void ToBinaryStream(BinaryWriter writer)
  {
  }

  /// <summary>
  /// Marks the message Complete without consuming any input.
  /// </summary>
  public override void ParseBinaryStream(BinaryReader reader, int count)
  {
    try
    {
      Parsed = ParsedStatus.Complete;
    }
    catch (Exception ex)
    {
      Parsed = ParsedStatus.Failed;
      throw;
    }
  }
}
}
