/*
 * Fills and shows a label that describes the task of one level, based on the level's task type and
 * target number. Show writes the text and activates the object; Hide deactivates it.
 */
using System;
using TelraLia;
using UnityEngine;

public class LevelTask : MonoBehaviour
{
    public UILabel taskDesc;

    private void Start()
    {
        // Screens narrower than 480 pixels get a font 8 points larger.
        if (Screen.width < 480)
        {
            taskDesc.fontSize += 8;
        }
    }

    public void Show(int levelNo)
    {
        int type = LevelDataContainer.GetLevelTaskType(levelNo);
        int taskNumber = LevelDataContainer.GetLevelTaskNumber(levelNo);
        // A type of -1 means the level has no task, so the label is cleared instead of formatted.
        if (type != -1)
        {
            // The flag passed here is false only for task type 1.
            taskDesc.text = StringUtils.GetLevelTask(LevelData.GetLevelTaskDescPrefix(type), !(type == 1),
                taskNumber, LevelData.GetLevelTaskDescSuffix(type));
        }
        else
        {
            taskDesc.text = String.Empty;
        }
        gameObject.SetActiveRecursively(true);
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
