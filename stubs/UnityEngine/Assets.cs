// Stand-in for the Unity engine: assets as blank placeholders (Mesh, Material, Texture, Sprite, ScriptableObject, TextAsset, silent AudioClip).
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class Mesh : Object { }

    public class ScriptableObject : Object { }

    public class Material : Object { }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
        internal TextAsset(byte[] bytes) { this.bytes = bytes; }
        public byte[] bytes { get; }
        public string text => new StreamReader(new MemoryStream(bytes), Encoding.UTF8).ReadToEnd();
    }

    // Silent placeholder: only a name and a length in seconds.
    public class AudioClip : Object
    {
        public AudioClip() { }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
        public float length { get; set; }
    }
}
