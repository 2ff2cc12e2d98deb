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
    /// The Event <- ReportTemperature message
    /// </summary>
    [DeviceEvent]
    class ReportTemperature_Event : DeviceEventFromServer<ReportTemperature_Event>
    {
        /// <summary>
        /// ReportTemperature_Event function id
        /// </summary>
        public const byte Id = 0x06;
        #region Variables
        /// <summary>Instrument's temperature</summary>
        TD32 temperature;
        #endregion

        #region Constructor
        /// <summary>
        /// ReportTemperature_Event Default Constructor
        /// </summary>
        public ReportTemperature_Event() : base()
        {
            // A default TD32 keeps ToBinaryStream working until a temperature is set.
            temperature = new TD32();
        }

        /// <summary>
        /// ReportTemperature_Event Constructor
        /// </summary>
        /// <param name="temperature">Instrument's temperature</param>
        public ReportTemperature_Event(TD32 temperature) : base()
        {
            // Per the property comment, only positive values are temperatures taken while the
            // prism is static. The value is stored as given.
            this.temperature = temperature;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or set Instrument's temperature. Only positive value respond the temperature at the moment when the prism is static.
        /// </summary>
        /// <returns><see cref="TD32" />Instrument's temperature. Only positive value respond the temperature at the moment when the prism is static.</returns>
        public TD32 Temperature
        {
            set
            {
                temperature = value;
            }
            get
            {
                return temperature;
            }
        }
#pragma warning restore 1591


        /// <summary>
        /// Gets or sets a value indicating the  Func_Id
        /// </summary>
        /// <value>The function identifier.</value>
        public override byte Func_Id
        {
            get
            {
                // This literal must stay equal to Id (0x06).
                return 0x06;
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
                return "ReportTemperature";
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
            try
            {
                // The payload is a single TD32, matching the one UnPack in ParseBinaryStream.
                temperature.ToBinaryStream(writer);
            }
            catch (Exception ex)
            {
                throw;
            }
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
                // This reads the temperature written by ToBinaryStream; count is not used.
                Globals.UnPack(reader, out temperature);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // On failure the event is marked Failed and the exception is rethrown.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
        #endregion
    }
    #endregion

}
