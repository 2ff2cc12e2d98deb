using System;
using System.Xml.Serialization;
using System.IO;
using Brimeto.Core.CommonTypes;
using Brimeto.Types;
using Brimeto.Types.Devices;
using CommonTypes = Brimeto.Core.CommonTypes;

namespace Brimeto.Sally.Deflection
{
    #region Events
    /// <summary>
    /// The Event <- EnterStaticZeroFromIndex message
    /// </summary>
    [DeviceEvent]
    class EnterStaticZeroFromIndex_Event : DeviceEventFromServer<EnterStaticZeroFromIndex_Event>
    {
        /// <summary>
        /// EnterStaticZeroFromIndex_Event function id
        /// </summary>
        public const byte Id = 0x05;
        #region Constructor

        /// <summary>
        /// EnterStaticZeroFromIndex_Event Constructor
        /// </summary>
        public EnterStaticZeroFromIndex_Event() : base()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating the  Func_Id
        /// </summary>
        /// <value>The function identifier.</value>
        public override byte Func_Id
        {
            get
            {
                // This literal must stay equal to Id (0x05).
                return 0x05;
            }
        }


        /// <summary>
        ///  Gets or sets a value indicating whether IsInternal
        /// </summary>
        /// <value>The is internal.</value>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the Func_Name
        /// </summary>
        /// <value>The name of the function.</value>
        public override string Func_Name
        {
            get
            {
                // This event carries no data; only its id and name identify it.
                return "EnterStaticZeroFromIndex";
            }

        }

        /// <summary>
        /// Gets or sets a value indicating the Func_InterfaceId
        /// </summary>
        /// <value>The function interface identifier.</value>
        public override byte Func_InterfaceId
        {
            get
            {
                return 17;
            }
        }
        #endregion

        #region Methods

        #region Abstract Methods not Implented, must be impl by user.


        /// <summary>
        /// function Event ToBinaryStream(BinaryWriter writer)
        /// </summary>
#pragma warning restore 1591
        public override void ToBinaryStream(BinaryWriter writer)
        {
#pragma warning restore 1591
        }
        /// <summary>
        /// function ParseBinaryStream(BinaryReader reader, int count);
        /// </summary>
#pragma warning restore 1591
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
#pragma warning restore 1591
            try
            {
                // The body is empty, so parsing always completes.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
        #endregion
    }
    #endregion

}
