using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Search_Engine.Models
{
    public class Account
    {
        public bool Login(string UserName, string Password)
        {
            bool valid = false;
            DatabaseEntities ent = new DatabaseEntities();
            var db = from m in ent.Users.Where(x => x.UserName.Equals(UserName) && x.Password.Equals(Password))
                     select m;

            foreach (var row in db)
            {
                valid = true;
            }
            return valid;
        }
        public bool CreateUserAndAccount(User user)
        {
            int ret = 0;

            DatabaseEntities ent = new DatabaseEntities();
            ent.Users.Add(user);            
            ret = ent.SaveChanges();
            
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
            DatabaseEntities ent = new DatabaseEntities();
            var db = from m in ent.Users.Where(x => x.UserName.Equals(UserName))
                     select m;
            foreach (var row in db)
            {
                exists = true;
            }
            return exists;            
        }
        public string UserDetails(string username)
        {
            return username;
        }
    }
}
