// Stand-in for the isometric toolkit's physics: box colliders in iso space and their collision info.
using Assets.UltimateIsometricToolkit.Scripts.Utils;
using UnityEngine;

namespace UltimateIsometricToolkit.physics
{
    public abstract class IsoCollider : MonoBehaviour
    {
        public bool isTrigger;

        void OnEnable()
        {
            IsoPhysics.Add(this);
        }

        internal abstract bool Overlaps(IsoCollider other);
    }

    // The box stands at the IsoTransform position (which equals transform.position) plus Center.
    public class IsoBoxCollider : IsoCollider
    {
        public Vector3 Size = Vector3.one;
        public Vector3 Center;

        internal override bool Overlaps(IsoCollider other)
        {
            var b = (IsoBoxCollider)other;
            Vector3 d = transform.position + Center - b.transform.position - b.Center;
            Vector3 reach = (Size + b.Size) * 0.5f;
            return Mathf.Abs(d.x) <= reach.x && Mathf.Abs(d.y) <= reach.y && Mathf.Abs(d.z) <= reach.z;
        }
    }

    public class IsoCollision
    {
        public readonly IsoCollider isoCollider;

        public IsoCollision(IsoCollider isoCollider)
        {
            this.isoCollider = isoCollider;
        }
    }
}
