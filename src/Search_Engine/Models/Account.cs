/*
 * Stores and checks user passwords as salted PBKDF2 hashes in the Users table, opening a fresh
 * DatabaseEntities context for each call. CreateUserAndAccount draws a random 16-byte salt and
 * saves the Base64 salt-plus-hash as the password. Login decodes the stored value, reuses its
 * leading salt to hash the offered password, and compares the two Base64 strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Cryptography;

namespace Search_Engine.Models
{
    public class Account
    {
        public bool Login(string UserName, string Password)
        {
            bool valid = false;
            using (DatabaseEntities ent = new DatabaseEntities())
            {
                var users = from m in ent.Users.Where(x => x.UserName.Equals(UserName))
                            select m;

                // If no row matches, valid stays false; if several rows match, the last one
                // decides.
                foreach (var row in users)
                {
                    valid = HashPassword(Password, Convert.FromBase64String(row.Password)) == row.Password;
                }
            }
            return valid;
        }
        public bool CreateUserAndAccount(User user)
        {
            int ret = 0;

            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            // This changes the caller's User object, so after the call its Password holds the
            // stored hash, not the plain text.
            user.Password = HashPassword(user.Password, salt);
            using (DatabaseEntities ent = new DatabaseEntities())
            {
                ent.Users.Add(user);
                ret = ent.SaveChanges();
            }
            
            // SaveChanges returns the number of rows written, so any positive count means the
            // insert went through.
            if (ret > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        public bool UserExists(string UserName)
        {
            bool exists = false;
            using (DatabaseEntities ent = new DatabaseEntities())
            {
                var users = from m in ent.Users.Where(x => x.UserName.Equals(UserName))
                            select m;
                foreach (var row in users)
                {
                    exists = true;
                }
            }
            return exists;            
        }
        public string UserDetails(string username)
        {
            return username;
        }
        // Salted PBKDF2: the salt is the first 16 bytes of saltAndHash, and the result holds salt and hash in Base64 (48 characters).
        private static string HashPassword(string password, byte[] saltAndHash)
        {
            byte[] salt = saltAndHash.Take(16).ToArray();
            // With 10000 iterations and the default HMAC-SHA1, GetBytes(20) yields a 20-byte key,
            // and 16 salt bytes plus 20 give 36 bytes.
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000))
            {
                return Convert.ToBase64String(salt.Concat(pbkdf2.GetBytes(20)).ToArray());
            }
        }
    }
}
