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
    /// The Request -> StopDynamicZeroFromIndex message
    /// </summary>
    [Request]
    class StopDynamicZeroFromIndex_Request : DeviceRequest<StopDynamicZeroFromIndex_Request>
    {

        /// <summary>
        /// StopDynamicZeroFromIndex_Request function id
        /// </summary>
        public const byte Id = 0x05;

        #region Variables
        /// <summary>
        /// deflection angle in degree,which is the result of the dynamic measurement
        /// </summary>
        TD64 deflectionAngle;
        #endregion

        #region Constructor
        /// <summary>
        /// StopDynamicZeroFromIndex_Request Default Constructor
        /// </summary>
        public StopDynamicZeroFromIndex_Request() : base()
        {
            // Ensures a TD64 exists for serialization when the angle has not been set.
            deflectionAngle = new TD64();
        }

        /// <summary>
        /// StopDynamicZeroFromIndex_Request Constructor
        /// </summary>
        /// <param name="deflectionAngle">deflection angle in degree,which is the result of the dynamic measurement</param>
        public StopDynamicZeroFromIndex_Request(TD64 deflectionAngle) : base()
        {
            // Per the field comment the angle is in degrees; the value is not converted or
            // range-checked here.
            this.deflectionAngle = deflectionAngle;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or set deflection angle in degree,which is the result of the dynamic measurement
        /// </summary>
        /// <returns><see cref="TD64" />deflection angle in degree,which is the result of the dynamic measurement</returns>
        public TD64 DeflectionAngle
        {
            set
            {
                deflectionAngle = value;
            }
            get
            {
                return deflectionAngle;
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
                // Id 0x05 is also used by EnterStaticZeroFromIndex_Event; they differ in being a
                // request and an event.
                return "StopDynamicZeroFromIndex";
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
                // The write order must match the single UnPack in ParseBinaryStream: one TD64 and
                // nothing else.
                deflectionAngle.ToBinaryStream(writer);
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
                // The unpacked value replaces the default instance; count does not limit the read.
                Globals.UnPack(reader, out deflectionAngle);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // The message is flagged Failed and the original exception is rethrown unchanged.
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
    /// The Response <- StopDynamicZeroFromIndex message
    /// </summary>
    [Response]
    class StopDynamicZeroFromIndex_Response : DeviceResponse<StopDynamicZeroFromIndex_Response>
    {

        /// <summary>
        /// StopDynamicZeroFromIndex_Response function id
        /// </summary>
        public const byte Id = 0x05;

        #region Constructor
        /// <summary>
        /// StopDynamicZeroFromIndex_Response dynamic 
        /// </summary>
        public StopDynamicZeroFromIndex_Response() : base()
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
                // This name is paired with the request through the shared Id 0x05.
                return "StopDynamicZeroFromIndex";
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
                // This is an empty reply, so it is complete without reading anything.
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
