using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.DiagnosticManager
{
    [Request]
    internal class StopBounceAll_Request : DeviceRequest<StopBounceAll_Request>
    {
        public StopBounceAll_Request()
        {        }
        #region Outputs

        #endregion

        /// <summary>
        /// States if this is a function handled only by Strategies, and not externally
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Id of the function
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Name of the function
        /// </summary>
        public override string Func_Name
        {
            get { return "StopBounceAll"; }
        }

        /// <summary>
        /// Id of the interface that declares this function
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 26; }
        }

        /// <summary>
        /// Default timeout before sending a keepalive
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }


        /// <summary>
        /// Writes the function into a byte serialized stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {}


        /// <summary>
        /// Parses the function parameters from a byte serialized stream
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 4;
    }


    [Response]
    internal class StopBounceAll_Response : DeviceResponse<StopBounceAll_Response>
    {
        #region Outputs

        #endregion

        #region Constructors
        public StopBounceAll_Response()
        {        }
        #endregion

        /// <summary>
        /// States if this is a function handled only by Strategies, and not externally
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Id of the function
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Name of the function
        /// </summary>
        public override string Func_Name
        {
            get { return "StopBounceAll"; }
        }

        /// <summary>
        /// Id of the interface that declares this function
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 26; }
        }

        /// <summary>
        /// Default timeout before sending a keepalive
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }


        /// <summary>
        /// Writes the function into a byte serialized stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {}


        /// <summary>
        /// Parses the function parameters from a byte serialized stream
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 4;
    }


}
