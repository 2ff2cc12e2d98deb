/*
 * Carries the reply to function 14 on interface 255: a file name and a file area. ToBinaryStream
 * writes the name and then the area, and ParseBinaryStream reads them back in that same order, so
 * the two methods share one wire layout and must change together. The class is marked Obsolete, so
 * each use draws a compiler warning.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Core.FileTransfer;

    [Response()]
    [Obsolete]
    internal class CollectLogData_Response : DeviceResponse<CollectLogData_Response>
    {
        /// <summary>
        /// Starts from an empty name and FileArea.None, so each field holds a value before any
        /// serialize or parse call.
        /// </summary>
        public CollectLogData_Response()
        {
            this.fileName = new TStringA();
            this.fileArea = FileArea.None;
        }

        /// <summary>
        /// Stores both values as given, with no checks.
        /// </summary>
        public CollectLogData_Response(TStringA fileName, FileArea fileArea)
        {
            this.fileName = fileName;
            this.fileArea = fileArea;
        }

        private TStringA fileName;
        public TStringA FileName { get { return this.fileName; } set { this.fileName = value; } }

        private FileArea fileArea;
        public FileArea FileArea { get { return this.fileArea; } set { this.fileArea = value; } }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public const byte Id = 14;
        /// <summary>
        /// Function Id for CollectLogData
        /// </summary>
        public override byte Func_Id { get { return 14; } }

        /// <summary>
        /// Function Name for CollectLogData
        /// </summary>
        public override string Func_Name { get { return "CollectLogData"; } }

        /// <summary>
        /// Function Interface Id for CollectLogData
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 30; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.fileName.ToBinaryStream(writer);
                // The area goes through WriteEnum rather than a ToBinaryStream of its own, so its
                // width on the wire comes from CalrivoSerializeRoot, and ParseBinaryStream must
                // read it with the matching ReadEnum.
                CalrivoSerializeRoot.WriteEnum<FileArea>(this.fileArea, writer);
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {

                Globals.UnPack(reader, out this.fileName);

                this.fileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);


                // Reached only when both fields were read; an exception from either read marks the
                // message Failed instead and is rethrown to the caller.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }
}
