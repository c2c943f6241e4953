/*
 * Tracks which main UI screen is showing. SetCurrentScreen moves the old value into
 * PreScreenIndex, so going from MainScreen to ShopScreen leaves 1 there and 3 as the current
 * screen.
 */
using UnityEngine;

public class MainUIController
{
    public static int ScreenIndex = 1;
    public static int PreScreenIndex = 1;
    public const int MainScreen = 1;
    public const int PropScreen = 2;
    public const int ShopScreen = 3;
    public const int StartScreen = 4;
    public const int GameScreen = 5;
    public static int Start_LevelTransIndex = 0;
    public static int Start_CarIndex = 0;
    public static int Start_PropIndex = -1;

    public static void SetCurrentScreen(int currentScreenIndex)
    {
        PreScreenIndex = ScreenIndex;
        ScreenIndex = currentScreenIndex;
    }
}
