/*
 * Carries one measurement record as server event 2 on interface 48. Its payload and code are the
 * same as event 3 in MeasureUpdate_Event; only the id and the name differ. The single field is
 * written through the record's own serializer and read back with Globals.UnPack.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.DeviceEvent]
    internal class MeasureComplete_Event : Brimeto.Types.Devices.DeviceEventFromServer<MeasureComplete_Event>
    {
        #region Constants

        /// <summary>
        /// Must match Func_Id. This number and the name are all that set this event apart from
        /// MeasureUpdate_Event.
        /// </summary>
        public const byte Id = 2;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public MeasureComplete_Event()
        {
            // A fresh record gives a default-built event something to write.
            this.measureData = new InstrumentManager.MeasureData();
        }

        public MeasureComplete_Event(InstrumentManager.MeasureData measureData)
        {
            this.measureData = measureData;
        }

        #endregion Constructors

        #region Properties
        #region MeasureData

        InstrumentManager.MeasureData measureData;
        public InstrumentManager.MeasureData MeasureData
        { 
            get { return this.measureData; }
            set { this.measureData = value; }
        }

        #endregion MeasureData

        public override byte Func_Id { get { return 2; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "MeasureComplete"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Only the record's bytes are written; this method adds no id or length.
                this.measureData.ToBinaryStream(writer);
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
                // Replaces measureData with what the reader holds. The status becomes Complete
                // only once this returns, and Failed if it throws.
                Globals.UnPack(reader, out this.measureData);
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
