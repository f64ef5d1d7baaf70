/*
 * Plain data holder for a user's login name, password and name.
 */
namespace Search_Engine.Models
{
    public class User
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Name { get; set; }
    }
}
