namespace MyStack.Models
{
    // A single story with its author, its owner and how often it was popped
    public class StoryView
    {
        public int StoryId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Author { get; set; }
        public int AuthorId { get; set; }
        public string Owner { get; set; }
        public int OwnerId { get; set; }
        public int Count { get; set; }
    }
}
