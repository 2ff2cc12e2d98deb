/*
 * Signals event 7 on interface 48, which has no payload. Nothing is written or read, and parsing
 * sets the status to Complete at once.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
    [Brimeto.Types.DeviceEvent]
    internal class JoystickTurnComplete_Event : Brimeto.Types.Devices.DeviceEventFromServer<JoystickTurnComplete_Event>
    {
        #region Constants

        /// <summary>
        /// Keep this equal to Func_Id.
        /// </summary>
        public const byte Id = 7;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public JoystickTurnComplete_Event()
        {
        }

        #endregion Constructors

        #region Properties

        public override byte Func_Id { get { return 7; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "JoystickTurnComplete"; } }

        public override byte Func_InterfaceId { get { return 48; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            // Writes no bytes. Any field added here must also be read at the same position in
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
                // No bytes are consumed, so the reader stays where it was for the reads that
                // follow.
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
