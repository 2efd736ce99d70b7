/*
 * Declares an internal Module type whose static Initialize method does nothing.
 */
using AGInterfaces;
using AGInterfaces.UI;

internal class Module
{
    static void Initialize()
    {
    }
}
