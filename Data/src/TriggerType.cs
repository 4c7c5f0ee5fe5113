/*
 * Trigger kinds; empty is zero, the default for an unset Type field.
 */
namespace Data
{
    public enum TriggerType
    {
        empty,
        text,
        activator
    }
}
