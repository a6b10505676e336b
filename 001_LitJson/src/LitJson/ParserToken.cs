/*
 * Internal parser symbols numbered from 65536 upward, above every 16-bit char value; Number is
 * 65537 and Epsilon is the last.
 */
namespace LitJson
{
    internal enum ParserToken {
        None = 65536,
        Number,
        True,
        False,
        Null,
        CharSeq,
        Char,
        
        Text,
        Object,
        ObjectPrime,
        Pair,
        PairRest,
        Array,
        ArrayPrime,
        Value,
        ValueRest,
        String,
        
        End,
        Epsilon
    }
}
