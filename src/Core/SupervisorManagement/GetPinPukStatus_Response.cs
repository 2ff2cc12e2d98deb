/*
 * Carries the device's answer to GetPinPukStatus: a PinPukStatus value and a TU8 tries-remaining
 * count. ToBinaryStream writes the status enum and then the count, and ParseBinaryStream reads
 * them back in that same order, so the two methods must change together. Parsed becomes Complete
 * only after both reads succeed; on any exception it becomes Failed and the exception is rethrown.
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
    internal class GetPinPukStatus_Response : DeviceResponse<GetPinPukStatus_Response>
    {
        #region Constructor

        /// <summary>
        /// Starts from Invalid and an empty TU8 so a freshly built response can be serialized; the
        /// field initializers alone would leave triesRemaining null.
        /// </summary>
        public GetPinPukStatus_Response()
        {
            status = PinPukStatus.Invalid;
            triesRemaining = new TU8();
        }

        /// <summary>
        /// Stores the given references as they are; both must be non-null before ToBinaryStream is
        /// called.
        /// </summary>
        public GetPinPukStatus_Response(PinPukStatus status, TU8 triesRemaining)
        {
            this.status = status;
            this.triesRemaining = triesRemaining;
        }

        #endregion

        #region Public Members

        public const byte Id = 2;

        #endregion

        #region Public Properties

        public PinPukStatus Status
        {
            get { return (status); }
            set { status = value; }
        }

        public TU8 TriesRemaining
        {
            get { return (triesRemaining); }
            set { triesRemaining = value; }
        }

        #endregion

        #region Protected Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return (Id); } }
        public override string Func_Name { get { return ("GetPinPukStatus"); } }
        public override byte Func_InterfaceId { get { return (248); } }
        public override TU16 DefaultTimeOut { get { return ((TU16)(5 * 0.5)); } }

        #endregion

        #region Public Methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum<PinPukStatus>(status, writer);
                triesRemaining.ToBinaryStream(writer);
                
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
                // The enum width on the wire comes from CalrivoSerializeRoot; changing PinPukStatus's
                // underlying type can change how many bytes this takes.
                status = (PinPukStatus)CalrivoSerializeRoot.ReadEnum<PinPukStatus>(reader);
                // The out parameter replaces the triesRemaining field, so a TU8 obtained earlier
                // through TriesRemaining is no longer the one this response holds. If this read
                // throws, status has already been overwritten.
                Globals.UnPack(reader, out triesRemaining);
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

        private PinPukStatus status = PinPukStatus.Invalid;
        private TU8 triesRemaining = null;

        #endregion
    }

    #endregion
}

#endregion
