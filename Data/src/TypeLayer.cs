/*
 * Layer kinds; standard is zero and so the default enum value.
 */
namespace Data
{
    public enum TypeLayer
    {
        standard,
        backwall,
        frontwall
    }
}
