using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.DiagnosticManager
{
    [Request]
    internal class StartBounceAll_Request : DeviceRequest<StartBounceAll_Request>
    {
        public StartBounceAll_Request()
        {
            // Starts at the enum default rather than Fixed as StartBounce_Request does.
            m_sizeType = default(BounceSizeType);
            m_size = new TU16();
        }

        public StartBounceAll_Request(BounceSizeType sizeType, TU16 size)
        {
            m_sizeType = sizeType;
            m_size = size;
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
            get { return "StartBounceAll"; }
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

        public const byte Id = 3;
    }


    [Response]
    internal class StartBounceAll_Response : DeviceResponse<StartBounceAll_Response>
    {
        #region Outputs

        #endregion

        #region Constructors
        public StartBounceAll_Response()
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
            get { return "StartBounceAll"; }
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

        public const byte Id = 3;
    }


}
