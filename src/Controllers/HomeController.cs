/*
 * Renders the start page with MyStackRepository's latest story as the model. Any exception from
 * that lookup gives the same view with a null model.
 */
using System;
using System.Web;
using System.Web.Mvc;
using MyStack.Models;

namespace MyStack.Controllers
{
    public class HomeController : Controller
    {
        //
        // GET: /Home/

        public ActionResult Index()
        {
            MyStackRepository db = new MyStackRepository();
            try
            {
                return View(db.GetLatestStory());
            }
            catch // No activity yet
            {
                return View();
            }
        }
    }
}
