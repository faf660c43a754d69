// Stand-in for the Unity engine: the handheld movie player (no video device here: the movie is announced on the console).
namespace UnityEngine;

public static class Handheld
{
	public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
	{
		Debug.Log("Movie " + path + " (" + controlMode + ")");
		return true;
	}
}
