using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    /// <summary>
    /// This response acknowledges a request for the XNP device to stop measurement.
    /// </summary>
    [Response]
    internal class StopMeasurement_Response : DeviceResponse<StopMeasurement_Response>
    {
        /// <summary>
        /// Function identifier 34 within interface 48; it must stay unique among response objects
        /// in that interface or acknowledgements would be matched to the wrong function.
        /// </summary>
        public const byte Id = 34;

        /// <summary>
        /// Constructor
        /// </summary>
        public StopMeasurement_Response()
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
            // Returning false means this acknowledgement is passed on to the controller.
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
            get { return "StopMeasurement"; }
        }

        /// <summary>
        /// Func_InterfaceId property returns the function interface that this response object belongs 
        /// to. 
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Interface 48 is shared with RelativeTurnTo; changing it here alone would move this
            // response to a different interface.
            get { return 48; }
        }

        /// <summary>
        /// DefaultTimeOut property sets the default timeout of the request in 100 mSecs. After this
        /// time the device assumes that the connection has been lost and will disconnect.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // A timeout of zero units of 100 ms, so no timeout value is set for this response.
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
                // No payload is read, so parsing always completes and the reader is left where it
                // was; count is ignored.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the response failed before rethrowing so callers inspecting Parsed see the
                // failure even if the exception is handled higher up.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
