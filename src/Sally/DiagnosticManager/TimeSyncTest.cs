using System;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.DiagnosticManager
{
    [Request]
    internal class TimeSyncTest_Request : DeviceRequest<TimeSyncTest_Request>
    {
        public TimeSyncTest_Request()
        {
            // Starts with an empty array, so a default request serializes as an empty scope list,
            // not a null.
            scope = new TArray<TestScope>();
        }

        public TimeSyncTest_Request(TArray<TestScope> scope)
        {
            this.scope = scope;
        }

        TArray<TestScope> scope;
        /// <summary>
        /// Exposes the scopes as a plain array through the TArray conversion operators; the setter
        /// replaces the whole list.
        /// </summary>
        public TestScope[] Scope
        {
            get { return (TestScope[])scope; }
            set { scope = (TArray<TestScope>)value; }
        }

        /// <summary>
        /// States if this is a function handled only by Strategies, and not externally
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Id of the function
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Name of the function
        /// </summary>
        public override string Func_Name
        {
            get { return "TimeSyncTest"; }
        }

        /// <summary>
        /// Id of the interface that declares this function
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 26; }
        }

        /// <summary>
        /// Default timeout before sending a keepalive
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }


        /// <summary>
        /// Writes the function into a byte serialized stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                scope.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Parses the function parameters from a byte serialized stream
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack<TArray<TestScope>>(reader, out scope);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public const byte Id = 5;
    }


    [Response]
    internal class TimeSyncTest_Response : DeviceResponse<TimeSyncTest_Response>
    {
        #region Outputs

        #endregion

        #region Constructors
        public TimeSyncTest_Response()
        {        }
        #endregion

        /// <summary>
        /// States if this is a function handled only by Strategies, and not externally
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Id of the function
        /// </summary>
        public override byte Func_Id
        {
            get { return Id; }
        }

        /// <summary>
        /// Name of the function
        /// </summary>
        public override string Func_Name
        {
            get { return "TimeSyncTest"; }
        }

        /// <summary>
        /// Id of the interface that declares this function
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 26; }
        }

        /// <summary>
        /// Default timeout before sending a keepalive
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }


        /// <summary>
        /// Writes the function into a byte serialized stream
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {}


        /// <summary>
        /// Parses the function parameters from a byte serialized stream
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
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

        public const byte Id = 5;
    }


}
