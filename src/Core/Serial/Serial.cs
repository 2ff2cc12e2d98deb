using System;
using System.IO;
using System.ComponentModel;
using BrimetoTypes = Brimeto.Types; 
using BrimetoDevices = Brimeto.Types.Devices;
using Brimeto.Types; 
using Brimeto.Types.Devices; 

namespace Brimeto.Core.Serial
{
  #region defaults
  #region Constants
  #endregion
  #region Enums
  #endregion
  #region Structs
  #endregion
  #region Services
  #endregion
  #endregion  

    #region Implementation of serializable types


    /// <summary>
    /// Opens a VA-port with specified maximum data size
    /// </summary>
    [Request]
    internal class Open_Request : DeviceRequest< Open_Request > 
    {
        // Declarations of member variables
        private TU8       port;
        /// <summary>
        /// Together with Func_InterfaceId 0x17, this Id selects the function; Close uses 0x02 under
        /// the same interface, so the pair must stay unique.
        /// </summary>
        private TU16       maxDataSize;
        public const byte Id = 0x01;


        //
        // Public default constructors
        //
        public Open_Request()
        {
            // The default constructor fills every field so that serializing an unset request never
            // meets a null member.
            port = new TU8();
            maxDataSize = new TU16();
        }

        /// <summary>
        /// The arguments are stored as given, so a null argument only fails later, when
        /// ToBinaryStream calls it.
        /// </summary>
        public Open_Request(TU8 port, TU16 maxDataSize)
        {
            this.port = port;
            this.maxDataSize = maxDataSize;
        }

        //
        // Accessors for members
        //
        public TU8       Port
        {
            get { return this.port; }
            set { this.port = value; }
        }
        public TU16       MaxDataSize
        {
            get { return this.maxDataSize; }
            set { this.maxDataSize = value; }
        }

        //
        // Implementation of abstract base methods
        //




        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Function Id
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Function Name
        /// </summary>
        public override string Func_Name
        {
            get { return"Open"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0x17; }
        }


        /// <summary>
        /// Open and Close requests and responses all return 2 here; the unit of this value is not
        /// set in these classes.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }

        /// <summary>
        /// Serialize the request into binary
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            // The catch only rethrows the same exception, so a failed write can leave part of the
            // request already written.
            try
            { 
                // The order here is the wire layout: port first, then maxDataSize, and
                // ParseBinaryStream must read them in the same order.
                port.ToBinaryStream(writer);
                maxDataSize.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parse the binary stream
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads the port before maxDataSize, mirroring ToBinaryStream; swapping them would
                // misread both fields.
                Globals.UnPack(reader, out port);
                Globals.UnPack(reader, out maxDataSize);
                // Parsed is marked Complete only after both fields are read; the count argument is
                // not used to check the length.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Any read failure marks the message Failed before rethrowing, so a caller can
                // still tell a partial parse from a complete one.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
    /// <summary>
    /// Opens a VA-port with specified maximum data size
    /// </summary>
    [Response]
    internal class Open_Response : DeviceResponse< Open_Response > 
    {
        // Declarations of member variables
        public const byte Id = 0x01;


        //
        // Public default constructors
        //
        public Open_Response()
        {
        }

        //
        // Implementation of abstract base methods
        //


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Function Id
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Function Name
        /// </summary>
        public override string Func_Name
        {
            get { return"Open"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0x17; }
        }


        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }

        /// <summary>
        /// Serialize the response into binary
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Parse the binary stream
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The Open response has no payload, so parsing consumes nothing and always marks
                // the message Complete.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
    /// <summary>
    /// Closes the given port
    /// </summary>
    [Request]
    internal class Close_Request : DeviceRequest< Close_Request > 
    {
        // Declarations of member variables
        private TU8       port;
        /// <summary>
        /// Shares interface 0x17 with Open; 0x02 tells the two apart.
        /// </summary>
        public const byte Id = 0x02;


        //
        // Public default constructors
        //
        public Close_Request()
        {
            port = new TU8();
        }

        public Close_Request(TU8 port)
        {
            this.port = port;
        }

        //
        // Accessors for members
        //
        public TU8       Port
        {
            get { return this.port; }
            set { this.port = value; }
        }

        //
        // Implementation of abstract base methods
        //




        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Function Id
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Function Name
        /// </summary>
        public override string Func_Name
        {
            get { return"Close"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0x17; }
        }


        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }

        /// <summary>
        /// Serialize the request into binary
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            { 
                // Only the port is sent, in the same layout as the first field of the Open
                // request.
                port.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parse the binary stream
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads exactly one port value and ignores count, so any trailing bytes are left
                // in the reader.
                Globals.UnPack(reader, out port);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
    /// <summary>
    /// Closes the given port
    /// </summary>
    [Response]
    internal class Close_Response : DeviceResponse< Close_Response > 
    {
        // Declarations of member variables
        public const byte Id = 0x02;


        //
        // Public default constructors
        //
        public Close_Response()
        {
        }

        //
        // Implementation of abstract base methods
        //


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Function Id
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Function Name
        /// </summary>
        public override string Func_Name
        {
            get { return"Close"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0x17; }
        }


        public override TU16 DefaultTimeOut
        {
            get { return 2; }
        }

        /// <summary>
        /// Serialize the response into binary
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Parse the binary stream
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The Close response carries no fields; an empty body parses as Complete.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
    #endregion

}
