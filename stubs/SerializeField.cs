// Stand-in for Unity's UnityEngine.SerializeField, outside Unity.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Marks a private field that the scene stores and Instantiate copies.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
