/*
 * Stack and story pages are tested over HTTP. All tests share one Scenario, built once for the
 * class through IClassFixture, so none of them repeats its setup. Ids are scraped from links in
 * the pages returned. Most assertions run on Browser.Text, so the expected strings use single
 * spaces. Popped and Pushed give the text of the two activity rows the Scenario should produce.
 * The last test calls MyStackRepository directly rather than going through the site.
 */
using System;
using System.Text.RegularExpressions;
using MyStack.Models;
using Xunit;

namespace MyStack.Tests
{
    // Alice pushes a story, Bob registers and pops it onto his stack
    public class Scenario
    {
        public readonly Browser Alice = new Browser(), Bob = new Browser();
        /// <summary>
        /// A GUID makes the title unique, so searches in shared pages only match this run's story.
        /// </summary>
        public readonly string AliceName, BobName, Title = "Story " + Guid.NewGuid().ToString("N");
        public readonly int AliceId, BobId, StoryId;

        public Scenario()
        {
            // IdOf takes the first Stack/Activity link on the new user's stack page.
            AliceId = Browser.IdOf(Alice.Register(out AliceName), "Stack/Activity");
            // The content includes markup so that the view test can find it unaltered.
            StoryId = Browser.IdOf(Alice.Post("Stack/Push", "Title", Title, "Content", "Once upon a <b>time</b>"), "Story/View");
            BobId = Browser.IdOf(Bob.Register(out BobName), "Stack/Activity");
            // The pop's page is ignored; from here on Bob holds the story.
            Bob.Get("Stack/Pop?storyid=" + StoryId);
        }

        /// <summary>
        /// Both rows end in a space, so a time string such as "0 minutes ago" can be appended
        /// directly.
        /// </summary>
        public string Popped { get { return BobName + " Popped " + Title + " " + AliceName + " " + AliceName + " "; } }
        public string Pushed { get { return AliceName + " Pushed " + Title + " " + AliceName + " " + AliceName + " "; } }
    }

    public class StoryTests : IClassFixture<Scenario>
    {
        private readonly Scenario s;

        public StoryTests(Scenario scenario)
        {
            s = scenario;
        }

        [Fact]
        public void MyStackIsYourOwnAndAnonymousUsersLogOn()
        {
            // Stack with no id shows the signed-in user's own stack.
            Assert.Contains("<h2>" + s.BobName + "'s stack</h2>", s.Bob.Get("Stack"));
            Assert.Contains("<h2>Log on</h2>", new Browser().Get("Stack"));
            Assert.Contains("<h2>Log on</h2>", new Browser().Get("Stack/Current"));
        }

        [Fact]
        public void UserStackShowsItsStoriesAndThosePoppedAway()
        {
            Assert.Contains(s.Title, s.Bob.Get("Stack/Current/" + s.BobId));
            string alice = Browser.Text(s.Bob.Get("Stack/Current/" + s.AliceId));
            // Alice's stack lists the story among those popped away.
            Assert.Contains("Popped, and gone from the stack since " + s.Title, alice);
        }

        [Fact]
        public void ActivityListsAUsersPushesAndPopsAndKnowsNoStranger()
        {
            string activity = Browser.Text(s.Alice.Get("Stack/Activity/" + s.AliceId));
            Assert.Contains(s.Popped, activity);
            Assert.Contains(s.Pushed, activity);
            // 999999 is an id that no user is expected to have.
            Assert.Contains("There is no such user.", s.Alice.Get("Stack/Activity/999999"));
        }

        [Fact]
        public void PushPutsTheStoryOnYourStackAsTheLatestActivity()
        {
            string title = "Pushed " + Guid.NewGuid().ToString("N");
            Assert.Contains(title, s.Bob.Post("Stack/Push", "Title", title, "Content", "Text"));
            // The start page shows the newest activity; with tests run one at a time, no other
            // push can come in between.
            Assert.Contains(s.BobName + " Pushed " + title, Browser.Text(s.Bob.Get("")));
        }

