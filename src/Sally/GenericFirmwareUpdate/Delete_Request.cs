using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.GenericFirmwareUpdate
{
    /// <summary>
    /// Erases a flash area. The one-field payload names which area.
    /// </summary>
    [Request()]
    internal class Delete_Request : DeviceRequest<Delete_Request>
    {
        #region members

        public const byte Id = 2;


        private ActiveFlashArea flashArea;

        #endregion

        #region Constructors
        public Delete_Request()
        {

            // BootLoader is the default target, so a request built with the parameterless
            // constructor erases the bootloader unless FlashArea is set.
            flashArea = ActiveFlashArea.BootLoader;
        }

        /// <summary>
        /// The area is serialised exactly as given. There is no check against the currently active
        /// binary.
        /// </summary>
        public Delete_Request(ActiveFlashArea flashArea)
        {
            this.flashArea = flashArea;
        }
        #endregion

        #region Properties
        public ActiveFlashArea FlashArea
        {
            get { return flashArea; }
            set { this.flashArea = value; }
        }
        /// <summary>
        /// Property for determining if response us "internal"
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 2; } }
        public override string Func_Name { get { return "Delete"; } }
        public override byte Func_InterfaceId { get { return 35; } }
        /// <summary>
        /// Erase gets a 10000 timeout, while every other call in this interface uses zero. Keep it
        /// in step with Delete_Response.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)(ushort)10000; } }


        #endregion

        #region Public_Methods

        /// <summary>
        /// Write the contents of this objects properties to the binary stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The payload consists only of the enum, in the width CalrivoSerializeRoot uses.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<ActiveFlashArea>(flashArea, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parses the contents of the binary stream and updates the members of this object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // Parsing reads back that single enum and nothing else.
                this.flashArea = (ActiveFlashArea)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<ActiveFlashArea>(reader);

                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }


}
