/*
 * Manages collection records, each an uploaded image with a topic and a description, and free-text
 * memory entries. saveData writes an image under the Files folder and stores its relative path in
 * source. mainpage and search list collections, and delete removes the first one whose topic
 * matches the posted value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using my_project.Models;
using System.Runtime;
using Microsoft.CSharp;


namespace my_project.Controllers
{
    public class userController : Controller
    {
        // GET: /user/

        public ActionResult mainpage()
        {
            Database1Entities3 context = new Database1Entities3();
            List<collection> l = context.collections.ToList();
            return(View(l));
        }

        /// <summary>
        /// Only authenticated users can delete, through a POST that carries a valid anti-forgery
        /// token.
        /// </summary>
        [HttpPost, Authorize, ValidateAntiForgeryToken]
        public ActionResult delete()
        {
            string srch = Request["d1"];
            Database1Entities3 context = new Database1Entities3();
            // First throws when no collection has that topic; when several share a topic, only the
            // first match is removed.
            collection m = context.collections.First(x => x.topic.Equals(srch));
            context.collections.Remove(m);
            context.SaveChanges();
            return(View("../user/mainpage", context.collections.ToList()));
        }
        
        public ActionResult create()
        {
            return(View());
        }

        public ActionResult search()
        {
            string srch= Request["s1"];
            Database1Entities3 context = new Database1Entities3();
            // Matches topics exactly, so every collection sharing the topic is listed.
            List<collection> l = context.collections.Where(c => c.topic.Equals(srch)).ToList();
            return(View(l));
        }

        public ViewResult saveText(memory m)
        {
            Database1Entities3 context = new Database1Entities3();
            context.memories.Add(m);
            context.SaveChanges();
            return(View("mainpage", context.collections.ToList()));
        }

        public ActionResult saveData(collection c)
        {
            Database1Entities3 context = new Database1Entities3();
            HttpPostedFileBase file = Request.Files[0];
            string fileName = Path.GetFileName(file.FileName);
            // The extension is lower-cased before the check, so "cat.PNG" passes while "notes.pdf"
            // returns the create view without saving anything.
            if (!new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(Path.GetExtension(fileName).ToLower()))
                return(View("create"));
            string _FileName = Path.Combine(Server.MapPath("../Files/"), fileName);
            file.SaveAs(_FileName);
            // The relative path, not the disk path, is stored in source and also put in ViewBag.x
            // for the create view.
            string path = "../Files/" + fileName;
            ViewBag.x=path;
            collection coll = new collection();
            coll.source=path;
            coll.description=Request["description"];
            coll.topic=Request["topic"];
            context.collections.Add(coll);
            try
            {
                context.SaveChanges();
            }
            catch(System.Data.Entity.Validation.DbEntityValidationException)
            {
            }
            return(View("create"));
        }
    }
}