        [Fact]
        public void PushRefusalsSayWhy()
        {
            // A title of only whitespace counts as missing.
            Assert.Contains("You must specify a title.", s.Bob.Post("Stack/Push", "Title", " ", "Content", "Text"));
            Assert.Contains("Title must be less than 100 characters!", s.Bob.Post("Stack/Push", "Title", new string('x', 101), "Content", "Text"));
            Assert.Contains("You must specify content.", s.Bob.Post("Stack/Push", "Title", "A title", "Content", ""));
            Assert.Contains("<h2>Log on</h2>", new Browser().Post("Stack/Push", "Title", "A title", "Content", "Text"));
        }

        [Fact]
        public void PopMovesTheStoryAndPoppingYourOwnChangesNothing()
        {
            // Popping a story Bob already holds keeps him as its holder and records no second
            // Popped entry.
            Assert.Contains("on the stack of " + s.BobName, Browser.Text(s.Bob.Get("Stack/Pop?storyid=" + s.StoryId)));
            Assert.Single(Regex.Matches(s.Bob.Get("Story/History/" + s.StoryId), "<td>Popped</td>"));
        }

        [Fact]
        public void ExploreListsAllActivityNewestFirst()
        {
            string explore = Browser.Text(s.Bob.Get("Story"));
            // InRange checks both that the Popped row is present and that it comes before the
            // Pushed row, that is, newer first. If Pushed were absent its index would be -1, and
            // the check fails.
            Assert.InRange(explore.IndexOf(s.Popped + "0 minutes ago"), 0, explore.IndexOf(s.Pushed + "0 minutes ago"));
        }

        [Fact]
        public void PopularCountsThePops()
        {
            // Expected order: title, author, owner, then a pop count of 1.
            Assert.Contains(s.Title + " " + s.AliceName + " " + s.BobName + " 1 ", Browser.Text(s.Bob.Get("Story/Popular")));
        }

        [Fact]
        public void ViewShowsTheStoryWithItsAuthorOwnerHistoryAndPop()
        {
            string page = s.Alice.Get("Story/View/" + s.StoryId);
            // Browser decodes entities, so this holds whether or not the view encodes the content.
            Assert.Contains("Once upon a <b>time</b>", page);
            Assert.Contains(s.Title + " By " + s.AliceName + ", on the stack of " + s.BobName, Browser.Text(page));
            Assert.Contains("/Story/History/" + s.StoryId, page);
            Assert.Contains("/Stack/Pop?storyid=" + s.StoryId, page);
        }

        [Fact]
        public void HistoryListsTheStoryNewestFirstAndKnowsNoStranger()
        {
            string history = Browser.Text(s.Alice.Get("Story/History/" + s.StoryId));
            // The same ordering check as on the Explore page: Popped must come before Pushed.
            Assert.InRange(history.IndexOf(s.Popped), 0, history.IndexOf(s.Pushed));
            Assert.Contains("There is no such story.", s.Alice.Get("Story/History/999999"));
        }

        [Fact]
        public void TimeAndActionStrings()
        {
            var db = new MyStackRepository();
            // The half units expect truncation: 5.5 minutes reads as 5, 3.5 hours as 3, 2.5 days
            // as 2, and 65 days as 2 months.
            Assert.Equal("5 minutes ago", db.GetTimeString(DateTime.Now.AddMinutes(-5.5)));
            Assert.Equal("3 hours ago", db.GetTimeString(DateTime.Now.AddHours(-3.5)));
            Assert.Equal("2 days ago", db.GetTimeString(DateTime.Now.AddDays(-2.5)));
            Assert.Equal("2 months ago", db.GetTimeString(DateTime.Now.AddDays(-65)));
            // GetActionString takes the enum's int value.
            Assert.Equal("Pushed", db.GetActionString((int)Actions.Push));
            Assert.Equal("Popped", db.GetActionString((int)Actions.Pop));
        }
    }
}
