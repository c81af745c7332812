/*
 * Stand-in for the engine's UI module. GUIManager names its namespace and calls nothing in it; a
 * namespace exists only through a type, so it holds this empty one.
 */
namespace UnityEngine.UI
{
    internal static class Module
    {
    }
}
