// Stand-in for the analytics plug-in's FlurryMgr: the event kinds the game reports.
public static class FlurryMgr
{
    public enum FlurryType
    {
        guideCombat_V2,
        stage_win,
        stage_loss,
        stage_level,
        stage_stagetask,
        stage_playtimes01,
        stage_playtimes02,
        stage_playtimes03,
        stage_playtimesfail,
    }
}
