using System.Collections;
using UnityEngine;

/// <summary>
/// The start dialog of the main screen's middle: the levels to choose from, one LevelSelection per
/// level made from a template, the chosen level's task, and the play button. While it shows, the
/// main buttons and the limited-time offer are hidden.
/// </summary>
public class StartDialog : MonoBehaviour
{
    public GameObject limitedTimeOffer;
    public GameObject levelSelect;
    public GameObject[] hideOnShow;
    public GameObject levelTemplate;
    public Transform levelGrid;
    public Transform selected;
    public LevelTask levelTask;

    private LevelSelection[] mLevels;

    void Awake()
    {
        int levelCount = LevelDataContainer.getLevelNumber();
        mLevels = new LevelSelection[levelCount];
        for (int i = 0; i != levelCount; ++i)
        {
            GameObject level = (GameObject)Instantiate(levelTemplate);
            level.name = "Level" + (i + 1);
            level.transform.parent = levelGrid;
            level.transform.localPosition = new Vector3(i * LevelSelection.Width, 0, 0);
            level.transform.localScale = Vector3.one;
            mLevels[i] = level.GetComponent<LevelSelection>();
            mLevels[i].levelNo = i + 1;
            level.SetActive(true);
        }
    }

    /// <summary>The chosen level, the highest unlocked one if the chosen one is locked.</summary>
    public int GetSelectedLevel()
    {
        return Mathf.Min(MainUIController.Start_LevelTransIndex + 1, LevelData.GetUnlockLevel());
    }

    public void Show()
    {
        foreach (GameObject obj in hideOnShow)
        {
            obj.SetActive(false);
        }
        if (limitedTimeOffer != null)
        {
            limitedTimeOffer.SetActive(false);
        }
        levelSelect.SetActive(true);
        InitLevels();
        Select(mLevels[GetSelectedLevel() - 1]);
        StartCoroutine(InitLevelsAfterStart());
    }

    public void Hide()
    {
        levelTask.Hide();
        levelSelect.SetActive(false);
        foreach (GameObject obj in hideOnShow)
        {
            obj.SetActive(true);
        }
        if (limitedTimeOffer != null)
        {
            limitedTimeOffer.SetActive(true);
        }
    }

    public void Select(LevelSelection level)
    {
        MainUIController.Start_LevelTransIndex = level.levelNo - 1;
        selected.parent = level.transform;
        selected.localPosition = Vector3.zero;
        selected.gameObject.SetActiveRecursively(true);
        level.CheckDeathModeAnimation(mLevels, selected);
        levelTask.Show(level.levelNo);
    }

    void InitLevels()
    {
        foreach (LevelSelection level in mLevels)
        {
            level.InitUI();
        }
    }

    // LevelSelection.Start hides the passed mark, so levels shown before their Start are set again.
    IEnumerator InitLevelsAfterStart()
    {
        yield return null;
        InitLevels();
    }
}
