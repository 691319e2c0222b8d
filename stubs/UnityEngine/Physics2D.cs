// A plain stand-in for the Unity engine, not the engine: plain 2D physics with boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float drag;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
        }
    }

    // The box of its object's Renderer bounds.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal Bounds box => GetComponent<Renderer>().bounds;
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Simulate(float step)
        {
            List<Collider2D> colliders = Engine.Active<Collider2D>().Where(c => c.enabled).ToList();
            foreach (Rigidbody2D body in Engine.Active<Rigidbody2D>())
            {
                Move(body, step, colliders);
            }
            // As in the engine, a pair counts only where one of the two has a Rigidbody2D.
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && Overlap(a.box, b.box) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        bool trigger = a.isTrigger || b.isTrigger;
                        Send(a, b, trigger);
                        Send(b, a, trigger);
                    }
                }
            }
            touching = now;
        }

        static void Move(Rigidbody2D body, float step, List<Collider2D> colliders)
        {
            Vector2 v = (body.velocity + gravity * step) / (1 + step * body.drag);
            if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
            {
                v.x = 0;
            }
            if ((body.constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
            {
                v.y = 0;
            }
            body.velocity = v;
            Vector3 from = body.transform.position;
            Vector3 to = from + (Vector3)(v * step);
            Collider2D own = body.GetComponent<Collider2D>();
            // Only a body falling onto the top of a solid collider is stopped in this stub;
            // Unity's physics also stops bodies at the sides and from below and pushes overlapping
            // bodies apart.
            if (v.y < 0 && own != null && !own.isTrigger)
            {
                // A body moving down onto a solid collider stops on its top.
                Vector3 half = own.box.size / 2;
                foreach (Collider2D other in colliders.Where(c => !c.isTrigger && c.gameObject != body.gameObject))
                {
                    Bounds b = other.box;
                    float top = b.center.y + b.size.y / 2;
                    if (Math.Abs(to.x - b.center.x) < half.x + b.size.x / 2 && from.y >= top && to.y - half.y < top)
                    {
                        to.y = top + half.y;
                        body.velocity = new Vector2(v.x, 0);
                    }
                }
            }
            body.transform.position = to;
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            return Math.Abs(a.center.x - b.center.x) < (a.size.x + b.size.x) / 2 && Math.Abs(a.center.y - b.center.y) < (a.size.y + b.size.y) / 2;
        }

        /// <summary>
        /// Only the Enter messages are sent in this stub, while Unity also sends the Stay and Exit
        /// messages for collisions and triggers.
        /// </summary>
        static void Send(Collider2D target, Collider2D other, bool trigger)
        {
            foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
            {
                if (trigger)
                {
                    Engine.Send(script, "OnTriggerEnter2D", other);
                }
                else
                {
                    Engine.Send(script, "OnCollisionEnter2D", new Collision2D { collider = other });
                }
            }
        }
    }
}
