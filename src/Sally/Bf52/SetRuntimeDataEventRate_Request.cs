/*
 * Request message for the SetRuntimeDataEventRate function, carrying a single 16-bit period value
 * to and from a binary stream. ToBinaryStream writes the period and ParseBinaryStream reads it
 * back from the same position, so both methods must change together if the layout changes.
 * Func_InterfaceId 0x21 and Func_Id 0x01 identify the function and match those of
 * SetRuntimeDataEventRate_Response.
 */
using System.ComponentModel;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Types.Logger;


namespace Brimeto.Sally.Bf52
{
    [Request]
    internal class SetRuntimeDataEventRate_Request : DeviceRequest<SetRuntimeDataEventRate_Request>
    {
#region private
        /// <summary>
        /// The only payload field; the parameterless constructor sets it to zero, and
        /// ParseBinaryStream overwrites it.
        /// </summary>
        private Brimeto.Types.TU16 period;
#endregion

        /// <summary>
        /// Kept equal to Func_Id so the function number can be read without an instance.
        /// </summary>
        public const byte Id = 0x01;

#region public-constructors
        public SetRuntimeDataEventRate_Request ()
        {
            this.period = new Brimeto.Types.TU16 (0x0000);
        }

        public SetRuntimeDataEventRate_Request (Brimeto.Types.TU16 period)
        {
            this.period = period;
        }
#endregion

#region public-properties
        public Brimeto.Types.TU16 Period
        {
            get { return period; }
            set { period = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 0x01; } }
        public override string Func_Name { get { return "SetRuntimeDataEventRate"; } }
        public override byte Func_InterfaceId { get { return 0x21; } }
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return new Brimeto.Types.TU16 (0x0000); } }
#endregion

#region protected
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.period.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.period);
                // Reached only when UnPack returns; if it throws, the catch marks the message
                // Failed and rethrows, so Parsed tells a caller whether period holds data read
                // from the stream.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
#endregion
    }
}
