/*
 * Istore abstracts saving a member; useStore adds the member through a short-lived context that is
 * disposed after SaveChanges.
 */
namespace my_project.Models
{
    public interface Istore
    {
        void save(member m);
    }
    public class useStore : Istore
    {
        public void save(member m)
        {
            using (Database1Entities3 db = new Database1Entities3())
                {
                    db.members.Add(m);
                    db.SaveChanges();
                }
        }
       
    }
}
