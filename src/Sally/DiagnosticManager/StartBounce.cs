using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.DiagnosticManager
{
    [Request]
    internal class StartBounce_Request : DeviceRequest<StartBounce_Request>
    {
        public StartBounce_Request()
        {
            m_targetDeviceAddr = new TU16();
            // The parameterless constructor starts at Fixed, while StartBounceAll_Request uses the
            // enum default.
            m_sizeType = BounceSizeType.Fixed;
            m_size = new TU16();
        }

        public StartBounce_Request(TU16 targetDeviceAddr, BounceSizeType sizeType, TU16 size)
        {
            m_targetDeviceAddr = targetDeviceAddr;
            m_sizeType = sizeType;
            m_size = size;
        }

        TU16 m_targetDeviceAddr;
        public TU16 TargetDeviceAddr
        {
            get { return m_targetDeviceAddr; }
            set { m_targetDeviceAddr = value; }
        }        
        BounceSizeType m_sizeType;
        public BounceSizeType SizeType
        {
            get { return m_sizeType; }
            set { m_sizeType = value; }
        }
        TU16 m_size;
        public TU16 Size
        {
            get { return m_size; }
            set { m_size = value; }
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
            get { return "StartBounce"; }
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
                CalrivoSerializeRoot.WriteEnum<BounceSizeType>(m_sizeType, writer);
                m_size.ToBinaryStream(writer);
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
                m_sizeType = (BounceSizeType)CalrivoSerializeRoot.ReadEnum<BounceSizeType>(reader);
                Globals.UnPack<TU16>(reader, out m_size);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 1;
    }


    [Response]
    internal class StartBounce_Response : DeviceResponse<StartBounce_Response>
    {
        #region Outputs

        #endregion

        #region Constructors
        public StartBounce_Response()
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
            get { return "StartBounce"; }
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
        /// Responses share their request's id, which is how a reply is paired with its call.
        /// </summary>
        public const byte Id = 1;
    }


}
