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
    /// The Event <- EnterDynamicReportingIndex message
    /// </summary>
    [DeviceEvent]
    class EnterDynamicReportingIndex_Event : DeviceEventFromServer<EnterDynamicReportingIndex_Event>
    {
        /// <summary>
        /// EnterDynamicReportingIndex_Event function id
        /// </summary>
        public const byte Id = 0x04;
        #region Variables
        /// <summary>
        /// time's report
        /// </summary>
        TSyncTime indexTime;
        #endregion

        #region Constructor
        /// <summary>
        /// EnterDynamicReportingIndex_Event Default Constructor
        /// </summary>
        public EnterDynamicReportingIndex_Event() : base()
        {
            // A default TSyncTime is created so the event can be serialized before IndexTime is
            // assigned.
            indexTime = new TSyncTime();
        }

        /// <summary>
        /// EnterDynamicReportingIndex_Event Constructor
        /// </summary>
        /// <param name="indexTime">time's report</param>
        public EnterDynamicReportingIndex_Event(TSyncTime indexTime) : base()
        {
            this.indexTime = indexTime;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or set time's report
        /// </summary>
        /// <returns><see cref="TSyncTime" />time's report</returns>
        /// <remarks>This time is synchronized between controller and instrument</remarks>
        public TSyncTime IndexTime
        {
            set
            {
                indexTime = value;
            }
            get
            {
                return indexTime;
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
                // This returns the literal 0x04 rather than Id; both must stay equal.
                return 0x04;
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
                return "EnterDynamicReportingIndex";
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
                // The event body is the TSyncTime alone, in the layout TSyncTime defines.
                indexTime.ToBinaryStream(writer);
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
                // The unpacked time replaces the default instance created in the constructor.
                Globals.UnPack(reader, out indexTime);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                // The event is marked Failed before the exception leaves, so a partial time is
                // never reported as Complete.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
        #endregion
    }
    #endregion

}
