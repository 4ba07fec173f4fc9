/*
 * Attribute with no members that can mark a property, at most once.
 */
using System;
using UnityEngine;

[AttributeUsage (AttributeTargets.Property, AllowMultiple = false)]
public class NonSerializedProperty : Attribute
{
}
