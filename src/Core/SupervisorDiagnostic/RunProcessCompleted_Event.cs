/*
 * Reports RunProcessCompleted as event 19 (0x13) on interface 0xfe, with an exit code, an
 * execution time and two wide strings named as the output and error files. ToBinaryStream and
 * ParseBinaryStream handle the four fields in one fixed order (exitCode, executionTime,
 * outputFile, errorFile), and that order is the wire layout. Changing the order in one method but
 * not the other breaks round trips. Values come either from parsing or from the four-argument
 * constructor.
 */
using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.IO;

namespace Brimeto.Core.SupervisorDiagnostic{

    [DeviceEvent()]
    internal class RunProcessCompleted_Event : DeviceEventFromServer<RunProcessCompleted_Event>
    {
        private TU32 exitCode;
        private TU64 executionTime;
        private TStringW outputFile;
        private TStringW errorFile;
        /// <summary>
        /// Decimal 19 equals Func_Id 0x13 (1×16 + 3).
        /// </summary>
        public const byte Id=19;
        public RunProcessCompleted_Event():base()
        {
            // Defaults are a fixed exit code of 0xFFFFFF and an execution time of 0, and both
            // strings start as default TStringW instances.
            exitCode=new TU32((uint)0xFFFFFF);
            executionTime=new TU64((ulong)0);
            outputFile=new TStringW();
            errorFile=new TStringW();

        }

        public RunProcessCompleted_Event(
            TU32 exitCode,TU64 executionTime,TStringW outputFile,TStringW errorFile
        )
        {
            
            this.exitCode = exitCode;
            this.executionTime = executionTime;
            this.outputFile = outputFile;
            this.errorFile = errorFile;
        }

        
        public TU32 ExitCode
        {
            get {return  exitCode;}
            set {exitCode=value;}
        }
        

        public TU64 ExecutionTime
        {
            get {return  executionTime;}
            set {executionTime=value;}
        }
        

        public TStringW OutputFile
        {
            get {return  outputFile;}
            set {outputFile=value;}
        }
        

        public TStringW ErrorFile
        {
            get {return  errorFile;}
            set {errorFile=value;}
        }
        
        public override byte Func_Id
        {
            get { return 0x13;}
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false;}
        }

        public override string Func_Name
        {
            get { return "RunProcessCompleted";}
        }

        public override byte Func_InterfaceId
        {
            get { return 0xfe;}
        }
		
        /// <summary>
        /// Each field writes itself in turn; an exception from any write propagates after the
        /// earlier fields' bytes have already been written.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                exitCode.ToBinaryStream(writer);
                executionTime.ToBinaryStream(writer);
                outputFile.ToBinaryStream(writer);
                errorFile.ToBinaryStream(writer);

               
            }
            catch(Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader,int count)
        {
            try
            {
                // If a later UnPack throws, the fields read before it already hold their new
                // values and Parsed is set to Failed.
                Globals.UnPack<TU32>(reader,out exitCode);
                Globals.UnPack<TU64>(reader,out executionTime);
                Globals.UnPack<TStringW>(reader,out outputFile);
                Globals.UnPack<TStringW>(reader,out errorFile);

                Parsed = ParsedStatus.Complete;
            }
            catch(Exception e) {
                Parsed = ParsedStatus.Failed;
                throw;}
        }
    }
}
