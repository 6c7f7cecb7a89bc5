/*
 * Builds one button for each entry of the premade sentence asset at wake-up. Each copy of the
 * child model is parented here, given its sentence and linked to the shared pointer system.
 */
using UnityEngine;
using TorsaNix.Network.ScalableServer.Chat;
using TorsaNix.Foundation;

namespace TorsaNix.UserInterface
{
	public class ChatCodeSystem : MonoBehaviour
	{
		[SerializeField]
		private PremadeSentenceData _premadeSentenceData;

		[SerializeField]
		GameObject _childModel;

		[SerializeField]
		PointerOverSystem _pointerSystem;

		void Awake()
		{
			foreach(var data in _premadeSentenceData.datas)
			{
				// The child model must carry both ChatCodeButton and PointerOverItem; the two
				// components are fetched from each copy.
				GameObject go = Instantiate<GameObject>(_childModel, transform);

			    ChatCodeButton chatCodeButton = go.GetComponent<ChatCodeButton>();
			    chatCodeButton.SetData(data);

			    PointerOverItem pointerOverItem = go.GetComponent<PointerOverItem>();
                pointerOverItem.SetSystem(_pointerSystem);
            }
		}
	}
}
