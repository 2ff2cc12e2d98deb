/*
 * Holds one wireless network's settings as a typed variable record, writes them to a BinaryWriter
 * and reads them back from a BinaryReader in a fixed field order, and compares two records field
 * by field. Both constructors fill all six fields, and the properties let callers change any of
 * them before the record is written. ToBinaryStream and ParseBinaryStream must keep the same field
 * order, because a record is rebuilt by taking the values back in the order they were written.
 * Equals, the == and != operators and GetHashCode work together so that two records holding the
 * same six values count as equal.
 */
using System;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;


namespace Brimeto.Core.WirelessNetworking
{
    [Brimeto.Types.Variable]
    internal class Var_NetworkInfo : VariableType
    {

        /// <summary>
        /// Exposed as a constant so callers can match this record type without an instance;
        /// Variable_Id returns the same value.
        /// </summary>
        public const UInt16 VariableId = 0xFD01;

        // Fields
        private TStringW ssid;
        /// <summary>
        /// The fields are declared in the same order in which ToBinaryStream writes them,
        /// ParseBinaryStream reads them and Equals compares them.
        /// </summary>
        private NetworkType netType;
        private EncryptionType encryption;
        private AuthenticationMode authentication;
        private TStringW key;
        private KeyPhraseType keyType;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Var_NetworkInfo()
        {
            // Both strings start as empty instances rather than null, so Equals and ToBinaryStream
            // can call methods on them straight away.
            ssid = new TStringW();
            netType = NetworkType.Invalid;
            encryption = EncryptionType.Invalid;
            authentication = AuthenticationMode.Invalid;
            key = new TStringW();
            // keyType starts as Text, while the other three enums start as Invalid.
            keyType = KeyPhraseType.Text;
        }

        /// <summary>
        /// Overload constructor
        /// </summary>
        /// <param name="ssid">SSID</param>
        /// <param name="netType">Network Type</param>
        /// <param name="encryption">Encryption Type</param>
        /// <param name="authentication">Authentication Mode</param>
        /// <param name="key">Key</param>
        /// <param name="keyType">Key Type</param>
        public Var_NetworkInfo(TStringW ssid, NetworkType netType, EncryptionType encryption,
            AuthenticationMode authentication, TStringW key, KeyPhraseType keyType)
        {
            this.ssid = ssid;
            this.netType = netType;
            this.encryption = encryption;
            this.authentication = authentication;
            this.key = key;
            this.keyType = keyType;
        }

        /// <summary>
        /// Network SSID
        /// </summary>
        public TStringW Ssid
        {
            get
            {
                return ssid;
            }
            set
            {
                ssid = value;
            }
        }

        /// <summary>
        /// Network Type
        /// </summary>
        public NetworkType NetType
        {
            get
            {
                return netType;
            }
            set
            {
                netType = value;
            }
        }

        /// <summary>
        /// Encryption Types
        /// </summary>
        public EncryptionType Encryption
        {
            get
            {
                return encryption;
            }
            set
            {
                encryption = value;
            }
        }

        /// <summary>
        /// Authentication Mode
        /// </summary>
        public AuthenticationMode Authentication
        {
            get
            {
                return authentication;
            }
            set
            {
                authentication = value;
            }
        }

        /// <summary>
        /// Network Key
        /// </summary>
        public TStringW Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        /// <summary>
        /// Key Type
        /// </summary>
        public KeyPhraseType KeyType
        {
            get
            {
                return keyType;
            }
            set
            {
                keyType = value;
            }
        }

        /// <summary>
        /// These three overrides return fixed values that are the same for every instance, whatever
        /// the fields hold.
        /// </summary>
        public override UInt16 Variable_Id { get { return VariableId; } }
        public override UInt16 Category { get { return 16; } }
        public override byte Func_InterfaceId { get { return 253; } }

