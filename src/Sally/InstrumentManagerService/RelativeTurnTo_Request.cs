using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    /// <summary>
    /// Request Definition
    /// </summary>
    [Request]
    internal class RelativeTurnTo_Request : DeviceRequest<RelativeTurnTo_Request>
    {
        private TD64 accuracy;
        private TD64 hAngle;
        private TD64 vAngle;

        /// <summary>
        /// Shares identifier 35 with RelativeTurnTo_Response so the acknowledgement can be paired
        /// with this request; it must stay unique among requests in interface 48.
        /// </summary>
        public const byte Id = 35;

        /// <summary>
        /// Constructor
        /// </summary>
        public RelativeTurnTo_Request()
          : base()
        {
            // Fresh defaults are created so serializing a request built with the parameterless
            // constructor never dereferences an unset field.
            accuracy = new TD64();
            hAngle = new TD64();
            vAngle = new TD64();
        }

        /// <summary>
        /// The given values are stored as passed, with no range checks on accuracy or the angles.
        /// </summary>
        public RelativeTurnTo_Request(TD64 accuracy, TD64 hAngle, TD64 vAngle)
        {
            this.accuracy = accuracy;
            this.hAngle = hAngle;
            this.vAngle = vAngle;
        }

        public TD64 Accuracy
        {
            get { return accuracy; }
            set { accuracy = value; }
        }

        /// <summary>
        /// Horizontal turn relative to the current position, not an absolute direction.
        /// </summary>
        public TD64 HAngle
        {
            get { return hAngle; }
            set { hAngle = value; }
        }

        public TD64 VAngle
        {
            get { return vAngle; }
            set { vAngle = value; }
        }

        /// <summary>
        /// Indicates whether the request is for internal use and shouldn't be passed to the
        /// controller
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Func_Id property returns the function identifier for this request object.  All function 
        /// request objects within an interface must have a unique function identifier.
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }


        /// <summary>
        /// Func_Name property returns string identifier for this request object.
        /// </summary>
        public override string Func_Name
        {
            get { return "RelativeTurnTo"; }
        }


        /// <summary>
        /// Func_InterfaceId property returns the function interface that this request object belongs 
        /// to. 
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 48; }
        }


        /// <summary>
        /// DefaultTimeOut property sets the default timeout of the request in 100 mSecs. After 
        /// this time the device assumes that the connection has been lost and will 
        /// disconnect.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            // A timeout of zero units of 100 ms, so this request sets no default timeout.
            get { return 0; }
        }


        /// <summary> 
        /// The ToBinaryStream method writes the accuracy and the horizontal and vertical 
        /// angles to the writer.
        /// </summary>
        /// <returns>void</returns>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The wire order accuracy, hAngle, vAngle must match ParseBinaryStream and the
                // device's expected layout.
                accuracy.ToBinaryStream(writer);
                hAngle.ToBinaryStream(writer);
                vAngle.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // Rethrown unchanged; unlike parsing, a failed write leaves Parsed untouched.
                throw;
            }
        }


        /// <summary> 
        /// The ParseBinaryStream method unpacks the binary request message into the request data and status
        /// </summary>
        /// <param name="reader">BinaryReader: the source of the message</param>
        /// <param name="count">Int32</param>
        /// <returns>void</returns>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Fields are read in the same order ToBinaryStream writes them: accuracy, then
                // horizontal angle, then vertical angle; reordering either side corrupts the
                // values.
                Globals.UnPack<TD64>(reader, out accuracy);
                Globals.UnPack<TD64>(reader, out hAngle);
                Globals.UnPack<TD64>(reader, out vAngle);
                // Reached only after all three values unpack; a short or malformed stream throws
                // before this and the status becomes Failed instead. The count argument is not
                // used.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
