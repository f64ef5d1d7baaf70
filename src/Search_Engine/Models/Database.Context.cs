/*
 * Entity Framework context that exposes the Users table and is configured from the
 * DatabaseEntities connection string.
 */
namespace Search_Engine.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class DatabaseEntities : DbContext
    {
        public DatabaseEntities()
            : base("name=DatabaseEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here means the model must come from an EDMX mapping, not Code First.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<User> Users { get; set; }
    }
}
