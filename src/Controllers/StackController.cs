/*
 * Serves a signed-in user's stack: viewing it, listing a user's activity, pushing a new story and
 * popping another user's story. Each action builds its own repository, resolves the caller from
 * their identity name, and redirects to the log-on page when no user is found. Posted stories are
 * bound from the form and checked by ValidatePush before they are saved.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using MyStack.Models;

namespace MyStack.Controllers
{
    public class StackController : Controller
    {
        //
        // GET: /Stack/
        public ActionResult Index()
        {
            string user = User.Identity.Name;

            // An empty identity name means the request is anonymous.
            if (user == String.Empty)
                return RedirectToAction("LogOn", "Account");

            MyStackRepository db = new MyStackRepository();
            int id = db.GetUserIdByName(user);
            StackView sv = db.GetStackViewByUser(id);
            
            return View("Current", sv);
        }

        //
        // GET: /Stack/Current/5

        public ActionResult Current(int? id)
        {
            MyStackRepository db = new MyStackRepository();
            // Without an id the caller's own stack is shown; a lookup result of -1 is treated as
            // no known user.
            if (id == null)
                id = db.GetUserIdByName(User.Identity.Name);
            if (id == -1)
                return RedirectToAction("LogOn", "Account");

            StackView sv = db.GetStackViewByUser((int)id);
            return View("Current", sv);
        }

        //
        // GET: /Stack/Activity/5

        public ActionResult Activity(int id)
        {
            MyStackRepository db = new MyStackRepository();
            try
            {
                // Called only to prove the user exists; any exception sends the request to the
                // index view instead of the activity list.
                db.GetUser(id);
            }
            catch
            {
                return View("index");
            }

            StoriesView[] activity = db.getUserActivity(id);
            return View("Activity", activity);
        }

        //
        // GET: /Stack/Push

        public ActionResult Push()
        {
            if (User.Identity.Name == String.Empty)
                return RedirectToAction("LogOn", "Account");

            Models.Story story = new Models.Story();
            return View(story);
        }

        //
        // POST: /Stack/Push

        [AcceptVerbs(HttpVerbs.Post), ValidateInput(false)]
        public ActionResult Push(FormCollection formValues)
        {
            // Request validation is disabled for this post, so markup in the form reaches the
            // story unfiltered.
            MyStackRepository db = new MyStackRepository();
            int userId = db.GetUserIdByName(User.Identity.Name);
            if (userId == -1)
                return RedirectToAction("LogOn", "Account");
            Models.Story story = new Models.Story();
            
            UpdateModel(story);

            if (ValidatePush(story.Title, story.Content))
            {
                db.Push(userId, story);  // Save
                return RedirectToAction("Current");
            }

            // Re-renders the form with the errors ValidatePush added to ModelState.
            return View();
        }

        //
        //GET: /StackController/Pop
        public ActionResult Pop(int storyid)
        {
            string user = User.Identity.Name;

            if (user == String.Empty)
                return RedirectToAction("LogOn", "Account");

            MyStackRepository db = new MyStackRepository();
            int userId = db.GetUserIdByName(User.Identity.Name);

            // Pop runs only when the story belongs to another user; either way the story's page is
            // shown next.
            if (db.GetStoryOwner(storyid) != userId)
                // User is popping story
                db.Pop(userId, storyid);

            return RedirectToAction("View", "Story", new { id=storyid});
            
        }
    
        private bool ValidatePush(string title, string content)
        {
            // A null or whitespace-only title fails; otherwise 101 characters or more fails, so a
            // 100-character title passes.
            if (title == null || string.IsNullOrEmpty(title.Trim()))
                ModelState.AddModelError("Title", "You must specify a title.");
            else if (title.Length > 100)
                ModelState.AddModelError("Title", "Title must be less than 100 characters!");

            // Content is only checked for null or empty, so whitespace-only content passes.
            if (string.IsNullOrEmpty(content))
                ModelState.AddModelError("Content", "You must specify content.");
            // IsValid also reflects any errors recorded while the form was bound.
            return ModelState.IsValid;
        }
    }
}
