/*
 * Handles sign-up, login and user-name availability checks against the Entity Framework context.
 * save validates a posted member, replaces its password with a hash from Crypto.HashPassword and
 * adds it. LoginUser checks a posted password against stored hashes with
 * Crypto.VerifyHashedPassword and, on a match, sets a non-persistent forms-authentication cookie.
 */
using System.Web.Mvc;
using my_project.Models;
using System.Linq;
using System.Web.Helpers;
using System.Web.Security;

namespace my_project.Controllers
{
    public class AccountsController : Controller
    {
        public ViewResult login()
        {
            return(View());
        }
        public ActionResult LoginUser(login l)
        {
            Database1Entities3 db = new Database1Entities3();
            try 
            {
                // Any exception here, including First finding no matching row, falls to the catch,
                // which redisplays the login view.
                var user = db.logins.First(x => x.name.Equals(l.name) && Crypto.VerifyHashedPassword(x.password, l.password));
                FormsAuthentication.SetAuthCookie(l.name, false);
                return(View("../Home/home"));
            }
            catch
            {
                return(View("login"));
            }                 
        }
        public ActionResult signup()
        {
            return(View());
        }
        public ViewResult save(member m)
        {
            // IsValid reflects the memberMetaData rules, so a five-character password, for
            // example, returns the signup view without saving.
            if (ModelState.IsValid)
            {
                using (Database1Entities3 context = new Database1Entities3())
                {
                    m.password = Crypto.HashPassword(m.password);
                    context.members.Add(m);
                    context.SaveChanges();
                }
                return (View("../user/create"));
            }
            else
            {
                return (View("signup"));
            }
        }
        public JsonResult checkUserName()
        {
            string userName = Request["u"];
            Database1Entities3 db = new Database1Entities3();

            var user = db.members.FirstOrDefault(x => x.name.Equals(userName));

            // true means no member has the name yet; AllowGet lets the check be made with a GET
            // request.
            if (user == null)
                return Json(true, JsonRequestBehavior.AllowGet);

            return Json(false, JsonRequestBehavior.AllowGet);
        }
        public ActionResult about_us()
        {
            return (View());
        }
    }
}
