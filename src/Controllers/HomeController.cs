/*
 * Serves the home, about and signup pages and answers user-name availability checks. Ninject
 * injects an Istore through the constructor.
 */
using System.Web.Mvc;
using my_project.Models;
using System.Linq;


namespace my_project.Controllers
{
    public class HomeController : Controller
    {
        Istore store;
        public HomeController(Istore store)
        {
            this.store = store;
        }
        public ActionResult Index()
        {
            return(View("../Home/home"));
        }

        public ActionResult home()
        {
            return(View());
        }
        public JsonResult checkUserName()
        {
            // Reads the name from the uname request value, whereas AccountsController reads u; the
            // reply is true when no member has that name.
            string userName = Request["uname"];
            Database1Entities3 db = new Database1Entities3();

            var user = db.members.FirstOrDefault(x => x.name.Equals(userName));

            if (user == null)
                return Json(true, JsonRequestBehavior.AllowGet);

            return Json(false, JsonRequestBehavior.AllowGet);
        }
        
        public ViewResult about_us()
        {
            return (View("about_us"));
        }


        public ViewResult signup()
        {
            return(View());
        }
    }
}
