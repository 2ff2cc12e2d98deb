/*
 * Three message types carry panorama capture data as fixed sequences of fields: a progress
 * estimate, the details of one image, and a header that wraps an array of image details. Each
 * extends DeviceValueType and reports its own Type_Id. ToBinaryStream writes the fields in
 * declaration order, and ParseBinaryStream reads them back in that same order, so the two methods
 * must always change together. Parsing sets Parsed to Complete or Failed. The header nests the
 * image-detail type, so a change to PanoramaUpdateInfo's layout also changes the header's layout.
 */
using System;
using Brimeto.Sally.CameraS;
using Brimeto.Core.FileTransfer;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Panorama
{
    /// <summary>
    /// Progress of a capture, held as four numeric fields: images captured, images total, time
    /// elapsed and time predicted.
    /// </summary>
    [Data]
    class PanoramaEstimation : DeviceValueType
    {
        TU16 imagesCaptured;
        TU16 imagesTotal;
        TU32 timeElapsed;
        TU32 timePredicted;

        /// <summary>
        /// Every field starts as a fresh default instance, so Equals and ToBinaryStream can run
        /// before any setter is called without meeting a null field.
        /// </summary>
        public PanoramaEstimation()
        {
            imagesCaptured = new TU16();
            imagesTotal = new TU16();
            timeElapsed = new TU32();
            timePredicted = new TU32();
        }

        /// <summary>
        /// Stores the given instances as they are. A null argument makes a later Equals or
        /// ToBinaryStream throw NullReferenceException when it reaches that field.
        /// </summary>
        public PanoramaEstimation(TU16 imagesCaptured, TU16 imagesTotal, TU32 timeElapsed, TU32 timePredicted)
        {
            this.imagesCaptured = imagesCaptured;
            this.imagesTotal = imagesTotal;
            this.timeElapsed = timeElapsed;
            this.timePredicted = timePredicted;
        }

        public TU16 ImagesCaptured
        {
            get { return imagesCaptured; }
            set { imagesCaptured = value; }
        }

        public TU16 ImagesTotal
        {
            get { return imagesTotal; }
            set { imagesTotal = value; }
        }

        public TU32 TimeElapsed
        {
            get { return timeElapsed; }
            set { timeElapsed = value; }
        }

        public TU32 TimePredicted
        {
            get { return timePredicted; }
            set { timePredicted = value; }
        }

        //Used to single out this data request.
        public const ushort TypeId = 12545;

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// All instances share one hash value. This stays consistent with the field-wise Equals
        /// even when fields change after the object is placed in a hash set.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        /// <summary>
        /// Compares the fields in turn and returns false at the first mismatch. Only an object
        /// whose runtime type is exactly PanoramaEstimation takes this path; any other type falls
        /// back to base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj.GetType() == typeof(PanoramaEstimation))
            {
                PanoramaEstimation objSelf = (PanoramaEstimation)obj;
                if (!this.imagesCaptured.Equals(objSelf.imagesCaptured))
                    return false;
                if (!this.imagesTotal.Equals(objSelf.imagesTotal))
                    return false;
                if (!this.timeElapsed.Equals(objSelf.timeElapsed))
                    return false;
                if (!this.timePredicted.Equals(objSelf.timePredicted))
                    return false;

                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Casting to object keeps the null checks from calling this operator again. null == null
        /// gives true, null == x gives false, and x == null reaches Equals, which returns false for
        /// null.
        /// </summary>
        public static bool operator ==(PanoramaEstimation a, PanoramaEstimation b)
        {
            if (((object)a == null) && ((object)b == null))
                return true;
            else if ((object)a == null)
                return false;

            return a.Equals(b);
        }
        public static bool operator !=(PanoramaEstimation a, PanoramaEstimation b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The catch rethrows the exception unchanged, so a failed write reaches the caller after
        /// any earlier fields have already gone into the writer.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                imagesCaptured.ToBinaryStream(writer);
                
                imagesTotal.ToBinaryStream(writer);
                
                timeElapsed.ToBinaryStream(writer);
                
                timePredicted.ToBinaryStream(writer);
                
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Parsed becomes Complete only after all four reads succeed. Any exception sets Failed and
        /// is rethrown, and fields read before the failure may already hold new values.
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Brimeto.Types.Globals.UnPack<TU16>(reader, out imagesCaptured);

                Brimeto.Types.Globals.UnPack<TU16>(reader, out imagesTotal);

                Brimeto.Types.Globals.UnPack<TU32>(reader, out timeElapsed);

                Brimeto.Types.Globals.UnPack<TU32>(reader, out timePredicted);

                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Details of one captured image: its file name, the FileArea it is stored in, its image
    /// properties and its number.
    /// </summary>
    [Data]
    class PanoramaUpdateInfo : DeviceValueType
    {
        TStringA imageFileName;
        FileArea fileArea;
        ImgProperties2 imgProperties;
        TU16 imageNumber;


        /// <summary>
        /// fileArea starts at FileArea.None, and the other fields get fresh default instances.
        /// </summary>
        public PanoramaUpdateInfo()
        {
            imageFileName = new TStringA();
            fileArea = FileArea.None;
            imgProperties = new ImgProperties2();
            imageNumber = new TU16();
        }

        public PanoramaUpdateInfo(TStringA imageFileName, FileArea fileArea, ImgProperties2 imgProperties, TU16 imageNumber)
        {
            this.imageFileName = imageFileName;
            this.fileArea = fileArea;
            this.imgProperties = imgProperties;
            this.imageNumber = imageNumber;
        }

        public TStringA ImageFileName
        {
            get { return imageFileName; }
            set { imageFileName = value; }
        }

        public FileArea FileArea
        {
            get { return fileArea; }
            set { fileArea = value; }
        }

        public ImgProperties2 ImgProperties
        {
            get { return imgProperties; }
            set { imgProperties = value; }
        }

        public TU16 ImageNumber
        {
            get { return imageNumber; }
            set { imageNumber = value; }
        }

        //Used to single out this data request.
        public const ushort TypeId = 12546;

        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        public override int GetHashCode()
        {
            return 0;
        }
        /// <summary>
        /// Same field-by-field pattern as PanoramaEstimation. fileArea is an enum, so its Equals
        /// compares the underlying values.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj.GetType() == typeof(PanoramaUpdateInfo))
            {
                PanoramaUpdateInfo objSelf = (PanoramaUpdateInfo)obj;
                if (!this.imageFileName.Equals(objSelf.imageFileName))
                    return false;
                if (!this.fileArea.Equals(objSelf.fileArea))
                    return false;
                if (!this.imgProperties.Equals(objSelf.imgProperties))
                    return false;
                if (!this.imageNumber.Equals(objSelf.imageNumber))
                    return false;

                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(PanoramaUpdateInfo a, PanoramaUpdateInfo b)
        {
            if (((object)a == null) && ((object)b == null))
                return true;
            else if ((object)a == null)
                return false;

            return a.Equals(b);
        }
        public static bool operator !=(PanoramaUpdateInfo a, PanoramaUpdateInfo b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The enum is written through CalrivoSerializeRoot.WriteEnum, not by a writer on the field
        /// itself, and ParseBinaryStream must call ReadEnum at the same position. Example: swapping
        /// the name and area writes without changing the parse makes the reader take area bytes as
        /// part of the name.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                imageFileName.ToBinaryStream(writer);
                
                CalrivoSerializeRoot.WriteEnum<FileArea>(this.fileArea, writer);
                

                imgProperties.ToBinaryStream(writer);


                imageNumber.ToBinaryStream(writer);

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads name, area, properties and number, mirroring ToBinaryStream. A failure at any step
        /// sets Parsed to Failed before the exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Brimeto.Types.Globals.UnPack<TStringA>(reader, out imageFileName);

                this.fileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
                
                Brimeto.Types.Globals.UnPack<ImgProperties2>(reader, out imgProperties);

                Brimeto.Types.Globals.UnPack<TU16>(reader, out imageNumber);

                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Header that lists the images of a panorama as a TArray of PanoramaUpdateInfo entries.
    /// </summary>
    [Data]
    internal class PanoramaHeaderFile : DeviceValueType
    {
        TArray<PanoramaUpdateInfo> updateInfos;

        /// <summary>
        /// Starts with a fresh TArray, so Equals and ToBinaryStream never meet a null field on a
        /// default-constructed header.
        /// </summary>
        public PanoramaHeaderFile()
        {
            updateInfos = new TArray<PanoramaUpdateInfo>();
        }

        public PanoramaHeaderFile(TArray<PanoramaUpdateInfo> updateInfos)
        {
            this.updateInfos = updateInfos;
        }

        /// <summary>
        /// Exposes the stored TArray as a plain PanoramaUpdateInfo[]. The getter and setter both
        /// rely on conversions between TArray&lt;PanoramaUpdateInfo&gt; and the array type.
        /// </summary>
        public PanoramaUpdateInfo[] UpdateInfos
        {
            get { return updateInfos; }
            set { updateInfos = value; }
        }

        //Used to single out this data request.
        public const ushort TypeId = 12547;

        public override ushort Type_Id
        {
            get { return TypeId; }
        }
        public override int GetHashCode()
        {
            return 0;
        }
        /// <summary>
        /// The as cast cannot yield null here, because the exact type check has already passed.
        /// Equality then rests wholly on TArray's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj.GetType() == typeof(PanoramaHeaderFile))
            {
                PanoramaHeaderFile objSelf = obj as PanoramaHeaderFile;
                if (!this.updateInfos.Equals(objSelf.updateInfos))
                    return false;

                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(PanoramaHeaderFile a, PanoramaHeaderFile b)
        {
            if (((object)a == null) && ((object)b == null))
                return true;
            else if ((object)a == null)
                return false;

            return a.Equals(b);
        }
        public static bool operator !=(PanoramaHeaderFile a, PanoramaHeaderFile b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The whole array is written by TArray's own ToBinaryStream, so the header's layout is set
        /// there and by PanoramaUpdateInfo.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                updateInfos.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// The whole array is unpacked in one call, so Parsed reports whether that single call
        /// succeeded. A failure inside any entry marks the header Failed.
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Brimeto.Types.Globals.UnPack<TArray<PanoramaUpdateInfo>>(reader, out updateInfos);

                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
