
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

using System.Data.Linq;

namespace MyStack.Models
{
    public class MyStackRepository
    {
        // Get a single user through user_id
        public User GetUser(int user_id){
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();
            var user = db.Users.Single(u => u.UserId == user_id);
            return user;
        }

        // Get a story through story_id
        public Story GetStory(int story_id){
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();
            var story = db.Stories.Single(s => s.StoryId == story_id);
            return story;
        }

        // Get the view that displays a single story through story_id
        public StoryView GetStoryView(int storyId)
        {
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();

            StoryView storyView = new StoryView();
            var story = db.Stories.Single(s => s.StoryId == storyId);
            storyView.Title = story.Title;
            storyView.Content = story.Content;

            var author = db.Users.Single(a => a.UserId == story.AuthorId);
            storyView.Author = author.Name;
            storyView.AuthorId = author.UserId;

            storyView.StoryId = story.StoryId;

            var owner = db.Users.Where(o => o.StackId == story.StackId).First();
            storyView.Owner = owner.Name;
            storyView.OwnerId = owner.UserId;

            return storyView;
        }

        // Get the view that displays a specific user's stack, all stories pushed from that user's stack, and all stories merged from other stacks to that user's stack.
        public StackView GetStackViewByUser(int stackOwnerId)
        {
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();
            StackView stackView = new StackView();

            var owner = db.Users.Single(u => u.UserId == stackOwnerId);
            stackView.User = owner;

            stackView.Stories = db.Stories.Where(story => story.StackId == owner.StackId).OrderByDescending(story => db.Histories.Where(storyHist => storyHist.StoryId == story.StoryId).OrderByDescending(storyHist => storyHist.Timestamp).First().Timestamp).ToArray();

            //popped stories
            var popStory =  (from history in db.Histories
                            where history.UserId == stackOwnerId && history.Story.StackId != owner.StackId
                            select history.Story).Distinct().OrderBy(h => h.Timestamp);

            stackView.PoppedStories = popStory.ToArray().Reverse().ToArray();

            return stackView;
        }

        // Get a user's stack
        public Stack GetUsersStack(int stackOwnerId){
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();
            var stack = db.Stacks.Single(s => s.UserId == stackOwnerId);
            return stack;
        }

        // Register a new user into the databse and return its id
        public int RegisterUser(User user){
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();
            db.Users.InsertOnSubmit(user);
            db.SubmitChanges();
            return user.UserId;
        }

        // Create a new user's stack
        public void CreateStack(int userID){
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();

            Stack stack = new Stack();

            stack.UserId = userID;
            db.Stacks.InsertOnSubmit(stack);
            db.SubmitChanges();

            User user = db.Users.Single(u => u.UserId == userID);
            user.StackId = stack.StackId;
            db.SubmitChanges();
        }

        // Pushes a story to a user's stack.
        public void Push(int stackOwnerId, Story newStory)
        {
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();

            newStory.AuthorId = stackOwnerId;

            Stack stack = GetUsersStack(stackOwnerId);
            newStory.StackId = stack.StackId;

            newStory.Timestamp = DateTime.Now;
            db.Stories.InsertOnSubmit(newStory);
            db.SubmitChanges();

            History history = new Models.History();
            history.ActionType = (int)Actions.Push;
            history.StackId = stack.StackId;
            history.UserId = stackOwnerId;
            history.StoryId = newStory.StoryId;
            history.Timestamp = DateTime.Now;
            db.Histories.InsertOnSubmit(history);
            db.SubmitChanges();
        }

        // Get all the stories written in database
        public StoriesView[] GetAllStories()
        {
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();

            var entries = from entry in db.Histories
                          orderby entry.Timestamp descending
                          select new StoriesView()
                          {
                              ActingUser = entry.User.Name,
                              ActingUserId = entry.User.UserId,
                              Action = GetActionString(entry.ActionType),
                              Author = (from author in db.Users
                                        where author.UserId == entry.Story.AuthorId
                                        select author.Name).Single(),
                              AuthorId = (from author in db.Users
                                          where author.UserId == entry.Story.AuthorId
                                          select author.UserId).Single(),
                              Title = entry.Story.Title,
                              StoryId = entry.Story.StoryId,
                              SourceUser = entry.Stack.User.Name,
                              SourceUserId = entry.Stack.User.UserId,
                              StackId = entry.Stack.StackId,
                              Time = GetTimeString(entry.Timestamp)
                          };

            return entries.ToArray();
        }


        // Getting all the popular stories depending on the number of hit in the story
        public StoryView[] GetAllPopularStories()
        {
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();

            var allStories = from story in db.Histories
                             group story by story.StoryId into seen_story_id
                             orderby seen_story_id.Count() descending
                             select seen_story_id.First().StoryId;

            int[] storyIds = allStories.ToArray();
            StoryView[] story_result = new StoryView[storyIds.Length]; // stories that will be return
            int index = 0;


            // get all the popular stories
            foreach (int storyid in storyIds)
            {
                story_result[index] = this.GetStoryView(storyid);
                int history_count = db.Histories.Where(story => story.StoryId == storyid).Count();
                story_result[index].Count = history_count-1;
                index++;
            }

            return story_result;
        }

