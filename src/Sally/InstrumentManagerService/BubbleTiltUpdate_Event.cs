/*
 * Carries one tilt reading as an event sent from the server, under function id 10 on interface 48.
 * ToBinaryStream hands the tilt data to its own serializer, and ParseBinaryStream refills the same
 * field from a reader before setting Parsed. The write and read sides must stay mirror images of
 * each other.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.DeviceEvent]
    internal class BubbleTiltUpdate_Event : Brimeto.Types.Devices.DeviceEventFromServer<BubbleTiltUpdate_Event>
    {
        #region Constants

        /// <summary>
        /// Must equal the value returned by Func_Id, because both name this event within interface
        /// 48.
        /// </summary>
        public const byte Id = 10;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public BubbleTiltUpdate_Event()
        {
            // Gives the field a fresh instance, so an event built without arguments can still be
            // serialized.
            this.bubbleTilt = new InstrumentManager.TiltData();
        }

        public BubbleTiltUpdate_Event(InstrumentManager.TiltData bubbleTilt)
        {
            this.bubbleTilt = bubbleTilt;
        }

        #endregion Constructors

        #region Properties
        #region BubbleTilt

        InstrumentManager.TiltData bubbleTilt;
        public InstrumentManager.TiltData BubbleTilt
        { 
            get { return this.bubbleTilt; }
            set { this.bubbleTilt = value; }
        }

        #endregion BubbleTilt

        public override byte Func_Id { get { return 10; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "BubbleTiltUpdate"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.bubbleTilt.ToBinaryStream(writer);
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
                // UnPack replaces bubbleTilt in place, and Parsed becomes Complete only after it
                // returns.
                Globals.UnPack(reader, out this.bubbleTilt);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
               Parsed =  ParsedStatus.Failed;
               // Records Failed and then rethrows the original exception, so callers get both the
               // status and the cause.
               throw;
            }
        }

        #endregion Methods
    }
}
