/*
 * Groups a TU32 session id, a TStringA description and a list of SessionClient records. The three
 * are written and read in that order, with the list handled by TArray<SessionClient>'s own
 * ToBinaryStream and UnPack. Equals compares all three, leaving the list comparison to TArray's
 * Equals. Callers see the list as a plain SessionClient array through the SessionClients property.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    [Data]
    internal class SessionInfo : DeviceValueType
    {
        private TU32 sessionId;
        private TStringA description;
        /// <summary>
        /// Kept as a TArray so it can serialize and compare itself; SessionClients converts it to
        /// and from a plain array.
        /// </summary>
        private TArray<SessionClient> sessionClients;

        /// <summary>
        /// 0xFF04 equals 65284, the value Type_Id returns; the two must stay in step.
        /// </summary>
        public const UInt16 TypeId = 0xFF04;

        /// <summary>
        /// Starts with an empty client list rather than null.
        /// </summary>
        public SessionInfo()
        {
            this.sessionId = new TU32();
            this.description = new TStringA();
            this.sessionClients = new TArray<SessionClient>();
        }

        public SessionInfo(TU32 sessionId, TStringA description, TArray<SessionClient> sessionClients)
        {
            this.sessionId = sessionId;
            this.description = description;
            this.sessionClients = sessionClients;
        }

        public TU32 SessionId
        {
            get { return this.sessionId; }
            set { this.sessionId = value; }
        }

        public TStringA Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// Both accessors go through TArray's cast operators. A caller that sets a new array
        /// replaces the whole list, and the new list is what later writes and comparisons use.
        /// </summary>
        public SessionClient[] SessionClients
        {
            get { return (SessionClient[])this.sessionClients; }
            set { this.sessionClients = (TArray<SessionClient>)value; }
        }

        public override UInt16 Type_Id { get { return 65284; } }
        /// <summary>
        /// A fixed hash of 0 for all instances keeps hashing consistent with Equals.
        /// </summary>
        public override int GetHashCode() { return 0; }
        /// <summary>
        /// Compares id, then description, then the client list. How two lists compare is decided by
        /// TArray&lt;SessionClient&gt;.Equals, not by this class.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is of the same type compare the fields.
            if (obj.GetType() == typeof(SessionInfo))
            {
                SessionInfo p = (SessionInfo)obj;

                if (!this.sessionId.Equals(p.sessionId))
                {
                    return false;
                }

                if (!this.description.Equals(p.description))
                {
                    return false;
                }

                if (!this.sessionClients.Equals(p.sessionClients))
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
        /// Equal when both are null, unequal when only the left is null; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(SessionInfo a, SessionInfo b)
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

        public static bool operator !=(SessionInfo a, SessionInfo b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Writes the id, the description, and then the whole client list last.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.sessionId.ToBinaryStream(writer);
                this.description.ToBinaryStream(writer);
                this.sessionClients.ToBinaryStream(writer);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Reads the id, the description and the list in write order, and sets Complete only when
        /// all three succeed; on failure it sets Failed and rethrows.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.sessionId);
                Globals.UnPack(reader, out this.description);
                Globals.UnPack(reader, out this.sessionClients);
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
