/*
 * Describes the SetPin reply, function 1 on interface 248, which carries no payload: nothing is
 * written and nothing is read. Receiving it is the whole outcome, and its Id, name, interface and
 * timeout match SetPin_Request.
 */
using System;
using System.IO;
using System.ComponentModel;

using Brimeto.Types;
using Brimeto.Types.Devices;

#region Namespace

namespace Brimeto.Core.SupervisorManagement
{
    #region Response

    [Response]
    internal class SetPin_Response : DeviceResponse<SetPin_Response>
    {
        #region Constructor

        public SetPin_Response()
        {
            
        }

        #endregion

        #region Public Members

        public const byte Id = 1;

        #endregion

        #region Protected Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return (Id); } }
        public override string Func_Name { get { return ("SetPin"); } }
        public override byte Func_InterfaceId { get { return (248); } }
        /// <summary>
        /// The double 2.5 goes through TU16's explicit conversion, as in the other messages.
        /// </summary>
        public override TU16 DefaultTimeOut { get { return ((TU16)(5 * 0.5)); } }

        #endregion

        #region Public Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
          
        }

        /// <summary>
        /// Ignores count and consumes no bytes; Parsed is set to Complete as soon as this runs.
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
