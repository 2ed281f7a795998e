namespace MyStack.Models
{
    // What a History entry records
    public enum Actions
    {
        Push,
        Pop
    }
}
