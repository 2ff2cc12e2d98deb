/*
 * Describes the PtVarClearCommit reply, function 238 on interface 25, with an empty payload in
 * both directions. Without an access modifier the class is internal, the same visibility the other
 * message classes state explicitly.
 */
using System;
using System.IO;
using System.ComponentModel;

using Brimeto.Core.CommonTypes;
using Brimeto.Core.Variables;
using Brimeto.Types;
using Brimeto.Types.Devices;

#region Namespace

namespace Brimeto.Core.Variables
{
    #region Response

    [Response]
    class PtVarClearCommit_Response : DeviceResponse<PtVarClearCommit_Response>
    {
        #region Constructor

        /// <summary>
        /// Nothing to initialize, since the message has no fields.
        /// </summary>
        public PtVarClearCommit_Response() { }

        #endregion

        #region Public Members

        public const byte Id = 238;

        #endregion

        #region Public Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return (Id); } }
        public override string Func_Name { get { return ("PtVarClearCommit"); } }
        public override byte Func_InterfaceId { get { return (25); } }
        public override TU16 DefaultTimeOut { get { return ((TU16)(5 * 0.5)); } }

        #endregion

        #region Public Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {

        }

        /// <summary>
        /// Reads nothing and ignores count, so the reply is complete the moment it is parsed; any
        /// bytes after the header stay unread.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        #endregion
    }

    #endregion
}

#endregion
