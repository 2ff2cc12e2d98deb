/*
 * Starts tracking through function 3 on interface 14, sending a TrackingRate followed by a
 * TrackingMode. Both are enums, written with WriteEnum and read with ReadEnum in that same order,
 * so the payload is two enum encodings back to back. StopTracking_Request, function 4, carries
 * nothing, and neither response carries data.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class StartTracking_Request : DeviceRequest<StartTracking_Request>
    {
        private TrackingRate outputRate;
        private TrackingMode mode;
        public StartTracking_Request()
        {
            // The rate starts at its zero value, while the mode uses the named IdleAngles member,
            // so the two defaults are chosen in different ways.
            outputRate = (TrackingRate)0;
            mode = TrackingMode.IdleAngles;
        }
        public StartTracking_Request
        (
          TrackingRate outputRate,
          TrackingMode mode
        )
        {
            // Stores both arguments as given, without validation.
            this.outputRate = outputRate;
            this.mode = mode;
        }
        public TrackingRate OutputRate { get => outputRate; set => outputRate = value; }
        public TrackingMode Mode { get => mode; set => mode = value; }
        public new const byte Id = 3;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 3; } }
        public override string Func_Name { get { return "StartTracking"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum<TrackingRate>(outputRate, writer);
                // The mode follows the rate. Swapping these writes without swapping the reads in
                // ParseBinaryStream would load each value into the other field.
                CalrivoSerializeRoot.WriteEnum<TrackingMode>(mode, writer);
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
                outputRate = (TrackingRate)CalrivoSerializeRoot.ReadEnum<TrackingRate>(reader);
                // If this read throws, outputRate already holds its new value, so a failed parse
                // leaves the request partly updated.
                mode = (TrackingMode)CalrivoSerializeRoot.ReadEnum<TrackingMode>(reader);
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
