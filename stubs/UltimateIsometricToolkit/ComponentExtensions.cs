// Stand-in for the isometric toolkit's GetOrAddComponent extension.
using UnityEngine;

namespace UltimateIsometricToolkit
{
    public static class ComponentExtensions
    {
        public static T GetOrAddComponent<T>(this Component c) where T : Component
        {
            T found = c.GetComponent<T>();
            return found != null ? found : c.gameObject.AddComponent<T>();
        }
    }
}
