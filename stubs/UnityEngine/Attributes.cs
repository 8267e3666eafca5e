// Stand-in for Unity's engine: the editor attributes the scripts carry (they change nothing at run time).
using System;

namespace UnityEngine
{
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class HideInInspector : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