        /// <summary>
        /// <see cref="object.GetHashCode" />
        /// </summary>
        /// <returns><see cref="object.GetHashCode" /></returns>
        public override int GetHashCode()
        {
            // A constant hash keeps the rule that records which Equals calls equal also hash
            // alike, whatever their field values.
            return 0; // no special hash code needed!
        }

        /// <summary>
        /// <see cref="object.Equals(object)" />
        /// </summary>
        /// <param name="obj">Object to compare with.</param>
        /// <returns>true is object.  Otherwsie, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The exact runtime type is compared, so an instance of a class derived from
            // Var_NetworkInfo is not compared field by field but handed to base.Equals.
            if (obj.GetType() == typeof(Var_NetworkInfo))
            {
                Var_NetworkInfo other = (Var_NetworkInfo)obj;

                // Fields are compared in declaration order, and the first difference returns
                // false; for example, two records that differ only in keyType pass the first five
                // checks and fail at the last.
                if (!ssid.Equals((object)other.ssid)) { return false; }
                if (!netType.Equals((object)other.netType)) { return false; }
                if (!encryption.Equals((object)other.encryption)) { return false; }
                if (!authentication.Equals((object)other.authentication)) { return false; }
                if (!key.Equals((object)other.key)) { return false; }
                if (!keyType.Equals((object)other.keyType)) { return false; }
                return true;
            }
            else
            {
                return base.Equals(obj); // should always be false!
            }
        }

        /// <summary>
        /// "==" operator
        /// </summary>
        /// <param name="a">Object a</param>
        /// <param name="b">Object b</param>
        /// <returns>true if same.  Otherwise, false</returns>
        public static bool operator ==(Var_NetworkInfo a, Var_NetworkInfo b)
        {
            // Trace: a null and b null gives true; a null and b set gives false; a set and b null
            // reaches Equals, whose null check returns false.
            if ((object)a == null && (object)b == null) { return true; }
            if ((object)a == null) { return false; }
            return a.Equals((object)b);
        }

        /// <summary>
        /// "!=" operator
        /// </summary>
        /// <param name="a">Object a</param>
        /// <param name="b">Object b</param>
        /// <returns>true if differnt.  Otherwise, false</returns>
        public static bool operator !=(Var_NetworkInfo a, Var_NetworkInfo b)
        {
            // Defined as the negation of ==, so the two operators always give opposite answers.
            return !(a == b);
        }

        /// <summary>
        /// Serialize the data to the stream writer.
        /// </summary>
        /// <param name="writer">The BinaryWriter to write to.</param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The write order must match ParseBinaryStream exactly: ssid, network type,
                // encryption, authentication, key, key type.
                ssid.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<NetworkType>(netType, writer);
                CalrivoSerializeRoot.WriteEnum<EncryptionType>(encryption, writer);
                CalrivoSerializeRoot.WriteEnum<AuthenticationMode>(authentication, writer);
                key.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<KeyPhraseType>(keyType, writer);
            }
            catch (Exception)
            {
                // The exception reaches the caller unchanged. Unlike ParseBinaryStream, no status
                // is recorded, and whatever was written before the failure stays in the writer's
                // stream.
                throw;
            }
        }

        /// <summary>
        /// Reconstitute this type from the binary reader.
        /// </summary>
        /// <param name="reader">The BinaryReader to read from.</param>
        /// <param name="count">how many bytes in stream.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out ssid);
                netType = (NetworkType)CalrivoSerializeRoot.ReadEnum<NetworkType>(reader);
                encryption = (EncryptionType)CalrivoSerializeRoot.ReadEnum<EncryptionType>(reader);
                authentication = (AuthenticationMode)CalrivoSerializeRoot.ReadEnum<AuthenticationMode>(reader);
                Globals.UnPack(reader, out key);
                keyType = (KeyPhraseType)CalrivoSerializeRoot.ReadEnum<KeyPhraseType>(reader);
                // Complete is set only after all six values have been read without an exception.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Parsed becomes Failed before the exception is rethrown. Fields read before the
                // failure keep their new values, and the rest keep their old ones.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
