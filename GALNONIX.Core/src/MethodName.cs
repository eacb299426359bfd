/*
 * Returns the name of the calling member, supplied at the call site through CallerMemberName
 * unless an argument is passed explicitly.
 */
using System.Runtime.CompilerServices;

namespace GALNONIX.Core
{
    /// <summary>
    /// https://blogs.msdn.microsoft.com/webdev/2012/10/04/retrieving-the-invoking-method-name-in-asp-net/
    /// </summary>
    public static class MethodName
    {
        public static string Show([CallerMemberName] string name = "")
        {
            return name;
        }
    }
}
