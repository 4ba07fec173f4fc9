/*
 * Empty PropertyAttribute with no data, usable to mark serialized fields.
 */
using UnityEngine;

namespace fenladex
{
    public class ReadOnlyAttribute : PropertyAttribute
    {}
}
