/*
 * Request for Measure, function 1 on interface 14, carrying a MeasureMode and a StdDev.
 * ToBinaryStream writes the mode with WriteEnum and then the StdDev with its own writer.
 * ParseBinaryStream reads them back in the same order, so reordering either method alone would
 * misread the stream. The matching Measure_Response has no fields.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class Measure_Request : DeviceRequest<Measure_Request>
    {
        private MeasureMode mode;
        private StdDev stdDev;
        public Measure_Request()
        {
            // The mode starts at MeasureMode's zero value and stdDev at a new StdDev, so both
            // fields hold a value before anything is assigned.
            mode = (MeasureMode)0U;
            stdDev = new StdDev();
        }
        /// <summary>
        /// Stores both arguments as given, with no validation.
        /// </summary>
        public Measure_Request
        (
          MeasureMode mode,
          StdDev stdDev
        )
        {
            this.mode = mode;
            this.stdDev = stdDev;
        }
        public MeasureMode Mode { get => mode; set => mode = value; }
        public StdDev StdDev { get => stdDev; set => stdDev = value; }
        public new const byte Id = 1;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 1; } }
        public override string Func_Name { get { return "Measure"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum<MeasureMode>(mode, writer);
                // Written after the mode; the parser depends on this order.
                stdDev.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
            finally { }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                mode = (MeasureMode)CalrivoSerializeRoot.ReadEnum<MeasureMode>(reader);
                // If this read throws, mode has already been replaced by the value just read, so a
                // failed parse can leave the object half updated.
                Globals.UnPack<StdDev>(reader, out stdDev);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
            finally { }
        }
    }
}
