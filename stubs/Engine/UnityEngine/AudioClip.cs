// Stand-in for the Unity engine: a audioclip asset; missing art is a blank placeholder.
namespace UnityEngine;

public class AudioClip : Object { }
