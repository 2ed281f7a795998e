namespace MyStack.Models
{
    // A user's stack, and the stories the user popped that have left it since
    public class StackView
    {
        public User User { get; set; }
        public Story[] Stories { get; set; }
        public Story[] PoppedStories { get; set; }
    }
}
