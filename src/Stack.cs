using System.Collections.Generic;
using System.Web;

namespace MyStack
{
    class Stack
    {
    }
}
