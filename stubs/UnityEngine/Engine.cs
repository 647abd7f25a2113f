// Stand-in for the Unity engine: the frame loop that the host (the example, or a test) drives.
// Messages Awake, Start, Update, OnTriggerEnter2D and OnMouseDown; coroutines; Destroy at the end of
// the frame; Instantiate copying a hierarchy; plain 2D physics. No picture and no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wake;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<string> sounds = new List<string>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double time;

        /// <summary>Objects of the scene, in the order they joined it.</summary>
        public static IReadOnlyList<GameObject> Scene => scene;

        /// <summary>Empties the scene and unmutes, as a new run of the game, so that a new scene can be loaded.</summary>
        public static void Reset()
        {
            AudioListener.volume = 1;
            scene.Clear();
            destroyed.Clear();
            sounds.Clear();
            routines.Clear();
            contacts.Clear();
            time = 0;
        }

        /// <summary>Makes these hierarchies the scene; what is not loaded stays a prefab.</summary>
        public static void Load(params GameObject[] roots)
        {
            foreach (GameObject root in roots)
            {
                Join(root);
            }
        }

        /// <summary>The sounds started since the last call.</summary>
        public static List<string> TakeSounds()
        {
            List<string> started = sounds.ToList();
            sounds.Clear();
            return started;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            time += Time.deltaTime;
            int noted = sounds.Count;
            List<MonoBehaviour> behaviours = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && Live(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            }
            // Physics runs once per Frame with Time.deltaTime, after Start and before Update.
            // Unity instead steps 2D physics on its own fixed timestep.
            Physics();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && Live(behaviour))
                {
                    Call(behaviour, "Update", null);
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                // A routine here keeps running while its object is inactive and is dropped only
                // when the object is destroyed. Unity, unlike this stub, stops a GameObject's
                // coroutines when it is deactivated.
                if (routine.wake <= time + 1e-6 && routines.Contains(routine))
                {
                    Step(routine);
                }
            }
            foreach (GameObject gameObject in destroyed.ToList())
            {
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                foreach (GameObject part in Tree(gameObject))
                {
                    part.removed = true;
                    scene.Remove(part);
                }
            }
            destroyed.Clear();
            routines.RemoveAll(r => r.owner.gameObject.removed);
            if (AudioListener.volume == 0)
            {
                // Sound is mixed at the frame's end, so what this frame started while muted by then is never heard.
                sounds.RemoveRange(noted, sounds.Count - noted);
            }
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.gameObject.removed && behaviour.gameObject.activeInHierarchy;
        }

        static IEnumerable<GameObject> Tree(GameObject root)
        {
            return new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));
        }

        internal static GameObject Join(GameObject root)
        {
            List<GameObject> added = Tree(root).ToList();
            scene.AddRange(added);
            // Awake is called on every behaviour in the tree, inactive objects and disabled
            // components included. Unity calls Awake only once the GameObject is active.
            foreach (MonoBehaviour behaviour in added.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                Call(behaviour, "Awake", null);
            }
            return root;
        }

        /// <summary>
        /// Copies the hierarchy with its components' fields; references into the copied hierarchy
        /// are pointed at the copies. The copy is not yet part of the scene.
        /// </summary>
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            foreach (Component component in map.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value is Object reference && map.TryGetValue(reference, out Object target))
                        {
                            field.SetValue(component, target);
                        }
                        else if (value is Object[] array)
                        {
                            Array copied = (Array)array.Clone();
                            for (int i = 0; i < array.Length; i++)
                            {
                                if (array[i] != null && map.TryGetValue(array[i], out Object element))
                                {
                                    copied.SetValue(element, i);
                                }
                            }
                            field.SetValue(component, copied);
                        }
                    }
                }
            }
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            copy.components.Clear();
            foreach (Component component in source.components)
            {
                Component copied = (Component)component.CloneFields();
                copied.gameObject = copy;
                if (copied is MonoBehaviour behaviour)
                {
                    behaviour.started = false;
                }
                copy.components.Add(copied);
                map[component] = copied;
            }
            map[source] = copy;
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.wake = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        /// <summary>Calls a message if the script has it; like Unity, an exception is logged and play goes on.</summary>
        internal static void Call(MonoBehaviour behaviour, string name, object argument)
        {
            (Type, string) key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static List<BoxCollider2D> Colliders()
        {
            return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
        }

        static bool Overlap(BoxCollider2D a, float dx, float dy, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x + a.offset.x + dx - pb.x - b.offset.x) < (a.size.x + b.size.x) / 2
                && Math.Abs(pa.y + a.offset.y + dy - pb.y - b.offset.y) < (a.size.y + b.size.y) / 2;
        }

        static bool Inside(Transform transform, Transform root)
        {
            for (; transform != null; transform = transform.parent)
            {
                if (transform == root)
                {
                    return true;
                }
            }
            return false;
        }

        static Rigidbody2D Body(Collider2D collider)
        {
            for (Transform t = collider.transform; t != null; t = t.parent)
            {
                Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    return body;
                }
            }
            return null;
        }

        /// <summary>
        /// A dynamic body falls under gravity; it stops rather than move into a solid collider that
        /// it did not already overlap. Triggers are told when they start to overlap.
        /// </summary>
        static void Physics()
        {
            float dt = Time.deltaTime;
            List<BoxCollider2D> colliders = Colliders();
            foreach (Rigidbody2D body in scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).Where(b => !b.isKinematic).ToList())
            {
                // A fixed 9.81 downward pull applies to every dynamic body. Unity uses
                // Physics2D.gravity times each body's gravityScale, whose defaults give the same
                // value.
                body.velocity = new Vector2(body.velocity.x, body.velocity.y - 9.81f * dt);
                float dx = body.velocity.x * dt, dy = body.velocity.y * dt;
                BoxCollider2D own = body.GetComponent<BoxCollider2D>();
                bool blocked = own != null && own.enabled && !own.isTrigger && colliders.Any(other => !other.isTrigger
                    && !Inside(other.transform, body.transform) && !Overlap(own, 0, 0, other) && Overlap(own, dx, dy, other));
                if (blocked)
                {
                    // A blocked body stops dead on both axes and stays where it was. Unlike Unity,
                    // this stub neither moves it up to the contact nor keeps its motion along the
                    // surface.
                    body.velocity = new Vector2(0, 0);
                }
                else
                {
                    body.transform.position += new Vector3(dx, dy, 0);
                }
            }
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && Body(a) != Body(b) && Overlap(a, 0, 0, b))
                    {
                        touching.Add((a, b));
                        if (!contacts.Contains((a, b)))
                        {
                            // Only OnTriggerEnter2D is sent. Unlike Unity, there is no
                            // OnTriggerStay2D, no OnTriggerExit2D and no collision message for
                            // solid contacts.
                            a.gameObject.SendMessage("OnTriggerEnter2D", b);
                            b.gameObject.SendMessage("OnTriggerEnter2D", a);
                        }
                    }
                }
            }
            contacts = touching;
        }
    }
}
