// Stand-in for the isometric toolkit's physics loop: a hidden runner that sends the iso enter/exit messages.
using System.Collections.Generic;
using UltimateIsometricToolkit.physics;
using UnityEngine;

namespace Assets.UltimateIsometricToolkit.Scripts.Utils
{
    // Each frame, overlapping active enabled colliders get OnIsoTriggerEnter/Exit(IsoCollider) when either is a
    // trigger, else OnIsoCollisionEnter/Exit(IsoCollision), on both objects. A pair whose collider is disabled or
    // destroyed is dropped without an exit. A new runner (after every object was destroyed) starts afresh.
    public class IsoPhysics : MonoBehaviour
    {
        static IsoPhysics runner;
        static readonly List<IsoCollider> colliders = new List<IsoCollider>();
        static readonly List<KeyValuePair<IsoCollider, IsoCollider>> touching = new List<KeyValuePair<IsoCollider, IsoCollider>>();

        internal static void Add(IsoCollider c)
        {
            if (runner == null)
            {
                colliders.Clear();
                touching.Clear();
                var go = new GameObject("[IsoPhysics]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<IsoPhysics>();
            }
            if (!colliders.Contains(c)) colliders.Add(c);
        }

        static bool Live(IsoCollider c)
        {
            return c != null && c.enabled && c.gameObject.activeInHierarchy;
        }

        void Update()
        {
            colliders.RemoveAll(c => !Live(c));
            foreach (var p in touching.ToArray())
            {
                if (Live(p.Key) && Live(p.Value) && p.Key.Overlaps(p.Value)) continue;
                touching.Remove(p);
                if (Live(p.Key) && Live(p.Value)) Send(p.Key, p.Value, "Exit");
            }
            var all = colliders.ToArray();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    IsoCollider a = all[i], b = all[j];
                    if (!Live(a) || !Live(b) || !a.Overlaps(b)) continue;
                    if (touching.Exists(p => p.Key == a && p.Value == b || p.Key == b && p.Value == a)) continue;
                    touching.Add(new KeyValuePair<IsoCollider, IsoCollider>(a, b));
                    Send(a, b, "Enter");
                }
        }

        static void Send(IsoCollider a, IsoCollider b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            string message = (trigger ? "OnIsoTrigger" : "OnIsoCollision") + phase;
            a.gameObject.SendMessage(message, trigger ? (object)b : new IsoCollision(b), SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage(message, trigger ? (object)a : new IsoCollision(a), SendMessageOptions.DontRequireReceiver);
        }
    }
}
