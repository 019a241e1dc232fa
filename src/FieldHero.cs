/*
 * Hero on the field. It shows charge particles according to Finisher's power level, plays the
 * full-charge effect and switches sorting layers between field and tutorial use. If full charge is
 * reached before tutorial 3 is complete, that tutorial starts and the effect waits for its
 * complete event. The handler removes itself, so the effect fires once.
 */
using UnityEngine;

public class FieldHero : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer hero;

    [SerializeField]
    private ParticleSystem chargeEffect;

    [SerializeField]
    private ParticleSystem chargeMaxEffect;

    [SerializeField]
    private SortingLayer chargeEffectSortingLayer;

    [SerializeField]
    private SortingLayer chargeMaxEffectSortingLayer;

    [SerializeField]
    private Animator animator;

    public void Initialize()
    {
    }

    // - private functions

    private void OnFinisherTutorialComplete(Generic.Events.IEvent e)
    {
        // Unsubscribes first so that a later complete event does not play the effect again.
        Tutorial.Instance.RemoveListener("complete", OnFinisherTutorialComplete);
        HomeSceneScreenManager.Instance.GetEffect<FullChargeEffect>().Play();
    }

    private void FullCharge()
    {
        // When tutorial 3 is already complete, the effect plays at once with no tutorial.
        if (Tutorial.Instance.IsComplete(3))
        {
            HomeSceneScreenManager.Instance.GetEffect<FullChargeEffect>().Play();
        }
        else
        {
            Tutorial.Instance.AddListener("complete", OnFinisherTutorialComplete);
            Tutorial.Instance.Begin(3);
        }
    }

    // - public functions

    public void UpdateCharge(bool fullCharge = false)
    {
        // Max power shows only the max effect; any power above zero shows only the normal charge;
        // zero stops both.
        if (Finisher.Instance.IsPowerMax())
        {
            ShowChargeMaxEffect();
            HideChargeEffect();
        }
        else if (Finisher.Instance.PowerValue > 0)
        {
            ShowChargeEffect();
            HideChargeMaxEffect();
        }
        else
        {
            chargeEffect.Stop();
            chargeMaxEffect.Stop();
        }

        // The full-charge effect runs only when the caller passes true; the particle state above
        // is updated either way.
        if (fullCharge)
        {
            FullCharge();
        }
    }

    public void ClearChargeEffect()
    {
        chargeEffect.Stop();
        chargeMaxEffect.Stop();
    }

    public void ShowChargeEffect()
    {
        chargeEffect.Play();
    }

    public void HideChargeEffect()
    {
        chargeEffect.Stop();
    }

    public void ShowChargeMaxEffect()
    {
        chargeMaxEffect.Play();
    }

    public void HideChargeMaxEffect()
    {
        chargeMaxEffect.Stop();
    }

    /// <summary>
    /// The hero sprite and both particle sorting layers move together, so the charge effects stay
    /// on the same layer as the hero.
    /// </summary>
    public void SetNomalLayer()
    {
        hero.sortingLayerName = "FieldHero";
        chargeEffectSortingLayer.LayerName = "FieldHero";
        chargeMaxEffectSortingLayer.LayerName = "FieldHero";
    }

    public void SetTutorialLayer()
    {
        // The tutorial layer is UI, which lifts the hero and its effects onto the UI layer;
        // SetNomalLayer moves them back.
        hero.sortingLayerName = "UI";
        chargeEffectSortingLayer.LayerName = "UI";
        chargeMaxEffectSortingLayer.LayerName = "UI";
    }

    public void PlayIdle()
    {
        animator.Play("Idle");
    }

    public void PlayStoryIdle()
    {
        animator.Play("StoryIdle");
    }

    public void PlayStoryTalk()
    {
        animator.Play("StoryTalk");
    }
}
