/*
 * Declares an attribute that takes a type argument but stores nothing from it.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute {
    public MonoPInvokeCallbackAttribute(System.Type type) {}
}
