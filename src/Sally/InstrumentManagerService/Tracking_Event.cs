/*
 * Carries one tracking data record as server event 1 on interface 48, and that record is the whole
 * payload. Writing passes the work to the record's serializer, and reading rebuilds the record
 * with Globals.UnPack.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.DeviceEvent]
    internal class Tracking_Event : Brimeto.Types.Devices.DeviceEventFromServer<Tracking_Event>
    {
        #region Constants

        /// <summary>
        /// Shares the number 1 with Measure_Request, but this class derives from the event base,
        /// not the request base.
        /// </summary>
        public const byte Id = 1;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public Tracking_Event()
        {
            // Default-built events hold a fresh record.
            this.data = new InstrumentManager.TrackingData();
        }

        public Tracking_Event(InstrumentManager.TrackingData data)
        {
            this.data = data;
        }

        #endregion Constructors

        #region Properties
        #region Data

        InstrumentManager.TrackingData data;
        public InstrumentManager.TrackingData Data
        { 
            get { return this.data; }
            set { this.data = value; }
        }

        #endregion Data

        public override byte Func_Id { get { return 1; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "Tracking"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Only the record's bytes are written.
                this.data.ToBinaryStream(writer);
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
                Globals.UnPack(reader, out this.data);
                // Complete is set only once a full record has been read. A throw from UnPack sets
                // Failed instead.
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
