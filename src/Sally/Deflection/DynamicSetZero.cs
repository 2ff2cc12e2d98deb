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
    /// The Request -> SetStaticZeroFromIndex message
    /// </summary>
    [Request]
    class SetStaticZeroFromIndex_Request : DeviceRequest<SetStaticZeroFromIndex_Request>
    {

        /// <summary>
        /// SetStaticZeroFromIndex_Request function id
        /// </summary>
        public const byte Id = 0x01;

        #region Variables
        /// <summary>
        /// static zero deflection angle
        /// </summary>
        TD64 deflectionAngle;
        #endregion

        #region Constructor
        /// <summary>
        /// SetStaticZeroFromIndex_Request Default Constructor
        /// </summary>
        public SetStaticZeroFromIndex_Request() : base()
        {
            // A fresh TD64 is used so that ToBinaryStream always has an instance to write, even if
            // no angle was supplied.
            deflectionAngle = new TD64();
        }

        /// <summary>
        /// SetStaticZeroFromIndex_Request Constructor
        /// </summary>
        /// <param name="deflectionAngle">static zero deflection angle</param>
        public SetStaticZeroFromIndex_Request(TD64 deflectionAngle) : base()
        {
            // The given TD64 reference is stored as is. A null passed here makes ToBinaryStream
            // throw.
            this.deflectionAngle = deflectionAngle;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or set static zero deflection angle
        /// </summary>
        /// <returns><see cref="TD64" />static zero deflection angle</returns>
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
                // This name and id 0x01 are shared with SetStaticZeroFromIndex_Response.
                return "SetStaticZeroFromIndex";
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
                // The payload is the TD64 angle alone. Its byte layout is set by
                // TD64.ToBinaryStream and must match what Globals.UnPack reads in
                // ParseBinaryStream.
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
                // UnPack replaces the field through out, so the instance made by the constructor
                // is discarded.
                Globals.UnPack(reader, out deflectionAngle);
                // Complete is set only after the angle has been unpacked in full.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // A short or bad stream leaves Parsed as Failed, and the exception still
                // propagates to the caller.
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
    /// The Response <- SetStaticZeroFromIndex message
    /// </summary>
    [Response]
    class SetStaticZeroFromIndex_Response : DeviceResponse<SetStaticZeroFromIndex_Response>
    {
        /// <summary>
        /// SetStaticZeroFromIndex_Response function id
        /// </summary>
        public const byte Id = 0x01;

        #region Constructor
        /// <summary>
        /// SetStaticZeroFromIndex_Response
        /// </summary>
        public SetStaticZeroFromIndex_Response() : base()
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
                // This name is paired with the request through the shared Id 0x01.
                return "SetStaticZeroFromIndex";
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
                // The reply carries no data; parsing succeeds without touching the reader.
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
