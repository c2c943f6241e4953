/// <summary>
/// The match's two countdowns. Each shows count, count - 1, ... 0, one whole number a second, and
/// is finished a second after 0. Each number is reported once: HasNew… tells that the shown
/// number changed since the last GetNew….
/// </summary>
public static class GameTime
{
    private class CountDown
    {
        public float time;
        private int count;
        private int reported;

        public void Start(int count)
        {
            this.count = count;
            time = 0;
            reported = count + 1;
        }

        public bool IsFinished()
        {
            return time >= count + 1;
        }

        public bool HasNew()
        {
            return !IsFinished() && count - (int)time != reported;
        }

        public int GetNew()
        {
            reported = count - (int)time;
            return reported;
        }
    }

    private static readonly CountDown Begin = new CountDown();
    private static readonly CountDown Finish = new CountDown();

    public static void StartGameBeginCountDown(int count)
    {
        Begin.Start(count);
    }

    public static void Update(float deltaTime)
    {
        Begin.time += deltaTime;
    }

    public static bool IsGameBeginCountDownFinished()
    {
        return Begin.IsFinished();
    }

    public static bool HasNewGameBeginNumber()
    {
        return Begin.HasNew();
    }

    public static int GetNewGameBeginNumber()
    {
        return Begin.GetNew();
    }

    public static void StartGameFinishCountDown(int count)
    {
        Finish.Start(count);
    }

    public static void UpdateFinishCountDown(float deltaTime)
    {
        Finish.time += deltaTime;
    }

    public static bool IsGameFinishCountDownFinished()
    {
        return Finish.IsFinished();
    }

    public static bool HasNewGameFinishNumber()
    {
        return Finish.HasNew();
    }

    public static int GetNewGameFinishNumber()
    {
        return Finish.GetNew();
    }
}
