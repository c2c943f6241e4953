/*
 * Keeps the in-game score, rank and kill labels current from dispatcher messages. Score messages
 * update GameData and then redraw. Slain messages in combat and cup modes record the kill and give
 * the killer 400 points before redrawing, while race mode only records the kill. updatePlayerInfo
 * reads rank and score back, and UpdateScore lays the number out over single-character labels,
 * pulsing each one it writes. The constructor draws once, so the labels must already exist.
 */
using UnityEngine;

public class ScoreMessageTotalHandler : MessageHandler {
	
	/// <summary>
	/// One label per character slot; the race layout uses slots 3 to 5, so it needs at least six
	/// entries.
	/// </summary>
	private UILabel[] mPlayerScore;
	
	private UILabel mPlayerRank;
	
	private UILabel mPlayerRankWord;
	
	private UILabel mPlayerKill;

    private TweenScale mPlayerKillTweenScale;

    /// <summary>
    /// Last value drawn, so repeats are skipped; starting at -1 makes the first race value or
    /// positive score always draw.
    /// </summary>
    private int lastScore = -1;
	
	public ScoreMessageTotalHandler (UILabel[] playerScore, UILabel playerRank, UILabel playerRankWord, UILabel playerKill) 
	{
		mPlayerScore = playerScore;
		
		mPlayerRank = playerRank;
		
		mPlayerRankWord = playerRankWord;
		
		mPlayerKill = playerKill;

        mPlayerKillTweenScale = mPlayerKill.GetComponent<TweenScale>();

        updatePlayerInfo();
	}

	

	
    private void UpdateScore(int score, bool race)
    {
        int magnitude = 100000;

        int lastIndex = mPlayerScore.Length - 1;

        bool startUpdate = false;
        if (race)
        {
            // Race layout: slot 3 shows Mode's GetLap, slot 4 a slash and slot 5 the passed value,
            // and every other slot is hidden.
            if (lastScore != score)
            {
                lastScore = score;
                for (int i = lastIndex; i >= 0; --i)
                {
                    if (i <= 5 && i >= 3)
                    {
                        mPlayerScore[i].gameObject.active = true;
                    }
                    else
                    {
                        mPlayerScore[i].gameObject.active = false;
                    }
                }
                int index = 3;
                mPlayerScore[index].text = TelraLia.StringUtils.GetCachedString(Mode.INSTANCE.GetLap());
                mPlayerScore[index + 1].text = "/";
                mPlayerScore[index + 2].text = TelraLia.StringUtils.GetCachedString(score);
                TweenScale tween = mPlayerScore[index + 2].GetComponent<TweenScale>();
                tween.ResetToBeginning();
                tween.PlayForward();
            }
        }
        else if (score <= 0)
        {
            // A score of zero or below hides every slot except the last and leaves its text
            // unchanged.
            lastScore = score;
            for (int i = 0; i <= lastIndex; i++)
            {
                mPlayerScore[i].gameObject.active = false;
            }
            mPlayerScore[lastIndex].gameObject.active = true;
        }
        else
        {
            if (lastScore != score)
            {
                lastScore = score;
                // Walks decimal places from 100000 down, so at most six digits are written.
                // Leading zeros are skipped and later zeros are kept. The first digit goes in the
                // last slot and each further digit one slot lower, so 4050 writes 4, 0, 5, 0
                // backward from the end.
                while (magnitude > 0)
                {
                    int digit = score / magnitude;
                    if (digit > 0)
                    {
                        startUpdate = true;
                        mPlayerScore[lastIndex].gameObject.active = true;
                        mPlayerScore[lastIndex].text = TelraLia.StringUtils.GetCachedString(digit);
                        TweenScale tween = mPlayerScore[lastIndex].GetComponent<TweenScale>();
                        tween.ResetToBeginning();
                        tween.PlayForward();
                        score -= magnitude * digit;
                        lastIndex--;
                    }
                    else if (startUpdate)
                    {
                        mPlayerScore[lastIndex].gameObject.active = true;
                        mPlayerScore[lastIndex].text = TelraLia.StringUtils.GetCachedString(digit);
                        TweenScale tween = mPlayerScore[lastIndex].GetComponent<TweenScale>();
                        tween.ResetToBeginning();
                        tween.PlayForward();
                        lastIndex--;
                    }
                    magnitude /= 10;
                }
            }
        }
    }

	private void updatePlayerInfo()
	{
		// The rank word table is indexed by rank minus one, so the rank must be at least 1.
		int playerRank = GameData.getPlayerRank();
		if(Mode.INSTANCE.IsModeRace()) {
			UpdateScore(Mode.INSTANCE.GetPlayerRound(), true);
		} else {
			int playerScore = GameData.getScoreNumber(CarInfos.getPlayerDriverName());
			UpdateScore(playerScore, false);
		}
		mPlayerRank.text = TelraLia.StringUtils.GetCachedString(playerRank);
		
		mPlayerRankWord.text = DocumentData.UI_GAME_PlayerRankWord[playerRank-1];
	}
	
	/// <summary>
	/// Only the player's kills count: they raise the kill total, pulse its label and advance the
	/// crash counters, with the specific one advancing only when value1's car type matches the
	/// task.
	/// </summary>
	private void SaveKillInfo(string killer, string killee, int killeeCarType)
	{
		if(killer.Equals(CarInfos.getPlayerDriverName())) {
			GameData.addKillCount();
			mPlayerKill.text = TelraLia.StringUtils.GetCachedString(GameData.getKillCount());
            mPlayerKillTweenScale.ResetToBeginning();
            mPlayerKillTweenScale.PlayForward();
			
			if(killeeCarType == LevelTaskData.CrashSpecificCarType) {
				LevelTaskData.CrashSpecificCarNum ++;
			}
			LevelTaskData.CrashAnyCarNum ++;
		}
	}


	
	public override bool handle (Message message)
	{
		if(message.str1 == null) {
			return false;
		}
		if(message.what == Message.Msg_AddScore) {
			GameData.addScoreNumber(message.str1, message.value1);
            updatePlayerInfo();
		} else if (message.what == Message.Msg_UpdateScore)
        {
            GameData.setScoreNumber(message.str1, message.value1);
            updatePlayerInfo();
        }
        else if(message.what == Message.Msg_UpdateSlainInfo) {
			
			int mode = GlobalManager.getModeIndex();
			
			string killer = message.str1;
			string killee = message.str2;
			
			// Combat and cup modes return true; race mode records the kill without points or a
			// redraw and returns false.
			if(mode == Mode.Mode_Combat) {
				if(message.what == Message.Msg_UpdateSlainInfo) {
                    SaveKillInfo(killer, killee, message.value1);
                    GameData.addScoreNumber(killer, 400);
                    updatePlayerInfo();
                    return true;
				}
			} else if(mode == Mode.Mode_Cup) {
				if(message.what == Message.Msg_UpdateSlainInfo) {
                    SaveKillInfo(killer, killee, message.value1);
                    GameData.addScoreNumber(killer, 400);
                    updatePlayerInfo();
                    return true;
				}
			} else
            if (mode == Mode.Mode_Race)
            {
                SaveKillInfo(killer, killee, message.value1);
            }
			
		}
	
		return false;
	}
}
