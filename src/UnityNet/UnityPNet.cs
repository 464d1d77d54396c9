/*
 * Provides MD5 hashing of a data buffer with a key appended, a byte-by-byte array comparison, and
 * a set of string constants that serve as message keys for chat, login, PvP and team traffic.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Security.Cryptography;
using UnityEngine;

namespace UnityNet
{
    public class HashHelper
    {
        /// <summary>
        /// One shared provider used by every MD5 call.
        /// </summary>
        private static MD5CryptoServiceProvider md = new MD5CryptoServiceProvider();

        /// <summary>
        /// Hashes data followed by key in one buffer; 3 data bytes and 2 key bytes form a 5-byte
        /// input and yield a 16-byte digest.
        /// </summary>
        public static byte[] MD5(byte[] data, byte[] key)
        {
            int length = data.Length;
            int length2 = key.Length;
            byte[] array = new byte[length + length2];
            data.CopyTo(array, 0);
            key.CopyTo(array, length);
            // Resets the shared provider before hashing.
            HashHelper.md.Initialize();
            byte[] result = HashHelper.md.ComputeHash(array);
            return result;
        }

        /// <summary>
        /// Returns false if either array is null or the lengths differ, and otherwise true only
        /// when every byte matches; two empty arrays compare equal.
        /// </summary>
        public static bool CompareBytes(byte[] a, byte[] b)
        {
            if (a == null || b == null)
            {
                return false;
            }
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i].CompareTo(b[i]) != 0)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Constant message-key strings grouped by feature.
    /// </summary>
    public class Header
    {
        public const string chat = "chat";

        public const string login = "login";

        public const string PVPRequest = "PVPRequest";

        public const string PVPReady = "PVPReady";

        public const string pvpResult = "pvpResult";

        public const string updateBattle = "updateBattle";

        /// <summary>
        /// Name and value differ here: the key string is "pvpPlayerLost".
        /// </summary>
        public const string pvpUserLost = "pvpPlayerLost";

        public const string pvpSyncData = "pvpSyncData";

        public const string pvpSyncTime = "pvpSyncTime";

        public const string pvpResultPhpResponse = "pvpResultPhpResponse";

        public const string Team_GetList = "Team_GetList";

        public const string Team_Create = "Team_Create";

        public const string Team_Join = "Team_Join";

        public const string Team_Quit = "Team_Quit";

        public const string Team_Invite = "Team_Invite";

        public const string Team_UpdateMember = "Team_UpdateMember";

        public const string Team_Update = "Team_Update";

        public const string Team_StartBattle = "Team_StartBattle";

        public const string Team_Match = "Team_Match";

        public const string Team_SyncData = "Team_SyncData";

        public const string Team_BattleResult = "Team_BattleResult";

        public const string Team_BattleNotification = "Team_BattleNotification";
    }
}
