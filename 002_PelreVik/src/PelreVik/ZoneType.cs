/*
 * Names three zone roles, numbered implicitly 0, 1 and 2 by declaration order.
 */
namespace PelreVik
{
    public enum ZoneType
    {
        ACTUATING,
        BLOCKING,
        NOTIFICATION
    }
}
