/*
 * Entity Framework context that uses the connection string named Database1Entities3 and exposes
 * the four tables the controllers work with.
 */
namespace my_project.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class Database1Entities3 : DbContext
    {
        public Database1Entities3()
            : base("name=Database1Entities3")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Code First from building a model, so the mapping has to come
            // from the model metadata in the connection string.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<collection> collections { get; set; }
        public DbSet<login> logins { get; set; }
        public DbSet<member> members { get; set; }
        public DbSet<memory> memories { get; set; }
    }
}
