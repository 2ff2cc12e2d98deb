/*
 * Defines device event 0x03 on interface 0x0E, which carries one MeasureData value. Its payload
 * handling is the same as MeasureComplete_Event: it writes through MeasureData.ToBinaryStream and
 * reads through Globals.UnPack. Only Id and Func_Name tell the two apart, so a change to
 * MeasureData's layout affects both events.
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
    internal class MeasureUpdate_Event : DeviceEventFromServer<MeasureUpdate_Event>
    {
        /// <summary>
        /// self explanatory
        /// </summary>
    
        private MeasureData measureData;

        public MeasureUpdate_Event()
        {
            // Creating the MeasureData here keeps the field non-null for a default-built event
            // that is then serialized.
            this.measureData = new MeasureData();
        }

        /// <summary>
        /// No copy is made, so the caller's MeasureData object becomes this event's payload.
        /// </summary>
        public MeasureUpdate_Event(MeasureData measureData)
        {
            this.measureData = measureData;
        }

        /// <summary>
        /// The new modifier hides the base Id, and Func_Id returns this class's value.
        /// </summary>
        public new const byte Id = 0x03;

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
            get { return "MeasureUpdate"; }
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
        
        /// <summary>
        /// The whole payload is read as one MeasureData, so the byte order is defined by that
        /// type's write and unpack pair.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The out parameter overwrites the field, discarding the instance created by the
                // constructor.
                Globals.UnPack(reader, out measureData);
                Parsed = ParsedStatus.Complete;

            }
            catch (System.Exception)
            {
                // Parsed is set to Failed before the bare throw rethrows the original exception
                // unchanged.
                Parsed = ParsedStatus.Failed;
                throw;                
            }
        }
    }
}
