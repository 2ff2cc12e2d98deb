/*
 * Represents a server event with no payload, so function id 5 on interface 48 is the whole
 * message. Serializing writes no bytes. Parsing reads none and marks the event Complete straight
 * away.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.DeviceEvent]
    internal class ChangeFaceComplete_Event : Brimeto.Types.Devices.DeviceEventFromServer<ChangeFaceComplete_Event>
    {
        #region Constants

        /// <summary>
        /// Keep this equal to Func_Id so that both values name the same event.
        /// </summary>
        public const byte Id = 5;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public ChangeFaceComplete_Event()
        {
        }

        #endregion Constructors

        #region Properties

        public override byte Func_Id { get { return 5; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "ChangeFaceComplete"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Nothing is written here. Any field added must also be read at the same position in
            // ParseBinaryStream.
            try
            {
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
                // No bytes are consumed, so the reader is left exactly where it was for whatever
                // reads follow.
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
