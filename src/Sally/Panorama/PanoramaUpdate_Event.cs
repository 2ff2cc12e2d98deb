/*
 * Describes the Panorama interface event with function id 1, which carries an image file name, the
 * file area holding it, image properties and a PanoramaEstimation. ToBinaryStream writes these
 * four values in a fixed order and ParseBinaryStream reads them back in the same order, so the two
 * methods must change together. The default constructor gives every field a new instance, or None
 * for the enum, so ToBinaryStream has objects to call before any parse. The four-argument
 * constructor stores the given instances as they are.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;

using Brimeto.Core.FileTransfer;

using Brimeto.Sally.CameraS;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Panorama
{
    [DeviceEvent]
    class PanoramaUpdate_Event : DeviceEventFromServer<PanoramaUpdate_Event>
    {
        /// <summary>
        /// Function id within the Panorama interface, distinct from PanoramaComplete_Event's 2.
        /// </summary>
        public const Byte Id = 1;
      public PanoramaUpdate_Event()
        {

           imageFileName = new Brimeto.Types.TStringA();
           // FileArea is an enum, so it starts at None instead of a new instance.
           fileArea = FileArea.None;
           imgProperties = new Brimeto.Sally.CameraS.ImgProperties2();
           estimation = new Brimeto.Sally.Panorama.PanoramaEstimation();
        }

      public PanoramaUpdate_Event(Brimeto.Types.TStringA imageFileName, Brimeto.Core.FileTransfer.FileArea fileArea, Brimeto.Sally.CameraS.ImgProperties2 imgProperties, Brimeto.Sally.Panorama.PanoramaEstimation estimation)
      {

         this.imageFileName = imageFileName;
         this.fileArea = fileArea;
         this.imgProperties = imgProperties;
         this.estimation = estimation;
      }
         private Brimeto.Types.TStringA imageFileName;
         private Brimeto.Core.FileTransfer.FileArea fileArea;
         private Brimeto.Sally.CameraS.ImgProperties2 imgProperties;
         private Brimeto.Sally.Panorama.PanoramaEstimation estimation;

         public Brimeto.Types.TStringA ImageFileName
         {
            get { return imageFileName; }
            set { imageFileName = value; }
         }
         public Brimeto.Core.FileTransfer.FileArea FileArea
         {
            get { return fileArea; }
            set { fileArea = value; }
         }
         public Brimeto.Sally.CameraS.ImgProperties2 ImgProperties
         {
            get { return imgProperties; }
            set { imgProperties = value; }
         }
         public Brimeto.Sally.Panorama.PanoramaEstimation Estimation
         {
            get { return estimation; }
            set { estimation = value; }
         }
        #region DeviceEventFromServer<PanoramaUpdate_Event>  Members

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
         get { return "PanoramaUpdate"; }
      }

      public override byte Func_InterfaceId
      {
         get { return (byte) Sally.InterfaceId.Panorama; }
      }

      #endregion

        #region DeviceEventFromServer<PanoramaUpdate_Event>  Members
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                imageFileName.ToBinaryStream(writer);
                // The enum goes through the shared WriteEnum helper instead of its own
                // ToBinaryStream. ParseBinaryStream reads it with the matching ReadEnum at the
                // same second position.
                CalrivoSerializeRoot.WriteEnum(fileArea, writer);
                imgProperties.ToBinaryStream(writer);
                estimation.ToBinaryStream(writer);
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
           // Each UnPack assigns the field through out, replacing the instance the constructor
           // created.
           Globals.UnPack(reader, out imageFileName);
           fileArea = (Brimeto.Core.FileTransfer.FileArea)CalrivoSerializeRoot.ReadEnum<Brimeto.Core.FileTransfer.FileArea>(reader);
           Globals.UnPack(reader, out imgProperties);
           Globals.UnPack(reader, out estimation);
            // Set only after all four fields were read. A failure at any step leaves the earlier
            // fields already overwritten, sets Failed and rethrows.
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
