/*
 * Carries a single TU32 checksum as the reply to GetCheckSum_Request, function 6 of interface 35.
 * ToBinaryStream writes that value and ParseBinaryStream reads it back into the field. Parsing
 * marks the object Complete only after the value has been read, or marks it Failed and rethrows if
 * reading throws.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.GenericFirmwareUpdate
{
    [Response()]
    internal class GetCheckSum_Response : DeviceResponse<GetCheckSum_Response>
    {
        #region members

        public const byte Id = 6;


        /// <summary>
        /// The default constructor starts this as a new TU32; the other constructor and the setter
        /// store whatever instance they are given.
        /// </summary>
        private Brimeto.Types.TU32 checkSum;

        #endregion

        #region Constructors
        public GetCheckSum_Response()
        {

            checkSum = new Brimeto.Types.TU32();
        }

        public GetCheckSum_Response(Brimeto.Types.TU32 checkSum)
        {
            this.checkSum = checkSum;
        }
        #endregion

        #region Properties
        public Brimeto.Types.TU32 CheckSum
        {
            get { return checkSum; }
            set { this.checkSum = value; }
        }
        /// <summary>
        /// Property for determining if response us "internal"
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        /// <summary>
        /// Matches both Id and the request's function id, so this reply pairs with
        /// GetCheckSum_Request under the same interface 35.
        /// </summary>
        public override byte Func_Id { get { return 6; } }
        public override string Func_Name { get { return "GetCheckSum"; } }
        public override byte Func_InterfaceId { get { return 35; } }
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)(ushort)0; } }


        #endregion

        #region Public_Methods

        /// <summary>
        /// Write the contents of this objects properties to the binary stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                checkSum.ToBinaryStream(writer);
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
                // The field is replaced by the value that UnPack produces, so a value taken from
                // CheckSum before parsing does not show the parsed checksum.
                Globals.UnPack<Brimeto.Types.TU32>(reader, out this.checkSum);

                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Parsed is left as Failed and the exception still reaches the caller, so callers
                // must handle both.
                Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }


}
