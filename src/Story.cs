/*
 * LINQ to SQL mapping of the Stories table. The database assigns StoryId on insert, and each row
 * carries a title, content, an author id, a stack id and a timestamp.
 */
using System;
using System.Data.Linq.Mapping;
using System.Web;

namespace MyStack.Models
{
    [Table(Name = "Stories")]
    public class Story
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int StoryId { get; set; }

        [Column]
        public string Title { get; set; }

        [Column]
        public string Content { get; set; }

        [Column]
        public int AuthorId { get; set; }

        [Column]
        public int StackId { get; set; }

        [Column]
        public DateTime Timestamp { get; set; }
    }
}
