// Stand-in for DOTween (DG.Tweening): the transform tweens the game's scripts call, with their eases,
// delays, loops and step callbacks, advanced once a frame by the Unity stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		OutBack,
		InOutBack,
		OutBounce,
		InBounce,
		InOutBounce,
	}

	public enum LoopType
	{
		Restart,
		Yoyo,
	}

	public enum RotateMode
	{
		Fast,
		WorldAxisAdd,
	}

	public delegate void TweenCallback();

	public class Tweener
	{
		static readonly List<Tweener> tweens = new List<Tweener>();

		internal readonly Transform target;
		readonly Func<Vector3> get;
		readonly Action<Vector3> set;
		readonly float duration, jumpPower;
		readonly int jumps;
		readonly bool add;
		Vector3 from, to;
		float delay, elapsed;
		int loops = 1, steps;
		bool started;
		internal bool paused;
		LoopType loopType;
		/// <summary>
		/// An ease that is never set stays Linear here, whereas DOTween's default ease is OutQuad.
		/// </summary>
		Ease ease;
		TweenCallback onStep;

		internal Tweener(Transform target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 to, bool add = false, float jumpPower = 0, int jumps = 0)
		{
			this.target = target;
			this.duration = duration;
			this.get = get;
			this.set = set;
			this.to = to;
			this.add = add;
			this.jumpPower = jumpPower;
			this.jumps = jumps;
			tweens.Add(this);
		}

		public Tweener SetEase(Ease e)
		{
			ease = e;
			return this;
		}

		public Tweener SetDelay(float d)
		{
			delay = d;
			return this;
		}

		/// <summary>-1 loops forever.</summary>
		public Tweener SetLoops(int count, LoopType type = LoopType.Restart)
		{
			loops = count;
			loopType = type;
			return this;
		}

		/// <summary>Called after each loop, or once at the end.</summary>
		public Tweener OnStepComplete(TweenCallback callback)
		{
			onStep = callback;
			return this;
		}

		internal static void Pause(Transform t)
		{
			foreach (var tween in tweens)
				if (tween.target == t)
					tween.paused = true;
		}

		/// <summary>In the order the tweens were made; one whose target was destroyed is dropped.</summary>
		internal static void Step(float dt)
		{
			foreach (var tween in tweens.ToArray())
				if (!tween.target || !tween.paused && tween.Advance(dt))
					tweens.Remove(tween);
		}

		bool Advance(float dt)
		{
			elapsed += dt;
			if (elapsed < delay)
				return false;
			if (!started)
			{
				started = true;
				from = get();
				if (add)
					to = from + to;
			}
			float run = elapsed - delay;
			int done = (int)(run / duration);
			bool end = loops >= 0 && done >= loops;
			if (end)
				done = loops;
			float f = end ? 1 : run / duration - done;
			if (loopType == LoopType.Yoyo && (end ? done - 1 : done) % 2 == 1)
				f = 1 - f;
			float e = Eval(ease, f);
			var v = from + (to - from) * e;
			if (jumps > 0)
			{
				float arc = e * jumps % 1;
				v.y += jumpPower * 4 * arc * (1 - arc);
			}
			set(v);
			for (; steps < done; steps++)
				try
				{
					onStep?.Invoke();
				}
				catch (Exception x)
				{
					Engine.Report(x, "tween callback");
				}
			return end;
		}

		/// <summary>The usual curves: Back with overshoot 1.70158, Bounce in four arcs.</summary>
		static float Eval(Ease e, float t)
		{
			const float c1 = 1.70158f, c2 = c1 * 1.525f, c3 = c1 + 1;
			switch (e)
			{
				case Ease.OutBack:
					return 1 + c3 * (t - 1) * (t - 1) * (t - 1) + c1 * (t - 1) * (t - 1);
				case Ease.InOutBack:
					return t < 0.5f
						? 2 * t * 2 * t * ((c2 + 1) * 2 * t - c2) / 2
						: ((2 * t - 2) * (2 * t - 2) * ((c2 + 1) * (2 * t - 2) + c2) + 2) / 2;
				case Ease.OutBounce:
					return Bounce(t);
				case Ease.InBounce:
					return 1 - Bounce(1 - t);
				case Ease.InOutBounce:
					return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
				default:
					return t;
			}
		}

		static float Bounce(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1 / d)
				return n * t * t;
			if (t < 2 / d)
				return n * (t -= 1.5f / d) * t + 0.75f;
			if (t < 2.5f / d)
				return n * (t -= 2.25f / d) * t + 0.9375f;
			return n * (t -= 2.625f / d) * t + 0.984375f;
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// The snapping argument of each move and jump here is ignored; in DOTween, true snaps the
		/// tweened values to whole numbers.
		/// </summary>
		public static Tweener DOMove(this Transform t, Vector3 to, float duration, bool snapping = false) =>
			new Tweener(t, duration, () => t.position, v => t.position = v, to);

		public static Tweener DOLocalMove(this Transform t, Vector3 to, float duration, bool snapping = false) =>
			new Tweener(t, duration, () => t.localPosition, v => t.localPosition = v, to);

		public static Tweener DOScale(this Transform t, Vector3 to, float duration) =>
			new Tweener(t, duration, () => t.localScale, v => t.localScale = v, to);

		/// <summary>Fast turns to the angles; WorldAxisAdd adds them.</summary>
		public static Tweener DORotate(this Transform t, Vector3 to, float duration, RotateMode mode = RotateMode.Fast) =>
			new Tweener(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, to, mode == RotateMode.WorldAxisAdd);

		/// <summary>To the end point over the duration, rising by the jump power in each jump.</summary>
		public static Tweener DOJump(this Transform t, Vector3 to, float jumpPower, int numJumps, float duration, bool snapping = false) =>
			new Tweener(t, duration, () => t.position, v => t.position = v, to, false, jumpPower, numJumps);

		public static Tweener DOLocalJump(this Transform t, Vector3 to, float jumpPower, int numJumps, float duration, bool snapping = false) =>
			new Tweener(t, duration, () => t.localPosition, v => t.localPosition = v, to, false, jumpPower, numJumps);

		/// <summary>Pauses every tween of the transform.</summary>
		public static void DOPause(this Transform t) => Tweener.Pause(t);
	}
}
