/*
 * Describes the GetPinPuk request, function 3 on interface 248, with an empty payload:
 * ToBinaryStream writes nothing and ParseBinaryStream reads nothing. Its Id, name, interface and
 * timeout match GetPinPuk_Response, whose payload holds the two strings.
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
    internal class GetPinPuk_Request : DeviceRequest<GetPinPuk_Request>
    {
        #region Constructor

        public GetPinPuk_Request()
        { }

        #endregion

        #region Public Members

        public const byte Id = 3;

        #endregion

        #region Public Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return (Id); } }
        public override string Func_Name { get { return ("GetPinPuk"); } }
        public override byte Func_InterfaceId { get { return (248); } }
        public override TU16 DefaultTimeOut { get { return ((TU16)(5 * 0.5)); } }

        #endregion

        #region Public Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {

        }

        /// <summary>
        /// count is not used and no bytes are consumed, so any bytes after the header are left in
        /// the reader.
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
