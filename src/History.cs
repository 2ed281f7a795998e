using System.Web;

namespace MyStack
{
    class History
    {
    }
}
