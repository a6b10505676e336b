/*
 * Defines Condition, an internal five-member enum visible only inside this assembly.
 */
namespace LitJson
{
    internal enum Condition {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
