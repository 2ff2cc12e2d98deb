/*
 * Holds the instrument's reply to function 34: a TSyncTime record followed by eight TU32 calendar
 * fields from Year to MilliSecond. ToBinaryStream writes the nine fields in one fixed order, and
 * ParseBinaryStream reads them with Globals.UnPack in that same order. The wire carries no field
 * tags, so position alone decides which value lands where. Parsed becomes Complete only after the
 * ninth value is read. A failure part way sets Parsed to Failed and rethrows, but the fields read
 * before it keep their new values.
 */
using System;
using Brimeto.Types;

namespace Brimeto.Core.Supervisor
{
  using Brimeto.Types.Devices;
  using System.IO;

  /// <summary>
  /// The current instrument system time.
  ///
  /// The following data members are set:
  /// type = TSIC_SYNCTIME_AD
  /// time = time in seconds
  /// ms = less than a second
  /// ad = absolute date
  /// man = instrument manufacturer
  /// sn = device instance
  /// intfaceId = 255
  /// </summary>
  /// <remarks>
  /// WARNING: THIS IS AN AUTOMATICALLY GENERATED FILE, ANY MANUAL CHANGES MAY
  /// BE COMPLETELY LOST, IF THIS FILE IS REGENERATED!
  /// </remarks>
  [Response]
  internal class GetSystemTime_Response : DeviceResponse<GetSystemTime_Response>
  {
    #region Constructor(s)
    public GetSystemTime_Response()
    {
      // Every field gets a fresh instance so a response built here can be serialized with no null
      // member.
      SystemTime = new CommonTypes.TSyncTime();
      Year = new TU32();
      Month = new TU32();
      DayOfWeek = new TU32();
      Day = new TU32();
      Hour = new TU32();
      Minute = new TU32();
      Second = new TU32();
      MilliSecond = new TU32();
    }
    /// <summary>
    /// The arguments are stored as given, and they follow the same order as the wire layout.
    /// </summary>
    public GetSystemTime_Response(CommonTypes.TSyncTime systemTime, TU32 year, TU32 month, TU32 dayOfWeek, TU32 day, TU32 hour, TU32 minute, TU32 second, TU32 milliSecond)
    {
      SystemTime = systemTime;
      Year = year;
      Month = month;
      DayOfWeek = dayOfWeek;
      Day = day;
      Hour = hour;
      Minute = minute;
      Second = second;
      MilliSecond = milliSecond;
    }
    #endregion

    #region Public virtual properties (may be overridden)
    [System.ComponentModel.DefaultValue(false)]
    public override bool IsInternal {get { return false; } }

    public override byte Func_Id            { get { return 34; } }
    public override string Func_Name        { get { return "GetSystemTime"; } }
    public override byte Func_InterfaceId   { get { return 255; } }

    /// <summary>
    /// This pair uses 2 as its default timeout, whereas the session messages and SetSystemTime use
    /// 3.
    /// </summary>
    public override TU16 DefaultTimeOut     { get { return 2; } }
#endregion
 
    #region Public Members
    
    private CommonTypes.TSyncTime _systemTime;
    private TU32 _year;
    private TU32 _month;
    private TU32 _dayOfWeek;
    private TU32 _day;
    private TU32 _hour;
    private TU32 _minute;
    private TU32 _second;
    private TU32 _milliSecond;

    public CommonTypes.TSyncTime SystemTime { get { return _systemTime; } set { _systemTime = value; } }
    public TU32 Year { get { return _year; } set { _year = value; } }
    public TU32 Month { get { return _month; } set { _month = value; } }
    public TU32 DayOfWeek { get { return _dayOfWeek; } set { _dayOfWeek = value; } }
    public TU32 Day { get { return _day; } set { _day = value; } }
    public TU32 Hour { get { return _hour; } set { _hour = value; } }
    public TU32 Minute { get { return _minute; } set { _minute = value; } }
    public TU32 Second { get { return _second; } set { _second = value; } }
    public TU32 MilliSecond { get { return _milliSecond; } set { _milliSecond = value; } }

    #endregion

#region Public methods (may be overridden)


    public override void ToBinaryStream(BinaryWriter writer)
    {
      try
      {
      // SystemTime goes first, ahead of every calendar field.
      SystemTime.ToBinaryStream(writer);
      Year.ToBinaryStream(writer);
      Month.ToBinaryStream(writer);
      // DayOfWeek sits between Month and Day. Keep that placement here and in ParseBinaryStream,
      // or Day and DayOfWeek swap on the other side.
      DayOfWeek.ToBinaryStream(writer);
      Day.ToBinaryStream(writer);
      Hour.ToBinaryStream(writer);
      Minute.ToBinaryStream(writer);
      Second.ToBinaryStream(writer);
      MilliSecond.ToBinaryStream(writer);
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
      // Each UnPack overwrites its backing field and discards the instance the constructor made.
      Globals.UnPack(reader, out _systemTime);
      Globals.UnPack(reader, out _year);
      Globals.UnPack(reader, out _month);
      Globals.UnPack(reader, out _dayOfWeek);
      Globals.UnPack(reader, out _day);
      Globals.UnPack(reader, out _hour);
      Globals.UnPack(reader, out _minute);
      Globals.UnPack(reader, out _second);
      Globals.UnPack(reader, out _milliSecond);
      
      // This line is reached only when all nine reads succeed.
      Parsed = ParsedStatus.Complete;
      }
      catch (Exception)
      {
        // Fields read before the failure keep their new values, so Parsed is the only sign that
        // the object is incomplete.
        Parsed = ParsedStatus.Failed;
        throw;
      }
    }
#endregion

    #region Public method(s) (non virtual)

    public const byte Id = 34;

    #endregion
  }
}
