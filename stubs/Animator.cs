// A stand-in for Unity: the Animator, with a small table in place of the controller asset.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Component
	{
		public float speed = 1;
		/// <summary>The controller's stand-in: while a bool parameter named here is true, the animator is in its state.</summary>
		public Dictionary<string, string> boolStates = new Dictionary<string, string>();
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		/// <summary>Layer 0's state, taken up at the end of each frame.</summary>
		public string state;
		string crossFaded;

		public void SetInteger(string name, int value) => parameters[name] = value;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void CrossFade(string stateName, float duration) => crossFaded = stateName;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { state = state };

		internal void Apply() =>
			state = boolStates.Where(b => parameters.GetValueOrDefault(b.Key) is true).Select(b => b.Value).FirstOrDefault() ?? crossFaded;
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) => name == state;
	}
}
