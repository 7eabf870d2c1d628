// A stand-in for Unity's Standard Assets: the members that the game's scripts use.
namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name) => UnityEngine.Input.GetAxis(name);
	}
}

namespace UnityStandardAssets.Cameras
{
	public abstract class AbstractTargetFollower : UnityEngine.MonoBehaviour { }
}
