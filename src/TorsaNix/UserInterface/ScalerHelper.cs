/*
 * Gives the target transforms a uniform scale whenever this RectTransform resizes, so that content
 * designed at the reference size still fits.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace TorsaNix.UserInterface
{
	public class ScalerHelper : UIBehaviour
	{
		[SerializeField] private Vector2 _referenceSize;
		[SerializeField] private Transform[] _targets;

		protected override void OnRectTransformDimensionsChange()
		{
			RectTransform rt = (RectTransform) this.transform;
			
			Vector2 scaleFactor = new Vector2(rt.rect.width, rt.rect.height);
			scaleFactor /= _referenceSize;
			// Taking the smaller ratio keeps content inside both dimensions. For example, an
			// 800x600 rect against a 400x400 reference gives (2, 1.5), so the scale is 1.5.
			float scaleConstant = Mathf.Min(scaleFactor.x, scaleFactor.y);
			Vector3 scale = new Vector3(scaleConstant, scaleConstant, scaleConstant);

			foreach (Transform target in _targets)
			{
				target.localScale = scale;
			}
		}
	}
}
