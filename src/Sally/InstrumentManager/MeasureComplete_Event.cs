/*
 * Defines device event 0x02 on interface 0x0E, whose whole payload is a single MeasureData value.
 * ToBinaryStream delegates to MeasureData's own writer. ParseBinaryStream gets the value back
 * through Globals.UnPack and records the outcome in Parsed. MeasureUpdate_Event has this same
 * payload shape, so the two events differ only in Id and Func_Name.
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
    internal class MeasureComplete_Event : DeviceEventFromServer<MeasureComplete_Event>
    {
        /// <summary>
        /// self explanatory
        /// </summary>
        private MeasureData measureData;

        public MeasureComplete_Event()
        {
            // A fresh MeasureData gives ToBinaryStream an object to write even when no data was
            // supplied.
            this.measureData = new MeasureData();
        }

        /// <summary>
        /// The argument is stored as given, so a null one makes ToBinaryStream throw.
        /// </summary>
        public MeasureComplete_Event(MeasureData measureData)
        {
            this.measureData = measureData;
        }

        /// <summary>
        /// Hides the base Id so that Func_Id reports 0x02 for this class.
        /// </summary>
        public new const byte Id = 0x02;

        public MeasureData MeasureData
        {
            get { return this.measureData; }
            set { this.measureData = value; }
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
            get { return "MeasureComplete"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 0x0E; }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.measureData.ToBinaryStream(writer);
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
                // The out argument replaces the field, so the byte layout is whatever
                // Globals.UnPack reads for MeasureData. That layout must stay in step with
                // MeasureData.ToBinaryStream.
                Globals.UnPack(reader, out measureData);
                // This line runs only after UnPack returns, so Complete implies the payload was
                // fully read.
                Parsed = ParsedStatus.Complete;

            }
            catch (System.Exception)
            {
                // Failed is recorded before rethrowing, so a caller that catches the exception can
                // still inspect Parsed.
                Parsed = ParsedStatus.Failed;
                throw;                
            }
        }
    }
}
