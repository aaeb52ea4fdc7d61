/*
 * Runs the host for seven seconds and checks its logged times: the main scene loads about four
 * seconds after the video plays, and the intro and video close no earlier.
 */
using Xunit;

public class StartupTests
{
    [Fact]
    public void SplashPlaysTheVideoThenLoadsTheMainSceneAndUnloadsItself()
    {
        HostRun run = new HostRun("wait 7");
        float play = run.Time(@"\[video\] play");
        float load = run.Time(@"\[scene\] load 2_TobiLite");
        // For example, a play at 1.0 means the load must come between 4.9 and 5.2.
        Assert.InRange(load - play, 3.9f, 4.2f);
        Assert.True(run.Time(@"\[scene\] unload 0_Intro") >= load);
        Assert.True(run.Time(@"\[video\] close") >= load);
    }
}
