#define ________Defines__________
#define InterfaceDeflVars_0

#define InterfaceDeflVars__________________
#define InterfaceDeflVars_All_0


#define __Version_0____
#define __Initial_Version_CM_0__
#define __Initial_Version_CM_0_All__

#define Variable__0
#define Variable_PrismZero_0


using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Deflection
{
#if InterfaceDeflVars_0

#if Variable_PrismZero_0

	[Variable]
	class PrismZero : VariableType
	{
		private TD64 angleAtIndex;

		private TS16 coarse;

		private TS32 fine;

		private TD64 angleAtZero;

		public const ushort VariableId = 4353;

		public PrismZero()
		{
			this.angleAtIndex = new TD64(0);
			this.coarse = new TS16(0);
			this.fine = new TS32(0);
			this.angleAtZero = new TD64(0);
		}

		public PrismZero(TD64 angleAtIndex,
						 TS16 coarse,
						 TS32 fine,
						 TD64 angleAtZero)
		{
			this.angleAtIndex = angleAtIndex;
			this.coarse = coarse;
			this.fine = fine;
			this.angleAtZero = angleAtZero;
		}

		public TD64 AngleAtIndex
		{
			get { return this.angleAtIndex; }
			set { this.angleAtIndex = value; }
		}

		public TS16 Coarse
		{
			get { return this.coarse; }
			set { this.coarse = value; }
		}

		public TS32 Fine
		{
			get { return this.fine; }
			set { this.fine = value; }
		}

		public TD64 AngleAtZero
		{
			get { return this.angleAtZero; }
			set { this.angleAtZero = value; }
		}

		public override ushort Variable_Id
		{
			get { return VariableId; }
		}

		public override ushort Category
		{
			get { return 1; }
		}

		public override byte Func_InterfaceId
		{
			get { return 17; }
		}

		public override int GetHashCode()
		{
			return 0;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			Type thisType = typeof(PrismZero);
			if (obj.GetType() == thisType)
			{
				PrismZero other = (PrismZero)obj;

				if (angleAtIndex.Equals(other.angleAtIndex) == false) return false;
				if (coarse.Equals(other.coarse) == false) return false;
				if (fine.Equals(other.fine) == false) return false;
				if (angleAtZero.Equals(other.angleAtZero) == false) return false;

				return true;
			}

			return base.Equals(obj);
		}

		public static bool operator ==(PrismZero a, PrismZero b)
		{
			Object thisObject = a;
			Object passObject = b;
			if ((thisObject == null) && (passObject == null))
				return (true);
			if (thisObject == null)
				return (false);
			return (a.Equals(b));
		}

		public static bool operator !=(PrismZero a, PrismZero b)
		{
			return (!(a == b));
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				angleAtIndex.ToBinaryStream(writer);
				coarse.ToBinaryStream(writer);
				fine.ToBinaryStream(writer);
				angleAtZero.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack(reader, out this.angleAtIndex);
				Globals.UnPack(reader, out this.coarse);
				Globals.UnPack(reader, out this.fine);
				Globals.UnPack(reader, out this.angleAtZero);

				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
#endif
#endif
}
