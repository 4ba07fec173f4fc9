using System;
using UnityEngine;

/// <summary>
/// This class defines a button that will be shown in the inspector <br /> <br />
/// This code requires InspectorButtonPropertyDrawer, which needs to be in an Editor folder
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class InspectorButtonAttribute : PropertyAttribute
{
    /// <summary>
    /// Static and writable, so changing it affects later attributes.
    /// </summary>
    public static float kDefaultButtonWidth = 80f;

    /// <summary>
    /// Name of the method that the button calls.
    /// </summary>
    public readonly string MethodName;

    private float _buttonWidth = kDefaultButtonWidth;

    public InspectorButtonAttribute(string MethodName)
    {
        this.MethodName = MethodName;
    }

    public float ButtonWidth
    {
        get { return _buttonWidth; }
        set { _buttonWidth = value; }
    }
}
