/*
 * Debug trace of processor load and memory use at one moment, made of a time stamp, a load figure,
 * used memory and total memory. It is the DeviceValueType with TypeId 9474. The four fields are
 * written in the order time, load, used memory, total memory, and ParseBinaryStream reads them in
 * that same order and marks Parsed as Complete or Failed. Two traces are equal only when all four
 * fields match.
 */
using Brimeto.Types;
using Brimeto.Types.Devices;
using System;
using System.IO;

namespace Brimeto.Sally.ImDebug
{
    [Brimeto.Types.Data()]
    class CpuLoadTrace : DeviceValueType
    {
        private Brimeto.Types.TU32 time;
        private Brimeto.Types.TU8 cpuLoad;
        /// <summary>
        /// Used and total memory are separate fields, and nothing here checks that used does not
        /// exceed total.
        /// </summary>
        private Brimeto.Types.TU32 usedMem;
        private Brimeto.Types.TU32 totalMem;
        public const ushort TypeId = 9474;

        /// <summary>
        /// Every field starts as a new wrapper, so a trace built this way can be written or
        /// compared before any data arrives.
        /// </summary>
        public CpuLoadTrace()
        {
            time = new Brimeto.Types.TU32();
            cpuLoad = new Brimeto.Types.TU8();
            usedMem = new Brimeto.Types.TU32();
            totalMem = new Brimeto.Types.TU32();
        }
        /// <param name="time">
        /// <para>Time since boot in ms</para>
        /// </param>
        /// <param name="cpuLoad">
        /// <para>CPU load in %, on the different CPUs</para>
        /// </param>
        /// <param name="usedMem">
        /// <para>How much RAM memory is used in kB.</para>
        /// </param>
        /// <param name="totalMem">
        /// <para>How much RAM memory there is total in kB.</para>
        /// </param>
        public CpuLoadTrace(Brimeto.Types.TU32 time, Brimeto.Types.TU8 cpuLoad, Brimeto.Types.TU32 usedMem, Brimeto.Types.TU32 totalMem)
        {
            this.time = time;
            this.cpuLoad = cpuLoad;
            this.usedMem = usedMem;
            this.totalMem = totalMem;
        }

        public Brimeto.Types.TU32 Time
        {
            get { return time; }
            set { time = value; }
        }
        public Brimeto.Types.TU8 CpuLoad
        {
            get { return cpuLoad; }
            set { cpuLoad = value; }
        }
        public Brimeto.Types.TU32 UsedMem
        {
            get { return usedMem; }
            set { usedMem = value; }
        }
        public Brimeto.Types.TU32 TotalMem
        {
            get { return totalMem; }
            set { totalMem = value; }
        }


        /// <summary>
        /// Unlike the instrument-manager variables, this type reports only a type identifier, with
        /// no category or interface id.
        /// </summary>
        public override ushort Type_Id
        {
            get { return TypeId; }
        }

        /// <summary>
        /// Uses the same constant hash as the other messages, which stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (0);
        }
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() == typeof(CpuLoadTrace))
            {
                CpuLoadTrace p = (CpuLoadTrace)obj;


                // Time is compared like the other fields, so two traces with the same load and
                // memory but different times are not equal.
                if (time.Equals(p.time) == false)
                {
                    return false;
                }
                if (cpuLoad.Equals(p.cpuLoad) == false)
                {
                    return false;
                }
                if (usedMem.Equals(p.usedMem) == false)
                {
                    return false;
                }
                if (totalMem.Equals(p.totalMem) == false)
                {
                    return false;
                }

                return true;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal and one null is not; the object casts stop these checks from calling
        /// this operator again.
        /// </summary>
        public static bool operator ==(CpuLoadTrace a, CpuLoadTrace b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);

        }
        public static bool operator !=(CpuLoadTrace a, CpuLoadTrace b)
        {
            return !(a == b);
        }

        /// <summary>
        /// This order defines the layout, and ParseBinaryStream must follow it field for field. If
        /// a write throws, the exception is rethrown unchanged and the writer may already hold the
        /// fields written before it.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {

                time.ToBinaryStream(writer);
                cpuLoad.ToBinaryStream(writer);
                usedMem.ToBinaryStream(writer);
                totalMem.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads in the same order as the writes. A failure marks Parsed as Failed and rethrows,
        /// and any fields read up to that point have already been replaced.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out time);
                Globals.UnPack(reader, out cpuLoad);
                Globals.UnPack(reader, out usedMem);
                Globals.UnPack(reader, out totalMem);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }
}
