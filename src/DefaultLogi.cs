/*
 * Declares an empty internal subclass of LogiU that adds no members.
 */
using Pelmeto.Utils;

internal sealed class DefaultLogi : LogiU
{
}
