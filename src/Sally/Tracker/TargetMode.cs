/*
 * Byte target modes where zero, the default, is Dr and 1 is Prisma.
 */
namespace Brimeto.Sally.Tracker
{

    internal enum TargetMode : byte
    {
        Dr = 0,
        Prisma = 1,
    }
}
