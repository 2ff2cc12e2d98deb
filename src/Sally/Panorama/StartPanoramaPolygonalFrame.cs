/*
 * Defines the request and response pair for function id 2 of the Panorama interface, where the
 * frame is given as an array of spherical-angle vertices. The request carries a resolution, the
 * vertex array, an overlap byte and an exposure mode. The response returns a header file name and
 * the file area that holds it. Each class writes its fields in declaration order in ToBinaryStream
 * and reads them in that same order in ParseBinaryStream, setting Parsed to Complete or Failed.
 * Both classes report a DefaultTimeOut of 0.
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
    class StartPanoramaPolygonalFrame_Request : DeviceRequest<StartPanoramaPolygonalFrame_Request>
    {
        /// <summary>
        /// Equal to the polygonal response's Id and different from the rectangular-frame request's
        /// 1 within the same Panorama interface.
        /// </summary>
        public const Byte Id = 2;
       public StartPanoramaPolygonalFrame_Request()
        {

           // new on an enum type yields its zero value. exposureMode, by contrast, is set
           // explicitly to Auto.
           resolution = new PanoramaResolution();
           // Starts with a constructed, empty vertex array so ToBinaryStream has an object to
           // write.
           vertices = new Brimeto.Types.TArray<Brimeto.Sally.InstrumentManager.SphericalAngle>();
           overlap = new Brimeto.Types.TU8();
           exposureMode = Brimeto.Sally.Panorama.ExposureMode.Auto;
        }

      public StartPanoramaPolygonalFrame_Request(Brimeto.Sally.Panorama.PanoramaResolution resolution, Brimeto.Types.TArray<Brimeto.Sally.InstrumentManager.SphericalAngle> vertices, Brimeto.Types.TU8 overlap, Brimeto.Sally.Panorama.ExposureMode exposureMode)
      {

         this.resolution = resolution;
         this.vertices = vertices;
         this.overlap = overlap;
         this.exposureMode = exposureMode;
      }
         private Brimeto.Sally.Panorama.PanoramaResolution resolution;
         private Brimeto.Types.TArray<Brimeto.Sally.InstrumentManager.SphericalAngle> vertices;
         private Brimeto.Types.TU8 overlap;
         private Brimeto.Sally.Panorama.ExposureMode exposureMode;

         public Brimeto.Sally.Panorama.PanoramaResolution Resolution
         {
            get { return resolution; }
            set { resolution = value; }
         }
         /// <summary>
         /// Exposes the vertices as a plain array while the field stays a TArray. Both the getter
         /// and the setter depend on conversions defined on TArray, so the public type differs from
         /// the stored type.
         /// </summary>
         public Brimeto.Sally.InstrumentManager.SphericalAngle[] Vertices
         {
            get { return (Brimeto.Sally.InstrumentManager.SphericalAngle[])vertices; }
            set { vertices = (Brimeto.Types.TArray<Brimeto.Sally.InstrumentManager.SphericalAngle>)value; }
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
        #region DeviceRequest StartPanoramaPolygonalFrame_Request Members

      [DefaultValue(false)]
      public override bool IsInternal
      {
         get { return false; }
      }

      public override Byte Func_Id
        { get { return Id; } }

      public override string Func_Name
      {
         get { return "StartPanoramaPolygonalFrame"; }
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

        #region DeviceRequest StartPanoramaPolygonalFrame_Request Members
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Wire order is resolution enum, vertex array, overlap byte, exposure enum.
                // ParseBinaryStream must read in exactly this order or every later field is
                // misread.
                CalrivoSerializeRoot.WriteEnum(resolution, writer);
                vertices.ToBinaryStream(writer);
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
           // The out assignment replaces the array instance the constructor placed in the field.
           Globals.UnPack(reader, out vertices);
           Globals.UnPack(reader, out overlap);
           exposureMode = (ExposureMode)CalrivoSerializeRoot.ReadEnum<ExposureMode>(reader);  
            // Reached only when all four reads succeed. Otherwise Failed is set and the exception
            // propagates, with the earlier fields keeping their newly read values.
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
    class StartPanoramaPolygonalFrame_Response : DeviceResponse<StartPanoramaPolygonalFrame_Response>
    {
        /// <summary>
        /// Equal to the request's Id under the same Panorama interface.
        /// </summary>
        public const Byte Id = 2;
       public StartPanoramaPolygonalFrame_Response()
        {

           panoramaHeaderFileName = new Brimeto.Types.TStringA();
           // The header file area starts at None until a response is parsed or constructed with a
           // value.
           panoramaHeaderFileArea = FileArea.None;
        }

      public StartPanoramaPolygonalFrame_Response(Brimeto.Types.TStringA panoramaHeaderFileName, Brimeto.Core.FileTransfer.FileArea panoramaHeaderFileArea)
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
        #region DeviceResponse StartPanoramaPolygonalFrame_Response Members

      [DefaultValue(false)]
      public override bool IsInternal
      {
         get { return false; }
      }
      
      public override Byte Func_Id
        { get { return Id; } }

      public override string Func_Name
      {
         get { return "StartPanoramaPolygonalFrame"; }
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

        #region DeviceResponse StartPanoramaPolygonalFrame_Response Members
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The name comes first, then the area enum, and ParseBinaryStream reads them back
                // in this order.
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
            // Set only after both the name and the area were read.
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
