using System;
using System.IO;
using System.ComponentModel;
using BrimetoTypes = Brimeto.Types; 
using BrimetoDevices = Brimeto.Types.Devices;
using Brimeto.Types; 
using Brimeto.Types.Devices; 

namespace Brimeto.Core.OneWireManagement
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
    /// Clears 1-wire cache
    /// </summary>
    [Request]
    internal class ClearOneWireCache_Request : DeviceRequest< ClearOneWireCache_Request > 
    {
        // Declarations of member variables
        public const byte Id = 0x01;


        //
        // Public default constructors
        //
        public ClearOneWireCache_Request()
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
            get { return"ClearOneWireCache"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            // Both one-wire functions share interface 0x18 and differ only by Id, 0x01 for
            // clearing and 0x02 for reading.
            get { return 0x18; }
        }


        public override TU16 DefaultTimeOut
        {
            // The clear request and its response both use a default timeout of 3, while the read
            // pair uses 0.
            get { return 3; }
        }

        /// <summary>
        /// Serialize the request into binary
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
                // The clear request has no payload, so nothing is read and the message is always
                // marked Complete.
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
    /// Clears 1-wire cache
    /// </summary>
    [Response]
    internal class ClearOneWireCache_Response : DeviceResponse< ClearOneWireCache_Response > 
    {
        // Declarations of member variables
        public const byte Id = 0x01;


        //
        // Public default constructors
        //
        public ClearOneWireCache_Response()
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
            get { return"ClearOneWireCache"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0x18; }
        }


        public override TU16 DefaultTimeOut
        {
            get { return 3; }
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
                // The clear response also has an empty body.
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
    /// Reads the 1-wire data from the cache data structure
    /// </summary>
    [Request]
    internal class ReadOneWireCache_Request : DeviceRequest< ReadOneWireCache_Request > 
    {
        // Declarations of member variables
        public const byte Id = 0x02;


        //
        // Public default constructors
        //
        public ReadOneWireCache_Request()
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
            get { return"ReadOneWireCache"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0x18; }
        }


        public override TU16 DefaultTimeOut
        {
            // Both the read request and its response return 0 here; what 0 means is decided by the
            // code that consumes DefaultTimeOut.
            get { return 0; }
        }

        /// <summary>
        /// Serialize the request into binary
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
                // The read request sends no parameters; the whole result arrives in the response.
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
    /// Reads the 1-wire data from the cache data structure
    /// </summary>
    [Response]
    internal class ReadOneWireCache_Response : DeviceResponse< ReadOneWireCache_Response > 
    {
        // Declarations of member variables
        private TArray< OneWireCacheData >       cacheData;
        /// <summary>
        /// Devices are listed here by a 64-bit value each, apart from the cache entries in
        /// cacheData.
        /// </summary>
        private TArray< TU64 >       missingDevices;
        public const byte Id = 0x02;


        //
        // Public default constructors
        //
        public ReadOneWireCache_Response()
        {
            // Both arrays start empty rather than null, so a default response serializes as two
            // empty arrays.
            cacheData = new TArray< OneWireCacheData >();
            missingDevices = new TArray< TU64 >();
        }

        public ReadOneWireCache_Response(TArray< OneWireCacheData > cacheData, TArray< TU64 > missingDevices)
        {
            this.cacheData = cacheData;
            this.missingDevices = missingDevices;
        }

        //
        // Accessors for members
        //
        public OneWireCacheData[]       CacheData
        {
            // The getter converts the wrapped array to a plain array on each call, and the setter
            // assigns a plain array back into the wrapper type.
            get { return (OneWireCacheData[])this.cacheData; }
            set { this.cacheData = value; }
        }
        public TU64[]       MissingDevices
        {
            get { return (TU64[])this.missingDevices; }
            set { this.missingDevices = value; }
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
            get { return"ReadOneWireCache"; }
        }

        /// <summary>
        /// Function interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0x18; }
        }


        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }

        /// <summary>
        /// Serialize the response into binary
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            { 
                // Cache entries are written before the missing devices, and the parser reads them
                // in that order.
                cacheData.ToBinaryStream(writer);
                missingDevices.ToBinaryStream(writer);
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
                // The first array is read before the second; if the first fails, missingDevices
                // keeps its previous value and Parsed becomes Failed.
                Globals.UnPack(reader, out cacheData);
                Globals.UnPack(reader, out missingDevices);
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
