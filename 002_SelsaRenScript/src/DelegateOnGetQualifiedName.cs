/*
 * Callback that builds a qualified name string from an owner and a name.
 */
namespace SelsaRen.Script
{
    public delegate string DelegateOnGetQualifiedName(string owner, string name);
}
