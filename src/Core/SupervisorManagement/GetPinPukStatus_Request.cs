/*
 * Describes the GetPinPukStatus request, function 2 on interface 248, whose payload is empty:
 * nothing is written when sending and nothing is read when parsing. Only the header values from
 * the overrides identify it. It shares its Id, name, interface and timeout with
 * GetPinPukStatus_Response.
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
    internal class GetPinPukStatus_Request : DeviceRequest<GetPinPukStatus_Request>
    {
        #region Constructor

        public GetPinPukStatus_Request()
        { }

        #endregion

        #region Public Members

        public const byte Id = 2;

        #endregion

        #region Protected Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return (Id); } }
        public override string Func_Name { get { return ("GetPinPukStatus"); } }
        public override byte Func_InterfaceId { get { return (248); } }
        /// <summary>
        /// The double 2.5 from 5 * 0.5 is handed to TU16's explicit conversion, which decides the
        /// stored value.
        /// </summary>
        public override TU16 DefaultTimeOut { get { return ((TU16)(5 * 0.5)); } }

        #endregion

        #region Public Methods

        public override void ToBinaryStream(BinaryWriter writer)
        { }

        /// <summary>
        /// Reads no bytes and ignores count, so the message counts as parsed as soon as this runs.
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
