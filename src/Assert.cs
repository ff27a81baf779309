/*
 * Throws InvalidOperationException with the given message whenever the condition is false.
 */
using System;

internal static class Assert
{
    public static void Require(bool condition, string message)                  { if(!condition) throw new InvalidOperationException(message); }
}
