namespace Brimeto.Core.DeviceCommon
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;


    /// <summary>
    /// Request that names a task by its type and its handle. The enum is written first and the
    /// handle second.
    /// </summary>
    [Request]
    internal class Stop_Request : Brimeto.Types.Devices.DeviceRequest<Stop_Request>
    {
        private TaskType taskType;
        private TU32 taskHandle;
        public const byte Id = 217;

        public Stop_Request()
        {
            // The default task type is AutomaticTargetRecognition and the default handle is a new
            // TU32, so a request that is never filled in still serializes.
            this.taskType = TaskType.AutomaticTargetRecognition;
            this.taskHandle = new TU32();
        }

        public Stop_Request(TaskType taskType, TU32 taskHandle)
        {
            this.taskType = taskType;
            this.taskHandle = taskHandle;
        }

        public TaskType TaskType
        {
            get { return taskType; }
            set { this.taskType = value; }
        }

        public TU32 TaskHandle
        {
            get { return taskHandle; }
            set { this.taskHandle = value; }
        }



        /// <summary>
        /// Gets the value that specifies whether it is internal or not
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the functional Id
        /// </summary>
        public override byte Func_Id
        {
            get { return Stop_Request.Id; }
        }

        /// <summary>
        /// Gets the functional name
        /// </summary>
        public override string Func_Name
        {
            get { return "Stop"; }
        }

        /// <summary>
        /// Gets the interface Id
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the default timeout
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return (TU16)(ushort)2; }
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The enum goes through CalrivoSerializeRoot so that its wire size comes from
                // that helper and not from the size of the .NET enum.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<TaskType>(taskType, writer);
                // The handle must follow the enum, because ParseBinaryStream reads the fields in
                // this order.
                this.taskHandle.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // The result of ReadEnum is cast back to TaskType; values the enum does not define
                // are not rejected here.
                this.taskType = (TaskType)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<TaskType>(reader);
                Globals.UnPack(reader, out this.taskHandle);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
