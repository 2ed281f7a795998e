using System.Web;

namespace MyStack
{
    class MyStackDataClassesDataContext
    {
    }
}
