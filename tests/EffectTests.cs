// Jobs 23-27: effects animate, the DragonBones display hands over its mesh, SubPool, the loader singleton, idle components.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DragonBones;
using UnityEngine;
using Xunit;

public class EffectTests
{
    // Each object on the way to or under the prefixes (clones beside them too) with its path as `show` takes it.
    static IEnumerable<(GameObject, string)> Walk(IEnumerable<Transform> level, string parent, string[] prefixes)
    {
        List<Transform> all = level.ToList();
        foreach (Transform t in all)
        {
            // Siblings that share a name are told apart by their index among those siblings. For
            // example, two children of Stage both named note give Stage/note[0] and Stage/note[1],
            // and a lone child stays Stage/Platform.
            List<Transform> same = all.Where(s => s.name == t.name).ToList();
            string path = parent + t.name + (same.Count > 1 ? "[" + same.IndexOf(t) + "]" : "");
            // The second test keeps ancestors on the way to a prefix. For prefix Stage/Platform,
            // the path Stage passes because Stage/Platform starts with Stage/, and
            // Stage/Platform/x passes the first test. With prefix Stage/note, the clones
            // Stage/note[0] and Stage/note[1] pass the first test too.
            if (prefixes.Any(p => path.StartsWith(p) || p.StartsWith(path + "/")))
            {
                yield return (t.gameObject, path);
                // The walk recurses only under kept objects, so subtrees unrelated to every prefix
                // are never visited.
                foreach ((GameObject, string) below in Walk(Enumerable.Range(0, t.childCount).Select(t.GetChild), path + "/", prefixes))
                {
                    yield return below;
                }
            }
        }
    }

    // Runs the commands, after each reading what `show` prints (and particle rates, dance names) under each prefix: each must change.
    static void Animates(Game game, IEnumerable<string> commands, params string[] prefixes)
    {
        Dictionary<string, HashSet<string>> seen = prefixes.ToDictionary(p => p, p => new HashSet<string>());
        // The leading empty command adds one snapshot ahead of the first listed command. Frames(2)
        // therefore gives 21 snapshots per prefix.
        foreach (string command in new[] { "" }.Concat(commands))
        {
            game.Do(command);
            // The walk starts from the objects without a parent. A missing particle system or
            // armature makes its null-conditional yield null, which string concatenation treats as
            // empty, so objects without them still contribute their show output.
            var states = Walk(Engine.Objects.Where(o => o.transform.parent == null).Select(o => o.transform), "", prefixes).Select(o => (path: o.Item2,
                state: game.Do("show " + o.Item2) + o.Item1.GetComponent<ParticleSystem>()?.emission.rateOverTime.constant
                    + o.Item1.GetComponent<UnityArmatureComponent>()?.animation.lastAnimationName)).ToList();
            foreach (string prefix in prefixes)
            {
                // One snapshot per prefix joins the states of every walked path that starts with
                // that prefix. The set keeps only the distinct snapshots.
                seen[prefix].Add(string.Concat(states.Where(s => s.path.StartsWith(prefix)).Select(s => s.state)));
            }
        }
        // More than one distinct snapshot means something under the prefix changed at least once
        // during the run, not that it changed at every step.
        Assert.All(prefixes, p => Assert.True(seen[p].Count > 1, p + " does not animate"));
    }

