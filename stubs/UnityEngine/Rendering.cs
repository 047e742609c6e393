// Stand-in for the Unity engine (not the engine): cameras, materials, renderers and animations hold
// what the game's scripts set on them; nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");
    }

    public class Material : Object { }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];
        public bool receiveShadows, castShadows;
        /// <summary>
        /// Widths are ignored here, while Unity's SetWidth sets the line's start and end widths.
        /// </summary>
        public void SetWidth(float start, float end) { }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        public void AddClip(AnimationClip clip, string newName) => states.Add(new AnimationState { name = newName });
        public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);
        public IEnumerator GetEnumerator() => states.GetEnumerator();
    }
}
