/*
 * Static math and random helpers: integer and float distances, the angle between two vectors, and
 * random numbers from a lazily created System.Random or from Unity's generator.
 */
using System;
using UnityEngine;

public static class RalbeNix
{
    private static System.Random sRandom;

    private static void createRandom()
    {
        if (sRandom == null)
        {
            sRandom = new System.Random();
        }
    }
    public static int ManhattanDistance(int x1, int y1, int x2, int y2 )
    {
        return Math.Abs(x1 - x2) + Math.Abs(y1 - y2);
    }

    public static float angle(float x1, float y1, float x2, float y2)
    {
        return UnityEngine.Vector2.Angle(new Vector2(x1, y1), new Vector2(x2, y2));
    }

    public static int Distance(int x1, int y1, int x2, int y2)
    {
        int dx = x1 - x2;
        int dy = y1 - y2;
        // The cast truncates: (0,0) to (2,3) is sqrt(13), about 3.61, and returns 3.
        return (int)Math.Sqrt(dx * dx + dy * dy);
    }

    public static float DistanceSquare(float x1, float y1, float x2, float y2)
    {
        float dx = x1 - x2;
        float dy = y1 - y2;
        return dx * dx + dy * dy;
    }

    public static float ManhattanDistance(float x1, float y1, float x2, float y2)
    {
        return Math.Abs(x1 - x2) + Math.Abs(y1 - y2);
    }

    public static float Distance(float x1, float y1, float x2, float y2)
    {
        float dx = x1 - x2;
        float dy = y1 - y2;
        return (float)Math.Sqrt(dx * dx + dy * dy);
    }

    /// <summary>
    /// The end is exclusive, so random(2,5) yields 2, 3 or 4; equal bounds return start without
    /// creating the generator.
    /// </summary>
    public static int random(int start, int end)
    {
        if (start == end)
            return start;
        createRandom();
        return sRandom.Next(start, end);
    }

    public static float random(float start, float end)
    {
        // Unity's float range, which includes both ends.
        return UnityEngine.Random.RandomRange(start, end);
    }

    /// <summary>
    /// generate randomNumber number in inputArr
    /// </summary>
    public static void random(int[] inputArr, int randomNumber)
    {
        // Partial Fisher-Yates shuffle: step i swaps slot i with a random slot from i to the end,
        // so the first randomNumber entries become a random pick without repeats. randomNumber
        // must not exceed the array length.
        for (int i = 0; i < randomNumber; i++)
        {
            int swapIndex = random(i, inputArr.Length);
            int tmp = inputArr[swapIndex];
            inputArr[swapIndex] = inputArr[i];
            inputArr[i] = tmp;
        }
    }

    public static bool randomProbabiliaty(float probability)
    {
        createRandom();
        // NextDouble lies in [0,1), so any probability of 1 or more always passes, and 0 passes
        // only when the draw is exactly 0.
        double rate = sRandom.NextDouble();
        if (rate <= probability)
            return true;

        return false;
    }
}