        // Get the time since the story was written and return the string representing it
        public string GetTimeString(DateTime time) {
          TimeSpan diff = DateTime.Now - time;
          if (diff.TotalDays > 30) {
            return ((int)(diff.TotalDays / 30)).ToString() + " months ago";
          } else if (diff.TotalHours > 24) {
            return ((int)(diff.TotalHours / 24)).ToString() + " days ago";
          } else if (diff.TotalMinutes > 60) {
            return ((int)(diff.TotalMinutes / 60)).ToString() + " hours ago";
          } else {
            return ((int)(diff.TotalMinutes)).ToString() + " minutes ago";
          }
        }

        // Return a word of whether the action is "PUSH" or "POP"
        public string GetActionString(int actionId){
          Actions action = (Actions)actionId;
          string actionStr = String.Empty;
          switch(action){
            case Actions.Push :
              actionStr = "Pushed";
              break;
            case Actions.Pop :
              actionStr = "Popped";
              break;
          }
          return actionStr;
        }

        // Get a user activity
        public StoriesView[] getUserActivity(int user_id) {
          MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();

          var entries = from entry in db.Histories
                        where entry.User.UserId == user_id || entry.Stack.User.UserId == user_id
                        orderby entry.Timestamp descending
                        select new StoriesView() {
                          ActingUser = entry.User.Name,
                          ActingUserId = entry.User.UserId,
                          Action = GetActionString(entry.ActionType),
                          Author = (from author in db.Users
                                    where author.UserId == entry.Story.AuthorId
                                    select author.Name).Single(),
                          AuthorId = (from author in db.Users
                                      where author.UserId == entry.Story.AuthorId
                                      select author.UserId).Single(),
                          Title = entry.Story.Title,
                          StoryId = entry.Story.StoryId,
                          SourceUser = entry.Stack.User.Name,
                          SourceUserId = entry.Stack.User.UserId,
                          StackId = entry.Stack.StackId,
                          Time = GetTimeString(entry.Timestamp)
                        };
          return entries.ToArray();
        }

        // Resturn all the story's history
        public StoriesView[] getStoryHistory(int story_id) {
          MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();

          var entries = from entry in db.Histories
                        where entry.Story.StoryId == story_id
                        orderby entry.Timestamp descending
                        select new StoriesView() {
                          ActingUser = entry.User.Name,
                          ActingUserId = entry.User.UserId,
                          Action = GetActionString(entry.ActionType),
                          Author = (from author in db.Users
                                    where author.UserId == entry.Story.AuthorId
                                    select author.Name).Single(),
                          AuthorId = (from author in db.Users
                                    where author.UserId == entry.Story.AuthorId
                                    select author.UserId).Single(),
                          Title = entry.Story.Title,
                          StoryId = entry.Story.StoryId,
                          SourceUser = entry.Stack.User.Name,
                          SourceUserId = entry.Stack.User.UserId,
                          StackId = entry.Stack.StackId,
                          Time = GetTimeString(entry.Timestamp)
                        };
          return entries.ToArray();
        }

        // Get the UserId through name
        public int GetUserIdByName(string name)
        {
            int user_id = -1;
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();
            try
            {
                User user = db.Users.Single(u => u.Name == name);
                user_id = user.UserId;
            }
            catch // Doesn't exist
            {

            }
            
            return user_id;

        }

        // Pop a story from a user's stack. (Removes from the stack.)
        public bool Pop(int user_id, int story_id) {
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();
            
            User user = db.Users.Single(u => u.UserId == user_id);
            Story story = db.Stories.Single(s => s.StoryId == story_id);
            int lastStack = story.StackId;
            story.StackId = user.StackId.Value;

            History history = new History();
            history.ActionType = (int)Actions.Pop;
            history.StackId = lastStack;
            history.UserId = user_id;
            history.StoryId = story_id;
            history.Timestamp = DateTime.Now;
            db.Histories.InsertOnSubmit(history);
            db.SubmitChanges();
            return true;
        }

        // Get owner id of the story by sending in story_id
        public int GetStoryOwner(int storyid)
        {
            MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();
            Story story = db.Stories.Single(s => s.StoryId == storyid);
            Stack owner = db.Stacks.Single(stk => stk.StackId == story.StackId);
            return owner.UserId;
        }

        public StoriesView GetLatestStory() 
        {
          MyStackDataClassesDataContext db = new MyStackDataClassesDataContext();

          var entries = from entry in db.Histories
                        orderby entry.Timestamp descending
                        select new StoriesView()
                        {
                          ActingUser = entry.User.Name,
                          ActingUserId = entry.User.UserId,
                          Action = GetActionString(entry.ActionType),
                          Author = (from author in db.Users
                                    where author.UserId == entry.Story.AuthorId
                                    select author.Name).Single(),
                          AuthorId = (from author in db.Users
                                      where author.UserId == entry.Story.AuthorId
                                      select author.UserId).Single(),
                          Title = entry.Story.Title,
                          StoryId = entry.Story.StoryId,
                          SourceUser = entry.Stack.User.Name,
                          SourceUserId = entry.Stack.User.UserId,
                          StackId = entry.Stack.StackId
                        };
           return entries.First();
       }

    }
}
