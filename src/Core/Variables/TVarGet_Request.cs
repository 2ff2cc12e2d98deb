/*
 * Builds the TVarGet request, function 239 on interface 25, whose payload is a single TU16
 * variable id. ToBinaryStream writes that id through TU16's own encoding and ParseBinaryStream
 * reads it back, so the wire body is exactly one TU16. TVarGet_Response shares the Id and
 * interface.
 */
using System;
using System.IO;
using System.ComponentModel;

using Brimeto.Core.CommonTypes;
using Brimeto.Types;
using Brimeto.Types.Devices;

#region Namespace

namespace Brimeto.Core.Variables
{
    #region Request

    [Request]
     internal class TVarGet_Request : DeviceRequest<TVarGet_Request>
    {
        #region Constructor

        /// <summary>
        /// Starts from a fresh TU16 so a request built without an id still serializes; the field
        /// initializer alone would leave it null.
        /// </summary>
        public TVarGet_Request() 
        {
            variableId = new TU16();
        }

        /// <summary>
        /// Keeps the given TU16 reference as is; it must be non-null before sending.
        /// </summary>
        public TVarGet_Request(TU16 variableId) 
        {
            this.variableId = variableId;
        }

        #endregion

        #region Public Members

        public const byte Id = 239;

        #endregion

        #region Public Properties

        public TU16 VariableId
        {
            get { return (variableId); }
            set { variableId = value; }
        }

        #endregion

        #region Protected Properties
        
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return (Id); } }
        public override string Func_Name { get { return ("TVarGet"); } }
        public override byte Func_InterfaceId { get { return (25); } }
        public override TU16 DefaultTimeOut { get { return ((TU16)(5 * 0.5)); } }

        #endregion

        #region Public Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                variableId.ToBinaryStream(writer);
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
                // The out call replaces variableId, and Parsed turns Complete only after it
                // succeeds.
                Globals.UnPack(reader, out variableId);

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

        private TU16 variableId = null;

        #endregion
    }

    #endregion
}

#endregion
