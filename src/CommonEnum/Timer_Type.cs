/*
 * Declares an enum with no named members, so its default 0 has no name.
 */
namespace CommonEnum
{
    public enum Timer_Type
    {
    }
}
