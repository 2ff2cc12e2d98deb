/*
 * Builds the SetPin request, function 1 on interface 248, whose only payload is one TStringA code.
 * ToBinaryStream writes the code through TStringA's own encoding, and ParseBinaryStream reads the
 * same layout back, replacing the code field. SetPin_Response shares the Id and interface and
 * carries no data.
 */
using System;
using System.IO;
using System.ComponentModel;

using Brimeto.Types;
using Brimeto.Types.Devices;

#region Namespace

namespace Brimeto.Core.SupervisorManagement
{
    #region Request

    [Request]
    internal class SetPin_Request : DeviceRequest<SetPin_Request>
    {
        #region Constructor

        /// <summary>
        /// Starts with an empty TStringA so a request built this way serializes without a null
        /// code.
        /// </summary>
        public SetPin_Request() 
        {
            code = new TStringA();
        }

        /// <summary>
        /// Holds the caller's TStringA itself; code must not be null before ToBinaryStream runs,
        /// since its ToBinaryStream is called directly.
        /// </summary>
        public SetPin_Request(TStringA code) 
        {
            this.code = code;
        }

        #endregion

        #region Public Members

        public const byte Id = 1;

        #endregion

        #region Public Properties

        public TStringA Code
        {
            get { return (code); }
            set { code = value; }
        }

        #endregion

        #region Protected Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return (Id); } }
        public override string Func_Name { get { return ("SetPin"); } }
        public override byte Func_InterfaceId { get { return (248); } }
        public override TU16 DefaultTimeOut { get { return ((TU16)(5 * 0.5)); } }

        #endregion

        #region Public Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                code.ToBinaryStream(writer);              
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Parsed becomes Complete only after the code is unpacked; any exception marks it
                // Failed and is rethrown unchanged.
                Globals.UnPack(reader, out code);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion

        #region Private Fields

        private TStringA code = null;

        #endregion
    }

    #endregion
}

#endregion
