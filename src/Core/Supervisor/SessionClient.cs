/*
 * Describes one client inside a session: its ClientInfo, a SessionClientType, a TU32 timeout and a
 * TBool flag. The client is written first, then the enum through the CalrivoSerializeRoot enum
 * helper, then the timeout and the flag; ParseBinaryStream reads them in that same order. Equals
 * compares the four fields, and SessionInfo in this document keeps a list of these records.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using Brimeto.Types.Xml;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Data]
    internal class SessionClient : DeviceValueType
    {
        private ClientInfo client;
        /// <summary>
        /// Plain enum rather than a wrapper type, so it is serialized through CalrivoSerializeRoot
        /// instead of its own ToBinaryStream.
        /// </summary>
        private SessionClientType type;
        private TU32 timeout;
        private TBool temporaryGone;

        public const UInt16 TypeId = 0xFF05;

        /// <summary>
        /// Defaults to SessionClientType.Unknown and an explicitly false TemporaryGone flag.
        /// </summary>
        public SessionClient()
        {
            this.client = new ClientInfo();
            this.type = SessionClientType.Unknown;
            this.timeout = new TU32();
            this.temporaryGone = new TBool(false);
        }

        /// <summary>
        /// Arguments are stored as given, without checks.
        /// </summary>
        public SessionClient(ClientInfo client, SessionClientType type, TU32 timeout, TBool temporaryGone)
        {
            this.client = client;
            this.type = type;
            this.timeout = timeout;
            this.temporaryGone = temporaryGone;
        }

        public ClientInfo Client
        {
            get { return this.client; }
            set { this.client = value; }
        }

        public SessionClientType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public TU32 Timeout
        {
            get { return this.timeout; }
            set { this.timeout = value; }
        }

        public TBool TemporaryGone
        {
            get { return this.temporaryGone; }
            set { this.temporaryGone = value; }
        }

        public override UInt16 Type_Id { get { return 65285; } }
        /// <summary>
        /// Every instance hashes to 0, matching Equals no matter which fields differ.
        /// </summary>
        public override int GetHashCode() { return 0; }
        /// <summary>
        /// Checks client, type, timeout and then temporaryGone, returning false at the first
        /// difference. The enum comparison uses Equals on the boxed value, so it matches only the
        /// same enum member.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of the same type compare the fields.
            if (obj.GetType() == typeof(SessionClient))
            {
                SessionClient p = (SessionClient)obj;

                if (!this.client.Equals(p.client))
                {
                    return false;
                }

                if (!this.type.Equals(p.type))
                {
                    return false;
                }

                if (!this.timeout.Equals(p.timeout))
                {
                    return false;
                }

                if (!this.temporaryGone.Equals(p.temporaryGone))
                {
                    return false;
                }

                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// A null left operand is equal only to another null; otherwise the result is whatever
        /// Equals returns.
        /// </summary>
        public static bool operator ==(SessionClient a, SessionClient b)
        {
            // If both are null, return true.
            if (((object)a == null) && ((object)b == null))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(SessionClient a, SessionClient b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.client.ToBinaryStream(writer);
                // Sits between the client and the timeout in the stream, so the enum's encoded
                // width shifts where the timeout begins.
                CalrivoSerializeRoot.WriteEnum<SessionClientType>(this.type, writer);
                this.timeout.ToBinaryStream(writer);
                this.temporaryGone.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Mirrors ToBinaryStream exactly: client, enum, timeout, flag.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.client);
                // ReadEnum's result is cast back to SessionClientType before it is stored.
                this.type = (SessionClientType)CalrivoSerializeRoot.ReadEnum<SessionClientType>(reader);
                Globals.UnPack(reader, out this.timeout);
                Globals.UnPack(reader, out this.temporaryGone);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed marks the record as partly read; the exception is rethrown unchanged.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
