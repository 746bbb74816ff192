using System;
using System.Diagnostics;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class HostTests
{
    readonly ITestOutputHelper log;
    public HostTests(ITestOutputHelper log) { this.log = log; }

    [Fact]
    public void Measure()
    {
        Game game = new Game(Game.Played);
        Stopwatch sw = Stopwatch.StartNew();
        game.Do("wait 10");
        log.WriteLine("10 s: " + sw.ElapsedMilliseconds);
        game.Do("wait 590");
        log.WriteLine("600 s: " + sw.ElapsedMilliseconds);
        log.WriteLine(game.Do("show Canvas/Deer"));
        game.Do("wait 2");
        log.WriteLine(game.Do("show Canvas/Deer"));
        log.WriteLine(game.Do("show"));
    }
}
