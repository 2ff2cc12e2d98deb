/*
 * Sends request 1 on interface 48, named Measure, carrying a measurement mode and a StdDev record.
 * ToBinaryStream writes the mode enum and then the record. ParseBinaryStream reads them back in
 * the same order before marking the request Complete. Measure_Response shares the id and the name
 * and carries no data.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.Request]
    internal class Measure_Request : Brimeto.Types.Devices.DeviceRequest<Measure_Request>
    {
        #region Constants

        /// <summary>
        /// Same value as Measure_Response.Id. Keep it equal to Func_Id.
        /// </summary>
        public const byte Id = 1;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public Measure_Request()
        {
            // Without arguments, the mode is Meas_Type_Undefined and StdDev is a fresh instance
            // until the properties are set.
            this.mode = InstrumentManager.MeasureMode.Meas_Type_Undefined;
            this.stdDev = new InstrumentManager.StdDev();
        }

        public Measure_Request(InstrumentManager.MeasureMode mode, InstrumentManager.StdDev stdDev)
        {
            this.mode = mode;
            this.stdDev = stdDev;
        }

        #endregion Constructors

        #region Properties
        #region Mode

        InstrumentManager.MeasureMode mode;
        public InstrumentManager.MeasureMode Mode
        { 
            get { return this.mode; }
            set { this.mode = value; }
        }

        #endregion Mode
        #region StdDev

        InstrumentManager.StdDev stdDev;
        public InstrumentManager.StdDev StdDev
        { 
            get { return this.stdDev; }
            set { this.stdDev = value; }
        }

        #endregion StdDev

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return 1; } }

        public override string Func_Name { get { return "Measure"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        /// <summary>
        /// Returns zero, cast through ushort into TU16. The other requests and responses here
        /// return the same value.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (TU16)(ushort)0; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Mode goes first, because ParseBinaryStream reads the enum before the StdDev
                // record.
                CalrivoSerializeRoot.WriteEnum<InstrumentManager.MeasureMode>(this.mode, writer);
                this.stdDev.ToBinaryStream(writer);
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
                // The cast turns ReadEnum's result back into MeasureMode. If the UnPack that
                // follows throws, mode is already updated but Parsed becomes Failed.
                this.mode = (InstrumentManager.MeasureMode)CalrivoSerializeRoot.ReadEnum<InstrumentManager.MeasureMode>(reader);
                Globals.UnPack(reader, out this.stdDev);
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
