/*
 * Byte function codes for file and folder operations, and byte codes for the storage areas they
 * act on.
 */
using System;

namespace Brimeto.Core.FileTransfer
{
    internal enum FunctionId : byte
    {
        /// <summary>
        /// No member uses 2 to 7 or 11; the codes jump from CopyFile 1 to CopyFolder 8 and from
        /// ReadFile 10 to MoveFile 12.
        /// </summary>
        CopyFile = 1,
        CopyFolder = 8,

        WriteFile = 9,
        ReadFile = 10,

        MoveFile = 12,
        DeleteFile = 13,
   
        CreateFolder = 14,
        MoveFolder = 15,
        DeleteFolder = 16,

        ListFolders = 17,      
        ListFiles = 18,

        ValidateFile = 19,

        FileSize = 20
    }

    internal enum FileArea : byte
    {
        None = 0x00,
        Scan = 0x01,
        Images = 0x02,
        Trace = 0x03,
        Service = 0x04,
        Variables = 0x05,
        Firmware = 0x06,
        ThumbDrive = 0x07,
        Memory = 0x08,
        Panorama = 0x09,
        DumpFiles = 0x0A,
        /// <summary>
        /// Temp sits at 0xFF, apart from the consecutive areas 0x01 to 0x0A.
        /// </summary>
        Temp = 0xFF,
    }
}
