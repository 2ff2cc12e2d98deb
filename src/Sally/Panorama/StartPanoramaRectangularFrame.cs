/*
 * Defines the request and response pair for function id 1 of the Panorama interface, where the
 * frame is bounded by an upper-left and a lower-right spherical angle. The request also carries a
 * resolution, an overlap byte and an exposure mode. The response returns a header file name with
 * its file area, the same body as the polygonal variant. In each class, ToBinaryStream and
 * ParseBinaryStream handle the fields in one fixed order, so changing a field means updating both
 * methods together. Parsed becomes Complete after a full read and Failed when any read throws.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;

using Brimeto.Core.FileTransfer;

using Brimeto.Sally.InstrumentManager;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Panorama
{
    [Request]
    class StartPanoramaRectangularFrame_Request : DeviceRequest<StartPanoramaRectangularFrame_Request>
    {
        /// <summary>
        /// Function id 1 here and 2 for the polygonal request, both under InterfaceId.Panorama.
        /// </summary>
        public const Byte Id = 1;
       public StartPanoramaRectangularFrame_Request()
        {

           // The enum gets its zero value. The two corners get new SphericalAngle instances and
           // overlap a new TU8, so ToBinaryStream can run on a default-built request.
           resolution = new PanoramaResolution();
           upperLeftCorner = new Brimeto.Sally.InstrumentManager.SphericalAngle();
           lowerRightCorner = new Brimeto.Sally.InstrumentManager.SphericalAngle();
           overlap = new Brimeto.Types.TU8();
           // ExposureMode starts at Auto in both frame requests.
           exposureMode = Brimeto.Sally.Panorama.ExposureMode.Auto;
        }

      public StartPanoramaRectangularFrame_Request(Brimeto.Sally.Panorama.PanoramaResolution resolution, Brimeto.Sally.InstrumentManager.SphericalAngle upperLeftCorner, Brimeto.Sally.InstrumentManager.SphericalAngle lowerRightCorner, Brimeto.Types.TU8 overlap, Brimeto.Sally.Panorama.ExposureMode exposureMode)
      {

         this.resolution = resolution;
         this.upperLeftCorner = upperLeftCorner;
         this.lowerRightCorner = lowerRightCorner;
         this.overlap = overlap;
         this.exposureMode = exposureMode;
      }
         private Brimeto.Sally.Panorama.PanoramaResolution resolution;
         /// <summary>
         /// The corners are separate fields written upper-left first. Swapping them in only one of
         /// the two serializers would exchange the corners on the receiving side.
         /// </summary>
         private Brimeto.Sally.InstrumentManager.SphericalAngle upperLeftCorner;
         private Brimeto.Sally.InstrumentManager.SphericalAngle lowerRightCorner;
         private Brimeto.Types.TU8 overlap;
         private Brimeto.Sally.Panorama.ExposureMode exposureMode;

         public Brimeto.Sally.Panorama.PanoramaResolution Resolution
         {
            get { return resolution; }
            set { resolution = value; }
         }
         public Brimeto.Sally.InstrumentManager.SphericalAngle UpperLeftCorner
         {
            get { return upperLeftCorner; }
            set { upperLeftCorner = value; }
         }
         public Brimeto.Sally.InstrumentManager.SphericalAngle LowerRightCorner
         {
            get { return lowerRightCorner; }
            set { lowerRightCorner = value; }
         }
         public Brimeto.Types.TU8 Overlap
         {
            get { return overlap; }
            set { overlap = value; }
         }
         public Brimeto.Sally.Panorama.ExposureMode ExposureMode
         {
            get { return exposureMode; }
            set { exposureMode = value; }
         }
        #region DeviceRequest StartPanoramaRectangularFrame_Request Members

      [DefaultValue(false)]
      public override bool IsInternal
      {
         get { return false; }
      }

      public override Byte Func_Id
        { get { return Id; } }

      public override string Func_Name
      {
         get { return "StartPanoramaRectangularFrame"; }
      }

      public override byte Func_InterfaceId
      {
         get { return (byte) Sally.InterfaceId.Panorama; }
      }

      public override TU16 DefaultTimeOut
      {
         get { return 0; }
      }

      #endregion

        #region DeviceRequest StartPanoramaRectangularFrame_Request Members
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Wire order is resolution, upper-left corner, lower-right corner, overlap,
                // exposure mode. The parse below reads the same five values in the same order, and
                // each SphericalAngle writes itself through its own ToBinaryStream.
                CalrivoSerializeRoot.WriteEnum(resolution, writer);
                upperLeftCorner.ToBinaryStream(writer);
                lowerRightCorner.ToBinaryStream(writer);
                overlap.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum(exposureMode, writer);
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
           resolution = (PanoramaResolution)CalrivoSerializeRoot.ReadEnum<PanoramaResolution>(reader);  
           // Each UnPack assigns through out, replacing whatever instance the constructor placed
           // in the field.
           Globals.UnPack(reader, out upperLeftCorner);
           Globals.UnPack(reader, out lowerRightCorner);
           Globals.UnPack(reader, out overlap);
           exposureMode = (ExposureMode)CalrivoSerializeRoot.ReadEnum<ExposureMode>(reader);  
            // Set only after all five reads. An exception leaves the earlier fields with their new
            // values, sets Failed and rethrows.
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

    [Response]
    class StartPanoramaRectangularFrame_Response : DeviceResponse<StartPanoramaRectangularFrame_Response>
    {
        /// <summary>
        /// Equal to the request's Id under the same Panorama interface.
        /// </summary>
        public const Byte Id = 1;
       public StartPanoramaRectangularFrame_Response()
        {

           panoramaHeaderFileName = new Brimeto.Types.TStringA();
           // FileArea is an enum, so it starts at None and no instance is created.
           panoramaHeaderFileArea = FileArea.None;
        }

      public StartPanoramaRectangularFrame_Response(Brimeto.Types.TStringA panoramaHeaderFileName, Brimeto.Core.FileTransfer.FileArea panoramaHeaderFileArea)
      {

         this.panoramaHeaderFileName = panoramaHeaderFileName;
         this.panoramaHeaderFileArea = panoramaHeaderFileArea;
      }
         private Brimeto.Types.TStringA panoramaHeaderFileName;
         private Brimeto.Core.FileTransfer.FileArea panoramaHeaderFileArea;

         public Brimeto.Types.TStringA PanoramaHeaderFileName
         {
            get { return panoramaHeaderFileName; }
            set { panoramaHeaderFileName = value; }
         }
         public Brimeto.Core.FileTransfer.FileArea PanoramaHeaderFileArea
         {
            get { return panoramaHeaderFileArea; }
            set { panoramaHeaderFileArea = value; }
         }
        #region DeviceResponse StartPanoramaRectangularFrame_Response Members

      [DefaultValue(false)]
      public override bool IsInternal
      {
         get { return false; }
      }
      
      public override Byte Func_Id
        { get { return Id; } }

      public override string Func_Name
      {
         get { return "StartPanoramaRectangularFrame"; }
      }

      public override byte Func_InterfaceId
      {
         get { return (byte) Sally.InterfaceId.Panorama; }
      }

      public override TU16 DefaultTimeOut
      {
         get { return 0; }
      }

      #endregion

        #region DeviceResponse StartPanoramaRectangularFrame_Response Members
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The name precedes the area enum, matching the read order in ParseBinaryStream.
                panoramaHeaderFileName.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum(panoramaHeaderFileArea, writer);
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
           Globals.UnPack(reader, out panoramaHeaderFileName);
           panoramaHeaderFileArea = (Brimeto.Core.FileTransfer.FileArea)CalrivoSerializeRoot.ReadEnum<Brimeto.Core.FileTransfer.FileArea>(reader);
            // Set only when both the name and the area were read.
            Parsed = ParsedStatus.Complete;
        }
        catch (System.Exception)
        {
            // Fields read before the failure keep their new values while Parsed records the
            // failure.
            Parsed = ParsedStatus.Failed;
            throw;
        }
        }
        #endregion
    }
}
