using System;
using System.Xml.Serialization;
using System.IO;
using Brimeto.Core.CommonTypes;
using Brimeto.Types;
using Brimeto.Types.Devices;
using CommonTypes = Brimeto.Core.CommonTypes;
using System.Linq;

namespace Brimeto.Sally.Deflection
{
    #region Requests

    /// <summary>
    /// The Request -> StartMeasureTemperature message
    /// </summary>
    [Request]
    class StartMeasureTemperature_Request : DeviceRequest<StartMeasureTemperature_Request>
    {

        /// <summary>
        /// StartMeasureTemperature_Request function id
        /// </summary>
        public const byte Id = 0x06;

        #region Variables
        /// <summary>
        /// the time interval for cont measuring *100ms
        /// </summary>
        TU32 interval;
        #endregion

        #region Constructor
        /// <summary>
        /// StartMeasureTemperature_Request Default Constructor
        /// </summary>
        public StartMeasureTemperature_Request() : base()
        {
            // A default TU32 is created so ToBinaryStream has a value to write when no interval
            // was set.
            interval = new TU32();
        }

        /// <summary>
        /// StartMeasureTemperature_Request Constructor
        /// </summary>
        /// <param name="interval">the time interval for cont measuring *100ms</param>
        public StartMeasureTemperature_Request(TU32 interval) : base()
        {
            // The interval is in units of 100 ms, so 50 means 5 seconds between readings.
            this.interval = interval;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or set the time interval for cont measuring *100ms 
        /// </summary>
        /// <returns><see cref="TU32" />the time interval for cont measuring *100ms </returns>
        public TU32 Interval
        {
            set
            {
                interval = value;
            }
            get
            {
                return interval;
            }
        }

#pragma warning restore 1591

        /// <summary>
        ///  Gets or sets a value indicating whether IsInternal
        /// </summary>
        /// <value>The is internal.</value>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating the  Func_Id
        /// </summary>
        /// <value>The function identifier.</value>
        public override byte Func_Id
        {
            get
            {
                return Id;
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating the Func_Name
        /// </summary>
        /// <value>The name of the function.</value>
        public override string Func_Name
        {
            get
            {
                // This start request (0x06) is paired with StopMeasureTemperature_Request (0x07).
                return "StartMeasureTemperature";
            }
        }
        /// <summary>
        ///  Gets or sets a value indicating the Func_InterfaceId
        /// </summary>
        /// <value>The function interface identifier.</value>
        public override byte Func_InterfaceId
        {
            get
            {
                return 17;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating Associated Request Default Time-Out
        /// </summary>
        /// <value>The default time out.</value>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        #endregion

        #region Methods

        #region Abstract Methods not Implented, must be impl by user.


        /// <summary>
        /// function ToBinaryStream(BinaryWriter writer)
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
#pragma warning restore 1591
            try
            {
                // The payload is the single TU32 interval, and it is read back with one UnPack.
                interval.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }
        /// <summary>
        /// function ParseBinaryStream(BinaryReader reader, int count);
        /// </summary>
#pragma warning restore 1591
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
#pragma warning restore 1591
            try
            {
                // This reads the interval in the same TU32 form that ToBinaryStream writes.
                Globals.UnPack(reader, out interval);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // On a read failure the state becomes Failed and the exception is rethrown.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
        #endregion
    }

    #endregion

    #region Responses

    /// <summary>
    /// The Response <- StartMeasureTemperature message
    /// </summary>
    [Response]
    class StartMeasureTemperature_Response : DeviceResponse<StartMeasureTemperature_Response>
    {

        /// <summary>
        /// StartMeasureTemperature_Response function id
        /// </summary>
        public const byte Id = 0x06;

        #region Constructor
        /// <summary>
        /// StartMeasureTemperature_Response
        /// </summary>
        public StartMeasureTemperature_Response() : base()
        {
        }


        #endregion

        #region Properties-from Request

        /// <summary>
        ///  Gets or sets a value indicating whether IsInternal
        /// </summary>
        /// <value>The is internal.</value>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating the  Func_Id
        /// </summary>
        /// <value>The function identifier.</value>
        public override byte Func_Id
        {
            get
            {
                return Id;
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating the Func_Name
        /// </summary>
        /// <value>The name of the function.</value>
        public override string Func_Name
        {
            get
            {
                // This name is paired with the request through the shared Id 0x06.
                return "StartMeasureTemperature";
            }
        }
        /// <summary>
        ///  Gets or sets a value indicating the Func_InterfaceId
        /// </summary>
        /// <value>The function interface identifier.</value>
        public override byte Func_InterfaceId
        {
            get
            {
                return 17;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating Associated Request Default Time-Out
        /// </summary>
        /// <value>The default time out.</value>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        #endregion


        #region Methods

        #region Abstract Methods...

        /// <summary>
        /// function ToBinaryStream(BinaryWriter writer);
        /// </summary>
#pragma warning restore 1591
        public override void ToBinaryStream(BinaryWriter writer)
        {
#pragma warning restore 1591
        }
        /// <summary>
        /// function ParseBinaryStream(BinaryReader reader, int count);
        /// </summary>
#pragma warning restore 1591
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
#pragma warning restore 1591
            try
            {
                // The reply has no payload; it always parses as complete.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
        #endregion
    }

    #endregion
}
