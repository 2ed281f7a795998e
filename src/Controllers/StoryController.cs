/*
 * Read-only story pages: the index redirects to Explore, and the other actions load all stories,
 * popular stories, one story or a story's history from a fresh repository and hand the result to a
 * view.
 */
using System;
using System.Web;
using System.Web.Mvc;
using MyStack.Models;

namespace MyStack.Controllers
{
    public class StoryController : Controller
    {
        //
        // GET: /Story/

        public ActionResult Index()
        {
            return RedirectToAction("Explore");
        }

        //
        // GET: /Story/Explore

        public ActionResult Explore()
        {
            MyStackRepository db = new MyStackRepository();
            StoriesView[] lastStories = db.GetAllStories();
            
            return View("Explore", lastStories);
        }

        //
        // GET: /Story/Popular

        public ActionResult Popular()
        {
            MyStackRepository db = new MyStackRepository();

            StoryView[] stories = db.GetAllPopularStories();

            return View("Popular", stories);
        }

        //
        // GET: /Story/View/5

        public ActionResult View(int id)
        {
            MyStackRepository db = new MyStackRepository();
            StoryView sv = db.GetStoryView(id);

            // Overload resolution skips this action's own View(int) and reaches the base
            // View(object), so sv becomes the model.
            return View(sv);
        }

        //
        // GET: /Story/History/5

        public ActionResult History(int id)
        {
            MyStackRepository db = new MyStackRepository();
            try
            {
                // Used only to check that the story exists; any exception renders the Index view,
                // not the Index action.
                db.GetStory(id);
            }
            catch
            {
                return View("Index");
            }

            StoriesView[] history = db.getStoryHistory(id);
            return View("History", history);
        }
    }
}
