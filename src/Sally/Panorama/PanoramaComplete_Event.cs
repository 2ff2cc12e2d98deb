/*
 * Defines the Panorama interface event with function id 2, whose body is a single TU32 image
 * number. The default constructor starts from a new TU32 and the other constructor stores the
 * caller's instance. ParseBinaryStream fills the field from a reader and ToBinaryStream writes it
 * back, so the wire body is just that one value.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Panorama
{
    [DeviceEvent]
    class PanoramaComplete_Event : DeviceEventFromServer<PanoramaComplete_Event>
    {
        /// <summary>
        /// Function id within the Panorama interface. PanoramaUpdate_Event uses 1, so
        /// Func_InterfaceId together with Func_Id tells the two events apart.
        /// </summary>
        public const Byte Id = 2;
      public PanoramaComplete_Event()
        {

           // Gives ToBinaryStream an object to call even when the event was never parsed or built
           // with a value.
           imageNumber = new Brimeto.Types.TU32();
        }

      public PanoramaComplete_Event(Brimeto.Types.TU32 imageNumber)
      {

         this.imageNumber = imageNumber;
      }
         private Brimeto.Types.TU32 imageNumber;

         public Brimeto.Types.TU32 ImageNumber
         {
            get { return imageNumber; }
            set { imageNumber = value; }
         }
        #region DeviceEventFromServer<PanoramaComplete_Event>  Members

        public override Byte Func_Id
        {
            get { return Id; }
        }

      [DefaultValue(false)]
      public override bool IsInternal
      {
         get { return false; }
      }

      public override string Func_Name
      {
         get { return "PanoramaComplete"; }
      }

      public override byte Func_InterfaceId
      {
         get { return (byte) Sally.InterfaceId.Panorama; }
      }

      #endregion

        #region DeviceEventFromServer<PanoramaComplete_Event>  Members
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                imageNumber.ToBinaryStream(writer);
            }
			catch (System.Exception)
            {
                throw;
            }
        }
		
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
        try
        {
           Globals.UnPack(reader, out imageNumber);
            // Set only after the value has been read. Any exception from UnPack sets Failed below
            // and is rethrown to the caller.
            Parsed = ParsedStatus.Complete;
        }
        catch (System.Exception)
        {
            Parsed = ParsedStatus.Failed;
            throw;
        }
        }
        #endregion
    }
}
