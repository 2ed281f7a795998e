/*
 * LINQ to SQL mapping of the Users table. UserId is generated on insert, and StackId is nullable,
 * so a user row can exist before its stack does.
 */
using System.Data.Linq.Mapping;
using System.Web;

namespace MyStack.Models
{
    [Table(Name = "Users")]
    public class User
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int UserId { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public int? StackId { get; set; }
    }
}
