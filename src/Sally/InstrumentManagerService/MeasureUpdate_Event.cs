/*
 * Carries one measurement record as server event 3 on interface 48, with the same layout as event
 * 2 in MeasureComplete_Event. ToBinaryStream passes the work to the record's serializer.
 * ParseBinaryStream rebuilds the field with Globals.UnPack and then sets Parsed.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.DeviceEvent]
    internal class MeasureUpdate_Event : Brimeto.Types.Devices.DeviceEventFromServer<MeasureUpdate_Event>
    {
        #region Constants

        /// <summary>
        /// Must match Func_Id. It is what distinguishes this event from MeasureComplete_Event,
        /// whose payload is identical.
        /// </summary>
        public const byte Id = 3;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public MeasureUpdate_Event()
        {
            // Ensures a default-built event has a record to serialize.
            this.measureData = new InstrumentManager.MeasureData();
        }

        public MeasureUpdate_Event(InstrumentManager.MeasureData measureData)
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

        public override byte Func_Id { get { return 3; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "MeasureUpdate"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes only the record; no id or length is added here.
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
                Globals.UnPack(reader, out this.measureData);
                // Complete is set only after UnPack returns. If it throws, Failed is recorded and
                // the exception is rethrown.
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
