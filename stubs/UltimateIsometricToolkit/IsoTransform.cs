// Stand-in for the isometric toolkit's IsoTransform: the iso position is simply the object's position.
using UnityEngine;

namespace Assets.UltimateIsometricToolkit.Scripts.Core
{
    public class IsoTransform : MonoBehaviour
    {
        public Vector3 Position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void Translate(Vector3 delta)
        {
            Position += delta;
        }
    }
}
