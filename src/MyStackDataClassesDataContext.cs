/*
 * Exposes the user, stack, story and history tables through one LINQ to SQL context built from the
 * MyStackConnectionString setting.
 */
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;
using System.Web;
using MyStack.Models;

namespace MyStack
{
    // The LINQ to SQL context; its connection comes from the connection string's providerName
    class MyStackDataClassesDataContext : DataContext
    {
        public Table<User> Users { get { return GetTable<User>(); } }
        public Table<Stack> Stacks { get { return GetTable<Stack>(); } }
        public Table<Story> Stories { get { return GetTable<Story>(); } }
        public Table<History> Histories { get { return GetTable<History>(); } }

        /// <summary>
        /// The base constructor receives a connection that is created but not opened.
        /// </summary>
        public MyStackDataClassesDataContext()
            : base(Connect(ConfigurationManager.ConnectionStrings["MyStackConnectionString"]))
        {
        }

        private static DbConnection Connect(ConnectionStringSettings settings)
        {
            // The provider factory is looked up by invariant name, so the configured provider
            // decides the connection's concrete type.
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection;
        }
    }
}
