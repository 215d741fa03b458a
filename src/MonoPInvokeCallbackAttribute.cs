/*
 * Marker attribute whose constructor takes a Type and keeps nothing.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {
	public MonoPInvokeCallbackAttribute(Type type) {}
}
