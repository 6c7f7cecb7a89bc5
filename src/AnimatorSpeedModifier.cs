using System.Collections;
using DG.Tweening;
using UnityEngine;

public class AnimatorSpeedModifier : MonoBehaviour
{
    [SerializeField]
    ScaledFloat m_SpeedFactor = new ScaledFloat(ApplicationManager.FeedbackAnimatorScaler);

    [SerializeField]
    Animator AnimatorToModify;

    public float SpeedFactor
    {
        get
        {
            return m_SpeedFactor.Value;
        }
        set
        {
            m_SpeedFactor.ChangeBaseValue(value);
        }
    }

    /// <summary>
    /// Awake captures the animator's speed as set in the scene or prefab as the base value, so the
    /// scaler multiplies the authored speed rather than replacing it.
    /// </summary>
    void Awake()
    {
        if (AnimatorToModify == null)
            AnimatorToModify = GetComponent<Animator>();

        m_SpeedFactor.ChangeBaseValue(AnimatorToModify.speed);
    }

    void OnEnable()
    {
        ApplySpeedModifier();
    }

    public void ApplySpeedModifier()
    {
        // Nothing is changed while this component is disabled. OnEnable applies the current factor
        // when it turns back on.
        if (AnimatorToModify == null || enabled == false)
            return;

        AnimatorToModify.speed = m_SpeedFactor;
    }

    public void OnAnimationSpeedFactorChanged(Object aSender, Object aArgs)
    {
        // Coroutines can only start on an active object. When the object is inactive, the speed is
        // set at once and OnEnable applies it again later.
        if(gameObject.activeInHierarchy)
        {
            //A bit hacky but fix issue where Dragonpunk faction story wouldn't play animations on first run
            StartCoroutine(ApplySpeedModifierNextFrame());
        }
        else
        {
            ApplySpeedModifier();
        }
    }

    /// <summary>
    /// Apply animation speed modifier next frame and not on the current one.
    /// This was done to fix rare bug where Feedback UI wouldn't appear due to interaction between Feedback UI and Nearby Planets in Galaxy
    /// </summary>
    public IEnumerator ApplySpeedModifierNextFrame()
    {
        // Waiting one frame lets other handlers of the same change run before the animator speed
        // is set.
        yield return null;
        ApplySpeedModifier();
    }
}
