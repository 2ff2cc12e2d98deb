/*
 * Carries the GetPinPuk answer as two TStringA values, pin followed by puk. ToBinaryStream leaves
 * each string's encoding to TStringA and writes the strings in that order. ParseBinaryStream
 * unpacks them in the same order, so swapping either side would put the PUK into Pin. Parsed turns
 * Complete only once both strings are read.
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
    internal class GetPinPuk_Response : DeviceResponse<GetPinPuk_Response>
    {
        #region Constructor

        /// <summary>
        /// Gives both strings empty instances so ToBinaryStream works on a freshly built response;
        /// the field initializers alone would leave them null.
        /// </summary>
        public GetPinPuk_Response()
        {
            pin = new TStringA();
            puk = new TStringA(); 
        }

        /// <summary>
        /// Keeps the passed references; neither may be null when serializing.
        /// </summary>
        public GetPinPuk_Response(TStringA pin, TStringA puk)
        {
            this.pin = pin;
            this.puk = puk;
        }

        #endregion

        #region Public Members

        public const byte Id = 3;

        #endregion

        #region Public Properties
        public TStringA Pin
        {
            get { return (pin); }
            set { pin = value; }
        }

        public TStringA Puk
        {
            get { return (puk); }
            set { puk = value; }
        }

        #endregion

        #region Protected Properties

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
            try
            {
                pin.ToBinaryStream(writer);
                puk.ToBinaryStream(writer);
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
                // Each out call replaces its field; if reading puk throws, pin already holds the
                // new value while Parsed is set to Failed.
                Globals.UnPack(reader, out pin);
                Globals.UnPack(reader, out puk);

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

        private TStringA pin = null;
        private TStringA puk = null;

        #endregion
    }

    #endregion
}

#endregion
