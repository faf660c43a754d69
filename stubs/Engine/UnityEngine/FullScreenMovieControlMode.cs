// Stand-in for the Unity engine: movie controls.
namespace UnityEngine;

public enum FullScreenMovieControlMode { Hidden }
