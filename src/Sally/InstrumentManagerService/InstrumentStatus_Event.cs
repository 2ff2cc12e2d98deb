/*
 * Reports temperature and air pressure as server event 6 on interface 48, without the status value
 * that event 9 carries. ToBinaryStream writes temperature and then pressure. ParseBinaryStream
 * reads them in that order and sets Parsed to Complete, or to Failed when a read throws.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.DeviceEvent]
    internal class InstrumentStatus_Event : Brimeto.Types.Devices.DeviceEventFromServer<InstrumentStatus_Event>
    {
        #region Constants

        /// <summary>
        /// Has the same number as SetTiltCompensation_Request.Id, but this class derives from the
        /// server-event base, so the two are different message kinds.
        /// </summary>
        public const byte Id = 6;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public InstrumentStatus_Event()
        {
            // Fresh values mean an event created without arguments can still be written.
            this.temperature = new TS16();
            this.airPressure = new TU16();
        }

        public InstrumentStatus_Event(TS16 temperature, TU16 airPressure)
        {
            this.temperature = temperature;
            this.airPressure = airPressure;
        }

        #endregion Constructors

        #region Properties
        #region Temperature

        TS16 temperature;
        public TS16 Temperature
        { 
            get { return this.temperature; }
            set { this.temperature = value; }
        }

        #endregion Temperature
        #region AirPressure

        TU16 airPressure;
        public TU16 AirPressure
        { 
            get { return this.airPressure; }
            set { this.airPressure = value; }
        }

        #endregion AirPressure

        public override byte Func_Id { get { return 6; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "InstrumentStatus"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Temperature must come before pressure, both here and in ParseBinaryStream,
                // because the layout is positional.
                this.temperature.ToBinaryStream(writer);
                this.airPressure.ToBinaryStream(writer);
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
                Globals.UnPack(reader, out this.temperature);
                Globals.UnPack(reader, out this.airPressure);
                // If the second UnPack throws, temperature has already been replaced but Parsed
                // ends as Failed.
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
