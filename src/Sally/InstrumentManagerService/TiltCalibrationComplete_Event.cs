/*
 * Delivers a tilt offset record as server event 8 on interface 48. ToBinaryStream writes the
 * offset through its own serializer. ParseBinaryStream replaces the field through Globals.UnPack
 * and then marks the event Complete.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.DeviceEvent]
    internal class TiltCalibrationComplete_Event : Brimeto.Types.Devices.DeviceEventFromServer<TiltCalibrationComplete_Event>
    {
        #region Constants

        /// <summary>
        /// Must match Func_Id.
        /// </summary>
        public const byte Id = 8;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public TiltCalibrationComplete_Event()
        {
            // A fresh offset lets a default-built event be written before Offset is set.
            this.offset = new InstrumentManager.TiltOffset();
        }

        public TiltCalibrationComplete_Event(InstrumentManager.TiltOffset offset)
        {
            this.offset = offset;
        }

        #endregion Constructors

        #region Properties
        #region Offset

        InstrumentManager.TiltOffset offset;
        public InstrumentManager.TiltOffset Offset
        { 
            get { return this.offset; }
            set { this.offset = value; }
        }

        #endregion Offset

        public override byte Func_Id { get { return 8; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "TiltCalibrationComplete"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The offset's bytes are the entire payload.
                this.offset.ToBinaryStream(writer);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Parsed changes only after UnPack returns. A throw records Failed and rethrows.
                Globals.UnPack(reader, out this.offset);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
               Parsed =  ParsedStatus.Failed;
               throw;
            }
        }

        #endregion Methods
    }
}
