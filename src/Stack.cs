/*
 * LINQ to SQL mapping for the Stacks table: each database-numbered stack row belongs to one user,
 * reachable through the User property via UserId.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Web;

namespace MyStack.Models
{
    [Table(Name = "Stacks")]
    public class Stack
    {
        private EntityRef<User> _User;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int StackId { get; set; }

        [Column]
        public int UserId { get; set; }

        [Association(Storage = "_User", ThisKey = "UserId", IsForeignKey = true)]
        public User User { get { return _User.Entity; } set { _User.Entity = value; } }
    }
}
