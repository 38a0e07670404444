/*
 * Marker attribute. Its constructor accepts a type and stores nothing, so only its presence
 * matters.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {

	public MonoPInvokeCallbackAttribute(Type type) {
	}
}
