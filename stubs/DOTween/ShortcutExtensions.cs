// Stand-in for DOTween (DG.Tweening): the shortcut extensions the scripts call, on Transform,
// RectTransform, CanvasGroup, UI graphics, SpriteRenderer and LineRenderer.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static Tweener To(object target, float duration, Func<Action<float>> begin)
		{
			var tween = new Tweener(target, duration, begin);
			DOTween.Add(tween);
			return tween;
		}

		static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
		static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t)); }
		static float Snap(float v, bool snapping) { return snapping ? (float)Math.Round(v) : v; }
		static Vector3 Snap(Vector3 v, bool snapping) { return new Vector3(Snap(v.x, snapping), Snap(v.y, snapping), Snap(v.z, snapping)); }

		static Color Fade(Color c, float from, float to, float t) { return new Color(c.r, c.g, c.b, Lerp(from, to, t)); }

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return To(target, duration, () =>
			{
				var from = target.localScale;
				var to = new Vector3(endValue, endValue, endValue);
				return t => target.localScale = Lerp(from, to, t);
			});
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return To(target, duration, () =>
			{
				float from = target.localScale.y;
				return t => target.localScale = new Vector3(target.localScale.x, Lerp(from, endValue, t), target.localScale.z);
			});
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return To(target, duration, () =>
			{
				float from = target.position.x;
				return t => target.position = new Vector3(Snap(Lerp(from, endValue, t), snapping), target.position.y, target.position.z);
			});
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return To(target, duration, () =>
			{
				float from = target.position.y;
				return t => target.position = new Vector3(target.position.x, Snap(Lerp(from, endValue, t), snapping), target.position.z);
			});
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return To(target, duration, () =>
			{
				var from = target.localPosition;
				return t => target.localPosition = Snap(Lerp(from, endValue, t), snapping);
			});
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return To(target, duration, () =>
			{
				float from = target.localPosition.y;
				return t => target.localPosition = new Vector3(target.localPosition.x, Snap(Lerp(from, endValue, t), snapping), target.localPosition.z);
			});
		}

		/// <summary>Moves to endValue in numJumps arcs of jumpPower height.</summary>
		public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			// Here each hop is a sine arc inside one linear tween. In DOTween the vertical part is
			// a yoyo tween, eased OutQuad going up and InQuad coming down.
			var jump = To(target, duration, () =>
			{
				var from = target.position;
				return t =>
				{
					var p = Lerp(from, endValue, t);
					p.y += jumpPower * Math.Abs((float)Math.Sin(t * numJumps * Math.PI));
					target.position = Snap(p, snapping);
				};
			}).SetEase(Ease.Linear);
			var sequence = DOTween.Sequence().Append(jump);
			sequence.target = target;
			return sequence;
		}

		/// <summary>Swings the local position towards punch and back, dying out; it ends where it started.</summary>
		public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
		{
			// This stub ignores elasticity, which in DOTween sets how far the swing goes back past
			// the start.
			return To(target, duration, () =>
			{
				var from = target.localPosition;
				return t => target.localPosition = Snap(from + punch * ((1 - t) * (float)Math.Sin(t * Math.PI * (1 + vibrato))), snapping);
			}).SetEase(Ease.Linear);
		}

		public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			return target.DOShakePosition(duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut);
		}

		/// <summary>Shakes the local position with a strength that dies out; it ends where it started.</summary>
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			// This stub ignores randomness and always follows the same sine and cosine path, with
			// no z offset. DOTween picks random directions within randomness degrees.
			return To(target, duration, () =>
			{
				var from = target.localPosition;
				return t => target.localPosition = Snap(from + Shake(strength, t, duration, vibrato, fadeOut), snapping);
			}).SetEase(Ease.Linear);
		}

		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
		{
			return To(target, duration, () =>
			{
				float from = target.anchoredPosition.y;
				return t => target.anchoredPosition = new Vector2(target.anchoredPosition.x, Snap(Lerp(from, endValue, t), snapping));
			});
		}

		public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			return To(target, duration, () =>
			{
				Vector2 from = target.sizeDelta;
				return t => target.sizeDelta = Snap(Lerp(from, endValue, t), snapping);
			});
		}

		public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, Vector2 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			// Here too randomness is ignored, and the path is the same every time.
			return To(target, duration, () =>
			{
				Vector2 from = target.anchoredPosition;
				return t => target.anchoredPosition = Snap(from + (Vector2)Shake(strength, t, duration, vibrato, fadeOut), snapping);
			}).SetEase(Ease.Linear);
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return To(target, duration, () =>
			{
				float from = target.alpha;
				return t => target.alpha = Lerp(from, endValue, t);
			});
		}

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return To(target, duration, () =>
			{
				float from = target.color.a;
				return t => target.color = Fade(target.color, from, endValue, t);
			});
		}

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return To(target, duration, () =>
			{
				float from = target.color.a;
				return t => target.color = Fade(target.color, from, endValue, t);
			});
		}

		/// <summary>A LineRenderer keeps no colours here: the tween only takes its time.</summary>
		public static Tweener DOColor(this LineRenderer target, Color2 startValue, Color2 endValue, float duration)
		{
			return To(target, duration, () => t => { });
		}

		/// <summary>Kills the tweens of this target; with complete, they first jump to their end.</summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			int count = 0;
			foreach (var tween in DOTween.tweens.ToArray())
			{
				if (tween.target != (object)target || tween.killed) continue;
				DOTween.Kill(tween, complete);
				count++;
			}
			return count;
		}

		// An offset swinging vibrato times a second along the strength, fading to zero at the end.
		static Vector3 Shake(Vector3 strength, float t, float duration, int vibrato, bool fadeOut)
		{
			float amplitude = fadeOut ? 1 - t : (t >= 1 ? 0 : 1);
			float swing = (float)Math.Sin(t * duration * vibrato * 2 * Math.PI);
			float cross = (float)Math.Cos(t * duration * vibrato * 2 * Math.PI * 0.7);
			return new Vector3(strength.x * swing, strength.y * cross, 0) * amplitude;
		}
	}
}
