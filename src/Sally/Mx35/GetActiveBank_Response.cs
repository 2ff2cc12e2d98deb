/*
 * Carries one TU8 value, the bank, as the reply to request 1 on interface 50. ToBinaryStream
 * writes that value through its own serializer. ParseBinaryStream reads it back with
 * Globals.UnPack before setting Parsed.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Mx35
{
    [Brimeto.Types.Response]
    internal class GetActiveBank_Response : Brimeto.Types.Devices.DeviceResponse<GetActiveBank_Response>
    {
        #region Constants

        /// <summary>
        /// Keep this equal to Func_Id and to GetActiveBank_Request.Id.
        /// </summary>
        public const byte Id = 1;

        #endregion Constants

        #region Fields
        #endregion Fields

        #region Constructors

        public GetActiveBank_Response()
        {
            // A fresh TU8 lets a default-built response be written before Bank is set.
            this.bank = new TU8();
        }

        public GetActiveBank_Response(TU8 bank)
        {
            this.bank = bank;
        }

        #endregion Constructors

        #region Properties
        #region Bank

        TU8 bank;
        public TU8 Bank
        { 
            get { return this.bank; }
            set { this.bank = value; }
        }

        #endregion Bank

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return 1; } }

        public override string Func_Name { get { return "GetActiveBank"; } }

        public override byte Func_InterfaceId { get { return 50; } }

        public override Brimeto.Types.TU16 DefaultTimeOut { get { return (TU16)(ushort)0; } }

        #endregion Properties

        #region Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The bank value is the entire payload.
                this.bank.ToBinaryStream(writer);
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
                // Replaces bank. Parsed becomes Complete only after this returns, and Failed if it
                // throws.
                Globals.UnPack(reader, out this.bank);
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
