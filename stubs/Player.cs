// Stand-in for the Unity player on an Android phone: it runs the scene's frames and reads typed
// commands in place of touches. Each command delivers one input and runs one frame:
//   click NAME      the Button of the active object NAME
//   down X Y [NAME] press at X,Y (screen pixels), pointer-down to NAME's handlers
//   move X Y        move the pointer
//   up X Y          release at X,Y, pointer-up to the object that was pressed
//   enter NAME      the pointer enters NAME;   exit NAME   it leaves NAME
//   back            the Android back key: down on one frame, up on the next
//   wait SECONDS    frames without input for that long
//   show            the active objects as an indented tree (runs no frame)
//   quit            ends the run, as does the end of input
// An object given to Destroy gets no more Update or trigger messages; it leaves at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>The fixed time of one frame, in seconds.</summary>
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static GameObject pressed;
        static int frame;

        /// <summary>Runs a first frame, then the commands until quit or the end of input.</summary>
        public static void Run(TextReader input)
        {
            Frame();
            for (string line; !Application.quit && (line = input.ReadLine()) != null;)
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                if (words[0] == "quit") break;
                Command(words);
            }
        }

        /// <summary>Empties the scene and its assets, for a new start in the same process.</summary>
        public static void Reset()
        {
            roots.Clear();
            destroyed.Clear();
            coroutines.Clear();
            touching.Clear();
            Resources.assets.Clear();
            pressed = null;
            Time.timeScale = 1;
            Application.quit = false;
        }

        static void Command(string[] words)
        {
            float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            switch (words[0])
            {
                case "click":
                    var button = Find(words[1])?.GetComponent<Button>();
                    if (button == null) Console.WriteLine("no active button " + words[1]);
                    else button.onClick.Invoke();
                    break;
                case "down":
                    Input.mousePosition = new Vector3(Number(1), Number(2), 0);
                    Input.mouseDown = true;
                    pressed = words.Length > 3 ? Find(words[3]) : null;
                    Send<IPointerDownHandler>(pressed, handler => handler.OnPointerDown(new PointerEventData()));
                    break;
                case "move":
                    Input.mousePosition = new Vector3(Number(1), Number(2), 0);
                    break;
                case "up":
                    Input.mousePosition = new Vector3(Number(1), Number(2), 0);
                    Input.mouseUp = true;
                    Send<IPointerUpHandler>(pressed, handler => handler.OnPointerUp(new PointerEventData()));
                    pressed = null;
                    break;
                case "enter":
                    Send<IPointerEnterHandler>(Find(words[1]), handler => handler.OnPointerEnter(new PointerEventData()));
                    break;
                case "exit":
                    Send<IPointerExitHandler>(Find(words[1]), handler => handler.OnPointerExit(new PointerEventData()));
                    break;
                case "back":
                    Input.keyDown = KeyCode.Escape;
                    Frame();
                    Input.keyUp = KeyCode.Escape;
                    break;
                case "wait":
                    for (float time = frameTime; time <= Number(1) + frameTime / 2; time += frameTime) Frame();
                    return;
                case "show":
                    foreach (var root in roots) Show(root, 0);
                    return;
                default:
                    Console.WriteLine("commands: click NAME, down X Y [NAME], move X Y, up X Y, enter NAME, exit NAME, back, wait SECONDS, show, quit");
                    return;
            }
            Frame();
        }

        static void Frame()
        {
            foreach (var root in roots.ToList()) Awake(root);
            var behaviours = roots.ToList().SelectMany(Active).OfType<MonoBehaviour>().Where(behaviour => behaviour.enabled).ToList();
            foreach (var behaviour in behaviours.Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (var behaviour in behaviours.Where(behaviour => behaviour.enabled && behaviour.gameObject.activeInHierarchy))
                behaviour.Send("Update");
            foreach (var coroutine in coroutines.ToList())
                if (!coroutine.owner.gameObject.activeInHierarchy) coroutines.Remove(coroutine);
                else if (coroutine.frame != frame && (coroutine.wait -= Time.deltaTime) <= 0) Step(coroutine);
            Triggers();
            foreach (var obj in destroyed.OfType<GameObject>()) Detach(obj);
            destroyed.Clear();
            Input.mouseDown = Input.mouseUp = false;
            Input.keyDown = Input.keyUp = null;
            frame++;
        }

        /// <summary>Awake, once, for every script of an active object and its active children.</summary>
        internal static void Awake(GameObject obj)
        {
            foreach (var behaviour in Active(obj).OfType<MonoBehaviour>().Where(behaviour => !behaviour.awoken).ToList())
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
        }

        internal static void Detach(GameObject obj)
        {
            if (obj.transform.parent == null) roots.Remove(obj);
            else obj.transform.parent.children.Remove(obj.transform);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        /// <summary>Runs a coroutine to its next yield: a WaitForSeconds waits that much scaled time, anything else a frame.</summary>
        static void Step(Coroutine coroutine)
        {
            coroutine.frame = frame;
            if (coroutine.routine.MoveNext()) coroutine.wait = (coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0;
            else coroutines.Remove(coroutine);
        }

        /// <summary>Sends OnTriggerEnter2D and OnTriggerExit2D to both sides when two boxes begin or stop overlapping.</summary>
        static void Triggers()
        {
            var colliders = roots.ToList().SelectMany(Active).OfType<Collider2D>().Where(collider => collider.enabled).ToList();
            // Pairs keep the scene's order, which does not change between frames.
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                foreach (var b in colliders.Skip(i + 1))
                {
                    var a = colliders[i];
                    if (Math.Abs(a.transform.position.x - b.transform.position.x) * 2 < a.width + b.width && Math.Abs(a.transform.position.y - b.transform.position.y) * 2 < a.height + b.height)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now.Except(touching)) Trigger("OnTriggerEnter2D", a, b);
            foreach (var (a, b) in touching.Except(now)) Trigger("OnTriggerExit2D", a, b);
            touching = now;
        }

        static void Trigger(string message, Collider2D a, Collider2D b)
        {
            foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, b);
            foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, a);
        }

        /// <summary>The object and its children, while active and not destroyed.</summary>
        static IEnumerable<GameObject> Tree(GameObject obj)
        {
            return obj.activeSelf && !destroyed.Contains(obj) ? obj.transform.children.ToList().SelectMany(child => Tree(child.gameObject)).Prepend(obj) : Enumerable.Empty<GameObject>();
        }

        static IEnumerable<Component> Active(GameObject root) => Tree(root).SelectMany(obj => obj.components);

        static GameObject Find(string name) => roots.ToList().SelectMany(Tree).FirstOrDefault(obj => obj.name == name);

        static void Send<T>(GameObject obj, Action<T> deliver)
        {
            if (obj != null)
                foreach (var handler in obj.components.OfType<T>().ToList()) deliver(handler);
        }

        static void Show(GameObject obj, int depth)
        {
            if (!obj.activeSelf) return;
            var line = new string(' ', depth * 2) + obj.name;
            var at = obj.transform.position;
            if (obj.transform.localPosition.x != 0 || obj.transform.localPosition.y != 0)
                line += FormattableString.Invariant($" at ({at.x:0.#}, {at.y:0.#})");
            foreach (var component in obj.components)
            {
                if (component is Text text) line += " text=\"" + text.text + "\"";
                if (component is Image image)
                    line += (!image.enabled ? " (image off)" : image.sprite != null ? " sprite=" + image.sprite.name : "")
                        + (image.fillAmount != 1 ? FormattableString.Invariant($" fill={image.fillAmount:0.###}") : "");
            }
            Console.WriteLine(line);
            foreach (var child in obj.transform.children) Show(child.gameObject, depth + 1);
        }
    }
}
