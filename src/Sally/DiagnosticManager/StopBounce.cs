using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.DiagnosticManager
{
    [Request]
    internal class StopBounce_Request : DeviceRequest<StopBounce_Request>
    {
        public StopBounce_Request()
        {
            m_targetDeviceAddr = new TU16();
        }

        public StopBounce_Request(TU16 targetDeviceAddr)
        {
            m_targetDeviceAddr = targetDeviceAddr;
        }

        TU16 m_targetDeviceAddr;
        public TU16 TargetDeviceAddr
        {
            get { return m_targetDeviceAddr; }
            set { m_targetDeviceAddr = value; }
        }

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
            get { return "StopBounce"; }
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
        {
            try
            {
                m_targetDeviceAddr.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Parses the function parameters from a byte serialized stream
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<TU16>(reader, out m_targetDeviceAddr);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 2;
    }


    [Response]
    internal class StopBounce_Response : DeviceResponse<StopBounce_Response>
    {
        #region Outputs

        #endregion

        #region Constructors
        public StopBounce_Response()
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
            get { return "StopBounce"; }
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

        /// <summary>
        /// Same id as StopBounce_Request so the reply can be matched to it.
        /// </summary>
        public const byte Id = 2;
    }


}
