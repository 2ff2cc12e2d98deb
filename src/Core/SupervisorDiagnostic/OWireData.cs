/*
 * Carries a diagnostic record made of a TU64 address and a TBlob of data as device value type
 * 65026. Unlike the variables, it exposes only Type_Id, with no variable ID, category or interface
 * ID. Equality checks the address first, then the data. The binary form is the address followed
 * directly by the data, read back in that same order, and Parsed records whether reading finished.
 */
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.SupervisorDiagnostic
{
    [Data]
    internal class OWireData : DeviceValueType
    {
        #region Private Member

        private TU64 address;
        private TBlob data;

        #endregion

        #region Public Member

        /// <summary>
        /// Must stay equal to the 65026 returned by Type_Id.
        /// </summary>
        public const ushort TypeId = 65026;
        #endregion
        
        #region Public Constructors

        /// <summary>
        /// Both parts start from their types' parameterless constructors until set or parsed.
        /// </summary>
        public OWireData()
        {
            address = new TU64();
            data = new TBlob();
        }
        public OWireData(TU64 address, TBlob data)
        {
            this.address = address;
            this.data = data;
        }
        #endregion

        #region Public Properties
        
        public TU64 Address
        {
            get { return address; }
            set { address = value; }
        }

        public TBlob Data
        {
            get { return data; }
            set { data = value; }
        }

        #endregion

        #region IIDData Interface

        public override ushort Type_Id
        {
            get { return 65026; }
        }
        #endregion

        #region IUpdateableAttribute Interface

        /// <summary>
        /// All instances hash to 0, so equal records hash alike even after Address or Data is
        /// reassigned; hash lookups rely on Equals.
        /// </summary>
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

            // Exact type match required; derived types are compared by base.Equals.
            if (obj.GetType() == typeof(OWireData))
            {
                OWireData toCompare = (OWireData)obj;

                // Address is checked first, so two records for different addresses fail here
                // without comparing their data.
                if (!this.address.Equals((object)toCompare.address)) return false;
                if (!this.data.Equals((object)toCompare.data)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(OWireData a, OWireData b)
        {
            // If both are null, or both are same instance, return true.
            if ((object)a == null && (object)b == null)
                return true;

            // If one is null, but not both, return false.
            if ((object)a == null)
                return false;

            // With a non-null a, a null b returns false at the null check in Equals.
            return a.Equals((object)b);
        }

        public static bool operator !=(OWireData a, OWireData b)
        {
            return (!(a == b));
        }

        #endregion 

        #region IStreamable Interface
        
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Address goes first and data second; ParseBinaryStream reads in the same order.
                this.address.ToBinaryStream(writer);
                this.data.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.address);
                Globals.UnPack(reader, out this.data);
                // Set only after both address and data were read.
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // A failure in either read marks the record Failed, then the exception is
                // rethrown.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion 
    }
}
