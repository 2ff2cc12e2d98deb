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
    /// The Event <- ReportStaticControlQuality message
    /// </summary>
    [DeviceEvent]
    class ReportStaticControlQuality_Event : DeviceEventFromServer<ReportStaticControlQuality_Event>
    {
        /// <summary>
        /// ReportStaticControlQuality_Event function id
        /// </summary>
        public const byte Id = 0x07;
        #region Variables
        /// <summary>Quality of the latest static control measurement</summary>
        StaticControlQuality quality;
        #endregion

        #region Constructor
        /// <summary>
        /// ReportStaticControlQuality_Event Default Constructor
        /// </summary>
        public ReportStaticControlQuality_Event() : base()
        {
            // NotInStatic is the starting state until a quality value is parsed or set.
            quality = StaticControlQuality.NotInStatic;
        }

        /// <summary>
        /// ReportStaticControlQuality_Event Constructor
        /// </summary>
        /// <param name="quality">Quality of the latest static control measurement</param>
        public ReportStaticControlQuality_Event(StaticControlQuality quality) : base()
        {
            // The enum is stored without checking that it is a defined member.
            this.quality = quality;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or set Quality of the latest static control measurement
        /// </summary>
        /// <returns><see cref="StaticControlQuality" />Quality of the latest static control measurement</returns>
        /// <remarks>
        /// <para>-END Static is Normal.</para>
        /// <para>-Break the LoS during spiral, Loss of optics</para>
        /// <para>-Reset Sensor</para>
        /// <para>-Not in Static Mode, ‘Static Zero Set’ command discarded. Start Static first</para>
        /// </remarks>
        public StaticControlQuality Quality
        {
            set
            {
                quality = value;
            }
            get
            {
                return quality;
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
                // This literal must stay equal to Id (0x07).
                return 0x07;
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
                return "ReportStaticControlQuality";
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
                // The payload is one StaticControlQuality enum, written in the form ReadEnum
                // expects.
                CalrivoSerializeRoot.WriteEnum<StaticControlQuality>(this.quality, writer);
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
                // This reads the single quality enum; count is not used.
                quality = (StaticControlQuality)CalrivoSerializeRoot.ReadEnum<StaticControlQuality>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // The event is flagged Failed before rethrowing.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
        #endregion
    }
    #endregion

}
