/*
 * Defines device event 0x06 on interface 0x0E, which carries a TS16 temperature and a TU16 air
 * pressure. ToBinaryStream writes the two fields in that order, and ParseBinaryStream reads them
 * back in the same order through Globals.UnPack. Because both methods depend on this order, they
 * must be changed together or the byte layout stops matching. Parsed records whether a parse got
 * through both fields.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// [StyleCop.CSharp.ReadabilityRules.SA1649:FileHeaderMustContainSummary, StyleCop.CSharp.ReadabilityRules.SA1600:ElementsMustBeDocumented]
    /// </summary>
    [DeviceEvent]
    internal class InstrumentStatus_Event : DeviceEventFromServer<InstrumentStatus_Event>
    {
        /// <summary>
        /// self explanatory
        /// </summary>
    
        private TS16 temperature;

        private TU16 airPressure;

        /// <summary>
        /// Both fields start as fresh instances, so serializing a default-built event writes values
        /// instead of hitting null.
        /// </summary>
        public InstrumentStatus_Event()
        {
            this.temperature = new TS16();
            this.airPressure = new TU16();
        }

        /// <summary>
        /// The values are kept as passed, so a null argument makes ToBinaryStream throw when it
        /// reaches that field.
        /// </summary>
        public InstrumentStatus_Event(TS16 temperature, TU16 airPressure)
        {
            this.temperature = temperature;
            this.airPressure = airPressure;
        }

        public new const byte Id = 0x06;

        public TS16 Temperature
        {
            get { return this.temperature; }
            set { this.temperature = value; }
        }

        public TU16 AirPressure
        {
            get { return this.airPressure; }
            set { this.airPressure = value; }
        }

        public override byte Func_Id
        {
            get { return Id; }
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        public override string Func_Name
        {
            get { return "InstrumentStatus"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 0x0E; }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Temperature is written before air pressure, and ParseBinaryStream relies on this
                // order.
                this.temperature.ToBinaryStream(writer);
                this.airPressure.ToBinaryStream(writer);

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
                // Each UnPack assigns the field through its out parameter, replacing the instance
                // created by the constructor with the one read from the stream.
                Globals.UnPack(reader, out temperature);
                Globals.UnPack(reader, out airPressure);
                // Execution reaches this line only when both reads have returned, so Complete
                // means both fields came from the stream.
                Parsed = ParsedStatus.Complete;

            }
            catch (System.Exception)
            {
                // Parsed is marked Failed first, and then the bare throw passes the original
                // exception, with its stack trace, to the caller.
                Parsed = ParsedStatus.Failed;
                throw;                
            }
        }
    }
}
