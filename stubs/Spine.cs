// Stand-in for Spine's Unity runtime (SkeletonAnimation): it keeps the animation that plays on
// the skeleton and its time scale; nothing is drawn. Not Spine: only what the game's scripts call.
using UnityEngine;

namespace Spine
{
	public class AnimationState
	{
		string current = "";

		public void SetAnimation(int trackIndex, string animationName, bool loop)
		{
			current = animationName;
		}

		public override string ToString()
		{
			return current;
		}
	}
}

public class SkeletonAnimation : MonoBehaviour
{
	public float timeScale = 1f;
	public Spine.AnimationState state = new Spine.AnimationState();
}
