/*
 * LINQ to SQL mapping for the Histories table: each row records an action type and a time against
 * a user, a story and a stack, and exposes those three rows as navigation properties.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Web;

namespace MyStack.Models
{
    [Table(Name = "Histories")]
    public class History
    {
        /// <summary>
        /// These EntityRef holders back the association properties; LINQ to SQL fills them from the
        /// matching key columns.
        /// </summary>
        private EntityRef<User> _User;
        private EntityRef<Story> _Story;
        private EntityRef<Stack> _Stack;

        /// <summary>
        /// The database assigns HistoryId on insert.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int HistoryId { get; set; }

        [Column]
        public int ActionType { get; set; }

        [Column]
        public int UserId { get; set; }

        [Column]
        public int StoryId { get; set; }

        [Column]
        public int StackId { get; set; }

        [Column]
        public DateTime Timestamp { get; set; }

        [Association(Storage = "_User", ThisKey = "UserId", IsForeignKey = true)]
        public User User { get { return _User.Entity; } set { _User.Entity = value; } }

        [Association(Storage = "_Story", ThisKey = "StoryId", IsForeignKey = true)]
        public Story Story { get { return _Story.Entity; } set { _Story.Entity = value; } }

        [Association(Storage = "_Stack", ThisKey = "StackId", IsForeignKey = true)]
        public Stack Stack { get { return _Stack.Entity; } set { _Stack.Entity = value; } }
    }
}
