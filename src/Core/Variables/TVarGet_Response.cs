/*
 * Carries the TVarGet answer: a TSyncTime store time, a TU16 category and a TVariable.
 * ToBinaryStream writes them in the order store time, category, variable, and ParseBinaryStream
 * unpacks them in the same order, so both sides must keep the three fields in the same sequence.
 * Parsed becomes Complete only after all three reads succeed; otherwise it becomes Failed and the
 * exception is rethrown.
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
    #region Response

    [Response]
     internal class TVarGet_Response : DeviceResponse<TVarGet_Response>
    {
        #region Constructor

        /// <summary>
        /// Fills all three fields with empty instances so a default response can be serialized; the
        /// field initializers alone leave them null.
        /// </summary>
        public TVarGet_Response() 
        {   
            storeTime = new TSyncTime();
            category = new TU16();
            variable = new TVariable();
        }

        /// <summary>
        /// Stores the three references as given; none may be null when ToBinaryStream runs.
        /// </summary>
        public TVarGet_Response(TSyncTime storeTime, TU16 category, TVariable variable)
        {
            this.storeTime = storeTime;
            this.category = category;
            this.variable = variable;
        }

        #endregion

        #region Public Members

        public const byte Id = 239;

        #endregion

        #region Public Properties

        public TSyncTime StoreTime
        {
            get { return (storeTime); }
            set { storeTime = value; }
        }

        public TU16 Category
        {
            get { return (category); }
            set { category = value; }
        }

        public TVariable Variable
        {
            get { return (variable); }
            set { variable = value; }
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
                storeTime.ToBinaryStream(writer);
                category.ToBinaryStream(writer);
                variable.ToBinaryStream(writer);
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
                // If a later read throws, the earlier fields already hold their new values; for
                // example, storeTime and category are replaced while variable keeps its old
                // object.
                Globals.UnPack(reader, out storeTime);
                Globals.UnPack(reader, out category);
                Globals.UnPack(reader, out variable);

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

        private TSyncTime storeTime = null;
        private TU16 category = null;
        private TVariable variable = null;

        #endregion
    }

    #endregion
}

#endregion
