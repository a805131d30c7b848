// Stand-in for DOTween: there is no animation here, so each tween reaches its end value at once.
using UnityEngine;

namespace DG.Tweening {
	public static class ShortcutExtensions {
		public static void DOScaleX(this Transform target, float endValue, float duration) {
			target.localScale = new Vector3(endValue, target.localScale.y, target.localScale.z);
		}

		public static void DOScale(this Transform target, Vector3 endValue, float duration) {
			target.localScale = endValue;
		}
	}
}
