/*
 * A flat display row for one activity entry. It names and numbers the acting user, the author and
 * the source user, and gives the story and stack ids. Action and Time are held as ready-made text.
 */
namespace MyStack.Models
{
    // One push or pop of a story
    public class StoriesView
    {
        public string ActingUser { get; set; }
        public int ActingUserId { get; set; }
        public string Action { get; set; }
        public string Author { get; set; }
        public int AuthorId { get; set; }
        public string Title { get; set; }
        public int StoryId { get; set; }
        public string SourceUser { get; set; }
        public int SourceUserId { get; set; }
        public int StackId { get; set; }
        public string Time { get; set; }
    }
}
