/*
 * Sends request 3 on interface 48, named StartTracking, carrying an output rate and a tracking
 * mode. Both values are enums. ToBinaryStream writes the rate and then the mode, and
 * ParseBinaryStream reads them in that order. StartTracking_Response shares the id and carries
 * nothing.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.Request]
    internal class StartTracking_Request : Brimeto.Types.Devices.DeviceRequest<StartTracking_Request>
    {
        #region Constants

        /// <summary>
        /// Same value as StartTracking_Response.Id and this class's Func_Id.
        /// </summary>
        public const byte Id = 3;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public StartTracking_Request()
        {
            // Defaults are 1 Hz and IdleAngles when no values are given.
            this.outputRate = InstrumentManager.TrackingRate.Frequency1Hz;
            this.mode = InstrumentManager.TrackingMode.IdleAngles;
        }

        /// <summary>
        /// Stores both values exactly as given.
        /// </summary>
        public StartTracking_Request(InstrumentManager.TrackingRate outputRate, InstrumentManager.TrackingMode mode)
        {
            this.outputRate = outputRate;
            this.mode = mode;
        }

        #endregion Constructors

        #region Properties
        #region OutputRate

        InstrumentManager.TrackingRate outputRate;
        public InstrumentManager.TrackingRate OutputRate
        { 
            get { return this.outputRate; }
            set { this.outputRate = value; }
        }

        #endregion OutputRate
        #region Mode

        InstrumentManager.TrackingMode mode;
        public InstrumentManager.TrackingMode Mode
        { 
            get { return this.mode; }
            set { this.mode = value; }
        }

        #endregion Mode

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return 3; } }

        public override string Func_Name { get { return "StartTracking"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        /// <summary>
        /// Zero, like the other requests and responses here.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (TU16)(ushort)0; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The reads in ParseBinaryStream follow this order, rate and then mode, so the two
                // methods must change together.
                CalrivoSerializeRoot.WriteEnum<InstrumentManager.TrackingRate>(this.outputRate, writer);
                CalrivoSerializeRoot.WriteEnum<InstrumentManager.TrackingMode>(this.mode, writer);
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
                // Each read result is cast back to its enum type before it is stored.
                this.outputRate = (InstrumentManager.TrackingRate)CalrivoSerializeRoot.ReadEnum<InstrumentManager.TrackingRate>(reader);
                // If reading the mode throws, outputRate has already been replaced and Parsed ends
                // as Failed.
                this.mode = (InstrumentManager.TrackingMode)CalrivoSerializeRoot.ReadEnum<InstrumentManager.TrackingMode>(reader);
                // Set only after both enums have been read.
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
