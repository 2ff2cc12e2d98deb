/*
 * Reports a measurement status together with temperature and air pressure, as server event 9 on
 * interface 48. On the wire the status enum comes first, then temperature, then air pressure.
 * ToBinaryStream writes them in that order and ParseBinaryStream reads them back the same way. The
 * properties let callers fill the three fields before sending or read them after parsing.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.DeviceEvent]
    internal class ImStatusEvent_Event : Brimeto.Types.Devices.DeviceEventFromServer<ImStatusEvent_Event>
    {
        #region Constants

        /// <summary>
        /// Matches Func_Id, so change both together.
        /// </summary>
        public const byte Id = 9;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public ImStatusEvent_Event()
        {
            // An event built without arguments reports Ok, with fresh temperature and pressure
            // values, until its properties are set.
            this.status = InstrumentManager.ImMeasureStatus.Ok;
            this.temperature = new TS16();
            this.airPressure = new TU16();
        }

        public ImStatusEvent_Event(InstrumentManager.ImMeasureStatus status, TS16 temperature, TU16 airPressure)
        {
            this.status = status;
            this.temperature = temperature;
            this.airPressure = airPressure;
        }

        #endregion Constructors

        #region Properties
        #region Status

        InstrumentManager.ImMeasureStatus status;
        public InstrumentManager.ImMeasureStatus Status
        { 
            get { return this.status; }
            set { this.status = value; }
        }

        #endregion Status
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

        public override byte Func_Id { get { return 9; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "ImStatusEvent"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The order matters because the reader takes the enum first, then temperature,
                // then pressure. Swapping any two of these lines without swapping the reads shifts
                // every field after them.
                CalrivoSerializeRoot.WriteEnum<InstrumentManager.ImMeasureStatus>(this.status, writer);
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
                // ReadEnum's result is cast back to the status enum type before it is stored.
                this.status = (InstrumentManager.ImMeasureStatus)CalrivoSerializeRoot.ReadEnum<InstrumentManager.ImMeasureStatus>(reader);
                Globals.UnPack(reader, out this.temperature);
                Globals.UnPack(reader, out this.airPressure);
                // Reached only after all three fields are read. If the pressure read throws,
                // status and temperature already hold the new values while Parsed ends as Failed.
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
