/*
 * Each test drives one scene through Program.Run and Host.Frame, the same way the program does. It
 * then checks GUI.drawn, the one-shot sounds, the scene's objects and the scripts' static fields.
 * All of that state is static and shared, so parallel test runs are disabled, and the constructor
 * puts the statics back before each test. The two advert tests also serve the advert from a local
 * HttpListener. A scene must be loaded, through Start or Scenes.Load, before any command is sent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/jobs.md, each playing the example's scene through the stand-in's host.
public class JobsTests
{
    // A fresh start of the program: the scripts' static fields at their defaults, time running.
    public JobsTests()
    {
        // xUnit builds a new instance per test, so this resets every mutable static in the
        // scripts' assembly. Constants are skipped because SetValue cannot write them. Readonly
        // fields such as lists are skipped too, so their contents are cleared by hand or by
        // Host.Load.
        foreach (var type in typeof(GUIgeometry).Assembly.GetTypes())
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsLiteral && !field.IsInitOnly)
                    field.SetValue(null, field.FieldType.IsValueType ? System.Activator.CreateInstance(field.FieldType) : null);
        // Set after the sweep: timeScale 1 lets frames advance time, and time 0 makes Destroy
        // deadlines count from the start of the test.
        Time.timeScale = 1;
        Time.time = 0;
        Host.quit = false;
        // The first Start makes this 1, so a count of 2 later means exactly one reload.
        Scenes.loads = 0;
        AudioSource.played.Clear();
    }

    static List<string> Drawn => UnityEngine.GUI.drawn;
    static GameObject Find(string name) => Host.scene.Find(g => g.name == name);
    static int Count(string name) => Host.scene.Count(g => g.name == name);

    static string[] Sounds()
    {
        // Reads the one-shot sounds as "clip volume" and clears them, so the next call sees only
        // newer sounds.
        var sounds = AudioSource.played.Select(p => p.clip.name + " " + p.volume).ToArray();
        AudioSource.played.Clear();
        return sounds;
    }

    static void Start(string scene)
    {
        Scenes.Load(scene);
        // The first frame runs Start and OnGUI, so Drawn and timeScale already describe the
        // opening screen.
        Host.Frame();
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01f);
        Assert.Equal(expected.y, actual.y, 0.01f);
        Assert.Equal(expected.z, actual.z, 0.01f);
    }

    // Quit, then Escape, each stops the host.
    static void AssertQuitAndEscape(string quitAt)
    {
        Program.Run("click " + quitAt);
        Assert.True(Host.quit);
        // quit has to be reset, because Run's key loop stops as soon as it is set and the Escape
        // check would then test nothing.
        Host.quit = false;
        // "escape" goes into keysDown on the first frame, where GetKeyDown(KeyCode.Escape) finds
        // it by its lowercased name.
        Program.Run("key escape");
        Assert.True(Host.quit);
        Host.quit = false;
    }

    [Fact]
    public void GeometryRunScreens()
    {
        Start("GEOMETRYdash");
        // The title screen pauses the game by setting timeScale to 0.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("G E O M E T R Y   R U N !", Drawn);
        Assert.Contains("    ACTUAL SCORE : 0.00", Drawn);
        Program.Run("click 200 400");
        // Thirty frames at timeScale 1 advance the run, and the HUD shows only the distance and
        // the jumps left.
        Program.Run("wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { "Mts 1", "Jump 20" }, Drawn);
        Program.Run("touch obstaculo");
        Program.Run("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("YOU LOSE!", Drawn);
        Assert.Contains("    YOUR Mts 1", Drawn);
        AssertQuitAndEscape("650 400");
        // The retry button calls LoadLevel, and Run's own frame carries it out, so loads is
        // already 2 here. The next Host.Frame is the new scene's first frame.
        Program.Run("click 200 400");
        Assert.Equal(2, Scenes.loads);
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { "Mts 0", "Jump 20" }, Drawn);
    }

    [Fact]
    public void RunnerIgnoresTapsOnTheTitleThenRunsAndJumps()
    {
        Start("GEOMETRYdash");
        // A tap on the title screen outside the play button must not make the runner jump.
        Program.Run("click 400 200");
        Assert.Equal(0, Count("caquita(Clone)"));
        Assert.Equal(20, GUIgeometry.saltadores);
        Program.Run("click 200 400");
        var cubo = Find("cubo");
        var x = cubo.transform.position.x;
        Program.Run("wait 1");
        // Thirty frames of running add 8 units of x.
        Assert.Equal(x + 8, cubo.transform.position.x, 0.01f);
        // The camera's stored x trails the runner by one frame's step, 8/30.
        Assert.Equal(cubo.transform.position.x - 8 / 30f, camaraSigueJugador.posicionX, 0.01f);
        Assert.Equal(cubo.transform.position.y, camaraSigueJugador.posicionY, 0.01f);
        // Clears earlier sounds so only the jump's sound is compared.
        Sounds();
        Program.Run("click 400 200");
        Program.Run("wait 0.1");
        Assert.Equal(1, Count("caquita(Clone)"));
        Assert.Equal(new[] { "salto 50" }, Sounds());
        Assert.Contains("Jump 19", Drawn);
        Program.Run("wait 0.5");
        var velocity = cubo.GetComponent<Rigidbody>().velocity.y;
        // The vertical speed is checked only as a range, half a second after the jump.
        Assert.InRange(velocity, 4.9f, 6.7f);
        Program.Run("wait 0.5");
        // Another half second leaves it exactly equal.
        Assert.Equal(velocity, cubo.GetComponent<Rigidbody>().velocity.y);
    }

    [Fact]
    public void RunnerMeetsObstaclePrizeAndTrackEnd()
    {
        Start("GEOMETRYdash");
        Program.Run("click 200 400");
        var cubo = Find("cubo");
        var start = cubo.transform.position;
        Program.Run("touch premio");
        Program.Run("wait 0.1");
        Assert.Equal(1, Count("explo(Clone)"));
        // The prize adds one jump to the starting 20.
        Assert.Equal(21, GUIgeometry.saltadores);
        Program.Run("wait 1");
        Program.Run("touch finalPista");
        // Touching the track end puts the runner back at the x it had when the run started.
        Assert.Equal(start.x, cubo.transform.position.x, 0.01f);
        Program.Run("touch obstaculo");
        Program.Run("wait 0.1");
        Assert.True(GUIgeometry.perdio);
        Assert.Equal(new[] { "premio 50", "muertepajaro 50" }, Sounds());
    }

    [Fact]
    public void CameraFollowsTheRunner()
    {
        Start("GEOMETRYdash");
        Host.Frame();
        var x = Find("cubo").transform.position.x;
        // After a second frame the camera sits 2.8 ahead of the runner's x, at height 1.7 and z
        // -10.
        AssertNear(new Vector3(x + 2.8f, 1.7f, -10), Find("camara").transform.position);
    }

    [Fact]
    public void GameSoundsPlayOnceEachMusicSwitchesAndStartSwitchesQueueTheirs()
    {
        Start("GEOMETRYdash");
        var music = Find("sonidos").GetComponent<AudioSource>();
        Program.Run("click 200 400");
        Host.Frame();
        Assert.Equal("fondoCarrera", music.playing.name);
        Program.Run("touch obstaculo");
        Assert.Equal("fondoPresentacion", music.playing.name);
        // The obstacle switches the music at once, and both switch flags are already back to
        // false.
        Assert.False(sonidos.apagarPresentacion || sonidos.prenderPresentacion);
        Sounds();
        sonidos.huboSalto = true;
        sonidos.explosion = true;
        sonidos.chocoBorde = true;
        // Two frames let the script handle the three flags. The expected order below shows the
        // play order, not the order the flags were set.
        Host.Frame();
        Host.Frame();
        Assert.Equal(new[] { "explosionS 50", "chocoBordeS 1", "salto 50" }, Sounds());
        Assert.False(sonidos.huboSalto);
        // Instantiate clones the sonidos object with a new AudioSource, so the simulator flags are
        // tested on a second instance while the static flags stay shared.
        var copy = (GameObject) UnityEngine.Object.Instantiate(Find("sonidos"), Vector3.zero, Quaternion.identity);
        copy.GetComponent<sonidos>().simuElefante = true;
        copy.GetComponent<sonidos>().simuRhino = true;
        Host.Frame();
        Assert.Equal(new[] { "gritoMujer 50", "chocoBordeS 50" }, Sounds());
    }

    [Fact]
    public void MenuSoundsPlayOnceEach()
    {
        Start("menu");
        sonidoCamara.mintio = true;
        sonidoCamara.verdad = true;
        sonidoCamara.procesar = true;
        sonidoCamara.huboDisparo = true;
        // Two frames are given to handle the flags.
        Host.Frame();
        Host.Frame();
        Assert.Equal(new[] { "mintioS 50", "verdadS 50", "procesarS 50", "sonidoDisparo 50" }, Sounds());
        // Each flag is cleared once its sound has played, so the frame after the first plays
        // nothing again.
        Assert.False(sonidoCamara.mintio || sonidoCamara.verdad || sonidoCamara.procesar || sonidoCamara.huboDisparo);
    }

    [Fact]
    public void MainMenuMoreGamesPlayQuitAndEscape()
    {
        Start("menu");
        // The MORE GAMES button instantiates the advert prefab, whose clone keeps the name
        // publici1.
        Program.Run("click 200 480");
        Assert.NotNull(Find("publici1"));
        Program.Run("wait 0.1");
        Assert.Equal(new[] { "sonidoDisparo 50" }, Sounds());
        Program.Run("click 200 100");
        // LoadLevel takes effect at the end of the frame, so Drawn still holds the old menu
        // frame's loading text while Scenes.current already names the new scene.
        Assert.Contains("loading... please wait", Drawn);
        Assert.Equal("GEOMETRYdash", Scenes.current);
        // Reloading the menu gives a fresh menu for the quit and Escape checks.
        Start("menu");
        AssertQuitAndEscape("200 690");
    }

    [Fact]
    public void MenuOptionsKeepGameModeAndProgramRows()
    {
        Start("menu");
        Program.Run("click 200 290");
        Assert.Contains("GAME MODE", Drawn);
        // Each click is one frame. The options screen redraws after every choice, and the chosen
        // row is marked "X ".
        Program.Run("click 200 300");
        Assert.Equal("RANDOM", PlayerPrefs.GetString("gameMode"));
        Assert.Contains("X ", Drawn);
        Program.Run("click 200 400");
        Program.Run("click 100 460");
        Program.Run("click 300 520");
        // The game mode and the program rows are kept in PlayerPrefs, which the scene reload does
        // not touch.
        Assert.Equal("PROGRAM", PlayerPrefs.GetString("gameMode"));
        Assert.Equal("TRUE", PlayerPrefs.GetString("program1"));
        Assert.Equal("FALSE", PlayerPrefs.GetString("program2"));
        Assert.True(Drawn.Count(text => text == "X") >= 2);
        Program.Run("click 200 680");
        // The back button's frame drew the options screen, so one more frame is needed before the
        // main menu's PLAY shows.
        Host.Frame();
        Assert.Contains("PLAY", Drawn);
    }

    [Fact]
    public void MenuSkinIsKeptAndMarked()
    {
        Start("menu");
        Program.Run("click 200 390");
        Program.Run("click 200 400");
        // The chosen skin is kept as an int under SKINelegido.
        Assert.Equal(3, PlayerPrefs.GetInt("SKINelegido"));
        Assert.Contains("X ", Drawn);
        Program.Run("click 200 680");
        Host.Frame();
        Assert.Contains("PLAY", Drawn);
    }

    [Fact]
    public void SpikesLevelScreens()
    {
        Start("donttouchspikes");
        Assert.Contains("GEOMETRY RUN!", Drawn);
        Assert.Equal(0, Time.timeScale);
        AssertQuitAndEscape("250 530");
        Program.Run("click 250 400");
        Assert.Equal(1, Time.timeScale);
        Host.Frame();
        // During play the HUD shows only the level.
        Assert.Equal(new[] { "Level: 0" }, Drawn);
        // Setting the loss flag directly stands for hitting a spike.
        GUIpajarito.perdio = true;
        Host.Frame();
        Assert.DoesNotContain("Level: 0", Drawn);
        Assert.Contains("YOU LOSE!", Drawn);
        Assert.Contains("Your Level: 0", Drawn);
        Program.Run("click 250 400");
        // The retry button on the loss screen reloads the scene.
        Assert.Equal(2, Scenes.loads);
        Host.Frame();
        Assert.Equal(new[] { "Level: 0" }, Drawn);
    }

    /// <summary>
    /// Reads the seven spike objects that Scenes.Edge made for one edge, named "&lt;edge&gt;
    /// pinche1" to "&lt;edge&gt; pinche7", as a list of their active flags.
    /// </summary>
    static bool[] Spikes(string edge) => Enumerable.Range(1, 7).Select(i => Find(edge + " pinche" + i).active).ToArray();

    [Fact]
    public void SpikePatternsFollowTheLevelsAndWrap()
    {
        // A level left over from an earlier game must go back to 0 when the scene starts.
        manejadorBordes.nivelI = 5;
        Start("donttouchspikes");
        Assert.Equal(0, manejadorBordes.nivelI);
        manejadorBordes.nivelI = 1;
        manejadorBordes.nivelD = 1;
        // One frame applies level 1's pattern to both edges.
        Host.Frame();
        Assert.Equal(new[] { false, true, false, false, false, false, false }, Spikes("bordeIzquierdo"));
        Assert.Equal(new[] { true, false, false, false, false, false, true }, Spikes("bordeDerecho"));
        manejadorBordes.nivelI = 17;
        manejadorBordes.nivelD = 16;
        // Two frames are given for levels past the patterns to wrap, to 13 on the left and 11 on
        // the right here.
        Host.Frame();
        Host.Frame();
        Assert.Equal(13, manejadorBordes.nivelI);
        Assert.Equal(11, manejadorBordes.nivelD);
        Assert.Equal(new[] { false, true, false, true, true, false, false }, Spikes("bordeIzquierdo"));
        Assert.Equal(new[] { true, true, false, false, true, true, true }, Spikes("bordeDerecho"));
    }

    [Fact]
    public void SimulatorRoundCountsDownAndEnds()
    {
        Start("simulator");
        Assert.Contains("TIME 180", Drawn);
        Program.Run("wait 1");
        Assert.Contains("TIME 179", Drawn);
        Assert.Contains("SCORE 0", Drawn);
        // The again button reloads the scene named in againHacia, which is the simulator itself.
        Program.Run("click 430 40");
        Assert.Equal(2, Scenes.loads);
        Host.Frame();
        // The timer is set close to zero so the round ends within a few frames.
        Find("GUI").GetComponent<GUIsimulator>().tiempo = 0.01f;
        Program.Run("wait 0.1");
        Assert.Equal(0, Time.timeScale);
        // The end screen pauses the game and shows the score.
        Assert.Contains("YOUR SCORE ", Drawn);
        Program.Run("click 250 400");
        Assert.Equal(3, Scenes.loads);
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("TIME 180", Drawn);
        Find("GUI").GetComponent<GUIsimulator>().tiempo = 0.01f;
        Program.Run("wait 0.1");
        AssertQuitAndEscape("600 400");
    }

    [Fact]
    public void SmashScoringByKind()
    {
        Start("simulator");
        // A body that is not the player hitting the car must score nothing. The 53 below confirms
        // it.
        Find("auto").SendMessage("OnTriggerEnter", Find("caja").GetComponent<Collider>());
        Program.Run("touch auto");
        Assert.Equal(53, GUIsimulator.puntos);
        Assert.Equal(1, Count("explosion(Clone)"));
        Assert.Equal(1, Count("fuego(Clone)"));
        Program.Run("touch auto");
        Program.Run("touch auto");
        // Three touches of the car leave the score at 106.
        Assert.Equal(106, GUIsimulator.puntos);
        Sounds();
        Program.Run("touch hombre");
        Program.Run("touch bomberos");
        Program.Run("wait 0.1");
        // The man adds 42 and the fire truck adds 27.
        Assert.Equal(106 + 42 + 27, GUIsimulator.puntos);
        Assert.Equal(1, Count("sangre(Clone)"));
        Assert.Equal(1, Count("agua(Clone)"));
        Assert.Equal(new[] { "gritoHombre 50", "chocoBordeS 50", "chocoBordeS 50", "explosionS 50" }, Sounds());
        Program.Run("wait 0.8");
        // 0.9 seconds after the touch the man is still there.
        Assert.NotNull(Find("hombre"));
        Program.Run("wait 0.2");
        // By 1.1 seconds he has been removed through Host's due list.
        Assert.Null(Find("hombre"));
    }

    /// <summary>
    /// Sends the player a controller hit directly, so the direction can be chosen freely.
    /// </summary>
    static void Hit(GameObject body, Vector3 moveDirection) => Find("jugador").SendMessage("OnControllerColliderHit",
        new ControllerColliderHit { collider = body.GetComponent<Collider>(), moveDirection = moveDirection });

    [Fact]
    public void PlayerPushesOnlyLooseBodies()
    {
        Start("simulator");
        var caja = Find("caja").GetComponent<Rigidbody>();
        Program.Run("touch caja");
        // The touch's direction is the player's forward, +z, and the body ends up moving at speed
        // 2 along it.
        AssertNear(new Vector3(0, 0, 2), caja.velocity);
        Hit(caja.gameObject, new Vector3(1, -0.2f, 0));
        // The downward part of a shallow hit is dropped, so the push stays level.
        AssertNear(new Vector3(2, 0, 0), caja.velocity);
        Hit(caja.gameObject, new Vector3(0, -0.5f, 1));
        // A steeper downward hit does not change the velocity.
        AssertNear(new Vector3(2, 0, 0), caja.velocity);
        caja.isKinematic = true;
        Hit(caja.gameObject, new Vector3(0, 0, 1));
        // A kinematic body is not pushed.
        AssertNear(new Vector3(2, 0, 0), caja.velocity);
        // A body with no Rigidbody must be hit without an exception.
        Hit(Find("auto"), new Vector3(0, 0, 1));
    }

    [Fact]
    public void KeyboardDrivesThePlayer()
    {
        Start("simulator");
        // Thirty frames forward, then 15 back, leave the player at z = 5.
        Program.Run("key up 1");
        Program.Run("key down 0.5");
        AssertNear(new Vector3(0, 0, 5), Find("jugador").transform.position);
    }

    [Fact]
    public void MouseOrbitsAndZoomsWithinLimits()
    {
        Start("simulator");
        var camera = Find("camara").transform;
        Program.Run("mouse 1 0");
        // One mouse unit in x turns the orbit 5 degrees about y, and the camera sits at that
        // rotation of (0, -2, -10).
        AssertNear(new Vector3(0, 5, 0), camera.eulerAngles);
        AssertNear(Quaternion.Euler(0, 5, 0) * new Vector3(0, -2, -10), camera.position);
        Program.Run("mouse 0 -100");
        // A large mouse drop clamps the pitch at 80 degrees.
        Assert.Equal(80, camera.eulerAngles.x, 0.01f);
        var orbit = camera.gameObject.GetComponent<MouseOrbit>();
        Program.Run("mouse 0 0 0.1");
        // A scroll of 0.1 for one frame shortens the distance by 0.1 × (1/30) × 25 × 10.
        Assert.Equal(10 - 0.1f / 30 * 25 * 10, orbit.distance, 0.01f);
        orbit.distance = 60;
        Host.Frame();
        // A distance past the limit is clamped to 50 on the next frame.
        Assert.Equal(50, orbit.distance);
    }

    [Fact]
    public void FollowerTakesPlaceAndFacing()
    {
        Start("simulator");
        var player = Find("jugador").transform;
        var follower = Find("sombra");
        follower.GetComponent<FollowTransform>().faceForward = true;
        // The player is turned to face +x before moving, so the follower has to copy both place
        // and facing.
        player.eulerAngles = new Vector3(0, 90, 0);
        Program.Run("key up 0.5");
        AssertNear(player.position, follower.transform.position);
        AssertNear(new Vector3(1, 0, 0), follower.transform.forward);
    }

    [Fact]
    public void SpinnerTurnsAboutItsX()
    {
        Scenes.Load("simulator");
        Program.Run("wait 0.5");
        // Fifteen frames turn the spinner 50 degrees about x. Scenes.Load is used without an extra
        // frame so that exactly those frames count.
        AssertNear(new Vector3(50, 0, 0), Find("molino").transform.eulerAngles);
    }

    [Fact]
    public void LightColourCycles()
    {
        Scenes.Load("simulator");
        var light = Find("luz").GetComponent<Light>();
        Program.Run("wait 0.5");
        // The light's blue rises to about 0.5 after half a second and to 1 after a second. One
        // more second brings red to 1.
        Assert.Equal(0.5f, light.color.b, 0.05f);
        Program.Run("wait 0.5");
        Assert.Equal(1, light.color.b, 0.05f);
        Program.Run("wait 1");
        Assert.Equal(1, light.color.r, 0.05f);
    }

    [Fact]
    public void TimedRemovalWithDrift()
    {
        Start("simulator");
        var drifter = new GameObject("drifter").AddComponent<destruirEn>();
        drifter.i = 2;
        // This test creates a drifter by hand with a 2 second lifetime and the drift flag set.
        drifter.soyCamara = true;
        Program.Run("wait 1");
        // One second of drift moves it by (0, 1, 1).
        AssertNear(new Vector3(0, 1, 1), drifter.transform.position);
        Program.Run("wait 0.9");
        // At 1.9 seconds it is still there; by 2.1 seconds it is gone.
        Assert.NotNull(Find("drifter"));
        Program.Run("wait 0.2");
        Assert.Null(Find("drifter"));
    }

    [Fact]
    public void CheckpointBurstsForThePlayerOnly()
    {
        Start("simulator");
        var checkpoint = Find("checkpoint");
        checkpoint.transform.position = new Vector3(3, 0, 4);
        // The loose box entering the checkpoint must not burst it.
        checkpoint.SendMessage("OnTriggerEnter", Find("caja").GetComponent<Collider>());
        Assert.Equal(0, Count("explo(Clone)"));
        Program.Run("touch checkpoint");
        // The burst is placed at the checkpoint's own position.
        AssertNear(new Vector3(3, 0, 4), Find("explo(Clone)").transform.position);
        Program.Run("wait 1.1");
        // The burst's 1 second lifetime has run out by 1.1 seconds.
        Assert.Equal(0, Count("explo(Clone)"));
    }

    [Fact]
    public void AnimalsWalkWhileAsked()
    {
        Start("simulator");
        var rhino = Find("rhino");
        var elephant = Find("elefante").GetComponent<Animation>();
        // Each animal starts with its own idle animation.
        Assert.Equal("idleBreathe", rhino.GetComponent<Animation>().playing);
        Assert.Equal("idleLookAround", elephant.playing);
        animacionScript.camina = true;
        Host.Frame();
        // A walk request makes the rhino walk while the elephant stays idle.
        Assert.Equal("walk", rhino.GetComponent<Animation>().playing);
        Assert.Equal("idleLookAround", elephant.playing);
        // Host skips inactive objects, so with the rhino off the next request reaches the
        // elephant.
        rhino.SetActiveRecursively(false);
        animacionScript.camina = true;
        Host.Frame();
        Assert.Equal("walk", elephant.playing);
    }

    const string Page = "<html>publicidad</html>";
    static readonly byte[] Png = System.Convert.FromBase64String(
        "iVBORw0KGgoAAAANSUhEUgAAAAIAAAADCAIAAAA2iEnWAAAAEElEQVR4nGP4z8AARAwoFABE0AX7pM/egAAAAABJRU5ErkJggg==");

    // Serves the advert's image and page on this machine, and opens MORE GAMES until both are down.
    static GameObject Advert()
    {
        // Binding port 0 makes the system pick a free port. The listener is stopped so
        // HttpListener can take that port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        var port = ((IPEndPoint) free.LocalEndpoint).Port;
        free.Stop();
        var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        // Scenes.Advert reads this when the menu is built, so it must be set before Start.
        System.Environment.SetEnvironmentVariable("ADVERT_HOST", "127.0.0.1:" + port);
        Task.Run(async () =>
        {
            while (server.IsListening)
            {
                var context = await server.GetContextAsync();
                // Only the two paths kept from the scripts' default URLs are served. Any other
                // path gets 404 with no body.
                var body = context.Request.Url.AbsolutePath switch
                {
                    "/~usuario/VIDAGATUNA/imagenes/1780.jpg" => Png,
                    "/VIDAGATUNA/imagenes/publicidad2.html" => Encoding.UTF8.GetBytes(Page),
                    _ => null
                };
                context.Response.StatusCode = body == null ? 404 : 200;
                if (body != null)
                    context.Response.OutputStream.Write(body);
                context.Response.Close();
            }
        });
        // The MORE GAMES click instantiates the advert, whose scripts start their downloads.
        Start("menu");
        Program.Run("click 200 480");
        var advert = Find("publici1");
        // Frames run, with a 10 ms sleep between them, for up to 300 rounds, about three seconds.
        // The loop ends once both the text and the texture have arrived, since WWW downloads on
        // another thread.
        for (var i = 0; i < 300 && (advert.GetComponent<pruebaTextoDeURL>().myText == null || advert.GetComponent<Renderer>().material.mainTexture == null); i++)
        {
            Thread.Sleep(10);
            Host.Frame();
        }
        server.Stop();
        return advert;
    }

    [Fact]
    public void AdvertImageIsDownloadedOntoTheMaterial()
    {
        var texture = Advert().GetComponent<Renderer>().material.mainTexture;
        // The texture takes its size from the served image's header, 2 by 3.
        Assert.Equal(2, texture.width);
        Assert.Equal(3, texture.height);
    }

    [Fact]
    public void AdvertTextIsDownloaded()
    {
        // The downloaded text must equal the served page.
        Assert.Equal(Page, Advert().GetComponent<pruebaTextoDeURL>().myText);
    }
}
