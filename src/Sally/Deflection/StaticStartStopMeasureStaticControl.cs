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
    /// The Request -> StartMeasureStaticControl message
    /// </summary>
    [Request]
    class StartMeasureStaticControl_Request : DeviceRequest<StartMeasureStaticControl_Request>
    {

        /// <summary>
        /// StartMeasureStaticControl_Request function id
        /// </summary>
        public const byte Id = 0x08;

        #region Variables
        /// <summary>
        /// the time interval for cont measuring *100ms
        /// </summary>
        TU32 interval;
        #endregion

        #region Constructor
        /// <summary>
        /// StartMeasureStaticControl_Request Default Constructor
        /// </summary>
        public StartMeasureStaticControl_Request() : base()
        {
            // Ensures a TU32 exists to serialize before Interval is assigned.
            interval = new TU32();
        }

        /// <summary>
        /// StartMeasureStaticControl_Request Constructor
        /// </summary>
        /// <param name="interval">the time interval for cont measuring *100ms</param>
        public StartMeasureStaticControl_Request(TU32 interval) : base()
        {
            // The interval is in units of 100 ms, so 10 means one reading per second.
            this.interval = interval;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or set the time interval for cont measuring *100ms
        /// </summary>
        /// <returns><see cref="TU32" />the time interval for cont measuring *100ms</returns>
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
                // This start request (0x08) is paired with StopMeasureStaticControl_Request
                // (0x09).
                return "StartMeasureStaticControl";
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
                // The payload is the TU32 interval alone, the same layout as
                // StartMeasureTemperature_Request.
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
                // The interval is read back in the same TU32 form it was written.
                Globals.UnPack(reader, out interval);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // On failure the state is set to Failed and the exception is rethrown.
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
    /// The Response <- StartMeasureStaticControl message
    /// </summary>
    [Response]
    class StartMeasureStaticControl_Response : DeviceResponse<StartMeasureStaticControl_Response>
    {
        /// <summary>
        /// StartMeasureStaticControl_Response function id
        /// </summary>
        public const byte Id = 0x08;

        #region Constructor
        /// <summary>
        /// StartMeasureStaticControl_Response
        /// </summary>
        public StartMeasureStaticControl_Response() : base()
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
                // This name is paired with the request through the shared Id 0x08.
                return "StartMeasureStaticControl";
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
                // The reply has no payload and always parses as complete.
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
