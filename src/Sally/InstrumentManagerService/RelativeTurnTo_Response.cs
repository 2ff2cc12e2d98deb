using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    /// <summary>
    /// This response acknowledges a request for the XNP device to turn by relative angles.
    /// </summary>
    [Response]
    internal class RelativeTurnTo_Response : DeviceResponse<RelativeTurnTo_Response>
    {
        /// <summary>
        /// Uses the same identifier 35 as RelativeTurnTo_Request so the acknowledgement pairs with
        /// it; it must stay unique among responses in interface 48.
        /// </summary>
        public const byte Id = 35;

        /// <summary>
        /// Constructor
        /// </summary>
        public RelativeTurnTo_Response()
          : base()
        {
        }

        /// <summary>
        /// Indicates whether the response is for internal use and shouldn't be passed to the
        /// controller
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            // False means this acknowledgement is forwarded to the controller rather than kept
            // internal.
            get { return false; }
        }

        /// <summary>
        /// Func_Id property returns the function identifier for this response object.  All function 
        /// response objects within an interface must have a unique function identifier.
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Func_Name property returns string identifier for this response object.
        /// </summary>
        public override string Func_Name
        {
            get { return "RelativeTurnTo"; }
        }

        /// <summary>
        /// Func_InterfaceId property returns the function interface that this response object belongs 
        /// to. 
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Must match the request's interface 48; a mismatch would stop the response being
            // associated with RelativeTurnTo.
            get { return 48; }
        }

        /// <summary>
        /// DefaultTimeOut property sets the default timeout of the request in 100 mSecs. After this
        /// time the device assumes that the connection has been lost and will disconnect.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // Zero units of 100 ms, so no default timeout is set for this response.
            get { return 0; }
        }

        /// <summary>
        /// The ToBinaryStream method writes the response data; this response carries none.
        /// </summary>
        /// <returns>void</returns>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// The ParseBinaryStream method unpacks the binary response message into the 
        /// response data and status.
        /// </summary>
        /// <param name="reader">BinaryReader: the source of the message</param>
        /// <param name="count">Int32</param>
        /// <returns>void</returns>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The acknowledgement carries no data, so nothing is read and parsing always
                // completes; count is ignored.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before rethrowing so Parsed reflects the outcome even when
                // the exception is caught by a caller.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
