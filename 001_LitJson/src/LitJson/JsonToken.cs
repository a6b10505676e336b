/*
 * Public enum of JSON token kinds, from object and array bounds to scalar values and Null.
 */
namespace LitJson
{
    public enum JsonToken {
        None,
        
        ObjectStart,
        PropertyName,
        ObjectEnd,
        ArrayStart,
        ArrayEnd,
        Int,
        Long,
        Double,
        String,
        Boolean,
        Null
    }
}
