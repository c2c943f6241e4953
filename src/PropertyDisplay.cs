using TelraLia;
using UnityEngine;

/// <summary>
/// One stat of the shown car as a bar of steps out of MaxSteps: the car's steps, the equipped
/// prop's bonus on top, and the car's own maximum. Its upgrade button shows only while a step is
/// left to buy.
/// </summary>
public class PropertyDisplay : MonoBehaviour
{
    public const int MaxSteps = 8;

    public UISprite total;
    public UISprite bar;
    public UISprite bonusBar;
    public UILabel steps;
    public GameObject purchase;

    private int mTotalSteps;
    private int mCurrentStep;

    public void SetProperty(int totalSteps, int currentStep, int propBonus)
    {
        mTotalSteps = totalSteps;
        mCurrentStep = currentStep;
        total.fillAmount = (float)totalSteps / MaxSteps;
        bar.fillAmount = (float)currentStep / MaxSteps;
        bonusBar.fillAmount = (float)(currentStep + propBonus) / MaxSteps;
        steps.text = StringUtils.GetCachedString(currentStep) + "/" + StringUtils.GetCachedString(totalSteps);
    }

    public void showPurchase(bool show)
    {
        if (purchase != null)
        {
            purchase.SetActiveRecursively(show && mCurrentStep < mTotalSteps);
        }
    }
}
