/*
 * Shows a tutorial arrow only while the running tutorial step names this arrow's type. Start
 * checks the step already running, and later step start and end events switch the arrow on or off.
 * Activating moves the arrow under the tutorial screen's arrow container, keeping its world
 * position and setting local z to zero. Deactivating or destroying it puts it back under the
 * parent captured in Awake.
 */
using UnityEngine;

public class TutorialArrow : MonoBehaviour
{
	private const string CallToActionParameterName = "IsCallToAction";

	public ETutorialArrow ArrowType;
	/// <summary>
	/// Captured in Awake before any reparenting, so ResetParent can always return the arrow to
	/// where the scene placed it.
	/// </summary>
	private Transform Parent;
	public bool DoNotMoveParent;

	public Animator animator;
	public bool lastUsedAsACallToAction = false;

	private void Awake()
	{
		Parent = transform.parent;
		if (animator == null)
		{
			animator = GetComponent<Animator>();
		}
	}

	private void Start()
	{
		if (TM_TutorialManager.Instance.IsTutorialActive() &&
			TM_TutorialManager.Instance.CurrentTMTutorial != null &&
			TM_TutorialManager.Instance.CurrentTMTutorial.IsOngoing &&
			TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep.ArrowType == ArrowType)
		{
			Activate(TM_TutorialManager.Instance.CurrentTMTutorial.CurrentTMStep.ArrowIsCallToAction);
		}
		else
		{
			Deactivate();
		}
	}

	public void OnEnable()
	{
		// Only a true flag is reapplied on re-enable; a false value leaves the animator parameter
		// untouched.
		if (animator && lastUsedAsACallToAction)
		{
			animator.SetBool(CallToActionParameterName, lastUsedAsACallToAction);
		}
	}

	private void OnDestroy()
	{
		ResetParent();
	}

	public void Activate(bool arrowIsCallToAction = false)
	{
		// Being under the container already counts as active, so a repeat call returns early
		// without changing the call-to-action flag.
		if (transform.parent == TM_TutorialManager.Instance.TutorialScreen.ArrowContainer.transform)
		{
			return;
		}

		gameObject.SetActive(true);
		if (!DoNotMoveParent)
		{
			transform.SetParent(TM_TutorialManager.Instance.TutorialScreen.ArrowContainer.transform, true);
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0.0f);
		}

		if (animator)
		{
			animator.SetBool(CallToActionParameterName, arrowIsCallToAction);
		}

		lastUsedAsACallToAction = arrowIsCallToAction;
	}

	public void Deactivate()
	{
		// Already inactive means nothing to undo, so the reparenting is skipped too.
		if (!gameObject.activeSelf)
		{
			return;
		}
		gameObject.SetActive(false);
		if (!DoNotMoveParent)
		{
			ResetParent();
		}
	}

	public void ResetParent()
	{
		transform.SetParent(Parent, true);
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0.0f);
	}

	public void OnTutorialStepStart(Object aSender)
	{
		TM_TutorialStepBehaviour behaviour = aSender as TM_TutorialStepBehaviour;
		if (behaviour == null)
		{
			return;
		}

		if (behaviour.TMData.ArrowType == ArrowType)
		{
			Activate(behaviour.TMData.ArrowIsCallToAction);
		}
	}

	public void OnTutorialStepEnd(Object aSender, Object aArgs)
	{
		if (aSender as TM_TutorialStepBehaviour == null)
		{
			return;
		}
		Deactivate();
	}
}
