/*
 * Empty PropertyAttribute that carries no data; it only marks a serialized field.
 */
using UnityEngine;

public class EnumFlagAttribute : PropertyAttribute
{
}
