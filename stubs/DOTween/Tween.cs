// Stand-in for DOTween (DG.Tweening): tweens, sequences and their settings, advanced each frame by
// UnityEngine.EngineLoop.OnFrame. Tweens play as soon as they are made and are killed when they complete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// Only these ten eases exist here, a part of DOTween's list, which also begins with an Unset
	/// value, so the numeric values differ from DOTween's.
	/// </summary>
	public enum Ease
	{
		Linear,
		InSine,
		InQuad,
		OutQuad,
		InOutQuad,
		InQuart,
		OutQuart,
		OutExpo,
		InBack,
		OutBack,
	}

	public struct Color2
	{
		/// <summary>
		/// This constructor ignores both colours and the struct holds nothing, unlike DOTween's
		/// Color2, which keeps them as its ca and cb fields.
		/// </summary>
		public Color2(Color ca, Color cb) { }
	}

	public abstract class Tween
	{
		internal object target;
		internal float duration;
		internal float delay;
		internal float elapsed;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal bool started;
		internal bool completed;
		internal bool killed;

		/// <summary>Takes the start values (when the delay has passed).</summary>
		internal abstract void Begin();

		/// <summary>Sets the values for the eased progress p of its duration.</summary>
		internal abstract void Apply(float p);

		/// <summary>Moves to that time (delay included); true when it reaches the end now.</summary>
		internal bool Goto(float position)
		{
			if (this.completed) return false;
			this.elapsed = position;
			if (this.elapsed < this.delay) return false;
			if (!this.started)
			{
				this.started = true;
				this.Begin();
			}
			float t = this.duration <= 0 ? 1f : Math.Min(1f, (this.elapsed - this.delay) / this.duration);
			this.Apply(Eases.Evaluate(this.ease, t));
			if (t < 1f) return false;
			this.completed = true;
			return true;
		}

		internal void Complete()
		{
			if (this.onComplete == null) return;
			try
			{
				this.onComplete();
			}
			catch (Exception e)
			{
				EngineLoop.LogException(e);
			}
		}
	}

	public class Tweener : Tween
	{
		readonly Func<Action<float>> begin;
		Action<float> set;

		internal Tweener(object target, float duration, Func<Action<float>> begin)
		{
			this.target = target;
			this.duration = duration;
			this.begin = begin;
		}

		internal override void Begin() { this.set = this.begin(); }
		internal override void Apply(float p) { this.set(p); }
	}

	public sealed class Sequence : Tween
	{
		readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

		internal Sequence() { this.ease = Ease.Linear; }

		internal void Add(Tween tween)
		{
			DOTween.tweens.Remove(tween);
			this.items.Add(new KeyValuePair<float, Tween>(this.duration, tween));
			this.duration += tween.delay + tween.duration;
		}

		internal override void Begin() { }

		internal override void Apply(float p)
		{
			float position = p * this.duration;
			foreach (var item in this.items)
			{
				if (position >= item.Key && item.Value.Goto(position - item.Key)) item.Value.Complete();
			}
		}
	}

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();
		static bool hooked;

		public static Sequence Sequence()
		{
			var sequence = new Sequence();
			Add(sequence);
			return sequence;
		}

		internal static void Add(Tween tween)
		{
			tweens.Add(tween);
			if (hooked) return;
			hooked = true;
			EngineLoop.OnFrame += Update;
		}

		static void Update(float deltaTime)
		{
			foreach (var tween in tweens.ToArray())
			{
				if (tween.killed) continue;
				// As DOTween's safe mode: a tween whose target was destroyed is killed without its callback.
				if (tween.target is UnityEngine.Object o && o == null)
				{
					tween.killed = true;
					continue;
				}
				if (tween.Goto(tween.elapsed + deltaTime))
				{
					tween.killed = true;
					tween.Complete();
				}
			}
			tweens.RemoveAll(t => t.killed);
		}

		internal static void Kill(Tween tween, bool complete)
		{
			if (tween.killed) return;
			tween.killed = true;
			tweens.Remove(tween);
			if (complete && tween.Goto(tween.delay + tween.duration)) tween.Complete();
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		/// <summary>Adds the tween at the end of the sequence; it then plays as part of it.</summary>
		public static Sequence Append(this Sequence s, Tween t)
		{
			s.Add(t);
			return s;
		}
	}

	public static class TweenExtensions
	{
		/// <summary>Tweens play on creation; this only returns the tween.</summary>
		public static T Play<T>(this T t) where T : Tween { return t; }

		public static void Kill(this Tween t, bool complete = false) { DOTween.Kill(t, complete); }

		public static bool IsPlaying(this Tween t) { return !t.killed && !t.completed; }
	}

	internal static class Eases
	{
		internal static float Evaluate(Ease ease, float t)
		{
			const float back = 1.70158f;
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
				case Ease.InQuad: return t * t;
				case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
				case Ease.InQuart: return t * t * t * t;
				case Ease.OutQuart: return 1 - (1 - t) * (1 - t) * (1 - t) * (1 - t);
				case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
				case Ease.InBack: return t * t * ((back + 1) * t - back);
				case Ease.OutBack: return 1 + (t - 1) * (t - 1) * ((back + 1) * (t - 1) + back);
				default: return 1 - (1 - t) * (1 - t);
			}
		}
	}
}
