/*
 * Throws InvalidOperationException when a check fails; the message is the checked name plus a
 * fixed suffix, or a default text when the name is null.
 */
using System;


namespace Common
{
    public static class Assertion
    {
        public static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                throw new InvalidOperationException(message ?? "Assertion failed");
            }
        }

        public static void AssertNotEmpty(string value, string name)
        {
            // A null name gives a null message, which Assert replaces with its default text.
            Assert(!string.IsNullOrEmpty(value), name == null ? null : name + " is empty");
        }

        public static void AssertNotNull(object value, string name, UnityEngine.Object context)
        {
            Assert(value != null, name == null ? null : name + " is null");
        }
    }
}
