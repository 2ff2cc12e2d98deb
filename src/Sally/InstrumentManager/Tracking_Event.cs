/*
 * Defines device event 0x01 on interface 0x0E, whose payload is one TrackingData value.
 * ToBinaryStream hands the writer to TrackingData. ParseBinaryStream restores the value through
 * Globals.UnPack and then sets Parsed, which is Complete on success and Failed if the read throws.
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
    internal class Tracking_Event : DeviceEventFromServer<Tracking_Event>
    {
        /// <summary>
        /// self explanatory
        /// </summary>
        private TrackingData data;

        public Tracking_Event()
        {
            // Starting with a new TrackingData keeps ToBinaryStream from meeting a null field on a
            // default-built event.
            this.data = new TrackingData();
        }

        /// <summary>
        /// The reference is kept as given, so a null argument makes ToBinaryStream throw.
        /// </summary>
        public Tracking_Event(TrackingData data)
        {
            this.data = data;
        }

        /// <summary>
        /// Hides the base Id, which gives Func_Id the value 0x01 for this class.
        /// </summary>
        public new const byte Id = 0x01;

        public TrackingData Data
        {
            get { return this.data; }
            set { this.data = value; }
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
            get { return "Tracking"; }
        }

        public override byte Func_InterfaceId
        {
            get { return 0x0E; }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The bytes written here must be the ones Globals.UnPack reads back for
                // TrackingData, so the two must change together.
                this.data.ToBinaryStream(writer);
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
                // The field is reassigned through out, so the constructor's instance does not
                // survive a parse.
                Globals.UnPack(reader, out data);
                // Complete is set only after UnPack returns.
                Parsed = ParsedStatus.Complete;

            }
            catch (System.Exception)
            {
                // Parsed is marked Failed before the exception is rethrown with its original stack
                // trace.
                Parsed = ParsedStatus.Failed;
                throw;                
            }
        }
    }
}