    // What the game wrote to standard error (its Debug log) while running.
    static string Errors(Action run)
    {
        TextWriter errors = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            run();
        }
        finally
        {
            // Restoring in finally matters because a failed Assert inside run throws. That failure
            // still propagates to xunit, but standard error is no longer captured.
            Console.SetError(errors);
        }
        return log.ToString();
    }

    static IEnumerable<string> Frames(double seconds)
    {
        // The count is truncated. Frames(2) gives 20 waits of 0.1 and Frames(0.5) gives 5.
        return Enumerable.Repeat("wait 0.1", (int)(seconds * 10));
    }

    static IEnumerable<string> Taps(int count)
    {
        // Taps alternate between x 300 and x 340 at y 600, so Taps(12) gives six of each.
        return Enumerable.Range(0, count).Select(i => i % 2 == 0 ? "tap 300 600" : "tap 340 600");
    }

    static void Show<T>(Game game, string path, Action<T> set = null) where T : Component
    {
        T component = game.Get<T>(path);
        // The callback runs before SetActive(true), so anything it sets is already in place when
        // the object is switched on.
        set?.Invoke(component);
        component.gameObject.SetActive(true);
    }

    // The tutorial's next button pressed until the step is reached.
    static void StepTo(Game game, int step)
    {
        // Each click is expected to advance the guide's step. If a click leaves the step
        // unchanged, this loop keeps clicking.
        while (game.Get<NewGuide>("Canvas/NewGuide").getNewGuideSteps() < step)
        {
            game.Do("click Canvas/NewGuide/next");
        }
    }

    [Fact]
    public void EachEffectAnimatesFrameByFrame()
    {
        // The whole scenario runs inside Errors. Any exception the game logs to standard error
        // fails the test, and so do the Asserts inside the lambda, which throw through Errors.
        Assert.DoesNotContain("Exception", Errors(() =>
        {
            Game game = new Game(() => { PlayerPrefs.SetInt("gunCount", 1); PlayerPrefs.SetInt("greenCount", 1); });
            Animates(game, Frames(2), "Stage/Platform", "Stage/Audience", "Stage/Lights", "Stage/Spotlights", "Stage/MusicNotes",
                "Stage/MusicHalo", "Stage/MusicBurst", "Stage/StarGlow", "Canvas/NewGuide/step1/hand", "Canvas/NewGuide/step1/aperture");
            Animates(game, Taps(12).Concat(Frames(1)), "Stage/note", "Stage/BurstLeft", "Stage/BurstRight", "Stage/Flame", "Stage/Player");

            Show<ChestView1Layer>(game, "Canvas/Btn/ChestGame3");
            Show<Transform>(game, "Stage/Chest");
            Show<UpChest>(game, "Canvas/UpChest");
            // StartBoos and GameLvUp are given an action that hides them again.
            Show<StartBoos>(game, "Canvas/StartBoos", b => b.setActionObj(() => b.gameObject.SetActive(false)));
            Show<GameLvUp>(game, "Canvas/GameLvUp", b => b.setActionObj(() => b.gameObject.SetActive(false)));
            game.Get<MoveLabel>("Canvas/Banner").payMoveLable();
            Animates(game, Frames(2), "Canvas/Btn/ChestGame3/star", "Canvas/Btn/ChestGame3/CollectingStars", "Canvas/Btn/ChestGame3/glow",
                "Canvas/Btn/ChestGame3/twinkle", "Stage/Chest", "Canvas/UpChest/box", "Canvas/StartBoos", "Canvas/GameLvUp", "Canvas/Banner");

            // The guide is stepped forward in order. The objects shown at steps 4, 7 and 18 are
            // checked while the guide is at those steps.
            StepTo(game, 4);
            Animates(game, Frames(1), "Canvas/NewGuide/step4/point", "Canvas/NewGuide/step4/ring");
            StepTo(game, 7);
            Animates(game, Frames(1), "Canvas/NewGuide/step7/arrow", "Canvas/Btn/Wheel/guang", "Canvas/Btn/Wheel/new");
            StepTo(game, 18);
            Animates(game, new[] { "click Canvas/Btn/Gun" }.Concat(Frames(2)), "Stage/gun", "Canvas/Btn/Gun/ring", "Canvas/Btn/SignIn/guang", "Canvas/Btn/SignIn/new");
            Animates(game, new[] { "click Canvas/Btn/Green", "hold 320 600 1.5" }.Concat(Frames(0.5)), "Stage/green", "Canvas/Btn/Green/ring");
        }));
    }

    [Fact]
    public void DisplayHandsItsMeshToTheCanvasRendererEveryFrame()
    {
        Game game = new Game(Game.Played);
        UnityUGUIDisplay display = game.Get<UnityUGUIDisplay>("Stage/Player/Display");
        CanvasRenderer renderer = game.Get<CanvasRenderer>("Stage/Player/Display");
        // The display is expected to have handed its mesh to the renderer by the end of one 0.1 s
        // wait. After sharedMesh is replaced, one more short wait must pass the new mesh on.
        game.Do("wait 0.1");
        Assert.Same(display.sharedMesh, renderer.GetMesh());
        Mesh next = new Mesh();
        display.sharedMesh = next;
        game.Do("wait 0.02");
        Assert.Same(next, renderer.GetMesh());
    }

    [Fact]
    public void DisplayRebuildSetsTheMeshOnlyBeforeRenderingAndUnculled()
    {
        Game game = new Game(Game.Played);
        UnityUGUIDisplay display = game.Get<UnityUGUIDisplay>("Stage/Player/Display");
        CanvasRenderer renderer = game.Get<CanvasRenderer>("Stage/Player/Display");
        Mesh mesh = display.sharedMesh;
        display.Rebuild(UnityEngine.UI.CanvasUpdate.Layout);
        // Rebuild sets nothing at Layout, and nothing when the renderer culls. The mesh is
        // expected to appear only at PreRender with cull false.
        Assert.Null(renderer.GetMesh());
        renderer.cull = true;
        display.Rebuild(UnityEngine.UI.CanvasUpdate.PreRender);
        Assert.Null(renderer.GetMesh());
        renderer.cull = false;
        display.Rebuild(UnityEngine.UI.CanvasUpdate.PreRender);
        Assert.Same(mesh, renderer.GetMesh());
    }

    /// <summary>
    /// Counts the Spawn and UnSpawn notifications the pool sends to each instance.
    /// </summary>
    class Reused : MonoBehaviour, IReuse
    {
        public int spawns;
        public int unspawns;

        public void Spawn()
        {
            spawns++;
        }

        public void UnSpawn()
        {
            unspawns++;
        }
    }

    static GameObject Ball()
    {
        GameObject ball = new GameObject("ball");
        ball.AddComponent<Reused>();
        // The template the pool clones is whatever Engine.Prefab returns for this ball.
        return Engine.Prefab(ball);
    }

    [Fact]
    public void PoolReusesAHiddenInstanceAndNotifiesIt()
    {
        Game game = new Game(Game.Played);
        SubPool pool = new SubPool(Ball());
        GameObject first = pool.Spawn();
        GameObject second = pool.Spawn();
        Assert.NotSame(first, second);
        Assert.True(first.activeSelf);
        Assert.Equal(1, first.GetComponent<Reused>().spawns);
        pool.UnSpawn(first);
        Assert.False(first.activeSelf);
        Assert.Equal(1, first.GetComponent<Reused>().unspawns);
        // The hidden first instance is handed back instead of a new clone, and its Spawn count
        // rises to 2.
        Assert.Same(first, pool.Spawn());
        Assert.True(first.activeSelf);
        Assert.Equal(2, first.GetComponent<Reused>().spawns);
        Assert.Equal(0, second.GetComponent<Reused>().unspawns);
    }

    [Fact]
    public void PoolIgnoresStrangersSkipsDestroyedAndHidesAll()
    {
        Game game = new Game(Game.Played);
        SubPool pool = new SubPool(Ball());
        GameObject stranger = new GameObject("ball");
        stranger.AddComponent<Reused>();
        // The stranger was not made by this pool, so UnSpawn must leave it active and unnotified.
        pool.UnSpawn(stranger);
        Assert.True(stranger.activeSelf);
        Assert.Equal(0, stranger.GetComponent<Reused>().unspawns);
        Assert.False(pool.Contains(stranger));

        GameObject first = pool.Spawn();
        GameObject second = pool.Spawn();
        pool.UnSpawnAll();
        Assert.False(first.activeSelf);
        Assert.False(second.activeSelf);
        Assert.Equal(1, second.GetComponent<Reused>().unspawns);
        UnityEngine.Object.Destroy(first);
        // Destroy only queues the object through Engine.QueueDestroy, so a wait is needed before
        // first counts as destroyed.
        game.Do("wait 0.02");
        // The pool skips the destroyed first instance and returns the hidden second one. The next
        // Spawn must then make a new instance.
        Assert.Same(second, pool.Spawn());
        GameObject third = pool.Spawn();
        Assert.NotSame(first, third);
        Assert.True(pool.Contains(third));
        pool.UnSpawnAll();
        Assert.False(third.activeSelf);
    }

    enum Prefabs
    {
        touchEffect1
    }

    [Fact]
    public void LoaderIsOneSharedInstanceThatLoadsFromPrebat()
    {
        Game game = new Game(Game.Played);
        LoadResourcesMgr loader = LoadResourcesMgr.Instance;
        Assert.Same(loader, LoadResourcesMgr.Instance);
        Assert.Equal("LoadResourcesMgr", loader.gameObject.name);
        Assert.NotNull(loader.LoadObject<GameObject>("Text").GetComponent<TextController>());
        // This call uses the enum overload of LoadObject.
        Assert.NotNull(loader.LoadObject<GameObject>(Prefabs.touchEffect1).GetComponent<touchEffect>());

        LoadResourcesMgr placed = new GameObject("placed").AddComponent<LoadResourcesMgr>();
        // Adding the component to another object makes that component the shared Instance.
        Assert.Same(placed, LoadResourcesMgr.Instance);
    }

    [Fact]
    public void ComponentsWithoutBehaviourRunWithoutFault()
    {
        Assert.DoesNotContain("Exception", Errors(() =>
        {
            Game game = new Game(Game.Played);
            game.Do("wait 0.5");
            game.Get<TouchTest>("Canvas").ShowChest(true);
            game.Do("wait 0.5");
            Assert.True(game.Active("Canvas/ChestBtn"));
            Assert.True(game.Get<NewBehaviourScript>("Canvas/Btn").isActiveAndEnabled);
            Assert.True(game.Get<lighting1Layer>("Stage/Lights").isActiveAndEnabled);
            Assert.True(game.Get<mewDoudongLayer>("Canvas/ChestBtn").isActiveAndEnabled);
            // The field is read by reflection because it is not public. If the field's name
            // changes, GetField returns null and the GetValue call below throws, failing the test.
            FieldInfo frames = typeof(AddCat).GetField("initTiem", BindingFlags.NonPublic | BindingFlags.Instance);
            AddCat cat = game.Get<AddCat>("Stage/Cat");
            Assert.Equal(0, frames.GetValue(cat));
            game.Do("wait 0.25");
            Assert.Equal(15, frames.GetValue(cat));
        }));
    }
}
