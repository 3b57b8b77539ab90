// Stand-in for the outside sign-in service behind compliance (users, passwords, roles). It reads its users
// from a local text file, one user a line:
//   name:sha256-of-password-in-hex:role1,role2
// Blank lines and lines starting with '#' are skipped. Names are compared ignoring case, roles and passwords exactly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.Logon
{
    /// <summary>
    /// Checks user names and passwords and gives the roles of a user, from the user file.
    /// </summary>
    public sealed class LogonService
    {
        private class UserEntry
        {
            internal string PasswordHash;
            internal string[] Roles;
        }

        private readonly string m_usersFile;

        public LogonService(string usersFile)
        {
            m_usersFile = usersFile;
        }

        /// <summary>
        /// The user file this service reads.
        /// </summary>
        public string UsersFile
        {
            get { return m_usersFile; }
        }

        /// <summary>
        /// True when the user file exists, i.e. the service has users to sign in.
        /// </summary>
        public bool IsAvailable
        {
            get { return File.Exists(m_usersFile); }
        }

        /// <summary>
        /// True when the user exists and the password matches.
        /// </summary>
        public bool Authenticate(string user, string password)
        {
            UserEntry entry = Find(user);
            if (null == entry)
            {
                return false;
            }
            return string.Equals(entry.PasswordHash, HashPassword(password ?? string.Empty), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The roles of a user; empty for an unknown user.
        /// </summary>
        public string[] GetRoles(string user)
        {
            UserEntry entry = Find(user);
            return (null == entry) ? new string[0] : entry.Roles;
        }

        /// <summary>
        /// The hex SHA-256 of a password, as the user file holds it.
        /// </summary>
        public static string HashPassword(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2", System.Globalization.CultureInfo.InvariantCulture));
                }
                return sb.ToString();
            }
        }

        // The file is read on each call, so edits take effect without a restart.
        private UserEntry Find(string user)
        {
            if (string.IsNullOrEmpty(user) || !File.Exists(m_usersFile))
            {
                return null;
            }
            foreach (string raw in File.ReadAllLines(m_usersFile))
            {
                string line = raw.Trim();
                if (0 == line.Length || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                string[] parts = line.Split(':');
                if (parts.Length < 2 || !string.Equals(parts[0].Trim(), user, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                List<string> roles = new List<string>();
                if (parts.Length > 2)
                {
                    foreach (string role in parts[2].Split(','))
                    {
                        if (0 < role.Trim().Length)
                        {
                            roles.Add(role.Trim());
                        }
                    }
                }
                UserEntry entry = new UserEntry();
                entry.PasswordHash = parts[1].Trim();
                entry.Roles = roles.ToArray();
                return entry;
            }
            return null;
        }
    }
}
